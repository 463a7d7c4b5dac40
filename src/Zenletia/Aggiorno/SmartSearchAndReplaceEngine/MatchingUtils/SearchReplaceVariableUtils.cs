/*
 * Detects pattern variables such as $name, $name..., $..., $_ and their bracketed $[...] forms,
 * and reduces a matched variable to the name used to look it up.
 */
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public static class SearchReplaceVariableUtils 
	{
		public const string VariableNameDetectorString = @"([a-z][a-z0-9]*\.{3})|([a-z][a-z0-9:]*)|\.{3}|_";
		/// <summary>
		/// The lookbehind rejects a $ preceded by another $, so "$$x" yields no variable.
		/// </summary>
		private static readonly string VariableRegexString = string.Format(@"(^|(?<=[^\$]))(?<content>(\$({0}))|(\$\[({0})\]))",VariableNameDetectorString);

		private const string SingleNodeWildcardSymbol = "$_";

		private static readonly Regex bracketStripper = new Regex(@"^\$\[(.*)\]$");

		private static Regex compiledRegex;
		public static Regex GetVariablesRegex()
		{
			if (compiledRegex == null)
			{
				// IgnoreCase lets the [a-z] classes accept upper-case letters too.
				compiledRegex = new Regex(VariableRegexString,RegexOptions.IgnoreCase);
			}
			return compiledRegex;
		}
		/// <summary>
		/// Example: "$[abc...]" becomes "$abc..." and then "$abc"; "$[...]" becomes "$...", which
		/// is kept as is.
		/// </summary>
		public static string CleanupVariableName(string matchedVariable)
		{
			var bracketMatch = bracketStripper.Match(matchedVariable);
			if (bracketMatch.Success)
			{
				matchedVariable = "$" + bracketMatch.Groups[1];
			}
			if (matchedVariable.EndsWith("...") && matchedVariable != "$...")
			{
				matchedVariable = matchedVariable.TrimEnd('.');
			}
			return matchedVariable;
		}

		public static bool IsSingleNodeWildcard(string name)
		{
			return SingleNodeWildcardSymbol == name;
		}
	}
}
