using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// This matcher match any single tag reference
    /// </summary>
    public class SingleNodeWildcardMatcher : SingleAstNodeMatcher
    {
        /// <summary>
        /// Matches any element and records no bindings.
        /// </summary>
        public override ISingleMatchResult Match(BaseHtmlElement element)
        {
            //We can match any tag
            return new SingleMatchResult(NullBindingSet.Instance);
        }
    }
}
