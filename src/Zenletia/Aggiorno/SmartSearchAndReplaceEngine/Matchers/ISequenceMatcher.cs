/*
 * Matches a list from a given start position, returning nodes, bindings and next index.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public interface ISequenceMatcher<T> 
	{
		ISequenceMatchResult<T> Match(IList<T> elements, int position);		
	}
}
