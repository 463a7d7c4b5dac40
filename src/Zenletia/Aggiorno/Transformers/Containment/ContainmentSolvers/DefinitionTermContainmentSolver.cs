/*
 * Recognises a ul element whose children are all dt elements and turns it into a dl by renaming it
 * in place, then marks it with an original-position decoration. Match is the test and Solve is the
 * change, so Solve assumes Match has already returned true.
 */
using System;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class DefinitionTermContainmentSolver : ContainmentSolver
    {
        public DefinitionTermContainmentSolver(TagContainmentInformationHelper containmentHelper)
            : base(containmentHelper)
        {
        }

        public override bool Match(HtmlElement parent)
        {
            // The name test ignores case, so "UL" also matches. An empty ul is rejected here
            // because the loop below would return true when there are no children.
            return String.Compare(parent.Name, "ul", true, System.Globalization.CultureInfo.CurrentCulture) == 0
                   && parent.ChildNodes.Count > 0 && AllChildrenAreDefinitionTerms(parent);
        }

        private bool AllChildrenAreDefinitionTerms(HtmlElement parent)
        {
            foreach (BaseHtmlElement child in parent.ChildNodes)
            {
                if (!SimpleAstUtils.IsHtmlElementWithName(child, "dt"))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Solve(HtmlElement ulElement)
        {
            // The element is renamed in place and keeps its children and attributes; its start
            // and end tags are printed again under the new name.
            ulElement.Name = "dl";
            ContainmentUtils.AddOriginalPositionDecoration(ulElement.Decorations);
            return true;
        }
    }
}
