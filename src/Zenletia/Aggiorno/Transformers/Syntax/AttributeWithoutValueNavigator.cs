/*
 * Walks HTML elements and queues text insertions that give each valueless attribute an explicit
 * value, and give a style element without a type attribute type="text/css". Nothing is edited
 * directly: each InsertChange goes into Changes at a position read from the element's decorations,
 * so those decorations must be present.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class AttributeWithoutValueNavigator : BaseSyntaxFixNavigator
    {
        private DefaultValueAttributeHelper attributeHelper = new DefaultValueAttributeHelper();

        public AttributeWithoutValueNavigator(MessagingManager msgManager) : base(msgManager)
        {
        }
        protected override void OnHtmlElement(HtmlElement element)
        {
            if (AnyAttributeWithoutValue(element))
            {
                ChangeAttributes(element);
            }
            if (NeedsRequiredAttributes(element))
            {
                AddRequiredAttributes(element);
            }
        }

        private void AddRequiredAttributes(HtmlElement element)
        {
            // The insertion column is the element's start column plus the length of "style" plus
            // one, so a start column of 4 gives column 10.
            if (element.Name == "style" && SimpleAstUtils.GetAttribute(element, "type") == null)
            {
                PositionDecoration pd = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(element.Decorations);
                Changes.Add(new InsertChange(pd.InitialStartRow, pd.InitialStartCol + "style".Length+1, " type=\"text/css\""));
            }
        }

        private static bool NeedsRequiredAttributes(HtmlElement element)
        {
            return element.Name == "style" && SimpleAstUtils.GetAttribute(element, "type") == null;
        }

        private bool AnyAttributeWithoutValue(HtmlElement element)
        {
            // Both known and unknown attributes are checked. The result only decides whether
            // ChangeAttributes runs at all.
            return element.Attributes.FindFirst(SimpleAstUtils.IsNonValuedAttribute).Found
                || element.UnknownAttributes.FindFirst(SimpleAstUtils.IsNonValuedAttribute).Found;
        }

        private void ChangeAttributes(HtmlElement element)
        {
            AttributeInfoDecoration aid = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
            foreach (AttributePosition att in aid.AttributePosition)
            {
                // An attribute counts as valued when its value line is set and is not -1. Only the
                // other attributes get an insertion.
                if (att.ValueStartLine.HasValue
                    && att.ValueStartLine.GetValueOrDefault() != -1)
                {
                    continue;
                }
                // The value goes straight after the attribute name. For example, checked at column
                // 10 gets ="checked" inserted at column 17, and a name with no default gets ="".
                Changes.Add(new InsertChange(att.IdLine.Value, att.IdColumn.Value + att.Id.Length, String.Format("=\"{0}\"", GetDefaultValue(att.Id))));
            }
        }

        private String GetDefaultValue(String attributeName)
        {
            return attributeHelper.GetDefaultValue(attributeName);
        }
    }
}
