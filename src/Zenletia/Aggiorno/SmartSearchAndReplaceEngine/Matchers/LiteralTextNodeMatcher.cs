/*
 * Matches a literal text node whose content equals the stored text, and produces no bindings.
 */
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class LiteralTextNodeMatcher : SingleAstNodeMatcher
	{
		private readonly string textNodeValue;

		public LiteralTextNodeMatcher(string textNodeValue)
		{
			this.textNodeValue = textNodeValue;
		}

		public string TextNodeValue
		{
			get
			{
				return textNodeValue;
			}
		}

		public override ISingleMatchResult Match(BaseHtmlElement element)
		{
			// Unlike the comment matcher, neither side is trimmed, so a difference in whitespace
			// or letter case makes the match fail.
			if(element is LiteralTextNode && ((LiteralTextNode)element).Content.Equals(textNodeValue))
			{
				return new SingleMatchResult(NullBindingSet.Instance);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
