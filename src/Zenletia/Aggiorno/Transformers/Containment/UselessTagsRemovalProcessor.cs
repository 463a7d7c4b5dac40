/*
 * Walks the document tree to remove misplaced head elements and empty inline elements. The html
 * element and its head child are remembered. A head found under any other element is replaced by a
 * removal mark, and its contents are either moved into the known head or, when no head is known
 * yet, queued whole and inserted into the html element after the walk. After an element's children
 * are processed, empty inline elements with an original-position decoration are replaced by
 * removal marks. Process resets this shared state on each run.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class UselessTagsRemovalProcessor : BaseDocumentProcessor
    {
        private HtmlElement currentHeadElement;
        private HtmlElement currentHtmlElement;
        /// <summary>
        /// Holds whole head elements that were found before any head was known; Process inserts
        /// them into currentHtmlElement after the walk.
        /// </summary>
        private List<HtmlElement> elementsToAddToHtml = new List<HtmlElement>();
        private TagContainmentInformationHelper containmentHelper;

        public UselessTagsRemovalProcessor(MessagingManager messagingManager)
            : base(messagingManager)
        {
            containmentHelper = TagContainmentInformationHelper.CreateInstance();
        }
        protected override void ProcessAspNetControl(AspNetControl control)
        {
            // Controls that ContainmentUtils rules out are skipped entirely, so nothing inside
            // them is visited.
            if (ContainmentUtils.AspControlCouldBeProcessed(control))
                foreach (BaseHtmlElement element in control.Content)
                    ProcessElement(element);            
        }

        protected override void ProcessUnknownTag( UnknownTag unknownTag)
        {
            foreach (BaseHtmlElement element in unknownTag.BaseHtmlElement)
                ProcessElement(element);
        }

        /// <summary>
        /// True only for an inline, non-self-closing element that has an OriginalPositionDecoration
        /// and no children or only Spaces children. For example, such a span holding one Spaces
        /// node qualifies, while one holding text does not.
        /// </summary>
        private bool IsEmptyStyleTagWithOriginalPositionDecoration(BaseHtmlElement e)
        {
            if(e is HtmlElement) {
                HtmlElement el = (HtmlElement) e;
                return containmentHelper.IsInlineTag(el.Name) && !containmentHelper.IsSelfClosingTag(el.Name) &&
                    SimpleAstUtils.HasDecorationOfType<OriginalPositionDecoration>(el.Decorations) &&
                    (el.ChildNodes.Count == 0 || el.ChildNodes.TrueForAll(IsSpacesElement()));
            }
            return false;
        }

        private Predicate<BaseHtmlElement> IsSpacesElement()
        {
            return child => child is Spaces;
        }

        protected override void ProcessHtmlElement(HtmlElement htmlElement)
        {
            // Head identification runs before the children are visited, so stray heads nested
            // below already find the known head. The style cleanup runs afterwards and sees the
            // children after their own processing.
            IdentifyAndCollectHtmlHeadTag(htmlElement);
            UselessHeadElementRemoval(htmlElement);
            foreach (BaseHtmlElement child in htmlElement.ChildNodes)
                ProcessElement(child);
            UselessGeneratedStyleRemoval(htmlElement);
        }

        private void IdentifyAndCollectHtmlHeadTag(HtmlElement htmlElement)
        {
            // Runs only while no head is known. Each html element seen until then becomes
            // currentHtmlElement, and updating stops once an html element with a direct head child
            // is found.
            if (htmlElement.Name == "html" && this.currentHeadElement == null)
            {
                this.currentHtmlElement = htmlElement;
                var searchResult = htmlElement.ChildNodes
                    .FindFirst(SimpleAstUtils.IsHtmlElementWithNameP("head"));
                if (searchResult.Found)
                {
                    this.currentHeadElement = (HtmlElement)searchResult.Element;
                }
            }
        }

        private void UselessHeadElementRemoval(HtmlElement htmlElement)
        {
            // Html elements are skipped here, so the real head directly under html is never
            // treated as stray.
            if (htmlElement.Name != "html")
            {
                // All positions are gathered first and each slot is then overwritten in place,
                // which keeps the list length and the gathered indices valid.
                List<int> headIndex = new List<int>(htmlElement.ChildNodes.FindSequencePositions(SimpleAstUtils.IsHtmlElementWithNameP("head")));
                foreach (int i in headIndex)
                {
                    var headElement = (HtmlElement)htmlElement.ChildNodes[i];
                    // The stray head's slot gets a removal mark, and its children are appended to
                    // the known head. Each moved child gets an original-position decoration, and
                    // so do its direct children; deeper descendants get none here.
                    if (this.currentHeadElement != null)
                    {
                        htmlElement.ChildNodes[i] = ContainmentUtils.CreateRemoveElementMarkForDeletedElement(headElement);
                        foreach (var childElement in headElement.ChildNodes)
                        {
                            this.currentHeadElement.ChildNodes.Add(childElement);
                            if (childElement is HtmlElement)
                            {
                                ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement)childElement).Decorations);
                                foreach (var child in ((HtmlElement)childElement).ChildNodes)
                                {
                                    if (child is HtmlElement)
                                    {
                                        ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement)child).Decorations);
                                    }
                                    else
                                    {
                                        ContainmentUtils.AddOriginalPositionDecoration(child.Decs.Dec);
                                    }
                                }
                            }
                            else
                            {
                                ContainmentUtils.AddOriginalPositionDecoration(childElement.Decs.Dec);
                            }
                        }

                    }
                    else
                    {
                        // No head is known yet, so the whole stray head is queued and inserted
                        // into the html element after the walk. It is queued only if an html
                        // element has already been seen; otherwise it is left in place.
                        if (currentHtmlElement != null)
                        {
                            htmlElement.ChildNodes[i] = ContainmentUtils.CreateRemovedElementMark();
                            this.elementsToAddToHtml.Add(headElement);
                        }
                    }
                }
            }
        }
        private void UselessGeneratedStyleRemoval(HtmlElement htmlElement)
        {
            // Uses the same gather-then-overwrite pattern; only direct children of this element
            // are examined.
            List<int> styleIndex = new List<int>(htmlElement.ChildNodes.FindSequencePositions(IsEmptyStyleTagWithOriginalPositionDecoration));
            foreach (int i in styleIndex)
            {
                htmlElement.ChildNodes[i] = ContainmentUtils.CreateRemoveElementMarkForDeletedBaseElement(htmlElement.ChildNodes[i]);
            }            
        }

        public override Zenletia.Aggiorno.AspNet.AspNetElement Process(Zenletia.Aggiorno.AspNet.AspNetElement document)
        {
            // The queue and the head and html references are reset at the start of each run.
            this.elementsToAddToHtml = new List<HtmlElement>();
            this.currentHeadElement = null;
            this.currentHtmlElement = null;
            var ret =  base.Process(document);
            // Each queued head is inserted at index 0, so the last one queued ends up first: a
            // queue of [h1, h2] gives html children h2, h1 and then the earlier nodes.
            if (currentHtmlElement != null)
            {
                foreach (var element in this.elementsToAddToHtml)
                {
                    currentHtmlElement.ChildNodes.Insert(0, element);
                    ContainmentUtils.AddOriginalPositionDecoration(element.Decorations);                    
                }
            }
            return ret;
        }
    }
}
