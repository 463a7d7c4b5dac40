using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Decorations;

namespace Zenletia.Aggiorno.Transformers.Containment
{

    /// <summary>
    /// This class modifies the Doctype of the file handling it following two rules.
    /// 
    /// 1. If the file has no Doctype and has an html tag, it just adds the Doctype and the xmlns attribute. 
    /// 
    /// 2. If the file already has a Doctype, the content its replaced and the xmlns validated.
    /// </summary>
    public class DoctypeChangeProcessor : BaseContaintmentProcessor
    {
        public const string DoctypeString = "html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"";
        public const string XHtmlNamespace = "http://www.w3.org/1999/xhtml";

        public DoctypeChangeProcessor(MessagingManager messagingManager) : base(messagingManager)
        {}

        /// <summary>
        /// Runs only when the content holds an html element; without one nothing is changed and a
        /// message is written unless a doctype already exists anywhere in the content.
        /// </summary>
        public AspNetElement Process(AspNetElement document)
        {
            var htmlNodeResult = document.Content.FindFirst(SimpleAstUtils.IsHtmlElementWithNameP("html"));
            if (htmlNodeResult.Found)
            {
               // FindFirst walks the content's own elements only, so a doctype nested inside html
               // or head is not found here: a new one is inserted instead.
               var doctypeNodeResult = document.Content.FindFirst(e => e is Doctype);
               ChangeDoctype(document, htmlNodeResult, doctypeNodeResult);
               AddXHtmlNamespace(htmlNodeResult);
               // Runs after ChangeDoctype, so any doctype left nested inside html is marked for
               // removal; the top-level doctype found above is kept.
               RemoveUselessDoctype( (HtmlElement)htmlNodeResult.Element);
            }
            else
            {// There is not a page where the Doctype can be added
                if (!AlreadyHasDoctype(document))
                {
                    MsgManager.WriteUserMessage("DoctypeCouldNotBeAddedToThisFile");
                }
            }
            return document;
        }

        /// <summary>
        /// Marks doctypes inside head first, then walks the whole html subtree, which covers head a
        /// second time.
        /// </summary>
        private static void RemoveUselessDoctype(HtmlElement htmlElement)
        {
            // if there is a head too, remove the doctype node from there.
            var headNodeResult = htmlElement.ChildNodes.FindFirst(SimpleAstUtils.IsHtmlElementWithNameP("head"));
            if (headNodeResult.Found)
            {
                var headElement = (HtmlElement)headNodeResult.Element;
                RemoveChildDoctypeIfExists(headElement);
            }

            // remove deeper elements at html node
            RemoveChildDoctypeIfExists(htmlElement);            
        }

        private static void RemoveChildDoctypeIfExists(HtmlElement htmlElement)
        {
            // Positions are collected before the slots are overwritten, so the replacement does
            // not disturb the search; the list length never changes here.
            foreach (var index in new List<int>(htmlElement.ChildNodes.FindSequencePositions(e => e is Doctype)))
            {
                htmlElement.ChildNodes[index] = ContainmentUtils.CreateRemoveElementMarkForDeletedBaseElement(
                    htmlElement.ChildNodes[index]);
            }

            // Recursion reaches every nested HtmlElement, so doctypes at any depth under the
            // element get a removal mark.
            foreach (BaseHtmlElement element in htmlElement.ChildNodes)
            {
                if (element is HtmlElement)
                    RemoveChildDoctypeIfExists((HtmlElement)element);
            }
        }

        void ChangeDoctype(AspNetElement document, SearchResult<BaseHtmlElement> htmlNodeResult, SearchResult<BaseHtmlElement> doctypeNodeResult)
        {
            var htmlElement = (HtmlElement)htmlNodeResult.Element;
            if (doctypeNodeResult.Found)
            {
                var doctypeNode = (Doctype)doctypeNodeResult.Element;
                // Only an exact match with DoctypeString is left alone; any other value, even one
                // differing in case or spacing, is overwritten and reported.
                if (doctypeNode.Value != DoctypeString)
                {
                    //The doctype already exists and it is wrong
                    var originalPosition = ContainmentUtils.AddOriginalPositionDecoration(doctypeNode.Decs.Dec);
                    // The message carries a row and column only when position data was available.
                    if (originalPosition != null)
                    {
                        int row = originalPosition.PositionDecoration.InitialStartRow;
                        int col = originalPosition.PositionDecoration.InitialStartCol;
                        MsgManager.WriteUserMessage(row, col, "DoctypeChanged");
                    }
                    else
                    {
                        MsgManager.WriteUserMessage("DoctypeChanged");
                    }
                    //Change the value of the already exitent element of type Doc
                    doctypeNode.Value = DoctypeString;
                }
            }
            else
            {
                //Create the new doctype
                var newDoctype = new Doctype(DoctypeString);
                // Prefers the current position and falls back to the original one; if the element
                // has neither decoration, no position is used.
                var positionDecoration =
                    htmlElement.Decorations.GetDecorationOfType<PositionDecoration>();
                if (positionDecoration == null)
                {
                    var originalPositionDecoration = htmlElement.Decorations.GetDecorationOfType<OriginalPositionDecoration>();
                    if (originalPositionDecoration != null)
                        positionDecoration = originalPositionDecoration.PositionDecoration;
                }
                if (positionDecoration != null)
                {
                    if (newDoctype.Decs == null)
                    {
                        newDoctype.Decs = new Decs("", new List<XHtml.Dec>());
                    }
                    newDoctype.Decs.Dec.Add(new NewInsertedElementDecoration(positionDecoration));
                }
                // Inserting at the index of html puts the new doctype just before it; this assumes
                // html is a direct child of the content list, otherwise the index is -1.
                var currentAspNetContent = (List<BaseHtmlElement>)document.Content;
                // We checked first, so its premise that the page has an html node 
                var htmlNodeIndex = currentAspNetContent.IndexOf(htmlNodeResult.Element);
                // Insert it in the ast
                currentAspNetContent.Insert(htmlNodeIndex, newDoctype);
                // Without position data the message is reported at row 0, column 0.
                MsgManager.WriteUserMessage(positionDecoration != null ? positionDecoration.InitialStartRow : 0,
                    positionDecoration != null ? positionDecoration.InitialStartCol : 0,
                    "DoctypeChanged");
            }
        }

        /// <summary>
        /// Reports only whether some doctype is present; its value is not checked.
        /// </summary>
        static bool AlreadyHasDoctype(AspNetElement document)
        {
            return document.Content.FindFirst(e => e is Doctype).Found;
        }

        static void AddXHtmlNamespace(SearchResult<BaseHtmlElement> htmlNodeResult)
        {
            var htmlElement = (HtmlElement)htmlNodeResult.Element;
            // The attribute name is compared case-insensitively, so XMLNS and xmlns both count as
            // present.
            Predicate<AttributeData> xmlnsAttributePredicate = aData => aData.Name.ToLowerInvariant() == "xmlns";
            var xmlnsAttributeData = htmlElement.Attributes.Find(xmlnsAttributePredicate) ??
                htmlElement.UnknownAttributes.Find(xmlnsAttributePredicate);

            // A missing xmlns is appended to UnknownAttributes; an existing one with a different
            // value is overwritten in whichever list it was found.
            if (xmlnsAttributeData == null)
            {
                ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
                htmlElement.UnknownAttributes.Add(new AttributeData("xmlns", XHtmlNamespace));
            }
            else if (xmlnsAttributeData.Value != XHtmlNamespace)
            {
                ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
                xmlnsAttributeData.Value = XHtmlNamespace;
            }
        }
    }
}
