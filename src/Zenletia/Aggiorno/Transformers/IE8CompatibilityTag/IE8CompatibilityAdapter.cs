/*
 * Produces text changes that set, replace or remove the X-UA-Compatible meta tag inside a page's
 * head element. PerformTransformation reads the chosen MetaType from the execution context's
 * generation attributes and finds a head that is a direct child of the first html element. It then
 * passes that head to RemoveAllIE8MetaTags, or to ChangeOrAddMetaTag with the content value for
 * the chosen mode. Both helpers use IsIE8CompatibleMetaTag to recognize existing tags. The
 * returned set starts empty, so a missing head or an unmatched option yields a set with no edits.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.IE8CompatibilityTag
{
    #region IE8CompatibilityAdapter
    [Serializable]
    public class IE8CompatibilityAdapter : BaseSimpleAstTextChangeTransformation
    {
        protected override TextChangeSet PerformTransformation(AspNetElement aspNetElement, ExecutionState executionState)
        {
            IE8CompatibilityArgs args = new IE8CompatibilityArgs();
            // The options come from the context's GenAttributes dictionary, and their MetaTag
            // value selects the branch of the switch below.
            args.LoadFromDictionary(executionState.Context.GenAttributes);

            SearchResult<HtmlElement> searchResult = LocateHeadTag(aspNetElement);
            string fileName = aspNetElement.FileName;
            // Source and target are the same file. The list starts empty so that paths which
            // assign nothing still return a set, just one with no changes.
            TextChangeSet rslt = new TextChangeSet(fileName, fileName, new List<AbstractTextChange>());
            if (searchResult.Found)
            {
                HtmlElement headElement = searchResult.Element;

                // Each mode becomes a content string, for example MetaType.IE_Edge becomes content
                // "IE=edge". Remove_Tag deletes tags instead of writing one.
                switch (args.MetaTag)
                {
                    case MetaType.Remove_Tag:
                        rslt.Changes = RemoveAllIE8MetaTags(headElement);
                        break;
                    case MetaType.IE_5:
                        rslt.Changes = ChangeOrAddMetaTag(headElement, "IE=5");
                        break;
                    case MetaType.IE_7:
                        rslt.Changes = ChangeOrAddMetaTag(headElement, "IE=7");
                        break;
                    case MetaType.IE_8:
                        rslt.Changes = ChangeOrAddMetaTag(headElement, "IE=8");
                        break;
                    case MetaType.IE_Edge:
                        rslt.Changes = ChangeOrAddMetaTag(headElement, "IE=edge");
                        break;
                    case MetaType.IE_EmulateIE7:
                        rslt.Changes = ChangeOrAddMetaTag(headElement, "IE=EmulateIE7");
                        break;
                    default:
                        break;
                }
            }
            else
                executionState.MessagingManager.WriteUserMessage("MetaTypeCouldNotBeAdded");

            return rslt;
        }

        private static List<AbstractTextChange> ChangeOrAddMetaTag(HtmlElement headElement, string metaContentValue)
        {
            List<AbstractTextChange> textChanges = new List<AbstractTextChange>();

            // Only direct children of head are searched, and only the first matching tag is
            // updated, so later duplicates are left as they are.
            SearchResult<BaseHtmlElement> metaTagIE8 = headElement.ChildNodes.FindFirst(IsIE8CompatibleMetaTag);

            // If a compatibility tag already exists, it is replaced only when its content differs.
            if (metaTagIE8.Found)
            {
                HtmlElement currentMetaTagIE8 = (HtmlElement)metaTagIE8.Element;

                AttributeData metaContentAttribute = currentMetaTagIE8.GetAttribute("content");

                // The comparison ignores case, so an existing "ie=7" with a requested "IE=7"
                // produces no change. A tag that lacks a content attribute is always replaced.
                if (metaContentAttribute == null || string.Compare(metaContentAttribute.Value, metaContentValue, true) != 0)
                {
                    textChanges.Add(currentMetaTagIE8.CreateReplaceChangeForElement(CreateIE8MetaTag(metaContentValue)));
                }
            }
            else
            {
                // If not, create one right after the opening head tag.
                InsertChange change = new InsertChange();

                var posDec = headElement.GetPositionDecoration();

                // The position decoration gives where the opening head tag ends, and the meta tag
                // goes one column past it. For example, an end at row 3, column 10 inserts at row
                // 3, column 11.
                change.Line = posDec.InitialEndRow;
                change.Column = posDec.InitialEndCol + 1;
                change.Content = CreateIE8MetaTag(metaContentValue);

                textChanges.Add(change);
            }

            return textChanges;
        }

        private static string CreateIE8MetaTag(string metaContentValue)
        {
            // The tag is written self-closed, XHTML style, with the value inserted into the
            // content attribute as given.
            return string.Format("<meta http-equiv=\"X-UA-Compatible\" content=\"{0}\" />", metaContentValue);
        }

        private static List<AbstractTextChange> RemoveAllIE8MetaTags(HtmlElement foundElement)
        {
            List<AbstractTextChange> lstRslt = new List<AbstractTextChange>();
            // Unlike ChangeOrAddMetaTag, this deletes every matching direct child of head, with
            // one delete change each.
            foreach (var foundIE8Tag in foundElement.ChildNodes.FindAll(IsIE8CompatibleMetaTag))
            {
                lstRslt.Add(foundIE8Tag.CreateDeleteChangeForElement());
            }
            return lstRslt;
        }
        
        private static bool IsIE8CompatibleMetaTag(BaseHtmlElement e)
        {
            if (e.IsHtmlElementWithName("meta"))
            {
                AttributeData attribute = ((HtmlElement)e).GetAttribute("http-equiv");

                // A tag matches only if it has an http-equiv attribute equal to X-UA-Compatible,
                // ignoring case, so other meta tags are never touched.
                return attribute != null && string.Compare(attribute.Value, "X-UA-Compatible", true) == 0;
            }
            else
                return false;
        }

        /// <summary>
        /// Locates the html head tag.
        /// </summary>
        /// <param name="aspNetElement">The asp net element.</param>
        private static SearchResult<HtmlElement> LocateHeadTag(AspNetElement aspNetElement)
        {
            // Only the first html element is examined, and head must be its direct child; a head
            // anywhere else is not found.
            SearchResult<BaseHtmlElement> firstHtmlFound = aspNetElement.Content.FindFirst(
                SimpleAstUtils.IsHtmlElementWithNameP("html"));

            if (firstHtmlFound.Found)
            {
                HtmlElement htmlElement = (HtmlElement)firstHtmlFound.Element;
                SearchResult<BaseHtmlElement> headFound = htmlElement.ChildNodes.FindFirst(SimpleAstUtils.IsHtmlElementWithNameP("head"));
                if (headFound.Found)
                    return new SearchResult<HtmlElement>((HtmlElement)headFound.Element);
                else
                    return new SearchResult<HtmlElement>();
            }
            else
            {
                return new SearchResult<HtmlElement>();
            }
        }
    }
    #endregion
}
