/*
 * Resolves a parent whose only child is an ol, ul or dl list that the parent may not validly
 * contain, provided the parent and the list's first item also pass
 * CheckSimpleNestingInvalidContainment. Solve passes the parent and the list to
 * PropagationUtilities, using the definition-list variant for dl, and then marks the parent as
 * removed. A matching parent with an id attribute is turned down with a warning.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SimpleListContainmentSolver : ContainmentSolver
    {
        private MessageLoggingHelper messageLoggingHelper;

        public SimpleListContainmentSolver(TagContainmentInformationHelper containmentHelper, 
                                            MessageLoggingHelper messageLoggingHelper)
            : base(containmentHelper) 
        {
            this.messageLoggingHelper = messageLoggingHelper;
        }

        public override bool Match(HtmlElement parent)
        {
            // The parent must hold exactly one node, and that node must be an element, so a parent
            // with text or spaces next to the list never matches here.
            if (parent.ChildNodes.Count == 1 && parent.ChildNodes[0] is HtmlElement)
            {
                HtmlElement child = (HtmlElement)parent.ChildNodes[0];
                bool match = !ContainmentHelper.IsValidContainment(parent.Name, child.Name) && 
                        ( child.Name == "ol" || child.Name == "ul" || child.Name == "dl" ) &&
                        child.ChildNodes.Count > 0 && child.ChildNodes[0] is HtmlElement &&
                        CheckSimpleNestingInvalidContainment(parent, (HtmlElement) child.ChildNodes[0]);                

                if (match && ContainmentUtils.FindAttributeWithName(parent, "id").Found)
                {
                    ContainmentUtils.ReportWarningWithPosition(parent, messageLoggingHelper, "CouldNotPropagateElementWithId", parent.Name);
                    return false;
                }

                return match;
            }
            return false;
        }

        /// <summary>
        /// Solve relies on Match having returned true: the casts of the list and of its first item
        /// assume the checks made there.
        /// </summary>
        public override bool Solve(HtmlElement parent)
        {
            HtmlElement currentListElem = (HtmlElement)parent.ChildNodes[0];
            HtmlElement childItem = (HtmlElement)currentListElem.ChildNodes[0];
            if (currentListElem.Name == "dl")
            {
                PropagationUtilities.PropagateToDefinitionListItemsChildren(parent, currentListElem);
            }
            else {
                PropagationUtilities.PropagateToListItemsChildren(parent, currentListElem);
            }

            parent.Decorations.Add(new RemovedDecoration());

            return true;
        }
    }
}
