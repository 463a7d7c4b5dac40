using System;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    /// <summary>
    /// Handles a td or th tag that contains table structure elements by splitting it,
    /// so that only its initial valid elements stay inside it.
    /// </summary>
    public class BadTdThContainment : ContainmentSolver
    {
        /// <summary>
        /// Every table-structure tag, whether a row, a cell or a section, is invalid as a direct
        /// child of a td or th.
        /// </summary>
        private readonly Predicate<BaseHtmlElement> invalidElementPredicate =
            SimpleAstUtils.IsHtmlElementWithANameInP(
            "tr", "td", "th", "col", "caption", "colgroup", "tbody", "thead", "tfoot");

        public BadTdThContainment(TagContainmentInformationHelper containmentHelper) : base(containmentHelper)
        {}

        public override bool Match(HtmlElement parent)
        {
            return (parent.Name == "td" || parent.Name == "th") && parent.ChildNodes.Find(invalidElementPredicate) != null;
        }

        public override bool Solve(HtmlElement parent)
		{
		    Predicate<BaseHtmlElement> validTagSplitPredicate = (e) => !invalidElementPredicate(e);
			// The cell is split at its first invalid child, so only the leading run of valid
			// children stays inside the original tag.
			PropagationUtilities.SplitTagWithInitialValidElements(parent, validTagSplitPredicate, false);
			
			return true;
		}
    }
}
