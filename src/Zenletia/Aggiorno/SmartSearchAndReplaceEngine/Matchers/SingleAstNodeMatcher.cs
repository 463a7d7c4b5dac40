using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// Represent a matcher that match a single ast node
    /// </summary>
    public abstract class SingleAstNodeMatcher : IMatcher<BaseHtmlElement>
    {
        /// <summary>
        /// Implementations return FailedMatchResult on failure, never null, so callers test
        /// Matched.
        /// </summary>
        public abstract ISingleMatchResult Match(BaseHtmlElement element);
    }
}
