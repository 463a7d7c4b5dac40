/*
 * Handles tr elements that hold child elements a tr may not contain. The inherited Match selects
 * such an element through AtLeastOneInvalidChildNode, and Solve passes it to
 * PropagationUtilities.SplitTagWithAllValidElements with a predicate that names the acceptable
 * children. Form elements count as acceptable in both checks.
 */
using System;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class BadTrContainmentSolver : SpecificTagSolver
    {
        public BadTrContainmentSolver(TagContainmentInformationHelper containmentHelper) : base("tr", containmentHelper)
        {
        }

        protected override bool AtLeastOneInvalidChildNode(HtmlElement parent)
        {
            return parent.ChildNodes.Find(delegate (BaseHtmlElement e)
            {
                return e is HtmlElement && ((HtmlElement)e).Name != "form" && !this.ContainmentHelper.IsValidContainment(parent.Name, ((HtmlElement)e).Name);
            }) != null;
        }

        public override bool Solve(HtmlElement parent)
        {
            Predicate<BaseHtmlElement> pred = delegate (BaseHtmlElement e)
            {
                // Non-element nodes, form elements and elements valid inside tr satisfy the
                // predicate. Solve returns true in every case.
                return !(e is HtmlElement) ||
                       e is HtmlElement && (((HtmlElement)e).Name == "form" || ContainmentHelper.IsValidContainment("tr", ((HtmlElement)e).Name));
            };
            PropagationUtilities.SplitTagWithAllValidElements(parent, pred);

            return true;
        }
    }
}
