/*
 * Answers transformation queries by fetching the current context from the service provider on
 * every call, so results follow whatever context is active at that moment. Besides passing through
 * symbol names, the selected element and CSS rule set resources, it rebuilds an XML node's
 * ancestry as a linked chain of BasicASPElement copies rooted under the selected element.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.CodeContext;

namespace Zenletia.Aggiorno.Core.Common.Queriers
{
    public class ASPQuerier : MarshalByRefObject, IASPQuerier
    {
        // The service provider instance to use.
        private IAggiornoServiceProvider services;

        public ASPQuerier(IAggiornoServiceProvider s)
        {
            services = s;
        }

        public string GetNextSymbolName(string nameRoot)
        {
            return services.GetContext().GetNextSymbolName(nameRoot, SymbolCategory.GENERIC);
        }

        public IASPElement GetCurrentElementContext()
        {
            return services.GetContext().SelectedElementNode;
        }

        public List<IRulesetResource> GetApplicableRuleSetResources()
        {
            return services.GetContext().CssContexts;
        }

        public IASPElement GetElementContextForNode(XmlNode referenceNode)
        {
            BasicASPElement contextNode = new BasicASPElement(referenceNode.LocalName);
            copyAttributes(referenceNode, contextNode);
            BasicASPElement nextCurrent = contextNode;
            // Each parent gets a copy linked above the previous one; for a b element inside an a
            // element in a loaded document the chain is b, a, then the document node.
            for (XmlNode parentNode = referenceNode.ParentNode; parentNode != null; parentNode = parentNode.ParentNode)
            {
                BasicASPElement nextParent = new BasicASPElement(parentNode.LocalName);
                copyAttributes(parentNode, nextParent);
                nextCurrent.Parent = nextParent;
                nextCurrent = nextParent;
            }
            // nextCurrent is now the topmost copy, or contextNode itself when the node has no
            // parent.
            nextCurrent.Parent = services.GetContext().SelectedElementNode;
            return contextNode;
        }

        private void copyAttributes(XmlNode referenceNode, BasicASPElement resultNode)
        {
            // XmlNode.Attributes is null for non-element nodes such as the document node reached
            // at the top of the walk.
            if (referenceNode.Attributes != null)
            {
                foreach (XmlAttribute att in referenceNode.Attributes)
                {
                    resultNode.Attributes.Add(att.Name, att.Value);
                }
            }
        }
    }
}
