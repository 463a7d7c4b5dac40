using Zenletia.Syrinex.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Syrinex.XHtml;

namespace Zenletia.Syrinex.SmartSearchAndReplaceEngine.Matchers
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
