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
			// Both the document value and the pattern value are trimmed, and the comparison is
			// case-sensitive. Surrounding spaces in a pattern are therefore ignored.
			if (element is Doctype && ((Doctype) element).Value.Trim().Equals(doctypeContent.Trim()))
			{
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
