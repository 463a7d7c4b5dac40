/*
 * Finds an element whose only child is an element of the same name that the containment helper
 * says may not sit inside it, and marks the outer element with a RemovedDecoration. A td element
 * is never marked.
 */
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SameTagContainmentSolver : ContainmentSolver
    {
        public SameTagContainmentSolver(TagContainmentInformationHelper helper)
            : base(helper)
        {
        }

        public override bool Match(HtmlElement parent)
        {
            // The checks run left to right, so the first child is only cast after the count and
            // type tests have passed.
            return CheckIfCouldBeRemoved(parent) && 
                    parent.ChildNodes.Count == 1 &&
                    parent.ChildNodes[0] is HtmlElement && 
                !this.ContainmentHelper.IsValidContainment(parent.Name, ((HtmlElement)parent.ChildNodes[0]).Name) &&
                    parent.Name == ((HtmlElement)parent.ChildNodes[0]).Name;
        }

        private static bool CheckIfCouldBeRemoved(HtmlElement parent)
        {
         // We can't remove a td tag.
            return parent.Name != "td";
        }

        public override bool Solve(HtmlElement parent)
        {
            parent.Decorations.Add(new RemovedDecoration());
            return true;
        }
    }
}
