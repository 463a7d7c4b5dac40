/*
 * Finds img and area tags without an alt attribute, and asp:Image controls without AlternateText,
 * and builds the text change that inserts the missing attribute. DetectSmell tests a single parsed
 * XML node. PerformTransformation then works on the matching AspNetElement: it takes the insert
 * point from the element's position decoration and the value from the base class's attributeValue,
 * so SetParameters has to run first.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	public class AddAltTextToImage : BaseAddMissingRequiredAttributeAdapter
	{
		protected override string AttributeName
		{
			get
			{
				return "alt";
			}
		}

		/// <summary>
		/// Server controls take the attribute as AlternateText instead of the HTML alt, so the ASP
		/// branch of PerformTransformation inserts this name.
		/// </summary>
		private string AttributeNameASP
		{
			get
			{
				return "AlternateText";
			}
		}

		/// <summary>
		/// An aspNetControl node counts only when both prefix and name exist, match asp and Image
		/// exactly (case-sensitive), and no unknown attribute named AlternateText is present. Any
		/// other node counts when it is an img or area tag with no alt attribute.
		/// </summary>
		public static bool DetectSmell(XmlNode node)
		{
            if (node.LocalName == "aspNetControl")
                return node.Attributes["prefix"] != null
                    && node.Attributes["name"] != null
                    && node.Attributes["name"].Value == "Image"
                    && node.Attributes["prefix"].Value == "asp"
                    && !DetectAlternateTextAttribute(node.SelectSingleNode("*[local-name()='unknownAttributes']"));
            else if (DetectAltAttribute(node, "img"))
                return true;
            else return DetectAltAttribute(node, "area");
		}


		/// <summary>
		/// Attribute names and the tag name are compared lower-cased, so ALT on an IMG tag is still
		/// found. The loop looks at every attribute, and the tag name is checked only after it.
		/// </summary>
		private static bool DetectAltAttribute(XmlNode node, string tagName)
        {
            bool hasAltAttribute = false;

            foreach (XmlAttribute attribute in node.Attributes)
            {
                hasAltAttribute |= attribute.Name.ToLower().Equals("alt");
            }
            return node.LocalName.ToLower() == tagName && !hasAltAttribute;
        }

        /// <summary>
        /// Returns false when there are no unknown attributes, so the control is reported. Every
        /// unknownAttribute's name is inspected, and a name equal to "alternatetext" in any case
        /// counts as a match.
        /// </summary>
        private static bool DetectAlternateTextAttribute(XmlNode node)
        {
            bool hasAlternateTextAttribute = false;
            hasAlternateTextAttribute = node == null;

            if (hasAlternateTextAttribute)
            {
                return false;
            }
            foreach (XmlNode innerNode in node.SelectNodes("*[local-name()='unknownAttribute']"))
            {
                hasAlternateTextAttribute |= string.Equals(innerNode.Attributes["name"].Value, "alternatetext", StringComparison.CurrentCultureIgnoreCase);
            }

            return hasAlternateTextAttribute;
        }

		public static bool Detect(XmlNode[] nodes)
		{
			return Detect(nodes, DetectSmell);
		}

		protected override TextChangeSet PerformTransformation(AspNetElement aspNetElement, IContext context)
		{
			SetParameters(aspNetElement, context);
			HtmlElement htmlElement = null;
			AspNetControl aspNetControl = null;
			TextChangeSet result = null;
			// HTML tags get an empty prefix. A control such as asp:Image gets ":asp", so the
			// insert column also skips the prefix and the colon.
			if (aspNetElement.Content[0] is HtmlElement)
			{
				htmlElement = (HtmlElement)aspNetElement.Content[0];
				result = CreateTextChange(htmlElement.Name, string.Empty, AttributeName, GetPositionDecoration(htmlElement.Decorations));
			}
			else
			{
				aspNetControl = (AspNetControl)aspNetElement.Content[0];
				result = CreateTextChange(aspNetControl.Name, ":" + aspNetControl.Prefix, AttributeNameASP, GetPositionDecoration(aspNetControl.Decs.Dec));
			}
			AddDocumentPositionDecorationToChangeSet(aspNetElement, result);
			result.FilePath = aspNetElement.FileName;
			return result;
		}
	}
}
