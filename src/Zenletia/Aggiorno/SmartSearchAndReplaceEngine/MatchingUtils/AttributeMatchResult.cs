/*
 * Class with no fields or members beyond an empty constructor, so an instance holds no data.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
    public class AttributeMatchResult
    {
        public AttributeMatchResult()
        {
        }
    }
}
