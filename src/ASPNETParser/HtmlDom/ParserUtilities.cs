using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.HtmlDom.HtmlStructure.NameInfoForTag;
using ASPNETParser.AttributeParser;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;
using ParserCommon;

namespace ASPNETParser.HtmlDom
{
	public static class ParserUtilities
	{
        /// <summary>'Dequotes a string.</summary>
        /// <param name="source">The quoted string, as a string.</param>
        /// <returns>'The string without the leading and trailing quotes or apostrophes.</returns>
        /// <remarks>
        /// All leading and trailing quotes and apostrophes are removed.
        /// </remarks>
        public static string Dequote(string source)
        {
            // Local Declarations
            string result = source;
            // Removes every quote at either end, mixed kinds included, e.g. "'\"x\"'" gives x.
            char [] toRemove = {'\'', '\"'};

            result = result.TrimStart(toRemove);
            result = result.TrimEnd(toRemove);
            return result;
        }

		/// <summary>Removes optional enclosing single or double quote from the input string.</summary>
		/// <param name="source">An input string.</param>
		/// <returns>The input string without optional enclosing single or double quote.</returns>
		public static string ExternalDequote(string source)
		{
			string result = source;

			// Strips only one matching pair, so "'x\"" stays unchanged; strings of length 0 or 1
			// are returned as they are.
			if (result.Length > 1)
			{
				string left = result.Substring(0, 1);
				if (left == "'" || left == "\"")
				{
					if(result.Substring(result.Length - 1) == left)
					{
						result = result.Substring(1, result.Length - 2);
					}
				}
			}

			return result;
		}

		/// <summary> Removes the comment delimiters from a comment tag.</summary>
        /// <param name="s">Comment possible tag, entire text.</param>
        /// <returns>
        /// The trimmed text without its leading and trailing comment delimiters.
        /// </returns>
		public static string RemoveCommentTags(string s)
		{
			string trimmedValue = s.Trim();
			// Needs more than 8 characters so that 4 for "<!--" and 3 for "-->" leave room;
			// "<!--x-->" has 8 and is kept whole.
			if (trimmedValue.Length > 8)
			{

				// Delimiters are dropped by position without checking they are present.
				trimmedValue = trimmedValue.Substring(4,
						trimmedValue.Length - "<!--".Length
								- "-->".Length);
			}
			return trimmedValue;
		}
		
		public static string GetOriginalTagName(string tag){
			string trimmed = tag.Trim();
			// Only one leading '<' and the spaces after it are removed; a trailing '>' stays.
			if (trimmed.Length > 0 && trimmed[0] == '<'){
				trimmed = trimmed.Remove(0, 1).Trim();
			}
            return trimmed;
		}

		/// <summary> Determine if the Tag contains an ASP prefix (i.e.
		/// &lt;asp:php_and_sql_setting_script&gt;)</summary>
        /// <param name="tagName">Content inside chevrons, formatted as (prefix)(tagname), example yap:JustForAsp</param>
		public static bool IsAspTag(String tagName)
		{
			// Any colon counts, whatever the prefix.
			return tagName.Contains(":");
		}


        /// <summary>
        /// The pseudo-HTML supported ASP.NET directives.
        /// </summary>
        private readonly static string[] ASP_DIRECTIVES = 
                            new string[] {"Assembly","Control","Implements","Import","Master",
                                                "MasterType","OutputCache","Page","PreviousPageType","Register",
                                                "Reference"}; 

		private static bool IsAspDirective(String directiveName)
        {
            bool retVal = false;
			// The comparison runs in the loop step, after the test, so the last name is still
			// checked before the loop ends; comparison ignores case.
			for(int i = 0;(i < ASP_DIRECTIVES.Length) 
                && (retVal==false) ;
                retVal = (0==string.Compare(ASP_DIRECTIVES[i] , directiveName, true)), 
                i++)
            {
                // Empty code
            }
            return retVal;

        }

