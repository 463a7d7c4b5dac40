/*
 * Minimal match outcome: whether it matched and the bindings it captured.
 */
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public interface ISingleMatchResult
	{
		IBindingSet Bindings {get;}
		bool Matched{ get;}
	}
}
