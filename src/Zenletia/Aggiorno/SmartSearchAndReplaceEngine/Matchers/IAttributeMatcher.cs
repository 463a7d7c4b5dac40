/*
 * Contract for matching against a whole list of attribute data while also exposing an attribute
 * name.
 */
using Zenletia.Aggiorno.SimpleHtml;
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public interface IAttributeMatcher
	{
        ISingleMatchResult Match(IList<AttributeData> attributes);
        string AttributeName{ get; }
	}
}
