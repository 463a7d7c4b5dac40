/*
 * Makes a document declare the XHTML 1.0 Transitional DOCTYPE and the XHTML namespace on its html
 * tag, expressed as text changes rather than edits to the tree. ChangeDoctype first finds the
 * first html element with a top-down navigator and the first Doctype among doc.Content. It then
 * either replaces a mismatched DOCTYPE or inserts a new one before the html tag, adding or
 * correcting the xmlns attribute along the way. Finally it queues deletion of each Doctype found
 * under the html element, and user messages report DOCTYPE changes and the case where no html tag
 * exists.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public static class DoctypeUtilities
    {
        /// <summary>
        /// Holds the declaration body without the &lt;!DOCTYPE and &gt; delimiters;
        /// CreateNewDoctype wraps it, while ChangeDoctype compares an existing Doctype's Value
        /// against the bare body.
        /// </summary>
        private const string ExpectedDoctype =
            "html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"";

        private const string XhtmlNamespace = "http://www.w3.org/1999/xhtml";

        /// <summary>
        /// Analyzes a document's DOCTYPE and changes it the requiered value for
        /// translational XHTML 1.0 documents if its found but not correct.
        /// </summary>
        /// <param name="doc">The document to analyze.</param>
        /// <returns>The list of text changes to apply; empty if nothing shall be changed.</returns>
        public static List<AbstractTextChange> ChangeDoctype(AspNetElement doc, MessagingManager messagingManager)
        {
            List<AbstractTextChange> changes = new List<AbstractTextChange>();
            SearchResult<HtmlElement> htmlTagSearchResult = LocateHtmlTag(doc, messagingManager);
            SearchResult<BaseHtmlElement> doctypeSearchResult = LocateDoctype(doc);
            // With a DOCTYPE present, the namespace is fixed only when an html tag exists, and the
            // DOCTYPE is replaced only when its Value differs by exact string comparison; an exact
            // match yields neither a replacement nor a message.
            if (doctypeSearchResult.Found)
            {
                if (htmlTagSearchResult.Found)
                {
                    AddNamespaceAttribute(htmlTagSearchResult.Element, changes);
                }
                if (((Doctype)doctypeSearchResult.Element).Value != ExpectedDoctype)
                {
                    messagingManager.WriteUserMessage("DoctypeChanged");
                    changes.Add(
                        SimpleAstUtils.CreateReplaceChangeForElement(
                            doctypeSearchResult.Element,
                            CreateNewDoctype()));
                }
            }
            else
            {
                // Without a DOCTYPE, AddDoctype handles both the namespace attribute and the
                // insertion, or only reports failure when there is no html tag.
                AddDoctype(doc, htmlTagSearchResult, changes, messagingManager);
            }

            // Each Doctype the navigator visits under the html element is deleted, whatever the
            // outcome of the steps above.
            if (htmlTagSearchResult.Found)
            {
                UselessDoctypeRemovalNavigator uNavigator =
                    new UselessDoctypeRemovalNavigator(messagingManager);
                uNavigator.Process(htmlTagSearchResult.Element);
                changes.AddRange(uNavigator.changes);
            }

            return changes;
        }

        /// <summary>
        /// Attempts to find the html tag in the document
        /// </summary>
        /// <param name="doc">The document to search in.</param>
        /// <param name="messagingManager">The messagingManager that will receive the notifications.</param>
        /// <returns>A search result holding the located HTML tag, if any.</returns>
        private static SearchResult<HtmlElement> LocateHtmlTag(AspNetElement doc, MessagingManager messagingManager)
        {
            HtmlTagLocator locator = new HtmlTagLocator("html", messagingManager);
            locator.Process(doc);
            // A null locatedTag means no element named exactly html was visited; the parameterless
            // SearchResult stands for not found, which ChangeDoctype tests through Found.
            if (locator.locatedTag == null)
            {
                return new SearchResult<HtmlElement>();
            }
            return new SearchResult<HtmlElement>(locator.locatedTag);
        }

        private static string CreateNewDoctype()
        {
            return string.Format("<!DOCTYPE {0}>", ExpectedDoctype);
        }

        #region "Finding the DOCTYPE"
        private class HtmlTagLocator : SimpleAstNavigatorTopDown
        {
            /// <summary>
            /// Stays null until the first match and is never overwritten afterwards, so the first
            /// html element in traversal order wins.
            /// </summary>
            public HtmlElement locatedTag;

            private string locatedTagName;

            public HtmlTagLocator(string tagName, MessagingManager m)
                : base(m)
            {
                locatedTagName = tagName;
            }

            protected override void OnHtmlElement(HtmlElement element)
            {
                // The name is compared with ==, so the match is ordinal and case-sensitive, and an
                // element named HTML is not taken.
                if (locatedTag == null && element.Name == locatedTagName)
                {
                    locatedTag = element;
                }
            }
        }
        /// <summary>
        /// Finds the document's DOCTYPE instance.
        /// </summary>
        /// <param name="doc">The document to analyze.</param>
        /// <returns>A search result holding the document's doctype instance, if any.</returns>
        private static SearchResult<BaseHtmlElement> LocateDoctype(AspNetElement doc)
        {
            // The predicate is a pure type test, so any Doctype matches whatever its value; the
            // value check happens later in ChangeDoctype.
            return IEnumerableUtils.FindFirst<BaseHtmlElement>(doc.Content,
                (BaseHtmlElement e) =>
                {
                    return e is Doctype;
                });
        }
        #endregion

        #region "Changing the DOCTYPE"
        private static void AddNamespaceAttribute(HtmlElement htmlTag, List<AbstractTextChange> changes)
        {
            // Unlike the html tag lookup, the xmlns lookup ignores case, so an attribute written
            // as XMLNS counts as present and is corrected rather than duplicated.
            SearchResult<AttributeData> xmlnsAttribute = IEnumerableUtils.FindFirst<AttributeData>(htmlTag.UnknownAttributes,
                (AttributeData data) =>
                {
                    return string.Compare(data.Name, "xmlns", true) == 0;
                });
            if (xmlnsAttribute.Found)
            {
                if (xmlnsAttribute.Element.Value != XhtmlNamespace)
                {

                    AttributePosition posData =
                    SimpleAstUtils.GetAttributePositionInformation("xmlns", htmlTag.Decorations);
                    // An xmlns written without a value has no value span to replace, so it is left
                    // as it is.
                    if (!SimpleAstUtils.IsNonValuedAttribute(xmlnsAttribute.Element))
                    {
                        // The replacement spans the existing value's start and end positions, and
                        // the new text carries its own double quotes around the namespace URI.
                        changes.Add(new ReplaceChange(posData.ValueStartLine.Value, posData.ValueStartColumn.Value,
                            posData.ValueEndLine.Value, posData.ValueEndColumn.Value,
                            "\"" + XhtmlNamespace + "\""));
                    } 
                }
            }
            else
            {
                PositionDecoration htmlTagPosData =
                    SimpleAstUtils.GetDecorationOfType<PositionDecoration>(htmlTag.Decorations);
                // Inserts right after the tag name. For a tag starting at column 4, adding
                // "<html".Length (5) puts the insertion at column 9, so the tag reads <html
                // xmlns="…" followed by its original attributes.
                changes.Add(new InsertChange(htmlTagPosData.InitialStartRow, htmlTagPosData.InitialStartCol + "<html".Length,
                    " xmlns=\"" + XhtmlNamespace + "\""));
            }
        }

        private static void AddDoctype(AspNetElement doc, SearchResult<HtmlElement> searchedHtmlTag, List<AbstractTextChange> changes, MessagingManager messagingManager)
        {
            if (searchedHtmlTag.Found)
            {
                AddNamespaceAttribute(searchedHtmlTag.Element, changes);
                PositionDecoration decoration =
                    SimpleAstUtils.GetDecorationOfType<PositionDecoration>(searchedHtmlTag.Element.Decorations);
                // Inserting at the html tag's own start position, with a trailing newline, puts
                // the DOCTYPE on its own line right before the tag; the namespace insertion on the
                // same row sits at a later column.
                changes.Add(new InsertChange(decoration.InitialStartRow, decoration.InitialStartCol,
                        CreateNewDoctype() + Environment.NewLine));
                messagingManager.WriteFormattedUserMessage(decoration.InitialStartRow, decoration.InitialStartCol,
                    "DoctypeChanged", new string[0]);
            }
            else
            {
                // With no html tag there is no anchor for an insertion, so only a message at 0,0
                // is written; ChangeDoctype then also skips the removal step and returns an empty
                // list.
                messagingManager.WriteFormattedUserMessage(0,0,
                    "DoctypeCouldNotBeAddedToThisFile", new string[0]);
            }
        }
        #endregion

        private class UselessDoctypeRemovalNavigator : SimpleAstNavigator
        {
            /// <summary>
            /// Public so that ChangeDoctype can read the collected deletions after Process returns.
            /// </summary>
            public List<AbstractTextChange> changes = new List<AbstractTextChange>();
            public UselessDoctypeRemovalNavigator(MessagingManager msgManager) : base(msgManager)
            {
            }

            protected override void OnDoctype(Doctype doctype)
            {
                // Each visited Doctype becomes one delete change covering that element's text.
                changes.Add(SimpleAstUtils.CreateDeleteChangeForElement(doctype));
            }
        }
    }
}
