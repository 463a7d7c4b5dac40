/*
 * Declares style generation from style content, with a settable prefix for generated names.
 */
using Zenletia.Aggiorno.SpecialNodes;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    public interface IStyleGenerationSession
    {
        TransformationStyleResult GenerateStyle(string styleContent);
        string StyleNamePrefix { get; set; }
    }
}
