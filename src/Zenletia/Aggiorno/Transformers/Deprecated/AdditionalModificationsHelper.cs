/*
 * Produces the extra text changes needed when a div carries align="center" or align="right",
 * leaving the style edits to StylePropagationUtils. Each matching attribute is removed from a
 * working copy and the method recurses, so repeated attributes each produce changes, and it
 * returns once none is left. An element not named div yields an empty list.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using System;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    public class AdditionalModificationsHelper
    {
        private MessagingManager messagingManager;

        public AdditionalModificationsHelper(MessagingManager messagingManager)
        {
            this.messagingManager = messagingManager;
        }

        public List<AbstractTextChange> CreateRequiredAdditionalModifications(HtmlElement element)
        {
            List<AbstractTextChange> changes = new List<AbstractTextChange>();
            // Works on a copy, so removing handled attributes below leaves the element's own
            // attributes untouched.
            List<AttributeData> attributes = new List<AttributeData>(element.GetAllElementAttributes());
            return CreateRequiredAdditionalModifications(element.Name, element, attributes, changes);

        }

        private List<AbstractTextChange> CreateRequiredAdditionalModifications(string name, HtmlElement element, List<AttributeData> attributes, List<AbstractTextChange> changes)
        {
            int index;
            if (name == "div" && (index = attributes.FindSequencePosition(AttributePredicate("align", "center"))) != -1)
            {
                StylePropagationUtils.GenerateChangesForCenterChildNode(element, changes);
                attributes.RemoveAt(index);
                return CreateRequiredAdditionalModifications(name, element, attributes, changes);
            }

            if (name == "div" && (index = attributes.FindSequencePosition(AttributePredicate("align", "right"))) != -1)
            {
                // A right-aligned div with a direct table child also gets a user message at the
                // div's initial position under the key AttributeMappingWithDifferentBehavior.
                if (element.ChildNodes.FindFirst(SimpleAstUtils.IsHtmlElementWithNameP("table")).Found)
                {
                    PositionDecoration position = element.GetPositionDecoration();
                    this.messagingManager.WriteFormattedUserMessage(position.InitialStartRow, position.InitialStartCol, "AttributeMappingWithDifferentBehavior", "right", "div");
                }

                // Only table children receive margin-left:auto;margin-right:0px, which in CSS
                // pushes a block to the right edge.
                StylePropagationUtils.GenerateChangesForAddingStyleToBlockChildren(element, "margin-left:auto;margin-right:0px", e => e.Name == "table", changes);
                attributes.RemoveAt(index);
                return CreateRequiredAdditionalModifications(name, element, attributes, changes);
            }

            return changes;
        }

        private static Predicate<AttributeData> AttributePredicate(string name, string value)
        {
            // Name and value are compared without regard to case, so ALIGN="Center" matches.
            return att => string.Compare(name, att.Name, true) == 0 && string.Compare(value, att.Value, true) == 0;
        }
    }
}
