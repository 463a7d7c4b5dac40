using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    /// <summary>
    /// Created a navigator object to visit the ast searching for the attributes
    /// that has not quotes.
    /// </summary>
    /// <remarks>This navigator create a change. According to the concept of a change,
    /// this change only has a new value, we need to know if we need to delete data
    /// in the file.</remarks>
    public class UnquotedAttributesNavigator : BaseSyntaxFixNavigator
    {
        public UnquotedAttributesNavigator(MessagingManager msgManager)
            : base(msgManager)
        {

        }

        /// <summary>
        /// Save change informations from a html element.
        /// </summary>
        /// <param name="element"></param>
        /// <remarks>
        /// Asumptions:
        /// The html element must have an AttributeMalformation decoration.
        /// </remarks>
        protected override void OnHtmlElement(HtmlElement element)
        {
            // Both a position and a malformation decoration must be present; elements without them
            // produce no changes.
            if (SimpleAstUtils.GetDecorationOfType<PositionDecoration>(element.Decorations) != null &&
                SimpleAstUtils.GetDecorationOfType<AttributeMalformation>(element.Decorations) != null)
            {
                ChangeAttributes(element);
            }
        }

        /// <summary>
        /// Save change information from an aspnet control element.
        /// </summary>
        /// <param name="control"></param>
        /// <remarks>
        /// Asumptions:
        /// The html element must have an AttributeMalformation decoration.
        /// </remarks>
        protected override void OnAspNetControl(Zenletia.Aggiorno.AspNet.AspNetControl control)
        {
            if (SimpleAstUtils.GetDecorationOfType<PositionDecoration>(control.Decs.Dec) != null &&
                SimpleAstUtils.GetDecorationOfType<AttributeMalformation>(control.Decs.Dec) != null)
            {
                ChangeAttributes(control);
            }
        }

        /// <summary>
        /// Save change information from an unknown element.
        /// </summary>
        /// <param name="unknownTag"></param>
        /// <remarks>
        /// Asumptions:
        /// The html element must have an AttributeMalformation decoration.
        /// </remarks>
        protected override void OnUnknownElement(UnknownTag unknownTag)
        {
            if (SimpleAstUtils.GetDecorationOfType<PositionDecoration>(unknownTag.Decs.Dec) != null &&
                SimpleAstUtils.GetDecorationOfType<AttributeMalformation>(unknownTag.Decs.Dec) != null)
            {
                ChangeAttributes(unknownTag);
            }
        }

        /// <summary>
        /// Determines if a change is necesary for some element.
        /// </summary>
        /// <param name="element">The element to use.</param>
        /// <remarks>This function use the decorations AttributeInfoDecoration and AttributeMalformation</remarks>
        private void ChangeAttributes(HtmlElement element)
        {
            AttributeInfoDecoration attributeInfo = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
            // Attributes are copied into a new list so lookup by id works the same way for both
            // element kinds.
            IList<AttributeData> attData = new List<AttributeData>(SimpleAstUtils.GetAllElementAttributes(element));
            ProcessAttributes(attributeInfo, attData);
        }

        /// <summary>
        /// Determines if a change is necesary for some element.
        /// </summary>
        /// <param name="otherElement">The element to use.</param>
        /// <remarks>This function use the decorations AttributeInfoDecoration and AttributeMalformation</remarks>
        private void ChangeAttributes(BaseHtmlElement otherElement)
        {
            AttributeInfoDecoration attributeInfo = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(otherElement.Decs.Dec);
            // Controls and unknown tags keep their attributes as unknown attributes, so these are
            // turned into name and value pairs first.
            IList<AttributeData> attData = new List<AttributeData>(IEnumerableUtils.Map<AttributeData, UnknownAttribute>(otherElement.UnknownAttributes.UnknownAttribute,
                    (unknownAttribute) =>
                    {
                        return new AttributeData(unknownAttribute.Name, unknownAttribute.Value);
                    }));
            ProcessAttributes(attributeInfo, attData);
        }
        /// <summary>
        /// Process a html element.
        /// </summary>
        /// <param name="attributeInfo">The attribute information of elements.</param>
        /// <param name="attData">The attibutes of the element.</param>
        private void ProcessAttributes(AttributeInfoDecoration attributeInfo, IList<AttributeData> attData)
        {
            string currentAttrVal;
            string currentQuote;
            foreach (AttributePosition att in attributeInfo.AttributePosition)
            {
                // Each positioned attribute is expected to have a matching entry in the attribute
                // list, since Value is read directly from the lookup result.
                currentAttrVal = SimpleAstUtils.GetAttribute(attData, att.Id).Value;
                // A value containing a double quote is wrapped in single quotes, for example a"b
                // becomes 'a"b'; anything else gets double quotes.
                currentQuote = GetQuoteCharacterForValue(currentAttrVal);
                // Quotes are only added to named attributes recorded without quotes and with all
                // four value positions known.
                if (MustAddQuotes(att))
                {
                    GenerateLeftQuoteChange(att, currentAttrVal, currentQuote);
                    GenerateRightQuoteChange(att, currentAttrVal, currentQuote);
                }
                else if (HasExtraQuoteAtTheEnd(att, currentAttrVal))
                {
                    // A quoted value that still ends with its own quote char has one stray quote;
                    // a delete of one character at the value end removes it.
                    Changes.Add(new DeleteChange(att.ValueEndLine.Value, att.ValueEndColumn.Value,
                        att.ValueEndLine.Value, att.ValueEndColumn.Value));
                }

            }
        }
        /// <summary>
        /// Determine if the given attribute value has an extra quote at the end.
        /// </summary>
        /// <param name="att">The attribute.</param>
        /// <param name="attributeValue">The value of the attribute.</param>
        /// <returns>True if the attribute value has an extra quote at the end.</returns>
        /// <remarks>
        /// Asumptions:
        /// The att element does not malform the attributeValue.
        /// </remarks>
        private bool HasExtraQuoteAtTheEnd(AttributePosition att, string attributeValue)
        {
            return attributeValue != null &&
                ((att.QuoteKind == "double" && attributeValue.EndsWith("\"")) ||
                (att.QuoteKind == "simple" && attributeValue.EndsWith("'")));
        }

        /// <summary>
        /// Determines if it is necesary to create a quote change at the left side of a value attribute.
        /// </summary>
        /// <param name="att">The position information of the attribute in the web form.</param>
        /// <param name="attributeValue">The current value of the attribute</param>
        /// <returns></returns>
        private void GenerateLeftQuoteChange(AttributePosition att, string attributeValue, string theQuote)
        {
            // A value that already opens with a quote gets no left quote; the right side then
            // reuses that same quote char.
            bool startsWithQuote = attributeValue.StartsWith("'");
            bool startsWithDoubleQuote = attributeValue.StartsWith("\"");
            bool endsWithQuote = attributeValue.EndsWith("'");
            bool endsWithDoubleQuote = attributeValue.EndsWith("\"");
            //the values aren't include in any one quote.
            if (!startsWithQuote && !startsWithDoubleQuote)
            {
                // If the value already ends with a quote, the left quote matches it, so only the
                // missing side is added and the pair agrees.
                Changes.Add(new InsertChange(att.ValueStartLine.Value, att.ValueStartColumn.Value, 
                    (endsWithQuote)? "'" : ((endsWithDoubleQuote)? "\"" : theQuote)));
            }
        }

        /// <summary>
        /// Determines if it is necesary to create a quote change at the right side of a value attribute.
        /// </summary>
        /// <param name="att">The position information of the attribute in the web form.</param>
        /// <param name="attributeValue">The current value of the attribute</param>
        /// <returns></returns>
        private void GenerateRightQuoteChange(AttributePosition att, string attributeValue, string theQuote)
        {
            bool startsWithQuote = attributeValue.StartsWith("'");
            bool startsWithDoubleQuote = attributeValue.StartsWith("\"");
            bool endsWithQuote = attributeValue.EndsWith("'");
            bool endsWithDoubleQuote = attributeValue.EndsWith("\"");
            //the values aren't include in any one quote.
            if (!endsWithQuote && !endsWithDoubleQuote)
            {
                // The right quote goes at the value end position and mirrors any quote the value
                // opens with.
                Changes.Add(new InsertChange(att.ValueEndLine.Value, att.ValueEndColumn.Value, 
                    (startsWithQuote)? "'" : ((startsWithDoubleQuote)? "\"" : theQuote)));
            }
        }

        /// <summary>
        /// Determines if some attribute must be changed.
        /// </summary>
        /// <param name="att">The attribute information given by the decoration.</param>
        /// <returns>True if the attribute value must be updated, false otherwise.</returns>
        private static bool MustAddQuotes(AttributePosition att)
        {
            // The -1 values mean a position was not recorded; without all four no insertion point
            // exists.
            if (!SimpleAstUtils.IsNonNamedAttribute(att.Id) && att.QuoteKind == "none" &&
                att.ValueStartLine != -1 &&
                att.ValueStartColumn != -1 &&
                att.ValueEndLine != -1 &&
                att.ValueEndColumn != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the quote character to be used in a text value.
        /// </summary>
        /// <param name="attributeValue">The value of the attribute</param>
        /// <returns>' if the string attributeValue has the character " and " if not</returns>
        private string GetQuoteCharacterForValue(string attributeValue)
        {
            return (attributeValue != null && attributeValue.IndexOf('\"') != -1) ? "\'" : "\"";
        }


    }
}
