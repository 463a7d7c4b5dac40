using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class DoctypeTagMatcher : IMatcher<BaseHtmlElement>
	{
		private readonly string doctypeContent;

		public DoctypeTagMatcher(string value)
		{
			doctypeContent = value;
		}

		public string DoctypeContent
		{
			get
			{
				return doctypeContent;
			}
		}

		public ISingleMatchResult Match(BaseHtmlElement element)
		{
			// The document value is trimmed but the pattern value is not, and the comparison is
			// case-sensitive. A pattern with surrounding spaces therefore never matches.
			if (element is Doctype && ((Doctype) element).Value.Trim().Equals(doctypeContent))
			{
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