        /// <summary>
        /// Determines whether given <c>tagName</c>  corresponds to an ASP.NET directive, according to 
        /// pseudo-Html supported constructs.
        /// </summary>
        /// <param name="tagName">The target name of the tag.</param>
        /// <returns>True if the tag name corresponds to a ASP.NET supported directive.</returns>
        public static bool IsAspDirectiveTagName(string tagName)
        {
		    int aspNetTextPos = tagName.IndexOf("aspNet", StringComparison.OrdinalIgnoreCase);
		    int directiveTextPos = tagName.IndexOf("Directive", StringComparison.OrdinalIgnoreCase);
		    if (aspNetTextPos == -1 || directiveTextPos == -1)
                return false;
            // The length ignores where "aspNet" starts, so it is correct only when "aspNet" is at
            // position 0, e.g. "aspNetPageDirective" gives "Page".
            var directiveName = tagName.Substring(aspNetTextPos + ("aspNet".Length), 
                directiveTextPos - ("aspNet".Length));
            return IsAspDirective(directiveName);
        }


        /// <summary> Get everything behind the colon i.e. if tag is
        /// &lt;asp:php_and_sql_setting_script&gt; returns
        /// 'php_and_sql_setting_script'.</summary>
        /// <param name="tagName">Whole Tag</param>
        /// <returns>Content after the colon</returns>
		public static string GetAspTagName(string tagName)
        {
			var startPos = tagName.IndexOf(":");
            if (startPos == -1)
                return tagName;
            return tagName.Substring(startPos + 1);
        }

        /// <summary>Gets the asp tag name for asp directives.</summary>
        /// <param name="alist">The attributes of the directive.</param>
        /// <returns></returns>
        public static string GetAspDirectiveTagName(AttributeList alist)
        {
    		string tagName = "UnknownDirective";
			IAttribute directiveAttribute = null;
			// Only the first attribute is checked; the directive name is expected first.
			foreach(IAttribute attribute in alist)
			{
				directiveAttribute = attribute;
				break;
			}
            // The attribute must be a bare name with no value.
            if (directiveAttribute != null && directiveAttribute.IsJustId && IsAspDirective(directiveAttribute.Name))
            {
                // Takes the spelling from the list so the tag name has canonical case, e.g. "page"
                // gives "aspNetPageDirective".
                string directiveName = Array.Find(ASP_DIRECTIVES,
                    delegate(string name)
                    {
                        return String.Compare(name, directiveAttribute.Name, true) == 0;
                    });
                tagName = string.Concat("aspNet", directiveName, "Directive");
			}
            return tagName;
		}

        /// <summary> Gets everything behind the colon before the ASP name i.e. if tag is
        /// &lt;asp:php_and_sql_setting_script&gt; returns 'asp'.</summary>
        /// <param name="tagName">Entire Tag</param>
        /// <returns>Prefix(ASP) string</returns>
        public static string GetAspTagPrefix(string tagName)
        {
			var startPos = tagName.IndexOf(":");
            if (startPos == -1)
                return "";
            return tagName.Substring(0, startPos);
        }

        /// <summary> Creates new HtmlText Element</summary>
        /// <param name="text">String input</param>
        /// <returns>Text element contained into HtmlElement</returns>
        public static HtmlElement CreateText(string text)
        {
			return new Text(text);
        }

        /// <summary> Creates new HtmlTag Element</summary>
        /// <param name="tagName">String input</param>
        /// <returns>Tag element containing 'Text element'</returns>
        public static Tag CreateTag(string tagName, string NameSpace, AttributeList aList, ILocation start, ILocation end)
        {
			return new Tag(tagName,NameSpace, aList) {StartLocation = start, FinalLocation = end,};

        }

		/// <summary>Sets the tag block.</summary>
		/// <param name="tagBlock">The tag block.</param>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <returns></returns>
        public static TagBlock SetTagBlock(TagBlock tagBlock, ILocation start, ILocation end)
        {
			tagBlock.StartLocation = start;
			tagBlock.FinalLocation = end;
			return tagBlock;
		}

