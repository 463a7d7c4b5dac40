/*
 * Resolves an inline, non-self-closing element that has more than one child node, at least one of
 * them invalid inside it, by passing it to PropagationUtilities.PropagateToChildNodes. Match turns
 * down elements that carry an id attribute and logs a positional warning for them.
 */
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class InlineTagPropagationSolver : ContainmentSolver
    {
        private MessageLoggingHelper messageLoggingHelper;

        public InlineTagPropagationSolver(TagContainmentInformationHelper helper, MessageLoggingHelper messageLoggingHelper)
            : base(helper) {
            this.messageLoggingHelper = messageLoggingHelper;
        }


        public override bool Match(HtmlElement node)
        {
            bool match = node.ChildNodes.Count > 1 && AtLeastOneInvalidChildNode(node)
                && ContainmentHelper.IsInlineTag(node.Name) && !ContainmentHelper.IsSelfClosingTag(node.Name);

            // The id lookup runs only after the structural checks have matched, so the warning is
            // logged only for elements that would otherwise be propagated.
            bool hasIdProblem = match && ContainmentUtils.FindAttributeWithName(node, "id").Found;
            if (match && hasIdProblem)
            {
                ContainmentUtils.ReportWarningWithPosition(node, messageLoggingHelper, "CouldNotPropagateElementWithId", node.Name);
                return false;
            }

            return match;
        }
        public override bool Solve(HtmlElement node)
        {

            PropagationUtilities.PropagateToChildNodes(node, ContainmentHelper);
            return true;
        }
    }
}
