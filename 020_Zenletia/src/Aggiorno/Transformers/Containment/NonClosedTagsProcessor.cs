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
            // Only the listed tags are marked to be closed, and only when they already carry a
            // non-closed decoration.
            if (IsDeprecatedTag(unknownTag.Name) && unknownTag.Decs != null && unknownTag.Decs.Dec !=null && SimpleAstUtils.GetDecorationOfType<NonClosedTagDecoration>(unknownTag.Decs.Dec) != null)
			{
                unknownTag.Decs.Dec.Add(new ToBeClosedDecoration());
			}
		}

        private static bool IsDeprecatedTag(string p)
		{
            // The comparison ignores case, so "IFRAME" and "iframe" both match.
            return String.Compare(p, "iframe", true) == 0||
                String.Compare(p, "basefont", true) == 0||
                String.Compare(p, "isindex", true) == 0||
                String.Compare(p, "layer", true) == 0||
                String.Compare(p, "noindex", true) == 0||
                String.Compare(p, "plaintext", true) == 0||
                String.Compare(p, "xmp", true) == 0||
                String.Compare(p, "wbr", true) == 0||
                String.Compare(p, "fragmentinstance", true) == 0||
                String.Compare(p, "marque", true) == 0||
                String.Compare(p, "noembed", true) == 0||
                String.Compare(p, "region", true) == 0||
                String.Compare(p, "image", true) == 0||
                String.Compare(p, "nobr", true) == 0||
                String.Compare(p, "s", true) == 0||
                String.Compare(p, "frameset", true) == 0||
                String.Compare(p, "blink", true) == 0;

		}

		protected override void ProcessHtmlElement(HtmlElement htmlElement)
		{
            // An element that already has an original position decoration has been handled before
            // and is skipped in both branches.
            if (ContainmentUtils.ContainsIllegalInlineClosingDecoration(htmlElement.Decorations) &&
                !SimpleAstUtils.HasDecorationOfType<OriginalPositionDecoration>(htmlElement.Decorations))
			{
                ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
			}
            else if (ContainmentUtils.ContainsNonClosedDecoration(htmlElement.Decorations) &&
                !SimpleAstUtils.HasDecorationOfType<OriginalPositionDecoration>(htmlElement.Decorations))
			{
                // A tag ending in a stray backslash was parsed with "\" as an unknown attribute;
                // that attribute is dropped and no to-be-closed mark is added.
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
            // Names are trimmed before comparing, so a backslash with whitespace around it is
            // removed as well.
            htmlElement.UnknownAttributes.RemoveAll(aData => aData.Name.Trim() == NonClosedTagsProcessor.Backslash);
            ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations);
        }

        private bool IsClosedWithBackslash(HtmlElement htmlElement)
        {
            return htmlElement.UnknownAttributes.Find(aData => aData.Name.Trim() == NonClosedTagsProcessor.Backslash) != null;
         
        }

	}
}
