/*
 * Decides whether a selection of XML nodes holds only inline content that the lines
 * transformations can handle. Comment nodes are removed first. Each remaining node must then be
 * either an allowed element in the XHTML namespace (inline tags, br or literal text) or an
 * asp-prefixed ASP.NET control from a short list. Tag names are compared ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers
{
	internal class ValidTagChecker
	{
		private readonly string[] tagList;

		public ValidTagChecker(string[] tagList)
		{
			this.tagList = tagList;
		}

		/// <summary>
		/// Built from tagList on first use, with case-insensitive keys; duplicate names in the list
		/// collapse to one entry.
		/// </summary>
		private Dictionary<string, bool> allowedTags;
		private Dictionary<string, bool> GetAllowedTags()
		{
			if (this.allowedTags == null)
			{
				this.allowedTags = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
				foreach (string s in tagList)
				{
					this.allowedTags[s] = true;
				}
			}

			return this.allowedTags;
		}

		public bool IsAllowedTag(string tagName)
		{
			Dictionary<string, bool> dict = this.GetAllowedTags();
			return dict.ContainsKey(tagName);
		}
	}

	public static class LinesToParagraphsDetection
	{
		static readonly ValidTagChecker htmlTagsChecker = new ValidTagChecker(new string[]{
                    "strike",
                    "basefont", "font", "s", "u", "small", "big", "b", "i",
                    "tt", "sup", "sub", "q",
                    "acronym", "abbr", "cite", "var", "kbd", "samp", "code", "dfn", "strong", "em",
                    "span", "LiteralTextNode",
                    "a", "img",
                    "br"});
		
		
		static readonly ValidTagChecker aspTagsChecker = new ValidTagChecker(new string[] {
						"Hyperlink", "Label",
						"Button", "Image", "LinkButton"
						});

        
        public static bool Detect(XmlNode[] code)
        {
            XmlNode[] filteredNodes = FilterComments(code);
        	// An empty selection, or one holding only comments, is reported as not detected.
        	if (filteredNodes.Length > 0)
        		return Array.TrueForAll(filteredNodes, node =>  IsAllowedTagNode(node) );
            return false;
        }

		private static bool IsAllowedTagNode(XmlNode node)
		{
			// && binds tighter than ||, so this has two alternatives: an allowed XHTML tag, or an
			// aspNetControl whose prefix and name attributes are both present and allowed.
			return 
				node.NamespaceURI == "urn:xhtml.ais" &&
				htmlTagsChecker.IsAllowedTag(node.LocalName) ||
				node.NamespaceURI == "urn:asp.ais" &&
				node.LocalName == "aspNetControl" &&
				node.Attributes["prefix"] != null &&
				node.Attributes["name"] != null &&
				IsAllowedAspControl(node.Attributes["prefix"].Value, node.Attributes["name"].Value);
		}

		private static bool IsAllowedAspControl(string prefix, string aspControlName)
		{
			// The prefix comparison ignores case, so "ASP" matches too.
			return
				string.Compare(prefix, "asp", true) == 0 &&
				aspTagsChecker.IsAllowedTag(aspControlName);
		}
        private static XmlNode[] FilterComments(IEnumerable<XmlNode> code)
        {
            List<XmlNode> filteredNodes = new List<XmlNode>();
            foreach (XmlNode node in code)
            {
                if (node.LocalName != "Comment" &&
                    !(node.LocalName == "aspNetInlineCodeBlock" && node.Attributes["kind"].Value == "comment"))
                    filteredNodes.Add(node);
            }

            return filteredNodes.ToArray();
        }
	}
	
}
