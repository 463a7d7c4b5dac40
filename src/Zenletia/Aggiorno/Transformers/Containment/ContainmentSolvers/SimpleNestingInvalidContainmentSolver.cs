/*
 * Matches a parent whose single element child forms an invalid simple nesting with it, as judged
 * by CheckSimpleNestingInvalidContainment. It resolves the case by swapping the two tags through
 * PropagationUtilities.SwapTags.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SimpleNestingInvalidContainmentSolver : ContainmentSolver
    {
        public SimpleNestingInvalidContainmentSolver(TagContainmentInformationHelper helper)
            : base(helper) { }


        public override bool Match(HtmlElement parent)
        {
            bool match = 
                (parent.ChildNodes.Count == 1 && parent.ChildNodes[0] is HtmlElement &&
                CheckSimpleNestingInvalidContainment(parent, (HtmlElement)parent.ChildNodes[0]));

            // When the parent holds other nodes as well,
            // ContainmentUtils.GetSingleChildHtmlElement supplies the element to test; a null
            // result leaves match false.
            if (!match)
            {
                HtmlElement childElement = ContainmentUtils.GetSingleChildHtmlElement(parent);
                if (childElement != null)
                {
                    match = CheckSimpleNestingInvalidContainment(parent, childElement);
                }
            }

            return match;
        }

        public override bool Solve(HtmlElement parent)
        {
            HtmlElement element;
            // Picks the child the same way Match did; the cast is only sound because Match
            // required a lone child to be an element.
            if (parent.ChildNodes.Count == 1)
            {
                element = (HtmlElement)parent.ChildNodes[0];
            }
            else
            {
                element = ContainmentUtils.GetSingleChildHtmlElement(parent);
            }

            PropagationUtilities.SwapTags(parent, element);
            return true;
        }
    }
}
