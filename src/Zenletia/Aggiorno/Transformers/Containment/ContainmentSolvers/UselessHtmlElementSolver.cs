/*
 * Flags a direct html child for removal: Match detects one, and Solve marks the first with a
 * RemovedDecoration, which ContainmentUtils.CleanRemoved later replaces with marks around its
 * children.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class UselessHtmlElementSolver : ContainmentSolver
    {
        public UselessHtmlElementSolver(TagContainmentInformationHelper helper) : base(helper)
        {
        }

        public override bool Match(HtmlElement parent)
        {
            return parent.ChildNodes.Count > 0 &&
                   parent.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("html")) != null;
        }

        public override bool Solve(HtmlElement parent)
        {
            // This needs a true Match first; otherwise Find returns null and the Add throws.
            var fromElement = (HtmlElement)parent.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("html"));
            fromElement.Decorations.Add(new RemovedDecoration());
            return true;
        }
    }

}
