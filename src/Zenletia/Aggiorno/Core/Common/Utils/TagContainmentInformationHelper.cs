/*
 * Answers questions about tags from six embedded text resources: which children a tag may contain,
 * which tags are listed under an outer tag in the precedence table, and membership in the inline,
 * block-level, self-closing and simple-block ASP lists. The constructor is private, so
 * CreateInstance is the only way to get an instance, and it runs LoadData before returning, so
 * every lookup finds its tables filled. After loading, the tables are only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public class TagContainmentInformationHelper
	{
		private const string SelfClosingTagListResourceName = "Zenletia.Aggiorno.Core.Common.Utils.selfclosingelements.txt";
        private const string InlineTagListResourceName = "Zenletia.Aggiorno.Core.Common.Utils.inlinetaglist.txt";
        private const string BlockLevelTagListResourceName = "Zenletia.Aggiorno.Core.Common.Utils.blockleveltaglist.txt";
        private const string ContainmentInformationResourceName = "Zenletia.Aggiorno.Core.Common.Utils.containment.txt";
        private const string PrecedenceInformationResourceName = "Zenletia.Aggiorno.Core.Common.Utils.precedence.txt";
        private const string SimpleBlockASPTagsListResourceName = "Zenletia.Aggiorno.Core.Common.Utils.SimpleBlockASPTags.txt";
        /// <summary>
        /// Maps a tag name to its allowed child names in file order; names are compared
        /// case-sensitively and are not trimmed.
        /// </summary>
        private Dictionary<string, List<String>> content;
		private Dictionary<string, List<String>> precedence;
        /// <summary>
        /// These four dictionaries act as sets; the bool value is always true and only the keys are
        /// read.
        /// </summary>
        private Dictionary<string, bool> inlineTagList;
        private Dictionary<string, bool> blockLevelTagList;
        private Dictionary<string, bool> selfClosingTagsList;
        private Dictionary<string, bool> simpleBlockASPTagsList;

		/// <summary>
		/// Only content is created here; the other tables exist only after LoadData, which
		/// CreateInstance calls.
		/// </summary>
		private TagContainmentInformationHelper()
		{
			content = new Dictionary<string, List<string>>();
		}

        public bool IsInlineTag(string name)
        {
            return inlineTagList.ContainsKey(name);
        }

        public bool IsBlockLevelTag(string name)
        {
            return blockLevelTagList.ContainsKey(name);
        }

        public bool IsSelfClosingTag(String name)
        {
            return selfClosingTagsList.ContainsKey(name);
        }

        public bool IsSimpleBlockASPTag(string name)
        {
            // Both the stored names and the query are lowercased, so this test alone ignores case;
            // the other list tests are exact.
            return simpleBlockASPTagsList.ContainsKey(name.ToLower());
        }

		public IEnumerable<String> GetValidChildrenForTag(String tagName)
		{
			if (content.ContainsKey(tagName))
			{
				// Returns the stored list itself, not a copy; returns null for a tag with no line
				// in the containment data.
				return content[tagName];
			}
			return null;
		}

		public IEnumerable<String> GetTags()
		{
			return content.Keys;
		}

		public bool IsValidContainment(String parentTag, String childTag)
		{
			// False both for an unknown parent and for a child not listed under it.
			return content.ContainsKey(parentTag) && content[parentTag].Contains(childTag);
		}
		public bool ContainsInfoForTag(String tagName)
		{
			return content.ContainsKey(tagName);
		}

		public bool HasOutterTagLessPrecedence(string outterTag, string innerTag)
		{
			// Any inner name containing a colon returns true before the table is consulted,
			// whatever the outer tag.
			if (innerTag.Contains(":")) // this is a namespace-qualified ASP tag
				return true;
			// Otherwise true only when innerTag is listed under outterTag: a line "p:span,b" makes
			// ("p","b") true and ("b","p") false unless "b" has its own line listing "p".
			return precedence.ContainsKey(outterTag) && precedence[outterTag].Contains(innerTag);
		}

		private void LoadData()
		{
			String rawData = null;
            using(StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
				.GetManifestResourceStream(TagContainmentInformationHelper.ContainmentInformationResourceName)))
			{
				while ((rawData = sr.ReadLine()) != null)
				{
					// Each line is "tag:child1,child2", split at the first colon; a line without a
					// colon makes Substring throw ArgumentOutOfRangeException. Parts are not
					// trimmed, and a tag that appears on several lines gets the children of every
					// line appended.
					int to = rawData.IndexOf(":");
					String tagName = rawData.Substring(0, to);
					// A line ending in ':' adds an empty child name.
					String[] validChilds = rawData.Substring(to + 1).Split(new char[] { ',' });
					List<String> validList = null;
					if (content.ContainsKey(tagName))
					{
						validList = content[tagName];
					}
					else
					{
						validList = new List<string>();
						content[tagName] = validList;
					}
					foreach(string validTag in validChilds)
					{
						validList.Add(validTag);
					}
				}
			}

			// Same format and merging as the containment data.
			precedence = new Dictionary<string, List<String>>();
			using (StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
				.GetManifestResourceStream(TagContainmentInformationHelper.PrecedenceInformationResourceName)))
			{
				while ((rawData = sr.ReadLine()) != null)
				{
					int to = rawData.IndexOf(":");
					String tagName = rawData.Substring(0, to);
					String[] tagList = rawData.Substring(to + 1).Split(new char[] { ',' });
					List<String> validList = null;
					if (precedence.ContainsKey(tagName))
					{
						validList = precedence[tagName];
					}
					else
					{
						validList = new List<string>();
						precedence[tagName] = validList;
					}
					foreach (string validTag in tagList)
					{
						validList.Add(validTag);
					}
				}
			}

			inlineTagList = new Dictionary<string, bool>();
			using (StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
				.GetManifestResourceStream(InlineTagListResourceName)))
			{
				while ((rawData = sr.ReadLine()) != null)
				{
					// Names are trimmed, and an empty line adds an empty name to the set.
					inlineTagList[rawData.Trim()] = true;
				}
			}

            blockLevelTagList = new Dictionary<string, bool>();
            using (StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
                .GetManifestResourceStream(BlockLevelTagListResourceName)))
            {
                while ((rawData = sr.ReadLine()) != null)
                {
                    blockLevelTagList[rawData.Trim()] = true;
                }
            }

            selfClosingTagsList = new Dictionary<string, bool>();
            using (StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
                .GetManifestResourceStream(SelfClosingTagListResourceName)))
            {
                while ((rawData = sr.ReadLine()) != null)
                {
                    selfClosingTagsList[rawData.Trim()] = true;
                }
            }

            simpleBlockASPTagsList = new Dictionary<string, bool>();
            using (StreamReader sr = new StreamReader(typeof(TagContainmentInformationHelper).Assembly
                .GetManifestResourceStream(SimpleBlockASPTagsListResourceName)))
            {
                while ((rawData = sr.ReadLine()) != null)
                {
                    simpleBlockASPTagsList[rawData.Trim().ToLower()] = true;
                }
            }                   
		}

		/// <summary>
		/// Each call reads all six resources again and builds a fresh, independent instance.
		/// </summary>
		public static TagContainmentInformationHelper CreateInstance()
		{
			TagContainmentInformationHelper newInstnance = new TagContainmentInformationHelper();
			newInstnance.LoadData();
			return newInstnance;
		}
	}
}
