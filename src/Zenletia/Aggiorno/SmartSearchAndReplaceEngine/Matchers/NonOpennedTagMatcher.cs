/*
 * Matches a NonOpenedTag element by tag name and produces no bindings; an element of any other
 * type fails.
 */
using System;
using System.Diagnostics.Contracts;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class NonOpennedTagMatcher : SingleAstNodeMatcher
	{
		private readonly string name;

		public NonOpennedTagMatcher(string tagName)
		{
			name = tagName;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public override ISingleMatchResult Match(BaseHtmlElement element)
		{
			// String.Compare with ignoreCase set to true uses the current culture's case rules, so
			// a pattern name "BR" matches a document tag named "br".
			if (element is NonOpenedTag && String.Compare(((NonOpenedTag) element).Name, name, true) == 0) //compare in an ignore case fashion
			{
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
