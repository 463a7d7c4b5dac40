/*
 * Holds two fixed tables, one of block-level tag names and one mapping each deprecated element to
 * the element that replaces it, plus helpers that add an inline style to block children. Both
 * tables are filled once in the static constructor. Every lookup lowercases the name first, so
 * keys must stay lowercase.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
	public static class StylePropagationUtils
	{
		/// <summary>
		/// Maps each deprecated name to its replacement; for example, "center" maps to "div" and
		/// "font" to "span". Its keys are lowercase.
		/// </summary>
		static private Dictionary<string, string> deprecatedElementToMap;
		/// <summary>
		/// Keys are lowercase; lookups lowercase the element name before searching.
		/// </summary>
		static private Dictionary<string, bool> blockTagNames;
        /// <summary>
        /// Every value in blockTagNames is true; only the presence of a key is ever checked.
        /// </summary>
        static StylePropagationUtils()
		{
			blockTagNames = new Dictionary<string, bool>();
			blockTagNames["table"] = true;
			blockTagNames["address"] = true;
			blockTagNames["p"] = true;
			blockTagNames["ol"] = true;
			blockTagNames["div"] = true;
			blockTagNames["ul"] = true;
			blockTagNames["h1"] = true;
			blockTagNames["blockquote"] = true;
			blockTagNames["h2"] = true;
			blockTagNames["pre"] = true;
			blockTagNames["h3"] = true;
			blockTagNames["fieldset"] = true;
			blockTagNames["h4"] = true;
			blockTagNames["hr"] = true;
			blockTagNames["h5"] = true;
			blockTagNames["h6"] = true;
            
            deprecatedElementToMap = new Dictionary<string, string>();
			deprecatedElementToMap["center"] = "div";
			deprecatedElementToMap["font"] = "span";
			deprecatedElementToMap["blink"] = "span";
			deprecatedElementToMap["dir"] = "ul";
			deprecatedElementToMap["image"] = "img";
			deprecatedElementToMap["listing"] = "span";
			deprecatedElementToMap["menu"] = "ul";
			deprecatedElementToMap["u"] = "span";
			deprecatedElementToMap["s"] = "span";
			deprecatedElementToMap["strike"] = "span";
			deprecatedElementToMap["wbr"] = "br";
			deprecatedElementToMap["nobr"] = "span";
		}

		static public bool IsDeprecatedElementToFix(this string elementName)
		{
			return deprecatedElementToMap.ContainsKey(elementName.ToLower());
		}

		/// <summary>
		/// Throws KeyNotFoundException for a name that is not in the map, so callers check
		/// IsDeprecatedElementToFix first. For example, "FONT".MapDeprecatedElement() returns
		/// "span".
		/// </summary>
		static public string MapDeprecatedElement(this string elementName)
		{
			return deprecatedElementToMap[elementName.ToLower()];
		}

		/// <summary>
		/// Determines whether this specified element is a block tag (like table, div, hr, etc)
		/// </summary>
		/// <param name="e">The element to check</param>
		public static bool IsBlockTag(HtmlElement e)
		{
			return blockTagNames.ContainsKey(e.Name.ToLower());
		}

		/// <summary>
		/// Centers block children of a center element by giving each direct child that is a block
		/// tag, such as a table, automatic left and right margins.
		/// </summary>
		public static void GenerateChangesForCenterChildNode(HtmlElement element, IList<TextChanges.AbstractTextChange> changes)
		{
			GenerateChangesForAddingStyleToBlockChildren(element, "margin-left:auto;margin-right:auto", IsBlockTag, changes);
		}

		/// <summary>
		/// Visits direct children only. Text nodes and elements that fail the predicate are
		/// skipped, and the generated changes are appended to the caller's list.
		/// </summary>
		public static void GenerateChangesForAddingStyleToBlockChildren(HtmlElement element, string style, Predicate<HtmlElement> predicate, IList<TextChanges.AbstractTextChange> changes)
		{
			foreach (var childNode in element.ChildNodes)
			{
				if (childNode is HtmlElement && predicate.Invoke((HtmlElement)childNode))
				{
					SimpleAstUtils.GetChangeToAddInlineStyleToElement((HtmlElement)childNode, style, changes, false);
				}
			}
		}
	}

}
