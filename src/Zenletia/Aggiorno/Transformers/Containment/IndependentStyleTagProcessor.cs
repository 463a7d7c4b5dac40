using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class IndependentStyleTagProcessor : BaseDocumentProcessor
    {
        private List<Pair<BaseHtmlElement, HtmlElement>> collectedElements = new List<Pair<BaseHtmlElement, HtmlElement>>();
        /// <summary>
        /// Each entry holds a parent and the index of a misplaced head among its children, recorded
        /// during traversal and removed only afterwards.
        /// </summary>
        private List<Pair<HtmlElement, int>> headElementsToRemove = new List<Pair<HtmlElement, int>>();
        private HtmlElement headTag;
        /// <summary>
        /// While this is set, style, link and similar tags are left where they are, because they
        /// already sit in the real head.
        /// </summary>
        private bool insideHeadTag = false;

        public IndependentStyleTagProcessor(MessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        #region Static private methods

        /// <summary>
        /// This method determines if the given element is of the type that are supported by the head element
        /// </summary>
        /// <param name="e">Element to validate</param>
        /// <returns></returns>
        private static bool IsValidElementForHeadTag(BaseHtmlElement e)
        {
            return e.IsHtmlElementWithName("style") || e.IsHtmlElementWithName("base") ||
                   e.IsHtmlElementWithName("title") || e.IsHtmlElementWithName("link") ||
                   e.IsHtmlElementWithName("meta");
        }
        #endregion

        #region BaseDocumentProcessor Members

        /// <summary>
        /// This method process a control to check for style and link tags that are outside the head
        /// </summary>
        /// <param name="control"></param>
        protected override void ProcessAspNetControl(AspNetControl control)
        {
            if (control.AspControlCouldBeProcessed())
            {
                ProcessChildElements(control, control.Content);
            }
        }

        /// <summary>
        /// This method process an unknown tag to check for style and link tags that are outside the head
        /// </summary>
        /// <param name="unknownTag"></param>
        protected override void ProcessUnknownTag(UnknownTag unknownTag)
        {
            ProcessChildElements(unknownTag, unknownTag.BaseHtmlElement);
        }

        /// <summary>
        /// This method process an html element to check for style and link tags that are outside the head
        /// </summary>
        /// <param name="htmlElement"></param>
        protected override void ProcessHtmlElement(HtmlElement htmlElement)
        {
            //if it is inside a noscript tag do not process because the browser will not recognize them
            if (htmlElement.Name != "noscript")
            {
                //if we are within the Head boundaries inform the ProcessChildElements method that there is no need to
                //collect the specified elements.
                if (htmlElement == this.headTag)
                    insideHeadTag = true;
                ProcessChildElements(htmlElement, htmlElement.ChildNodes);
                //we are done processing the head tag. Unset the flag
                if (htmlElement == this.headTag)
                    insideHeadTag = false;

                //The following code is used to detect if a misplaced 'head' element exists.
                //By 'misplaced' we mean that the a Head element exists inside 'Body' element for example.
                //That situation occurs often when the source program uses some kind of templating that destroys the original structure.
                int headPosition = htmlElement.ChildNodes.FindSequencePosition(e => e.IsHtmlElementWithName("head") && e != headTag);
                if (headPosition != -1)
                {
                    headElementsToRemove.Add(new Pair<HtmlElement, int>(htmlElement, headPosition));
                }
            }
        }

        /// <summary>
        /// This method process the child elements of a givem element fo check for style and meta boundaries
        /// </summary>
        /// <param name="parent">The parent element to process</param>
        /// <param name="childElements">The child elements collection</param>
        private void ProcessChildElements(BaseHtmlElement parent, IList<BaseHtmlElement> childElements)
        {
            //process every child element of the parent
            foreach (BaseHtmlElement e in childElements)
            {
                //if it is an element to collect (independent element type) then collect, else continue processing
                //the child along with the possible children of the child element
                //The detection doesn't occur while we're processing what's available in the Head element.
                if (!insideHeadTag && IsValidElementForHeadTag(e))
                {
                    // A collected element is not descended into, and its parent is kept so the
                    // original slot can be blanked after the move.
                    collectedElements.Add(new Pair<BaseHtmlElement, HtmlElement>(parent, (HtmlElement)e));
                }
                else
                {
                    ProcessElement(e);
                }
            }
        }

        /// <summary>
        /// This method start the processing of a document to check for style and meta boundaries
        /// 1st it start by getting the head tag reference and its contents then starts then process the rest of the document
        ///2nd it moves the independent elements to the head and removes duplicated titles.
        /// </summary>
        /// <param name="document">The document to process</param>
        public override AspNetElement Process(AspNetElement document)
        {
            SearchResult<BaseHtmlElement> result = document.Content.FindFirst(e => e.IsHtmlElementWithName("html"));

            if (result.Found)
            {
                HtmlElement html = (HtmlElement)result.Element;
                // Only a head that is a direct child of the first html element becomes the target;
                // without one, nothing collected is moved.
                HtmlElement head = (HtmlElement)html.ChildNodes.Find(e => e.IsHtmlElementWithName("head"));

                if (head != null)
                {
                    this.headTag = head;
                }
            }
            // Traversal must run after the head is known, since the head reference decides what
            // counts as inside the head.
            AspNetElement processedDocument = base.Process(document);

            if (this.headTag != null && collectedElements.Count > 0)
            {
                foreach (Pair<BaseHtmlElement, HtmlElement> collectedPair in collectedElements)
                {
                    ContainmentUtils.AddOriginalPositionDecoration(collectedPair.Second.Decorations);
                    this.headTag.ChildNodes.Add(collectedPair.Second);
                    // The element has already been added to the head, so its old slot is replaced
                    // with a removal mark rather than deleted, which keeps sibling indices stable.
                    RemoveStyleUsageFromParent(collectedPair.First, collectedPair.Second);
                    foreach (BaseHtmlElement child in collectedPair.Second.ChildNodes)
                    {
                        if (child.Decs != null)
                            ContainmentUtils.AddOriginalPositionDecoration(child.Decs.Dec);
                    }
                }
                // Duplicate titles are removed only after all moved titles are in the head.
                SpecialTagCases.RemoveDuplicatedTitles(this.headTag);
            }
            foreach (Pair<HtmlElement, int> pair in headElementsToRemove)
            {
                // Removal by index relies on the parent's child list keeping its length during
                // processing, because moved elements are replaced with marks rather than removed.
                ContainmentUtils.RemoveHtmlElementFromParentAtIndex(pair.First, pair.Second);
            }

            if (result.Found && headTag != null)
            {
                ProcessHeadElementsOutsideHtml(document, result.Element, headTag);
            }

            return processedDocument;
        }

        #endregion

        /// <summary>
        /// Top-level head-type tags that come before the html element are moved to the front of the
        /// head in their original order. Scanning stops at the html element, so tags after it are
        /// not moved.
        /// </summary>
        private void ProcessHeadElementsOutsideHtml(AspNetElement document, BaseHtmlElement htmlElement, HtmlElement headTag)
        {
            int insertionPosition = 0;
            for (int index = 0; index < document.Content.Count; index++)
            {
                BaseHtmlElement e = document.Content[index];
                    if (e == htmlElement)
                        return;

                if (e is HtmlElement && IsValidElementForHeadTag(e))
                {
                    ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement)e).Decorations);
                    headTag.ChildNodes.Insert(insertionPosition, e);
                    insertionPosition++;
                    document.Content[index] = ContainmentUtils.CreateRemovedElementMark();
                }
            }
        }

        private void RemoveStyleUsageFromParent(BaseHtmlElement parent, HtmlElement child)
        {
            IList<BaseHtmlElement> content = GetChildNodes(parent);
            int pos = content.FindSequencePosition(e => e == child);
            if (pos != -1)
            {
                content[pos] = ContainmentUtils.CreateRemovedElementMark();
            }
        }

        private IList<BaseHtmlElement> GetChildNodes(BaseHtmlElement baseHtmlElement)
        {
            if (baseHtmlElement is HtmlElement)
                return ((HtmlElement)baseHtmlElement).ChildNodes;

            if (baseHtmlElement is AspNetControl)
                return ((AspNetControl)baseHtmlElement).Content;

            // Any parent that is neither an HTML element nor an ASP.NET control is cast as an
            // unknown tag, and any other type throws.
            return ((UnknownTag)baseHtmlElement).BaseHtmlElement;
        }
    }
}
