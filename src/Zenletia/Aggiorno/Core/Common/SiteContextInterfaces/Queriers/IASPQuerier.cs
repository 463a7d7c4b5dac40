/*
 * Declares page queries: fresh symbol names, the current element, the element for an XML node, and
 * applicable ruleset resources.
 */
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    public interface IASPQuerier
    {
        string GetNextSymbolName(string nameRoot);
        IASPElement GetCurrentElementContext();
        System.Collections.Generic.List<IRulesetResource> GetApplicableRuleSetResources();
        IASPElement GetElementContextForNode(XmlNode referenceNode);
    }
}
