/*
 * Matches one element at the given position with a single-element matcher, then matches the
 * remaining elements from the next position with the rest sequence matcher; both must succeed.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class CompositionSequenceMatcher<T> : BaseSequenceMatcher<T>
	{
		private readonly IMatcher<T> singleMatcher;
		
		public CompositionSequenceMatcher( IMatcher<T> singleMatcher, ISequenceMatcher<T> sequenceMatcher):base(sequenceMatcher)
		{
			this.singleMatcher = singleMatcher;
		}
		
		#region Accessors
		
		public IMatcher<T> ElementMatcher
		{
			get
			{
				return singleMatcher;
			}
		}
		#endregion
		
		public override ISequenceMatchResult<T> Match(IList<T> elements, int position)
		{
			// At or past the end of the list the match fails, so a composition never succeeds
			// without consuming its head element.
			if(position < elements.Count)
			{
				ISingleMatchResult current = singleMatcher.Match(elements[position]);
				if (current.Matched)
				{
					ISequenceMatchResult<T> next = RestMatcher.Match(elements, position +1);
	                if (next.Matched)
	                {
	                    // Head bindings come before the rest's, matched nodes start with the head
	                    // element, and NextIndex is taken unchanged from the rest.
	                    return new SequenceMatchResult<T>(current.Bindings.Append(next.Bindings),
					            GetMatchedNodes(position, elements, next), next.NextIndex);
	                }
				}
			}
            return FailedMatchResult<T>.Instance;
		}
		
		private static List<T> GetMatchedNodes( int position, IList<T> elements, ISequenceMatchResult<T> sequenceMatchResult)
        {
            List<T> result = new List<T>() { elements[position] };
            result.AddRange(sequenceMatchResult.MatchedNodes);
			return result;
        }
	}
}
