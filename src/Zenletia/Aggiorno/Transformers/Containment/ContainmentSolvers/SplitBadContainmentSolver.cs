/*
 * Splits an element of one configured tag name when SpecificTagSolver's base match reports it,
 * passing ValidElementsPredicate to PropagationUtilities.SplitTagWithInitialValidElements. A
 * matching element that has an id attribute is turned down, and a positional warning is logged
 * instead.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SplitBadContainmentSolver : SpecificTagSolver
    {
        private string tagName;
        private MessageLoggingHelper messageLoggingHelper;

        public SplitBadContainmentSolver(string tagName, 
            TagContainmentInformationHelper containmentHelper,
            MessageLoggingHelper messageLoggingHelper)
            : base(tagName, containmentHelper) 
        {
            this.tagName = tagName;
            this.messageLoggingHelper = messageLoggingHelper;
        }

        public override bool Match(HtmlElement parent)
        {
            bool match = base.Match(parent);

            if (match && ContainmentUtils.FindAttributeWithName(parent, "id").Found)
            {
                ContainmentUtils.ReportWarningWithPosition(parent, messageLoggingHelper, "CouldNotPropagateElementWithId", parent.Name);
                return false;
            }

            return match;
        }

        public override bool Solve(HtmlElement parent)
        {
            PropagationUtilities.SplitTagWithInitialValidElements(parent, ValidElementsPredicate);
            return true;
        }

        /// <summary>
        /// Non-element nodes always count as valid, and an element counts only if the configured
        /// tag may contain it. For example, with tagName "p" a text node passes, while an element
        /// passes only if IsValidContainment("p", its name) is true.
        /// </summary>
        protected bool ValidElementsPredicate(BaseHtmlElement e)
        {
            return (!(e is HtmlElement) || ((e is HtmlElement) && ContainmentHelper.IsValidContainment(tagName, ((HtmlElement)e).Name)));
        }
    }
}
