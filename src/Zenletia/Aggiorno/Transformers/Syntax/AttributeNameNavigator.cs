/*
 * Lowercases attribute names on each HTML element the base navigator visits. For each element, a
 * quick scan of its AttributeInfoDecoration looks for an attribute Id containing an ASCII capital
 * letter. Only then are the attributes walked again, and a replace change covering the name's
 * recorded line and columns is added to the inherited Changes list for each Id with a capital.
 */
using System;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class AttributeNameNavigator : BaseSyntaxFixNavigator
    {
        public AttributeNameNavigator(MessagingManager msgManager)
            : base(msgManager)
        {
        }

        protected override void OnHtmlElement(HtmlElement element)
        {
            if (AnyAttributeWithUpcaseChars(element))
            {
                ChangeAttributes(element);
            }
        }

        private void ChangeAttributes(HtmlElement element)
        {
            // Reached only after AnyAttributeWithUpcaseChars found this decoration, so it is not
            // null here.
            AttributeInfoDecoration decoration = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
            foreach (AttributePosition attributePosition in decoration.AttributePosition)
            {
                // Attributes without an Id, or ones SimpleAstUtils treats as non-named, keep their
                // text.
                if (attributePosition.Id != null && !SimpleAstUtils.IsNonNamedAttribute(attributePosition.Id))
                {
                    if (Regex.IsMatch(attributePosition.Id, "[A-Z]"))
                    {
                        // The end column is start plus length minus one. For example, "onClick" at
                        // column 10 spans columns 10 to 16 and is replaced by "onclick".
                        Changes.Add(new ReplaceChange(
                            attributePosition.IdLine.Value,
                            attributePosition.IdColumn.Value,
                            attributePosition.IdLine.Value,
                            attributePosition.IdColumn.Value + attributePosition.Id.Length - 1,
                            attributePosition.Id.ToLower()));
                    }
                }
            }
        }

        /// <summary>
        /// Predicate to find attributes with uppercase chars in the Id.
        /// </summary>

        private bool AnyAttributeWithUpcaseChars(HtmlElement element)
        {
            AttributeInfoDecoration decoration = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
            if (decoration != null)
            {
                return IEnumerableUtils.FindFirst<AttributePosition>(decoration.AttributePosition, delegate(AttributePosition att)
                {
                    // Like ChangeAttributes, an attribute with a null Id is skipped.
                    return att.Id != null && Regex.IsMatch(att.Id, "[A-Z]");
                }).Found;
            }
            // An element without attribute info has no names to change.
            return false;
        }
    }
}
