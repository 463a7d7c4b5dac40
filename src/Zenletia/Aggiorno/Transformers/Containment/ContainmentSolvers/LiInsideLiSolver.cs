using System;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Globalization;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    /// <summary>
    /// Solver for the LI inside LI case.
    /// This alternative just separate in two different LI nested.
    /// </summary>
    public class LiInsideLiSolver : ContainmentSolver
    {
        private Predicate<BaseHtmlElement> nestedLiPredicate = SimpleAstUtils.IsHtmlElementWithANameInP("li");

        public LiInsideLiSolver(TagContainmentInformationHelper containmentHelper)
            : base(containmentHelper)
        {

        }

        /// <summary>
        /// Check if parent is a LI tag and has a LI child nested.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override bool Match(SimpleHtml.HtmlElement parent)
        {
            // The name test ignores case, so "LI" and "Li" match too; only direct children are
            // searched for a nested li, not deeper descendants.
            return string.Compare("li", parent.Name, true, CultureInfo.CurrentCulture) == 0 &&
                parent.ChildNodes.Count > 0 && 
                parent.ChildNodes.Find(nestedLiPredicate) != null;
        }

        /// <summary>
        /// The solution of splitting tags.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override bool Solve(SimpleHtml.HtmlElement parent)
        {
            // Children before the first nested li stay in this li, and the rest are split off so
            // the nested items no longer sit inside it.
            PropagationUtilities.SplitTagWithInitialValidElements(parent,
                (e) =>
                {
                    return !SimpleAstUtils.IsHtmlElementWithName(e, "li");
                });
            // Always reports success, so callers cannot tell whether a split actually happened.
            return true;
        }
       
    }
}
