/*
 * Matches one Tag or EndTag by testing a regular expression against a string form of it, with
 * pattern variables shared through the chain's environment. A group written (body=>name) is
 * reduced to body, and after a match the name stores the matched text. A reference written
 * (<=name) is replaced by the stored text before matching, so a later matcher can require the same
 * name an earlier one saw. Compiled patterns are kept in a per-instance cache of 25.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
	/// <summary>
	/// Matches nodes whose names match the specified regular expression.
	/// </summary>
	class RegExpNameMatcher : BaseNodeMatcher
	{

		private readonly string pattern;
		private Regex nameMatcher;
		private List<string> varNames;
		private readonly string[] referenceVariables;

		static double matchRegExpCounter = 0;

		public static double MatchRegExpCounter {
			get { return matchRegExpCounter; }
			set { matchRegExpCounter = value; }
		}

		private readonly RegexCache cache = new RegexCache(25);

		public RegExpNameMatcher(string pattern, IMatcher nextMatcher) 
			: base(nextMatcher)
		{
			this.pattern = pattern;
			referenceVariables = ExtractReferencedVariables();
		}


		/// <summary>
		/// Builds the string that is matched: ASP controls use their original name with ':' turned
		/// into '_', e.g. asp:Label gives asp_Label, and end tags get a leading slash, e.g.
		/// /asp_Label.
		/// </summary>
		private static string GetStringReferent(HtmlElement htmlElement)
		{
			if (htmlElement is Text) {
				return "Text";
			} else if (htmlElement is TagBlock) {
				return "TagBlock:" + htmlElement.Name;
			} else if ((htmlElement is Tag) && htmlElement.Name == "aspNetControl") {
				return htmlElement.OriginalTagName.Replace(':', '_');
			} else if (htmlElement is Tag) {
				return htmlElement.Name;
			} else if ((htmlElement is EndTag) && htmlElement.Name == "aspNetControl") {
				return "/" + htmlElement.OriginalTagName.Replace(':', '_');
			} else if (htmlElement is EndTag) {
				return "/" + htmlElement.Name;
			} else {
				throw new System.InvalidOperationException("Invalid Tag for Matching");
			}
		}

		/// <summary>
		/// The pattern is rebuilt on every call because the environment may have changed. Matching
		/// is unanchored and case-insensitive, so the pattern tr also matches /tr.
		/// </summary>
		protected override bool MatchCurrent(HtmlElement current)
		{
			var name = GetStringReferent(current);
			InitEnvironment();
			nameMatcher = GetRegex();
			System.Text.RegularExpressions.MatchCollection matches = nameMatcher.Matches(name);
			UpdateMatchVariables(matches);
			return matches.Count > 0;
		}

		private void InitEnvironment()
		{
			if (environment == null) 
				environment = new Hashtable();
		}

		private Regex GetRegex()
		{
			string adjustedPattern = pattern;
			adjustedPattern = ExtractVariableNames(adjustedPattern);
			adjustedPattern = EvaluateVariables(adjustedPattern);
			return cache.GetRegex(adjustedPattern);
		}

        private static readonly System.Text.RegularExpressions.Regex variableExtractor 
            = new System.Text.RegularExpressions.Regex(@"\(<=(\w+)\)");
		
		/// <summary>
		/// Runs once in the constructor; the names are lowercased to line up with the keys that
		/// UpdateMatchVariables writes.
		/// </summary>
		private string[] ExtractReferencedVariables()
		{
			var match = variableExtractor.Match(pattern);

            List<string> names = new List<string>();
			while(match.Success)
			{
                string s = match.Groups[1].Value;
                s = s.ToLower();
                names.Add(s);

				match = match.NextMatch();
			}
			return names.ToArray();
		}

		private string EvaluateVariables(string adjustedPattern)
		{
			string substitutedPattern = adjustedPattern;
			foreach (string name in referenceVariables)
			{
				// An unset variable leaves its (<=name) text in the pattern unchanged.
				if (environment[name] != null)
				{
					var regExpPattern = @"(\(<=" + name + @"\))";
                    System.Text.RegularExpressions.Regex regExpMatcher = new System.Text.RegularExpressions.Regex(regExpPattern, RegexOptions.IgnoreCase);
					substitutedPattern = regExpMatcher.Replace(substitutedPattern, (string)environment[name]);
				}
			}
			return substitutedPattern;
		}

		private string ExtractVariableNames(string pattern)
		{
			var adjustedPattern = pattern;
			/*Extrae variables*/
			varNames = new List<string>();

            // Group 1 is the body before =>, and group 2 is the variable name; the replacement
            // keeps only the body, e.g. (td=>cell) becomes td and records cell.
            string regExpstringPattern = @"\(([^=]*)=>(\w*)\)";
			System.Text.RegularExpressions.Regex regExpMatcher = new System.Text.RegularExpressions.Regex(regExpstringPattern, RegexOptions.IgnoreCase);
			System.Text.RegularExpressions.MatchCollection output = regExpMatcher.Matches(adjustedPattern);
			foreach (System.Text.RegularExpressions.Match match in output)
                varNames.Add(match.Groups[2].Value.ToLower());

            adjustedPattern = regExpMatcher.Replace(adjustedPattern, "$1");
			return adjustedPattern;
		}

		/// <summary>
		/// The n-th declared variable receives the text of the n-th whole match, not of its own
		/// group. For example, pattern (td=&gt;cell) against td stores td under cell; variables
		/// beyond the match count keep their earlier value.
		/// </summary>
		private void UpdateMatchVariables(System.Text.RegularExpressions.MatchCollection matches)
		{
			var valPos = 0;
			foreach (string name in varNames)
			{
				if (valPos < matches.Count)
					environment[name.ToLower()] = matches[valPos].Value;
				valPos++;
			}
		}


	}
}