		/// <summary> Creates new HtmlElement Element
		///  containing 'TagBlockAtomic'
		/// containing a 'Tag element'
		/// containing a 'Text element'</summary>
		/// <param name="tagName">String input</param>
		/// <returns>Element containing 'TagBlockAtomic'</returns>
		public static HtmlElement CreateTagBlock(string tagName, string NameSpace, HtmlElement element, ILocation start, ILocation end)
		{
			Tag tag = CreateTag(tagName, NameSpace, new AttributeList(), start, end);
			return SetTagBlock(new TagBlockAtomic(tag, new ElementSequence(element)), start, end);
		}


		/// <summary> Creates new HtmlElement Element
		///  containing 'TagBlock'
		/// containing a 'Tag element'
		/// containing a 'Text element'</summary>
		/// <param name="tagName">String input</param>
		/// <returns>Element containing 'TagBlock'</returns>
		public static HtmlElement CreateTagBlock(string tagName, string NameSpace, AttributeList aList, HtmlElement element, ILocation start, ILocation end)
		{
 
			Tag tag = CreateTag(tagName, NameSpace, aList, start, end);
			return SetTagBlock(new TagBlock(tag, new ElementSequence(element)), start, end);
		}

		///<summary>Serializes the ASP elements into a text version.</summary>
		///<param name="lst">The list that contains the elements to serialize.</param>
		///<returns>The serialized string.</returns>
		public static string SerializeAttributes(AttributeList lst)
		{
			var s = new StringBuilder();
			foreach (IAttribute a in lst)
			{
				s.Append(a.ToString());
				s.Append(" ");
			}
            // Drops the separator after the last attribute; an empty list gives an empty string.
            return s.ToString().TrimEnd(new[] { ' ' });
        }


        public static string GetAttributeValueAccordingToTag(string tagName, IAttribute attributeElement)
        {
            string result;
            // For doctype the value attribute keeps its quotes.
            if (tagName.ToLower() == "doctype" && attributeElement.Name.ToLower() == ParserCommon.Globals.VALUE_ATTR)
                result = GetOriginalAttributeValue(attributeElement);
            else
                result = GetAttributeValue(attributeElement);
            return result;
        }

		/// <summary>Gets the attribute value.</summary>
		/// <param name="attr">The attr.</param>
		/// <returns></returns>
		public static string GetAttributeValue(IAttribute attr)
		{
			return ExternalDequote(GetOriginalAttributeValue(attr));
		}

		/// <summary>Gets the attribute value.</summary>
		/// <param name="attr">The attr.</param>
		/// <returns></returns>
		public static string GetOriginalAttributeValue(IAttribute attr)
		{
			return attr.Value;
		}
		
		/// <summary>Renames the tag.</summary>
		/// <param name="t">The t.</param>
		/// <param name="NewName">The new name.</param>
		/// <param name="NameSpace">The name space.</param>
		public static void RenameTag(TagBlock t, string NewName, string NameSpace)
		{
			// The old name is kept as a name attribute before renaming, so it stays available
			// afterwards.
			t.StartTag.Attributes.AddAttribute(ParserCommon.Globals.NAME_ATTR, t.StartTag.OriginalTagName);
			t.UpdateTagName(NewName, NameSpace);
		}
		
		static HtmlStructure.NameInfoForTag.NameInfoForTag NewNameInfo(string NewName, string NameSpace)
		{
			string newTagName = GetOriginalTagName(NewName);
			// Prefixed names split into prefix and name, e.g. "asp:Label" gives prefix "asp" and
			// name "Label".
			if (IsAspTag(newTagName))
			{
   				return new NameInfoForTagAsp(newTagName) { AspTagName = GetAspTagName(newTagName), AspTagPrefix = GetAspTagPrefix(newTagName) };
   			}
			else
			{
				var newTagNameLower = newTagName.ToLower();
				// Names missing from the known tag-attribute table become an unknown-tag kind.
				if (!AttributeValidator.TagAttributes.ContainsKey(newTagNameLower))
				{
					return new NameInfoTagUnKnown(NameSpace, newTagName, newTagNameLower);
				}
				else
				{
					return new HtmlStructure.NameInfoForTag.NameInfoForTag(NameSpace, newTagName, newTagNameLower);
				}
			}
		}
		
