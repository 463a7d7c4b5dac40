/*
 * A match result plus NextIndex, which a composition passes up unchanged from its rest.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public interface ISequenceMatchResult<T>: IMatchResult<T>
	{
		int NextIndex{ get;}
	}
}
