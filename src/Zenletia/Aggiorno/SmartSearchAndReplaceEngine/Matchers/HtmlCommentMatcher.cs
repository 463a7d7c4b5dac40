/*
 * Matches a comment node whose trimmed content equals the pattern's trimmed content, and binds no
 * variables.
 */
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class HtmlCommentMatcher : IMatcher<BaseHtmlElement>
	{
		private readonly string content;

		public HtmlCommentMatcher(string commentContent)
		{
			// The pattern side is trimmed once here, so Match trims only the document side; the
			// comparison is case-sensitive.
			content = commentContent.Trim();
		}

		public string Content
		{
			get
			{
				return content;
			}
		}

		public ISingleMatchResult Match(BaseHtmlElement element)
		{
			if (element is Comment && ((Comment)element).Content.Trim().Equals(content))
			{
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
