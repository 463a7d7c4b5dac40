/*
 * Static helpers over the parsed HTML tree. They match elements by tag name, look up attributes
 * and decorations attached to nodes, and turn a node's recorded source positions into delete,
 * replace and insert text changes. Position data comes from each node's PositionDecoration:
 * Initial* coordinates span the start tag, Final* the end tag, and -1 in the Final* fields marks a
 * missing end tag. Per-attribute spans come from an AttributeInfoDecoration. Change builders
 * either return a single change or append to a list the caller supplies, and every coordinate they
 * use is taken from the decorations as parsed.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using XHtmlElement = Zenletia.Aggiorno.XHtml.BaseHtmlElement;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.TextChanges;
namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public static class SimpleAstUtils
    {
        #region Query predicates

        /// <summary>
        /// Matches only HtmlElement nodes; any other node kind yields false. The name comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public static Boolean IsHtmlElementWithName(this XHtmlElement child, String name)
        {
            return child is HtmlElement && ((HtmlElement)child).Name == name;
        }

        /// <summary>
        /// Same test as IsHtmlElementWithName, packaged as a Predicate so it can be passed to
        /// searches over child lists.
        /// </summary>
        public static Predicate<XHtmlElement> IsHtmlElementWithNameP(String name)
        {
            return delegate(XHtmlElement child)
            {
                return child is HtmlElement && ((HtmlElement)child).Name == name;
            };
        }

        /// <summary>
        /// The names array is captured, so later changes to it affect the predicate's result.
        /// </summary>
        public static Predicate<XHtmlElement> IsHtmlElementWithANameInP(params String[] names)
        {
            return delegate(XHtmlElement child)
            {
                return IsHtmlElementWithANameIn(child, names);
            };
        }

        /// <summary>
        /// True when the element's name equals any entry, case-sensitively. An empty array gives
        /// false.
        /// </summary>
        public static Boolean IsHtmlElementWithANameIn(XHtmlElement child, String[] names)
        {
            return child is HtmlElement && Array.Exists<String>(names, delegate(String name)
            {
                return ((HtmlElement)child).Name == name;
            });
        }

        #endregion

        #region Query function and other functions

        /// <summary>
        /// Lazily yields the known attributes first, then the unknown ones, so a caller sees both
        /// lists as one sequence.
        /// </summary>
        public static IEnumerable<AttributeData> GetAllElementAttributes(this HtmlElement element)
        {
            foreach (AttributeData attData in element.Attributes)
                yield return attData;
            foreach (AttributeData attData in element.UnknownAttributes)
                yield return attData;

        }

        /// <summary>
        /// A null argument yields an empty sequence instead of failing. Each entry is copied into a
        /// new AttributeData.
        /// </summary>
        public static IEnumerable<AttributeData> GetUnknownElementAttributesData(UnknownAttributes e)
        {
            if (e != null)
            {
                foreach (UnknownAttribute att in e.UnknownAttribute)
                    yield return new AttributeData(att.Name, att.Value);
            }
        }

        /// <summary>
        /// Known attributes take precedence: the unknown list is searched only when no known
        /// attribute matches. Returns null when neither list matches.
        /// </summary>
        public static AttributeData GetElementAttribute(this HtmlElement e, string name)
        {
            AttributeData data = GetAttribute(e.Attributes, name);
            if (data == null)
            {
                return GetAttribute(e.UnknownAttributes, name);
            }
            return data;
        }

        /// <summary>
        /// Searches only the known attributes, unlike GetElementAttribute.
        /// </summary>
        public static AttributeData GetAttribute(this HtmlElement e, String name)
        {
            IList<AttributeData> att = e.Attributes;
            return GetAttribute(att, name);
        }

        /// <summary>
        /// Returns the first attribute whose name matches ignoring case, or null. For example,
        /// "STYLE" finds an attribute named "style".
        /// </summary>
        public static AttributeData GetAttribute(IList<AttributeData> attData, String name)
        {
            AttributeData att = null;
            foreach (AttributeData data in attData)
                if (String.Compare(data.Name, name, true) == 0)
                {
                    att = data;
                    break;
                }
            return att;
        }

        /// <summary>
        /// Creates a delete change for the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        public static AbstractTextChange CreateDeleteChangeForElement(this XHtmlElement element)
        {
            // HtmlElement keeps its decorations in its own list, while other nodes keep them under
            // Decs.Dec.
            IEnumerable<Dec> decorations = element is HtmlElement ? (IEnumerable<Dec>)((HtmlElement)element).Decorations : element.Decs.Dec;
            SearchResult<Dec> result = decorations.FindFirst<Dec>((d) => d is PositionDecoration);

            PositionDecoration posDecoration = (PositionDecoration)result.Element;
            // The end can come from the end tag, the start tag, or the last descendant;
            // GetElementEndPosition makes that choice.
            Pair<Int32, Int32> end = GetElementEndPosition(element);
            DeleteChange change = new DeleteChange
            {
                StartColumn = posDecoration.InitialStartCol,
                StartLine = posDecoration.InitialStartRow,
                EndLine = end.First,
                EndColumn = end.Second,
            };

            return change;
        }

        public static AbstractTextChange CreateReplaceChangeForElement(this XHtmlElement element, String replacement)
        {
            // Same span resolution as CreateDeleteChangeForElement; only the change type differs.
            IEnumerable<Dec> decorations = element is HtmlElement ? (IEnumerable<Dec>)((HtmlElement)element).Decorations : element.Decs.Dec;
            SearchResult<Dec> result = decorations.FindFirst<Dec>((d) => d is PositionDecoration);

            PositionDecoration posDecoration = (PositionDecoration)result.Element;
            Pair<Int32, Int32> end = GetElementEndPosition(element);
            ReplaceChange change = new ReplaceChange(replacement)
            {
                StartColumn = posDecoration.InitialStartCol,
                StartLine = posDecoration.InitialStartRow,
                EndLine = end.First,
                EndColumn = end.Second,
            };

            return change;
        }

        /// <summary>
        /// The start tag span is replaced with startTagText. The end tag span is replaced only when
        /// the decoration reports a distinct end tag, so endTagText is ignored for elements without
        /// one.
        /// </summary>
        public static void CreateReplaceChangeStartAndEndTag(this HtmlElement element, String startTagText, String endTagText, IList<AbstractTextChange> changes)
        {
            var positionDecoration = GetDecorationOfType<PositionDecoration>(element.Decorations);
            changes.Add(new ReplaceChange(positionDecoration.InitialStartRow, positionDecoration.InitialStartCol, positionDecoration.InitialEndRow, positionDecoration.InitialEndCol, startTagText));
            if (PositionDecorationHasEndTagInfo(positionDecoration))
                changes.Add(new ReplaceChange(positionDecoration.FinalStartRow, positionDecoration.FinalStartCol, positionDecoration.FinalEndRow, positionDecoration.FinalEndCol, endTagText));
        }

        /// <summary>
        /// Final coordinates of -1 mean no end tag was recorded. An end tag at the same start
        /// position as the start tag is also treated as absent.
        /// </summary>
        public static Boolean PositionDecorationHasEndTagInfo(this PositionDecoration posDecoration)
        {
            return posDecoration.FinalStartRow != -1 && posDecoration.FinalStartCol != -1
                && (posDecoration.InitialStartRow != posDecoration.FinalStartRow || posDecoration.InitialStartCol != posDecoration.FinalStartCol);
        }

        /// <summary>
        /// The tag rename is appended before the style change. The style insertion column is
        /// computed from the current Name.Length, so both changes use the unmodified text's
        /// coordinates.
        /// </summary>
        public static void CreateReplacementForTagNameAndAdditionalStyle(this HtmlElement element, String replacementForName, String additionalStyle, IList<AbstractTextChange> changes, Boolean insertEndPosition)
        {
            var positionDecoration = GetDecorationOfType<PositionDecoration>(element.Decorations);

            CreateReplaceForTagName(element, replacementForName, changes);

            GetChangeToAddInlineStyleToElement(element, additionalStyle, changes, insertEndPosition);
        }

        /// <summary>
        /// Only the name characters are replaced, skipping the '&lt;'. For "&lt;div" starting at
        /// column 5, the span runs from 6 to 5+3=8, which is inclusive of the last name character.
        /// The end tag, when present, is rewritten whole.
        /// </summary>
        public static void CreateReplaceForTagName(this HtmlElement element, String newTagName, IList<AbstractTextChange> changes)
        {
            var positionDecoration = GetDecorationOfType<PositionDecoration>(element.Decorations);

            // Replace Start tag
            changes.Add(new ReplaceChange(positionDecoration.InitialStartRow, positionDecoration.InitialStartCol + 1, positionDecoration.InitialStartRow, positionDecoration.InitialStartCol + element.Name.Length, newTagName));

            //Replace End tag, if present
            if (PositionDecorationHasEndTagInfo(positionDecoration))
            {
                changes.Add(new ReplaceChange(positionDecoration.FinalStartRow, positionDecoration.FinalStartCol, positionDecoration.FinalEndRow, positionDecoration.FinalEndCol, String.Format("</{0}>", newTagName)));
            }
        }

        /// <summary>
        /// Three cases are handled: there is no style attribute, the attribute has no value, or the
        /// attribute has a value.
        /// </summary>
        public static void GetChangeToAddInlineStyleToElement(HtmlElement element, String additionalStyle, IList<AbstractTextChange> changes, Boolean insertPositionEnd)
        {
            var positionDecoration = GetDecorationOfType<PositionDecoration>(element.Decorations);

            // Determine if an style attribute is already supplied for the element and create proper changes in the text
            // to perform update
            var attData = GetElementAttribute(element, "style");
            if (attData == null)// Element doesn't have a style attribute, nothing to look for
            {
                // The column lands just after the tag name. For "<div" at column 5, 5+3+1=9
                // follows the 'v' at column 8, so ` style="..."` is inserted before any existing
                // attributes.
                changes.Add(new InsertChange(positionDecoration.InitialStartRow, positionDecoration.InitialStartCol + element.Name.Length + 1, String.Format(" style=\"{0}\"", additionalStyle)));
            }
            else //Element has an style attribute, merge the current value with the new style
            {
                // Attribute lookups on both the data and the position side ignore case.
                var att = GetAttributePositionInformation("style", element.Decorations);

                // A bare `style` gets `="..."` inserted right after its five name characters.
                if (IsNonValuedAttribute(attData))
                    changes.Add(new InsertChange(att.IdLine.Value, att.IdColumn.Value + "style".Length, String.Format("=\"{0}\"", additionalStyle)));
                else
                {
                    // For unquoted values there is no quote character to step over.
                    int quoteLength = (att.QuoteKind == "none" ? 0 : 1);
                    // Appending puts ";style" at ValueEndColumn of ValueEndLine. Prepending puts
                    // "style;" on ValueStartLine, just past the opening quote, or at
                    // ValueStartColumn when the value is unquoted.
                    int positionToStartInserting = insertPositionEnd ? att.ValueEndColumn.Value : att.ValueStartColumn.Value + quoteLength;
                    var changeText = insertPositionEnd ? String.Format(";{0}", additionalStyle) : String.Format("{0};", additionalStyle);
                    changes.Add(new InsertChange(insertPositionEnd ? att.ValueEndLine.Value : att.ValueStartLine.Value, positionToStartInserting, changeText));
                }
            }
        }

        /// <summary>
        /// Resolves where an element's text ends. An element that has children but no end tag ends
        /// where its last child ends, which is found recursively. Otherwise the end tag's end is
        /// used when there is one, and the start tag's end when there is not.
        /// </summary>
        private static Pair<int, int> GetElementEndPosition(XHtmlElement element)
        {
            bool isHtmlElement = element is HtmlElement;
            PositionDecoration posDecoration = GetPositionDecoration(element);

            // This test compares the start tag's own start and end.
            // PositionDecorationHasEndTagInfo compares the start tag's start with the end tag's
            // start instead.
            bool hasEndTag = posDecoration.FinalStartRow != -1 && posDecoration.FinalStartCol != -1
                 && (posDecoration.InitialStartCol != posDecoration.InitialEndCol || posDecoration.InitialStartRow != posDecoration.InitialEndRow);

            Pair<Int32, Int32> retValue = new Pair<Int32, Int32>(0, 0);

            if (isHtmlElement && ((HtmlElement)element).ChildNodes.Count > 0 && !hasEndTag)
                retValue = GetElementEndPosition(((HtmlElement)element).ChildNodes[((HtmlElement)element).ChildNodes.Count - 1]);
            else if (hasEndTag)
            {
                retValue.First = posDecoration.FinalEndRow;
                retValue.Second = posDecoration.FinalEndCol;
            }
            else
            {
                retValue.First = posDecoration.InitialEndRow;
                retValue.Second = posDecoration.InitialEndCol;
            }

            return retValue;
        }

        public static PositionDecoration GetPositionDecoration(this HtmlElement e)
        {
            return GetDecorationOfType<PositionDecoration>(e.Decorations);
        }

        /// <summary>
        /// Dispatches on the node kind so the decoration is read from whichever list that kind
        /// keeps.
        /// </summary>
        public static PositionDecoration GetPositionDecoration(this XHtmlElement element)
        {
            return ((element is HtmlElement) ? GetPositionDecoration((HtmlElement)(element)) : GetDecorationOfType<PositionDecoration>(element.Decs.Dec));
        }

        public static Boolean HasDecorationOfType<T>(this IList<Dec> decs) where T : Dec
        {
            return GetDecorationOfType<T>(decs) != null;
        }

        public static Boolean HasDecorationOfType<T>(this HtmlElement e) where T : Dec
        {
            return HasDecorationOfType<T>(e.Decorations);
        }

        /// <summary>
        /// Returns the first decoration assignable to T, so subclasses of T also match. Returns
        /// null when nothing matches.
        /// </summary>
        public static T GetDecorationOfType<T>(this IList<Dec> decs) where T : Dec
        {
            foreach (Dec d in decs)
                if (typeof(T).IsAssignableFrom(d.GetType()))
                    return (T)d;
            return null;
        }

        /// <summary>
        /// Gets the start and end coordinates for a consecutive list of 
        /// elements including the end TAG (if any) for the last element
        /// in the list.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <returns>0->beginRow, 1-->beginCol, 2->endRow, 3->endCol</returns>
        public static int[] GetElementListBoundaries(this IList<XHtmlElement> elements)
        {
            // Fails fast on an empty list; every later step indexes the first and last elements.
            if (elements.Count == 0)
                throw new InvalidOperationException("Empty list is not a valid value");
            // The start comes from the first element's start tag. The end comes from the last
            // element, including its end tag or its last descendant.
            var tuple = GetDecsAndLastElement(elements);

            // Determinar la posicion inicial de la lista de elementos
            int startRow = tuple.First.InitialStartRow;
            int startCol = tuple.First.InitialStartCol;

            // Determinar la posicion final o endTag de la lista de elementos
            var end = GetElementEndPosition(tuple.Second);
            int endRow = end.First;
            int endCol = end.Second;

            return new int[] { startRow, startCol, endRow, endCol };
        }

        /// <summary>
        /// Gives the span between the first element's start tag and its end tag: one column past
        /// the start tag's end to one column before the end tag's start. Only the first element's
        /// decoration is read.
        /// </summary>
        public static int[] GetElementContentListBoundaries(this IList<XHtmlElement> elements)
        {
            var tuple = GetDecsAndLastElement(elements);

            int startRow = tuple.First.InitialEndRow;
            int startCol = tuple.First.InitialEndCol + 1;

            int endRow = tuple.First.FinalStartRow;
            int endCol = tuple.First.FinalStartCol - 1;

            return new int[] { startRow, startCol, endRow, endCol };
        }

        /// <summary>
        /// Both branches choose the last element the same way. They differ only in where the first
        /// element's decorations are stored.
        /// </summary>
        private static Pair<PositionDecoration, XHtmlElement> GetDecsAndLastElement(IList<XHtmlElement> elements)
        {
            PositionDecoration firstDec;
            XHtmlElement last;
            if (elements[0] is HtmlElement)
            {
                firstDec = GetDecorationOfType<PositionDecoration>(((HtmlElement)elements[0]).Decorations);
                last = elements[elements.Count - 1];
            }
            else
            {
                firstDec = GetDecorationOfType<PositionDecoration>(elements[0].Decs.Dec);
                last = elements[elements.Count - 1];
            }

            return new Pair<PositionDecoration, XHtmlElement>(firstDec, last);
        }


        /// <summary>
        /// The constructor takes column before row, so the arguments are reordered here. The
        /// end-tag fields are -1, which PositionDecorationHasEndTagInfo reads as no end tag.
        /// </summary>
        public static PositionDecoration CreateInlineTagPositionDecoration(int startLine, int startCol, int endLine, int endCol)
        {
            return new PositionDecoration(startCol, startLine, endCol, endLine, -1, -1, -1, -1);
        }

        /// <summary>
        /// Returns null when the node has no AttributeInfoDecoration or none of its entries matches
        /// the name, compared ignoring case.
        /// </summary>
        public static AttributePosition GetAttributePositionInformation(String attributeName, IEnumerable<Dec> decorations)
        {
            //Search for the Attribute Info Decoration
            SearchResult<Dec> res = decorations.FindFirst<Dec>((d) => d is AttributeInfoDecoration);
            AttributePosition retValue = null;

            if (res.Found)
            {
                AttributeInfoDecoration info = (AttributeInfoDecoration)res.Element;
                SearchResult<AttributePosition> search = info.AttributePosition.FindFirst<AttributePosition>((p) => String.Compare(p.Id, attributeName, true) == 0);

                if (search.Found)
                    retValue = search.Element;
            }
            return retValue;
        }

        /// <summary>
        /// A bare attribute such as `checked` is stored with the sentinel NULL_VALUE rather than an
        /// empty string.
        /// </summary>
        public static Boolean IsNonValuedAttribute(this AttributeData data)
        {
            return data.Value == AttributeData.NULL_VALUE;
        }

        public static Boolean IsNonNamedAttribute(this String attributeName)
        {
            return attributeName == AttributeData.NULL_NAME;
        }

        public static DeleteChange GetDeleteChangeForAttribute(this AttributePosition att)
        {
            // The coordinates are ordered as start line, start column, end line, end column.
            int[] coordinates = GetAttributeBoundaries(att);

            return new DeleteChange(coordinates[0], coordinates[1], coordinates[2], coordinates[3]);
        }

        /// <summary>
        /// 0->Start Line
        /// 1->Start Column
        /// 2->End Line
        /// 3->End Column
        /// </summary>
        private static int[] GetAttributeBoundaries(AttributePosition att)
        {
            //The attribute has a value (even if it's empty)
            if (att.ValueEndLine != -1)
                return new int[] { att.IdLine.Value, att.IdColumn.Value, att.ValueEndLine.Value != -1 ? att.ValueEndLine.Value : att.IdLine.Value, att.QuoteKind == "none" ? att.ValueEndColumn.Value - 1 : att.ValueEndColumn.Value };
            else //The attribute is non-valued
                return new int[] { att.IdLine.Value, att.IdColumn.Value, att.ValueEndLine.Value != -1 ? att.ValueEndLine.Value : att.IdLine.Value, att.IdColumn.Value + att.Id.Length - 1 };
        }

        /// <summary>
        /// Uses the same span as GetDeleteChangeForAttribute, so the whole attribute text, name
        /// included, is replaced.
        /// </summary>
        public static ReplaceChange GetReplaceChangeForAttribute(AttributePosition attPosition, String replacementText)
        {
            int[] coordinates = GetAttributeBoundaries(attPosition);

            return new ReplaceChange(coordinates[0], coordinates[1], coordinates[2], coordinates[3], replacementText);
        }

        public static List<AttributePosition> SearchAndSortAttributesByElement(HtmlElement element, IEnumerable<String> attributeList)
        {
            List<AttributePosition> retValue = new List<AttributePosition>();

            foreach (String attributeName in attributeList)
            {
                AttributePosition position = SimpleAstUtils.GetAttributePositionInformation(attributeName, element.Decorations);

                if (position != null)
                    retValue.Add(position);
                else
                {
                    AttributePosition position2 = (new AttributePosition(attributeName, 0, 0, 0, 0, 0, 0, 0, 0, "none"));
                    retValue.Add(position2);
                }
            }

            // Sorts in descending order by line, then by column, so attributes appearing later in
            // the text come first and the zero-position placeholders sort to the end.
            retValue.Sort(delegate(AttributePosition at1, AttributePosition at2)
            {
                if (at1.IdLine < at2.IdLine)
                    return 1;
                if (at1.IdLine > at2.IdLine)
                    return -1;
                if (at1.IdColumn < at2.IdColumn)
                    return 1;
                if (at1.IdColumn > at2.IdColumn)
                    return -1;
                return 0;
            });

            return retValue;
        }

        #endregion
    }
}
