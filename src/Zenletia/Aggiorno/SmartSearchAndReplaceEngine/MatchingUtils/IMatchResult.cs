using System.Collections.Generic;


namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	/// <summary>
	/// Represents the Match operation reslt
	/// </summary>
	public interface IMatchResult<T>: ISingleMatchResult
	{
		/// <summary>
		/// The nodes covered by the match, in document order.
		/// </summary>
		IList<T> MatchedNodes{get;}
		IBindingSet Bindings{get;}
	}
}
