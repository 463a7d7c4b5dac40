/*
 * Rewrites deprecated HTML elements by adding text changes to the inherited Changes collection
 * instead of editing the tree. font becomes a span whose style is built from its attributes.
 * center becomes a div with text-align:center, with changes also generated for its children. The
 * other listed tags are renamed or turned into styled spans. Three constructor flags switch the
 * font, center and other groups on separately. Unknown tags with a deprecated name are copied into
 * a temporary HtmlElement so the same rewriting applies. NonOpenedTag nodes with such a name have
 * their whole source span replaced by a closing tag for the mapped name.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.Transformers.Syntax;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
	public class FixDeprecatedElementsNavigator : BaseSyntaxFixNavigator
	{
		bool fixFontTag;
		bool fixCenterTag;
		bool fixOtherTags;
		
		public FixDeprecatedElementsNavigator(bool fixFont, bool fixCenter, bool fixOther, MessagingManager messagingManager) :
			base(messagingManager)
		{
			fixFontTag = fixFont;
			fixCenterTag = fixCenter;
			fixOtherTags = fixOther;
		}

		protected override void OnHtmlElement(HtmlElement element)
		{

			// font and center return even when their flag is off, so they never reach the generic
			// deprecated-tag path below.
			switch (element.Name)
			{
				case "font":
					if (fixFontTag)
					{
						UpdateFontTag(element);
					}
					return;
				case "center":
					if (fixCenterTag)
					{
						UpdateCenterTag(element);
					}
					return;
			}

			if (fixOtherTags && element.Name.IsDeprecatedElementToFix())
			{
				UpdateOldDeprecatedTag(element);
				this.ShowWarningsIfRequired(element);
			}
		}

		protected override void OnUnknownElement(UnknownTag tag)
		{
			if (fixOtherTags && tag.Name.IsDeprecatedElementToFix())
			{
				var tagAttributes = tag.UnknownAttributes != null ?
					new List<AttributeData>(tag.UnknownAttributes.UnknownAttribute.Map(unknownAttribute => new AttributeData(unknownAttribute.Name, unknownAttribute.Value)))
					: new List<AttributeData>();
				// The name is lowercased because the switch in UpdateOldDeprecatedTag is
				// case-sensitive. An unknown tag named BLINK matches only as blink. Unknown
				// attributes go into the element's unknown-attribute list.
				var pseudoHtmlElement = new HtmlElement(tag.Name.ToLower(), new List<Dec>(tag.Decs.Dec), new List<AttributeData>(), tagAttributes, new List<BaseHtmlElement>(tag.BaseHtmlElement));
				UpdateOldDeprecatedTag(pseudoHtmlElement);
				this.ShowWarningsIfRequired(pseudoHtmlElement);
			}
		}

		protected override void OnBaseHtmlElement(BaseHtmlElement e)
		{
			// This replacement does not check any of the three flags. It runs whenever the name
			// counts as deprecated. All other nodes go to the base handler.
			if (e is Zenletia.Aggiorno.SpecialNodes.NonOpenedTag)
			{
				var tag = (Zenletia.Aggiorno.SpecialNodes.NonOpenedTag)e;
				if (tag.Name.IsDeprecatedElementToFix())
				{
					var mappedTag = tag.Name.ToLower().MapDeprecatedElement();
					var position = e.GetPositionDecoration();

					this.Changes.Add(new ReplaceChange(position.InitialStartRow, position.InitialStartCol, position.InitialEndRow, position.InitialEndCol, string.Format("</{0}>", mappedTag)));
				}
			}
			else
				base.OnBaseHtmlElement(e);
		}

		void ShowWarningsIfRequired(HtmlElement element)
		{
			var positionDecoration = element.Decorations.GetDecorationOfType<PositionDecoration>();

			// wbr is the only element that produces a message, WbrChanged. The comparison ignores
			// case, and the message is placed at the element's original start position.
			if (string.Compare(element.Name, "wbr", true) == 0)
			{
				this.MsgManager.WriteFormattedUserMessage(positionDecoration.InitialStartRow, positionDecoration.InitialStartCol, "WbrChanged");
			}
		}

		void UpdateOldDeprecatedTag(HtmlElement element)
		{
			// Names not listed are left unchanged. dir and menu become ul, wbr becomes br, image
			// becomes img, and the rest become span with an added inline style.
			switch (element.Name)
			{
				case "blink":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "text-decoration:blink;", this.Changes, true);
					return;
				case "dir":
					element.CreateReplaceForTagName("ul", this.Changes);
					return;
				case "wbr":
					element.CreateReplaceForTagName("br", this.Changes);
					return;
				case "image":
					element.CreateReplaceForTagName("img", this.Changes);
					return;
				case "listing":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "font-family:Monospace;display:block;margin:1em 0;", this.Changes, true);
					return;
				case "menu":
					element.CreateReplaceForTagName("ul", this.Changes);
					return;
				case "u":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "text-decoration:underline;", this.Changes, true);
					return;
				case "s":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "text-decoration:line-through;", this.Changes, true);
					return;
				case "strike":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "text-decoration:line-through;", this.Changes, true);
					return;
				case "nobr":
					element.CreateReplacementForTagNameAndAdditionalStyle("span", "white-space:nowrap", this.Changes, true);
					return;
			}
		}

		void UpdateCenterTag(HtmlElement element)
		{
			string additionalStyle = "text-align:center";
			//Replace 'open' tag
			element.CreateReplacementForTagNameAndAdditionalStyle("div", additionalStyle, this.Changes, true);
			// The div replacement is created first, then changes for the child nodes are added to
			// the same collection.
			StylePropagationUtils.GenerateChangesForCenterChildNode(element, this.Changes);

			
			
		}

		void UpdateFontTag(HtmlElement element)
		{
			var styleAttribute = element.GetElementAttribute("style");
			// The final style is the existing style value, if it has one, followed by the CSS
			// mapped from the attributes, joined with a semicolon. For example, style="a:b" plus
			// mapped text M gives style="a:b;M".
			List<string> cssStyles = new List<string>();

			if (styleAttribute != null &&
				!styleAttribute.IsNonValuedAttribute())
				cssStyles.Add(styleAttribute.Value);

			HtmlToCssStyleMapper styleMapper = new HtmlToCssStyleMapper();

			foreach (var attribute in element.GetAllElementAttributes())
			{
				styleMapper.Map("font", attribute.Name, attribute.Value);
			}

			

			string additionalStyles = string.Empty;
			
			var results = styleMapper.MapResult;

			// Mapped CSS is used only when the whole mapping succeeded. Warnings are reported
			// either way.
			if (results.Succeeded)
				additionalStyles = CssAttributesUtils.PrintCssAttributes(true, results.CssAttributes);

			if (additionalStyles != string.Empty)
				cssStyles.Add(additionalStyles);

			var positionDecoration = element
				.Decorations
				.GetDecorationOfType<PositionDecoration>();

			var reporter = new StyleMappingsWarningsReporter(base.MsgManager);
            reporter.ReportMapWarnings(results, positionDecoration.InitialStartRow, positionDecoration.InitialStartCol);


			//Must preserve other attributes like id or class 
			var classTextToInsert = GetExistingAttributeText(element, "class");
			var identifierTextToInsert = GetExistingAttributeText(element, "id");
			string styleClassAttributeText = string.Empty;

			// With no styles, the style attribute is left out entirely rather than written empty.
			if (cssStyles.Count > 0)
			{
				styleClassAttributeText = string.Format(" style=\"{0}\"", string.Join(";", cssStyles.ToArray()));
			}

			// The format slots are style, id and class, in that order, and each already carries
			// its leading space. The result is, for example, <span style="..." id="x" class="y">.
			var formatText = CreateFormatterText(element);
			element.CreateReplaceChangeStartAndEndTag(string.Format(formatText, styleClassAttributeText, identifierTextToInsert, classTextToInsert),
				"</span>", this.Changes);
		}


		static string CreateFormatterText(HtmlElement element)
		{
			// An element marked with IllegalInlineClosingDecoration gets a self-closing span.
			if (!element.HasDecorationOfType<IllegalInlineClosingDecoration>())
				return "<span{0}{1}{2}>";

			return "<span{0}{1}{2} />";
		}

		static string GetExistingAttributeText(HtmlElement element, string attributeName)
		{
			// A valued attribute gives text such as ' id="x"'. A non-valued one gives just ' id'.
			// A missing attribute gives the empty string.
			var elementAttribute = element.GetElementAttribute(attributeName);

			if (elementAttribute != null)
			{
                if (!elementAttribute.IsNonValuedAttribute())
                    return string.Format(" {0}=\"{1}\"", elementAttribute.Name, elementAttribute.Value);
                else
                    return string.Format(" {0}", elementAttribute.Name);
			}

			return string.Empty;
		}
	}
}
