/*
 * Single access point for the ASP and CSS queriers, the style generation session and the context.
 */
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    public interface IAggiornoServiceProvider
    {
        IASPQuerier GetASPQuerier();
        ICSSQuerier GetCSSQuerier();
        IStyleGenerationSession GetStyleGenerationSession();
        IContext GetContext();
    }
}
