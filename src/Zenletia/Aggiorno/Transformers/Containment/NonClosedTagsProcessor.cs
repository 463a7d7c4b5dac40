/*
 * Walks a parsed page tree and marks elements that were left unclosed, so that later steps know
 * how to handle them. An HTML element with a non-closed decoration normally gets a
 * ToBeClosedDecoration. If it instead ends with a stray backslash attribute, that attribute is
 * stripped and an original-position mark is added. An element with an illegal inline closing gets
 * only the original-position mark, and unknown tags are marked only for a fixed list of legacy
 * names. ASP.NET controls are entered only when ContainmentUtils allows it, and each visited
 * node's children go back through ProcessElement.
 */
using System;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Decorations;

namespace Zenletia.Aggiorno.Transformers.Containment
{
	public class NonClosedTagsProcessor:BaseDocumentProcessor
	{
		/// <summary>
		/// Compared with the trimmed attribute name, so a lone backslash with whitespace around it
		/// still matches.
		/// </summary>
		private const string Backslash = "\\";

		public NonClosedTagsProcessor(MessagingManager messagingManager):base(messagingManager)
		{
		}

		protected override void ProcessAspNetControl(AspNetControl control)
		{
			if (ContainmentUtils.AspControlCouldBeProcessed(control))
			{
				foreach (var element in control.Content)
				{
					ProcessElement(element);
				}
			}
		}

		protected override void ProcessUnknownTag(UnknownTag unknownTag)
		{
			DecorateUnknownTag(unknownTag);
			foreach (var element in unknownTag.BaseHtmlElement)
			{
				ProcessElement(element);
			}
		}

		private static void DecorateUnknownTag(UnknownTag unknownTag)
		{
            // All three null checks must pass before the lookup; tags outside the IsDeprecatedTag
            // list, or tags without a NonClosedTagDecoration, are left as they are.
            if (IsDeprecatedTag(unknownTag.Name) && unknownTag.Decs != null && unknownTag.Decs.Dec !=null && SimpleAstUtils.GetDecorationOfType<NonClosedTagDecoration>(unknownTag.Decs.Dec) != null)
			{
                unknownTag.Decs.Dec.Add(new ToBeClosedDecoration());
			}
		}

        private static bool IsDeprecatedTag(string tagName)
		{
            // Case-insensitive exact match against a fixed list of names: "IFRAME" returns true,
            // while "iframes" does not.
            return String.Compare(tagName, "iframe", true) == 0||
                String.Compare(tagName, "basefont", true) == 0||
                String.Compare(tagName, "isindex", true) == 0||
                String.Compare(tagName, "layer", true) == 0||
                String.Compare(tagName, "noindex", true) == 0||
                String.Compare(tagName, "plaintext", true) == 0||
                String.Compare(tagName, "xmp", true) == 0||
                String.Compare(tagName, "wbr", true) == 0||
                String.Compare(tagName, "fragmentinstance", true) == 0||
                String.Compare(tagName, "marque", true) == 0||
                String.Compare(tagName, "noembed", true) == 0||
                String.Compare(tagName, "region", true) == 0||
                String.Compare(tagName, "image", true) == 0||
                String.Compare(tagName, "nobr", true) == 0||
                String.Compare(tagName, "s", true) == 0||
                String.Compare(tagName, "frameset", true) == 0||
                String.Compare(tagName, "blink", true) == 0;

		}

		protected override void ProcessHtmlElement(HtmlElement htmlElement)
		{
            // Both branches skip elements that already carry an OriginalPositionDecoration, so a
            // node is never given a second mark, but its children are still visited below.
            if (ContainmentUtils.ContainsIllegalInlineClosingDecoration(htmlElement.Decorations) &&
                !SimpleAstUtils.HasDecorationOfType<OriginalPositionDecoration>(htmlElement.Decorations))
			{
                ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
			}
            else if (ContainmentUtils.ContainsNonClosedDecoration(htmlElement.Decorations) &&
                !SimpleAstUtils.HasDecorationOfType<OriginalPositionDecoration>(htmlElement.Decorations))
			{
                if (this.IsClosedWithBackslash(htmlElement))
                {
                    this.ProcessBackslashClosedElement(htmlElement);
                }
                else
                {
                    htmlElement.Decorations.Add(new ToBeClosedDecoration());
                }
				
			}
			foreach (var container in htmlElement.ChildNodes)
			{
				ProcessElement(container);
			}
		}

        private void ProcessBackslashClosedElement(HtmlElement htmlElement)
        {
            // Removes every attribute that IsClosedWithBackslash would find, not just the first,
            // and then records the original position instead of asking for a closing tag.
            htmlElement.UnknownAttributes.RemoveAll(aData => aData.Name.Trim() == NonClosedTagsProcessor.Backslash);
            ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
        }

        private bool IsClosedWithBackslash(HtmlElement htmlElement)
        {
            return htmlElement.UnknownAttributes.Find(aData => aData.Name.Trim() == NonClosedTagsProcessor.Backslash) != null;
         
        }

	}
}
