/*
 * Matches a pattern against ASP.NET inline code blocks in a parsed document. It succeeds with no
 * variable bindings when the block's kind and its whitespace-trimmed code equal the values given
 * at construction, so a pattern like " x " matches a block holding "x".
 */
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class AspNetInlineElementMatcher : IMatcher<BaseHtmlElement>
	{
		private readonly string content;
		private readonly string kind;

		public AspNetInlineElementMatcher(string codeContent, string kind)
		{
			// Only the pattern side is trimmed here; Match trims each document block's content per
			// call.
			content = codeContent.Trim();
			this.kind = kind;
		}

		public string Kind { get { return kind; } }
		public string Content
		{
			get
			{
				return content;
			}
		}

		public ISingleMatchResult Match(BaseHtmlElement element)
		{
			// Requires the trimmed content and the kind to both match exactly, with case-sensitive
			// comparisons.
			if (element is AspNetInlineCodeBlock 
				&& ((AspNetInlineCodeBlock)element).Content.Trim().Equals(content)
				&& ((AspNetInlineCodeBlock)element).Kind.Equals(kind))
			{
				// A match carries no bindings, so it adds no variables to the replacement.
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
