/*
 * Handles a self-closing tag that still holds child nodes. Solve inserts a childless copy of the
 * element as its first child and marks the original as removed, so the former children now follow
 * the copy.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SelfClosingTagWithChildsSolver : ContainmentSolver
    {
        public SelfClosingTagWithChildsSolver(TagContainmentInformationHelper containmentHelper)
            : base(containmentHelper) { }

        public override bool Match(HtmlElement parent)
        {
            return ContainmentHelper.IsSelfClosingTag(parent.Name) && parent.ChildNodes.Count > 0;
        }       

        public override bool Solve(HtmlElement parent)
        {
            SplitSelfClosingTag(parent);
            return true;
        }

        private void SplitSelfClosingTag(HtmlElement inlineNode)
        {

            // The copy gets new decoration and attribute lists, so adding the original-position
            // decoration below changes only the copy; its child list starts empty.
            HtmlElement newChild = new HtmlElement(inlineNode.Name,
                                            new List<Dec>(inlineNode.Decorations),
                                            new List<AttributeData>(inlineNode.Attributes),
                                            new List<AttributeData>(inlineNode.UnknownAttributes),
                                            new List<BaseHtmlElement>());

            ContainmentUtils.AddOriginalPositionDecoration(newChild.Decorations);

            inlineNode.ChildNodes.Insert(0, newChild);
            // The original stays in the tree with RemovedDecoration, and the copy and the former
            // children remain under it.
            inlineNode.Decorations.Add(new RemovedDecoration());
        }
    }
}
