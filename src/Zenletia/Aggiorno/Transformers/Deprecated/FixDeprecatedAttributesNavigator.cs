/*
 * Turns HTML presentational attributes that are not valid for their element into inline CSS,
 * expressed as text changes rather than edits to the tree. For each visited element, OnHtmlElement
 * runs ProcessDeprecatedAttributes. That method maps the qualifying attributes through
 * HtmlToCssStyleMapper, reports mapping warnings, and emits an insert for the combined style, a
 * delete for each mapped attribute and any extra changes from AdditionalModificationsHelper. Each
 * batch of new changes is passed through AddChangesMergeStyleAdditions against the accumulated
 * Changes list. Two style insertions at the same line and column therefore collapse into one style
 * attribute instead of producing a duplicate. ApplyNavigator runs one navigator over a tree and
 * returns its changes.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.HtmlAttributesToCss;
using Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using Dec = Zenletia.Aggiorno.XHtml.Dec;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Transformers.Containment;
using Zenletia.Aggiorno.Transformers.Syntax;
using ASPNETParser.AttributeParser;


using System.Linq;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    public class FixDeprecatedAttributesNavigator : BaseSyntaxFixNavigator
    {
        /// <summary>
        /// Greedy capture: the group runs from the first quote after style= to the last quote in
        /// the content, which is the whole value when the content holds only that attribute.
        /// </summary>
        private const string styleRegex = " style=\"(.*)\"";
        private const string styleFormatString = " style=\"{0}\"";
        private AdditionalModificationsHelper additionalModificationsHelper;

        /// <summary>
        /// When false, elements that StylePropagationUtils reports as deprecated elements to fix
        /// keep their attributes untouched.
        /// </summary>
        private bool fixAttributesOfDeprecatedTags;

        public FixDeprecatedAttributesNavigator(bool fixAttsOfDeprecatedTags, MessagingManager m)
            : base(m)
        {
            fixAttributesOfDeprecatedTags = fixAttsOfDeprecatedTags;
            additionalModificationsHelper = new AdditionalModificationsHelper(m);
        }

        #region BaseNavigator Overriden methods

        protected override void OnHtmlElement(HtmlElement element)
        {
            //fix attributes unless it is a deprecated element to fix and the setting is not active
            if (!StylePropagationUtils.IsDeprecatedElementToFix(element.Name) || fixAttributesOfDeprecatedTags)
            {
                ProcessDeprecatedAttributes(element);
            }

            // Process Body's link attributes.
            if (element.Name == "body")
            {
                // On body, each of link, alink and vlink that is present also produces a
                // BodyLinkAttributeNotMapped message at the tag's start position, whether or not
                // the attribute processing above ran.
                PositionDecoration bodyTagPosDec = element.GetPositionDecoration();
                if (element.GetElementAttribute("link") != null)
                {
                    this.MsgManager.WriteFormattedUserMessage(bodyTagPosDec.InitialStartRow, bodyTagPosDec.InitialStartCol, "BodyLinkAttributeNotMapped", new[] { "\"link\"" });
                }

                if (element.GetElementAttribute("alink") != null)
                {
                    this.MsgManager.WriteFormattedUserMessage(bodyTagPosDec.InitialStartRow, bodyTagPosDec.InitialStartCol, "BodyLinkAttributeNotMapped", new[] { "\"alink\"" });
                }

                if (element.GetElementAttribute("vlink") != null)
                {
                    this.MsgManager.WriteFormattedUserMessage(bodyTagPosDec.InitialStartRow, bodyTagPosDec.InitialStartCol, "BodyLinkAttributeNotMapped", new[] { "\"vlink\"" });
                }
            }
        }

        #endregion

        #region Deprecated attribute processing

        private void ProcessDeprecatedAttributes(HtmlElement element)
        {
            // One mapper accumulates across all qualifying attributes, so a single MapResult
            // covers the whole element.
            HtmlToCssStyleMapper mapper = new HtmlToCssStyleMapper();
            AttributeInfoDecoration aInfoDecoration = element.Decorations.GetDecorationOfType<AttributeInfoDecoration>();
            
            // Set when a mapped CSS property is already declared in the existing style attribute;
            // the deprecated attributes are then still deleted even though nothing is added.
            bool noChangeSinceStyleExists = false;
            // Holds at most one entry, the combined styles string built below.
            List<string> toMergeStyles = new List<string>();

            //First do the mapping
            foreach (AttributeData attr in element.GetAllElementAttributes())
            {
                if (NeedsToMap(element, element.Name, attr.Name, attr))
                {
                    mapper.Map(element.Name, attr.Name, attr.Value);
                }
            }

            //report warnings
            MapResult mappingResult = mapper.MapResult;
            string styles = String.Empty;
            if (mappingResult.Succeeded)
            {
                AttributeData styleAttr = element.GetElementAttribute("style");
                foreach (CssAttribute cssAttribute in mappingResult.CssAttributes)
                {
                    // A property already declared in the element's style attribute wins, e.g.
                    // style="color:blue" plus a mapped color adds no second color.
                    if (styleAttr == null || !StyleStringContainsCssAttribute(styleAttr.Value, cssAttribute.Name))
                    {
                        // New properties are prepended, so mapped properties A then B give "B;A".
                        if (styles == String.Empty)
                            styles = cssAttribute.ToString();
                        else
                            styles = string.Format("{0};{1}", cssAttribute.ToString(), styles);
                    }
                    else
                    {
                        noChangeSinceStyleExists = true;
                    }
                }
            }

            PositionDecoration pos = element.GetPositionDecoration();
            StyleMappingsWarningsReporter warningsReporter = new StyleMappingsWarningsReporter(MsgManager);
            // Warnings are reported even when the mapping did not succeed.
            warningsReporter.ReportMapWarnings(mappingResult, pos.InitialStartRow, pos.InitialStartCol);

            if (styles != String.Empty)
            {
                toMergeStyles.Add(styles);
            }

            if (styles != String.Empty || noChangeSinceStyleExists)
            {
                //Here we replace all the deprecated attributes and style attribute with just one style attribute with all the deprecated attributes mapped
                //we do this to prevent duplicated attribute errors

                //if there are styles then add the style and delete the attributes
                if (styles != String.Empty)
                {
                    List<AbstractTextChange> styleDefinitionChanges = new List<AbstractTextChange>();
                    SimpleAstUtils.GetChangeToAddInlineStyleToElement(element, String.Join(";",toMergeStyles.ToArray()), styleDefinitionChanges, false);
                    // Merging with the queued Changes folds this insert into any earlier style
                    // insert at the same line and column; the merged list then replaces Changes.
                    IList<AbstractTextChange> mergedStyleChanges = AddChangesMergeStyleAdditions(styleDefinitionChanges, Changes);

                    Changes.Clear();
                    Changes.AddRange(mergedStyleChanges);
                }

                //delete the deprecated attributes
                HtmlToCssStyleMapper styleMapper = new HtmlToCssStyleMapper();
                // Only attributes whose Map call returns true get a delete change, so an attribute
                // the mapper rejects stays in the markup.
                List<AbstractTextChange> attrRemovalchanges = new List<AbstractTextChange>();
                foreach (AttributePosition attrPosition in aInfoDecoration.AttributePosition)
                {
                    // Non-named attributes are skipped, and NeedsToMap's null check guards the
                    // Value access on the next line.
                    if (!attrPosition.Id.IsNonNamedAttribute() && NeedsToMap(element, element.Name, attrPosition.Id, element.GetElementAttribute(attrPosition.Id)))
                    {
                        if (styleMapper.Map(element.Name, attrPosition.Id, element.GetElementAttribute(attrPosition.Id).Value))
                            attrRemovalchanges.Add(attrPosition.GetDeleteChangeForAttribute());
                    }
                }

                IList<AbstractTextChange> changes = AddChangesMergeStyleAdditions(attrRemovalchanges, Changes);
                Changes.Clear();
                Changes.AddRange(changes);
            }

            // add the CSS counterparts to this element if it requires it
            IList<AbstractTextChange> additionalChanges = AddChangesMergeStyleAdditions(additionalModificationsHelper.CreateRequiredAdditionalModifications(element),Changes);
            // Changes is replaced after every merge, and the merge puts new changes first, so the
            // newest changes sit ahead of earlier ones.
            Changes.Clear();
            Changes.AddRange(additionalChanges);
        }

        /// <summary>
        /// Maps an attribute only if it exists, AttributeValidator rejects it for the lowercased
        /// tag name, and its value holds no ASP.NET inline code; the attribute name is passed as it
        /// stands.
        /// </summary>
        private bool NeedsToMap(HtmlElement element, string tagName, string attributeName, AttributeData attribute)
        {
            tagName = tagName.ToLower();
            return !AttributeValidator.isValidAttibuteForElement(tagName, attributeName)
                && attribute != null && !ContainsAspInlineCode(attribute.Value);
        }

        /// <summary>
        /// Any value containing "%&gt;" counts, so a lone closing delimiter also blocks mapping.
        /// </summary>
        private bool ContainsAspInlineCode(string value)
        {
            return value.Contains("<%=")
                || value.Contains("<%#")
                || value.Contains("%>");
        }

        #endregion

        #region Style string handling

        /// <summary>
        /// Returns false on null input or a blank style string. Example: "Color: red; margin:0" is
        /// lowercased, the names color and margin are matched, and "MARGIN" then returns true
        /// through the case-insensitive compare.
        /// </summary>
        private static bool StyleStringContainsCssAttribute(string styleString, string attributeName)
        {
            bool ret = false;

            if (styleString != null && attributeName != null)
            {
                attributeName = attributeName.Trim();
                styleString = styleString.Trim().ToLowerInvariant();

                if (styleString.Length > 0)
                {
                    // A name counts only at the start or right after a semicolon, with optional
                    // spaces before it and before the colon.
                    MatchCollection matches = Regex.Matches(styleString, @"(^|;)[ ]*(?<name>[a-z\-]+)[ ]*:");
                    foreach (Match match in matches)
                    {
                        string currentAttrName = match.Groups["name"].Value;
                        if (string.Compare(currentAttrName, attributeName, true) == 0)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Example: ` style="color:red"` and ` style="margin:0"` give "color:red;margin:0"; if
        /// either string lacks a style attribute the result is empty.
        /// </summary>
        private static string GetMergedStyleString(string styleString1, string styleString2)
        {
            Match m1 = Regex.Match(styleString1, styleRegex), m2 = Regex.Match(styleString2, styleRegex);

            if (m1.Success && m2.Success)
            {
                return String.Format("{0};{1}", m1.Groups[1].Value, m2.Groups[1].Value);
            }

            return String.Empty;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Entries of changes1 come first in their order, followed by whatever is left of changes2.
        /// A style insert in changes1 merges with the first style insert in changes2 at the same
        /// line and column, and that entry is then consumed, so each merges at most once. Example:
        /// ` style="a:1"` in changes1 and ` style="b:2"` at the same spot in changes2 give one
        /// insert ` style="a:1;b:2"`.
        /// </summary>
        public static IList<AbstractTextChange> AddChangesMergeStyleAdditions(IList<AbstractTextChange> changes1, IList<AbstractTextChange> changes2)
        {
            List<AbstractTextChange> result = new List<AbstractTextChange>();
            // Works on a copy so removing merged entries leaves the caller's list intact.
            List<AbstractTextChange> changes2List = new List<AbstractTextChange>(changes2);

            foreach (AbstractTextChange change in changes1)
            {
                bool mergedStyles = false;

                //if it is an insert and contains style
                if (change is InsertChange)
                {
                    InsertChange insert = (InsertChange)change;
                    if (Regex.IsMatch(insert.Content, styleRegex))
                    {
                        //check if the other changes has a style change in the same position in which case merge
                        int pos = changes2List.FindSequencePosition(
                            changeInList => (changeInList is InsertChange)
                            && ((InsertChange)changeInList).Line == insert.Line
                            && ((InsertChange)changeInList).Column == insert.Column
                            && Regex.IsMatch(((InsertChange)changeInList).Content, styleRegex));

                        //if it has then merge the two insert adding the style 
                        if (pos != -1)
                        {
                            // The merged insert takes the position from changes1's insert, which
                            // equals the matched one's.
                            result.Add(new InsertChange(insert.Line.Value, insert.Column.Value, String.Format(styleFormatString, GetMergedStyleString(insert.Content, ((InsertChange)changes2List[pos]).Content))));
                            changes2List.RemoveAt(pos);
                            mergedStyles = true;
                        }
                    }
                }

                if (!mergedStyles)
                {
                    result.Add(change);
                }
            }

            //add the rest of changes that had not style
            result.AddRange(changes2List);

            return result;
        }
        #endregion

        #region static processing method

        /// <summary>
        /// Runs a single navigator over the element and returns its accumulated changes; nothing is
        /// applied to the text here.
        /// </summary>
        public static IList<AbstractTextChange> ApplyNavigator(BaseHtmlElement element, bool fixOldDeprecatedElements, MessagingManager m)
        {
            FixDeprecatedAttributesNavigator nav = new FixDeprecatedAttributesNavigator(fixOldDeprecatedElements, m);
            nav.Process(element);
            return nav.Changes;
        }

        #endregion
    }
}
