/*
 * Describes a group of CSS rulesets and where they sit: inline on a tag, in the page, or imported.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.CSS;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    public enum LocationKind {
        TagInline,
        InPage,
        Imported,
        /// <summary>
        /// Aliases of InPage and Imported.
        /// </summary>
        STYLE_BLOCK = InPage,
        EXTERNAL_STYLESHEET = Imported
    }
    public interface IRulesetResource
    {
        List<Ruleset> Rulesets { get; }
        LocationKind Location { get; }
        string CssResource { get; }
    }

}
