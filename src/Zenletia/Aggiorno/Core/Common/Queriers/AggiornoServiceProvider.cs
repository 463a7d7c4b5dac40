/*
 * Serves one site context and the queriers built from it: the ASP and CSS queriers are created
 * once, on first request, and then reused, while each style generation session is built new on
 * every call.
 */
namespace Zenletia.Aggiorno.Core.Common.Queriers
{
    public class AggiornoServiceProvider : SiteContextInterfaces.Queriers.IAggiornoServiceProvider
    {
        SiteContextInterfaces.Queriers.IASPQuerier asp;
        SiteContextInterfaces.Queriers.ICSSQuerier css;
        SiteContextInterfaces.Context.IContext context;
        public AggiornoServiceProvider(SiteContextInterfaces.Context.IContext ctxt){
            this.context = ctxt;
        }
        public Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers.IASPQuerier GetASPQuerier()
        {
            // The first call builds the querier with this provider and caches it in the field, so
            // later calls get the same instance.
            return asp ?? (asp = new ASPQuerier(this));
        }

        public Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers.ICSSQuerier GetCSSQuerier()
        {
            return css ?? (css = new CSSQuerier(this));
        }

        public Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context.IContext GetContext()
        {
            return context;
        }

        public Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers.IStyleGenerationSession GetStyleGenerationSession()
        {
            // This is not cached, so each caller gets its own session.
            return new StyleGenerationSession(this);
        }
    }
}
