/*
 * Tests one element, returning whether it matched plus any bindings.
 */
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public interface IMatcher<T>
	{
        ISingleMatchResult Match(T element);
	}
}
