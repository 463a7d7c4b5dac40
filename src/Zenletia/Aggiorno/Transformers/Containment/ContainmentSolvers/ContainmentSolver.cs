/*
 * Base for rules that repair elements nested against the containment table. Subclasses test a
 * parent with Match and rewrite it in Solve, and both use the helper given at construction.
 */
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public abstract class ContainmentSolver
    {
        private TagContainmentInformationHelper containmentHelper;

        public abstract bool Match(HtmlElement parent);

		/// <returns>True if match any rule, false otherwise.</returns>
        public abstract bool Solve(HtmlElement parent);

        /// <summary>
        /// True only when the child may not sit in the parent but the parent could sit in the
        /// child. That means the two tags are nested the wrong way round.
        /// </summary>
        protected bool CheckSimpleNestingInvalidContainment(HtmlElement parent, HtmlElement child)
        {
            return !containmentHelper.IsValidContainment(parent.Name, child.Name)
                && containmentHelper.IsValidContainment(child.Name, parent.Name);
        }

        protected virtual bool AtLeastOneInvalidChildNode(HtmlElement parent)
        {
            return parent.ChildNodes.Find(
                delegate(BaseHtmlElement e)
                {
                    // Text and other non-element children are skipped; only element children are
                    // checked against the parent's name.
                    return e is HtmlElement && !containmentHelper.IsValidContainment(parent.Name, ((HtmlElement)e).Name);
                }
            ) != null;
        }

        protected TagContainmentInformationHelper ContainmentHelper
        {
            get { return this.containmentHelper; }
            set { this.containmentHelper = value; }
        }

        protected ContainmentSolver(TagContainmentInformationHelper containmentHelper)
        {
            this.containmentHelper = containmentHelper;
        }
    }
}
