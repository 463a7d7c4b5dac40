/*
 * Rewrites a search pattern so that bare "$name" variables inside opening tags become
 * "aggiorno:name" attributes, which AttributesCompiler later recognises. Inline code blocks and
 * HTML comments are first swapped for keyed placeholders and stored in the two dictionaries, so
 * the variable rewrite cannot touch them. Afterwards they are put back in the reverse order. The
 * dictionaries belong to the instance and are not cleared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	public class PatternPreprocessor
	{
		/// <summary>
		/// Keys are the match offsets used in the placeholders; values are the original comment or
		/// code text.
		/// </summary>
		private readonly Dictionary<int, string> collectedComment;
		private readonly Dictionary<int, string> collectedInline;

		#region Regex
		
		//Delete HTML Comment regex
		private readonly Regex commentDeleterRegex = new Regex (@"<!--.*?-->", RegexOptions.Singleline);
		
		private readonly Regex inlineDeleterRegex = new Regex (@"<%.*?%>", RegexOptions.Singleline);
		
		//Reinsert HTML Comments regex
		private readonly Regex reinsertCommentRegex = new Regex (@"aggiorno:comment\[(?<key>[0-9]+)\]", RegexOptions.Singleline);
		private readonly Regex reinsertInlineRegex = new Regex (@"aggiorno:inline\[(?<key>[0-9]+)\]", RegexOptions.Singleline);

		//Searh and Replace Variable transform.
		private readonly Regex varTranformRegex = new Regex (@"(?<=<[a-zA-Z_0-9\-:]+[^(\/?>)]*?)(?<!['""])\$(?<name>[a-zA-Z]+[a-zA-Z_0-9\-]*)(?!['""])(?=.*?\/?>)", RegexOptions.Singleline);        
		
		#endregion

		public PatternPreprocessor ()
		{
			collectedInline = new Dictionary<int, string> ();
			collectedComment = new Dictionary<int, string> ();
		}

		public string Preprocess (string pattern)
		{
			string result = pattern;
			// Inline code is removed before comments, so comment markers inside a code block stay
			// with the code.
			result = DeleteInlineCode (result);
			result = DeleteHtmlComment (result);
			result = TransformVariables (result);
			// Comments are restored before inline code, so an inline placeholder stored inside a
			// comment's text is restored in the following step.
			result = ReinsertHtmlComments (result);
			result = ReinsertInlineCode (result);
			
			return result;
		}

		private string ReinsertInlineCode (string result)
		{
			MatchCollection matches = this.reinsertInlineRegex.Matches (result);
			foreach (Match m in matches) {
				if (m.Success) {
					// Regex.Replace treats "$" in the replacement as a substitution, so the stored
					// text escapes it as "$$". The count of 1 replaces the first remaining
					// placeholder, which lines up with the matches taken in order.
					result = this.reinsertInlineRegex.Replace (result, this.collectedInline [int.Parse (m.Groups ["key"].ToString ())].Replace ("$", "$$"), 1);
				}
			}
			
			return result;
		}

		private string ReinsertHtmlComments (string result)
		{
			//We need to replace aggiorno:comment[k] by <!--.
			MatchCollection matches = this.reinsertCommentRegex.Matches (result);
			foreach (Match m in matches) {
				if (m.Success) {
					result = this.reinsertCommentRegex.Replace (result, this.collectedComment [int.Parse (m.Groups ["key"].ToString ())].Replace ("$", "$$"), 1);
				}
			}
			
			return result;
		}

		private string TransformVariables (string result)
		{
			//We need to replace "$variable" by "aggiorno:variable".
			MatchCollection matches = this.varTranformRegex.Matches (result);
			foreach (Match m in matches) {
				if (m.Success) {
					// Each replace takes the first variable still left, so the replacements follow
					// the order of the precomputed matches.
					result = this.varTranformRegex.Replace (result, String.Format ("aggiorno:{0}", m.Groups ["name"]), 1);
				}
			}
			
			return result;
		}

		private string DeleteHtmlComment (string result)
		{
			MatchCollection matches = this.commentDeleterRegex.Matches (result);
			foreach (Match m in matches) {
				if (m.Success) {
					// The key is the offset within the string after inline code was removed.
					// Because placeholders no longer match the deleter regex, each Replace with a
					// count of 1 hits exactly this comment.
					this.collectedComment.Add (m.Index, m.Value);
					result = this.commentDeleterRegex.Replace (result, String.Format ("aggiorno:comment[{0}]", m.Index), 1);
				}
			}
			
			return result;
		}

		private string DeleteInlineCode (string result)
		{
			MatchCollection matches = this.inlineDeleterRegex.Matches (result);
			foreach (Match m in matches) {
				if (m.Success) {
					// Keys are offsets in the input pattern; two matches never share one, so Add
					// does not collide within a single call.
					this.collectedInline.Add (m.Index, m.Value);
					
					result = this.inlineDeleterRegex.Replace (result, String.Format ("aggiorno:inline[{0}]", m.Index), 1);
				}
			}
			
			return result;
		}

	}
}
