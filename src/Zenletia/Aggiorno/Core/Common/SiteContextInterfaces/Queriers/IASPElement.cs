using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    /// <summary>
    /// Defines a minimalist interface for the XML element representing an ASP element within an ASPX DOM.
    /// </summary>
    public interface IASPElement
    {
        string TagName { get; }
        /// <summary>
        /// Attribute names mapped to their values as written on the element.
        /// </summary>
        Dictionary<string, string> Attributes { get; }
        /// <summary>
        /// Walk upward through Parent to reach enclosing elements.
        /// </summary>
        IASPElement Parent { get; }
    }
}
