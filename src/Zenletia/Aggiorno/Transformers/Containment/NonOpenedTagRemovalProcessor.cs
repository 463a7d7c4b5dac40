/*
 * Replaces NonOpenedTag nodes with removal marks, first at the document root and then recursively
 * inside HTML elements, unknown tags, and ASP.NET controls that pass the ContainmentUtils check. A
 * NonOpenedTag whose name contains a colon is left where it is. Each child list is cleaned before
 * its elements are dispatched, so the recursion never visits a node that has just been replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class NonOpenedTagRemovalProcessor: BaseDocumentProcessor
    {
        public NonOpenedTagRemovalProcessor(MessagingManager messagingManager)
            : base(messagingManager)
        { }

        bool IsNonOpenedTagToRemove(BaseHtmlElement e)
        {
            return e is SpecialNodes.NonOpenedTag && !((SpecialNodes.NonOpenedTag)e).Name.Contains(":");
        }

        void RemoveNonOpenedTags(List<BaseHtmlElement> elements)
        {
            // Each pass finds the first remaining match and overwrites it in place, so the list
            // length never changes. The loop relies on the removal mark not satisfying the
            // predicate.
            int i = -1;
            while ((i = elements.FindIndex(this.IsNonOpenedTagToRemove)) != -1)
            {
                var tag = (SpecialNodes.NonOpenedTag)elements[i];
                PositionDecoration position = null;
                // The position is read only when the tag has a decoration list. That choice
                // decides between a plain mark and a mark that keeps the source position.
                if (tag.Decs != null && tag.Decs.Dec != null)
                {
                    position = tag.GetPositionDecoration();
                }
                elements[i] = position == null ? ContainmentUtils.CreateRemovedElementMark() :
                    ContainmentUtils.CreateRemovedElementMarkWithPosition(position);
            }
        }
        
        protected override void ProcessAspNetControl(AspNetControl control)
        {
            if (ContainmentUtils.AspControlCouldBeProcessed(control))
            {
                // The cast requires Content to really be a List<BaseHtmlElement>. Any other
                // collection type throws InvalidCastException.
                RemoveNonOpenedTags((List<BaseHtmlElement>)control.Content);

                foreach (BaseHtmlElement element in control.Content)
                    ProcessElement(element);
            }
        }

        protected override void ProcessUnknownTag(UnknownTag unknownTag)
        {
            RemoveNonOpenedTags((List<BaseHtmlElement>)unknownTag.BaseHtmlElement);
            foreach (BaseHtmlElement element in unknownTag.BaseHtmlElement)
                ProcessElement(element);
        }

        protected override void ProcessHtmlElement(HtmlElement htmlElement)
        {
            RemoveNonOpenedTags(htmlElement.ChildNodes);

            foreach (var element in htmlElement.ChildNodes)
                ProcessElement(element);
        }

        public override AspNetElement Process(AspNetElement document)
        {
            // The indices are copied into a list before the loop, so the assignments to
            // document.Content don't run while the matching sequence is still being enumerated.
            var notOpenedTagIndices = new List<int>(document.Content.FindSequencePositions(IsNonOpenedTagToRemove));

            foreach (int elementIndex in notOpenedTagIndices)
            {
                document.Content[elementIndex] = ContainmentUtils.CreateRemoveElementMarkForDeletedBaseElement(document.Content[elementIndex]);
            }
            return base.Process(document);
        }

    }

}