		/// <summary>News the tag.</summary>
		/// <param name="NewName">The new name.</param>
		/// <param name="NewNameSpace">The name space.</param>
		/// <param name="NewAtts">The new atts.</param>
		/// <returns></returns>
		public static Tag NewTag(string NewName, string NewNameSpace, AttributeList NewAtts)
		{
			return NewNameInfo(NewName, NewNameSpace).NewTag(NewAtts);
		}

		/// <summary>News the tag inlined.</summary>
		/// <param name="NewName">The new name.</param>
		/// <param name="NewNameSpace">The new name space.</param>
		/// <param name="NewAtts">The new atts.</param>
		/// <returns></returns>
		public static Tag NewTagInlined(string NewName, string NewNameSpace, AttributeList NewAtts)
		{
			return NewNameInfo(NewName, NewNameSpace).NewTagInlined(NewAtts);
		}
		
		/// <summary>News the end tag.</summary>
		/// <param name="NewName">The new name.</param>
		/// <returns></returns>
		public static EndTag NewEndTag(string NewName)
		{
			// End tags are always created with an empty namespace.
			return NewNameInfo(NewName, "").NewEndTag();
		}

		/// <summary>Removes the element.</summary>
		/// <param name="s">The s.</param>
		/// <param name="pos">The pos.</param>
		public static void RemoveElement(IList<HtmlElement> s, int pos)
		{
			RemoveElement(s, pos, false, null);
		}

		/// <summary>
		/// Replaces the element in place with an empty spaces tag block, so the list length and the
		/// indexes of later elements do not change.
		/// </summary>
		static void RemoveElement(IList<HtmlElement> s, int pos, bool generateRemovedPosDeco, HtmlElement t)
		{
			// To aviod problems, the text element must exist
			var alist = new AttributeList();
			alist.AddAttribute("count", "0");
			var t2 = new Tag(ParserCommon.Globals.SPACES_TAG, ParserCommon.Globals.NS_DICTIONARY[ParserCommon.Globals.SPACES_TAG], alist);
			// With the flag, the placeholder is marked and takes the removed element's location.
			if (generateRemovedPosDeco)
			{
				alist.AddAttribute("GenerateRemovedOriginalPositionDecoration", "0");
				if (t != null)
				{
					t2.StartLocation = t.StartLocation.SafeInstance();
					t2.FinalLocation = t.FinalLocation.SafeInstance();
				}
			}
			s[pos] = new TagBlock(t2);
		}


        #region Attribute token adjustments

        /// <summary>
        /// Widens the token one character to the left to take a "/" in front, so column and
        /// position drop by one while length grows by one.
        /// </summary>
        public static ParserCommon.Token UpdateValueStartAttributes(ParserCommon.Token valueStart)
        {
            ParserCommon.Token result = valueStart.Clone();
            result.val = "/" + valueStart.val;
            result.Length = result.Length + 1;
            result.col--;
            result.pos--;
            return result;
        }

        /// <summary>
        /// Forces the value to "=" and shortens the length by one.
        /// </summary>
        public static ParserCommon.Token UpdateEqualAttributes(ParserCommon.Token equals)
        {
            ParserCommon.Token result = equals.Clone();
            result.val = "=";
            result.Length -= 1;
            return result;
        }

        /// <summary>
        /// Moves to the position just after the token, e.g. col 5 and length 3 gives col 8.
        /// </summary>
        public static ParserCommon.Token UpdateValueFinalAttributes(ParserCommon.Token simpleValueStart)
        {
			ParserCommon.Token result = simpleValueStart.Clone();
			result.col += result.Length;
			result.pos += result.Length;
			return result;
        }

        #endregion
	}
}
