/*
 * Walks XML nodes, recursively if asked, and collects those that carry styling. A node counts if
 * it has a style attribute or at least one attribute that the mapper set maps successfully. Nodes
 * in the deco namespace and a few marker tags are never collected, but their children are still
 * walked. Mapping warnings go to the reporter only when no attribute on a node mapped. Here map
 * results serve only as a yes/no test and are not kept.
 */
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles
{
    public class StyleAttributesDetector
    {

        private readonly IHtmlStyleAttributesToCssMapper styleToCssMapper = HtmlStyleAttributesMapper.CreateMapperSet();
        private const string STYLE_STYLEATTRIBUTE = "style";
        private StyleMappingsWarningsReporter reporter; 


        public StyleAttributesDetector(MessagingManager messagingManager)
        {
            reporter = new StyleMappingsWarningsReporter(messagingManager);
        }

        private bool HasAtLeastOneHtmlStyleAttribute(XmlNode node)
        {
            // Warnings are held back until the loop ends, so they are reported only when the node
            // turns out to have no mappable attribute.
            var pending = new List<MapResult>();
            var atLeastOneAdded = false;

            if (node.Attributes != null)
            {
                foreach (var attNode in ExtractStyleUtils.GetAttributes(node))
                {
                    var result = this.styleToCssMapper.Map(attNode.Key, node.LocalName, attNode.Value);

                    if (result.HasWarnings) 
                    {
                        pending.Add(result);
                    }

                    if (result.Succeeded)
                    {
                        atLeastOneAdded = true;
                        // Stops at the first success; later attributes are never mapped, and
                        // warnings already pending are dropped because the node counts as styled.
                        break;
                    }
                }
            }

            if (!atLeastOneAdded)
            {
                reporter.ReportMultipleMapsWarnings(pending, node);
            }

            return atLeastOneAdded;
        }

        private static bool HasEmbeddedStyle(XmlNode node)
        {
            if (node.Attributes != null && ExtractStyleUtils.GetAttributes(node).ContainsKey(STYLE_STYLEATTRIBUTE))
            {
                return true;
            }
            return false;
        }

        private bool NodeHasStyleAttributes(XmlNode node)
        {
            // The style-attribute check runs first, and short-circuiting means a node with a style
            // attribute is never mapped, so no warnings are reported for it.
            return HasEmbeddedStyle(node) || HasAtLeastOneHtmlStyleAttribute(node);
        }

        


        private void GetListFromChildNodes(System.Collections.IEnumerable nodes, ICollection<XmlNode> result, System.Xml.IXmlNamespaceResolver nm, bool recursive)
        {
            foreach (XmlNode node in nodes)
            {
                if (!IsIrrelevantTag(nm, node))
                {
                    if (NodeHasStyleAttributes(node))
                    {
                        result.Add(node);
                    }
                }

                // Recursion runs even for skipped tags, so descendants of an irrelevant node can
                // still be collected.
                if (recursive)
                {
                    GetListFromChildNodes(node.ChildNodes, result, nm, recursive);
                }
            }
        }

        private static bool IsIrrelevantTag(System.Xml.IXmlNamespaceResolver nm, XmlNode node)
        {
            // The prefix comes from the resolver's mapping for the node's namespace URI, so each
            // match depends on the prefixes the caller registered.
            var prefix = nm.LookupPrefix(node.NamespaceURI);

            return (prefix == "deco") ||
                   (node.LocalName == "PositionDecoration" && prefix == "xht") ||
                   (node.LocalName == "aspNetControl" && prefix == "aspns") ||
                   (node.LocalName == "UnknownTag" && prefix == "xht");
        }

        public IList<XmlNode> GetNodesWithStyle(XmlNodeList nodes, XmlNamespaceManager nm, bool recursive)
        {
            var list = new List<XmlNode>();

            GetListFromChildNodes(nodes, list, nm, recursive);

            return list;
        }

        
    }


}
