/*
 * Base for solvers tied to one tag: Match compares the parent's name with the stored tag name,
 * case-sensitively, and calls the subclass's AtLeastOneInvalidChildNode only when the names are
 * equal.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public abstract class SpecificTagSolver : ContainmentSolver
    {
        private string tagName;

        protected SpecificTagSolver(string tagName, TagContainmentInformationHelper helper) : base(helper)
        {
            this.tagName = tagName;
        }

        public override bool Match(HtmlElement parent)
        {
            return tagName == parent.Name && AtLeastOneInvalidChildNode(parent);
        }
    }
}
