/*
 * Reports script tags that have no type attribute, skipping scripts marked runat and scripts whose
 * first unknown attribute is language="php". For each reported tag it builds a change set that
 * inserts type="text/..." after the tag name and removes any language attribute. The chosen
 * ScriptType arrives as a string through the base class's attributeValue parameter, and
 * GetAttributeValue turns it into the attribute value.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	public class AddTypeToScript : BaseAddMissingRequiredAttributeAdapter
	{
		protected override string AttributeName
		{
			get
			{
				return "type";
			}
		}

		public static bool DetectSmell(XmlNode node)
		{
			bool hasTypeAttribute = false;
			// A language="php" attribute is treated like an existing type, so such tags are never
			// reported.
			hasTypeAttribute = IsPHPLanguageValue(node);
			foreach (XmlAttribute attribute in node.Attributes)
			{
				hasTypeAttribute |= attribute.Name.ToLower().Equals("type");
			}
			return node.LocalName.ToLower() == "script" && !HasRunAtAttribute(node) && !hasTypeAttribute;
		}

		private static bool IsPHPLanguageValue(XmlNode node)
		{
			// Only the first unknownAttribute child is examined, and its name and value are
			// compared lower-cased. A php language listed after another unknown attribute is
			// therefore not matched.
			XmlNode unknownAttributeNode = node.SelectSingleNode(@"*[local-name() = 'unknownAttributes']/*[local-name()='unknownAttribute']");
			return (unknownAttributeNode != null 
                && unknownAttributeNode.Attributes["name"] != null 
                && unknownAttributeNode.Attributes["value"] != null 
                && unknownAttributeNode.Attributes["name"].Value.ToLower().Equals("language") 
                && unknownAttributeNode.Attributes["value"].Value.ToLower().Equals("php"));
		}

		static bool HasRunAtAttribute(XmlNode node)
		{
			// The XPath compares @name to runat exactly, so only that lower-case spelling marks
			// the script as server-side.
			return node.SelectSingleNode(@"*[local-name() = 'unknownAttributes']/*[local-name()='unknownAttribute' and @name='runat']") != null;
		}

		public static bool Detect(XmlNode[] nodes)
		{
			return Detect(nodes, DetectSmell);
		}

		/// <summary>
		/// Turns the ScriptType member name into the type value: JScript gives text/jscript, and
		/// EcmaScript gives text/ecmascript.
		/// </summary>
		protected override string GetAttributeValue(object value)
		{
			StringBuilder result = new StringBuilder("text/");
			switch (GetScriptType(value))
			{
				case ScriptType.EcmaScript:
					result.Append("ecmascript");
					break;
				case ScriptType.JavaScript:
					result.Append("javascript");
					break;
				case ScriptType.VbScript:
					result.Append("vbscript");
					break;
				case ScriptType.JScript:
					result.Append("jscript");
					break;
			}
			return result.ToString();
		}

		private static ScriptType GetScriptType(object value)
		{
			// The value must be a string holding a member name. Enum.Parse here is case-sensitive,
			// so javascript instead of JavaScript throws ArgumentException, and a value that is
			// not a string throws InvalidCastException.
			return (ScriptType)Enum.Parse(typeof(ScriptType), (string)value);
		}

		protected override TextChangeSet PerformTransformation(AspNetElement aspNetElement, IContext context)
		{
			SetParameters(aspNetElement, context);
			HtmlElement htmlElement = (HtmlElement)aspNetElement.Content[0];
			TextChangeSet result = new TextChangeSet();
			PositionDecoration position = GetPositionDecoration(htmlElement.Decorations);
			result = CreateTextChange(htmlElement.Name, string.Empty, AttributeName, position);
			// The insert is added first, and any deletion of the language attribute is appended to
			// the same change set, so both edits travel together.
			result = ValidateLanguageAttribute(htmlElement, result);
			AddDocumentPositionDecorationToChangeSet(aspNetElement, result);
			result.FilePath = aspNetElement.FileName;
			return result;
		}

		private TextChangeSet ValidateLanguageAttribute(HtmlElement element, TextChangeSet result)
		{
			// A null result means there is no attribute information, and the change set is
			// returned with only the insert.
			AttributeInfoDecoration attributesDecoration = GetAttributeInfoDecoration(element);
			if (attributesDecoration != null)
			{
				AttributePosition languageAttributePosition = GetLanguageAttributePosition(attributesDecoration, element.Name.ToLower());
				if (languageAttributePosition != null)
				{
					result = DeleteTextChange(languageAttributePosition, result);
				}
			}
			return result;
		}

		private AttributeInfoDecoration GetAttributeInfoDecoration(HtmlElement element)
		{
			return (AttributeInfoDecoration)element.Decorations.Find(dec => dec is AttributeInfoDecoration);
		}

		private AttributePosition GetLanguageAttributePosition(AttributeInfoDecoration attributeDecoration, string elementName)
		{
			// An entry matches only when the element is script and the attribute id is language in
			// any case. The Element of the search result is what the caller checks for null.
			return IEnumerableUtils.FindFirst(attributeDecoration.AttributePosition, attPosition => elementName.Equals("script") 
                && attPosition.Id.ToLower().Equals("language")).Element;
		}

		private TextChangeSet DeleteTextChange(AttributePosition position, TextChangeSet result)
		{
			DeleteChange change = new DeleteChange();
			change.StartLine = position.IdLine;
			change.StartColumn = position.IdColumn;
			int? endLine = position.ValueEndLine;
			int? endCol = position.ValueEndColumn;
			// Three cases set the end point. A bare attribute with no value (both value columns
			// -1) ends on the last character of its name: IdColumn 10 and language, 8 characters,
			// give 17. An unquoted value ends one column before ValueEndColumn. A quoted value
			// keeps ValueEndLine and ValueEndColumn as given.
			if (position.QuoteKind.Equals("none") && position.ValueStartColumn == -1 && position.ValueEndColumn == -1)
			{
				endLine = position.IdLine;
				endCol = position.IdColumn + position.Id.Length - 1;
			}
			else if (position.QuoteKind.Equals("none"))
				endCol--;

			change.EndLine = endLine;
			change.EndColumn = endCol;
			result.Changes.Add(change);
			return result;
		}
	}
}
