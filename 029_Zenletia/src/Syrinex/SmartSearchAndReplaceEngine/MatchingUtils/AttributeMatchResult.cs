using Zenletia.Syrinex.Core.Common.Utils;
using Zenletia.Syrinex.SimpleHtml;
using Zenletia.Syrinex.XHtml;

namespace Zenletia.Syrinex.SmartSearchAndReplaceEngine.MatchingUtils
{
    /// <summary>
    /// Holds no data or behaviour; attribute matching returns ISingleMatchResult instead.
    /// </summary>
    public class AttributeMatchResult
    {
        public AttributeMatchResult()
        {
        }
    }
}
