/*
 * Sequence matcher that succeeds at every position from the start of the list up to and including
 * its end, consuming no nodes and binding nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class TrueNonConsumingMatcher<T> : BaseSequenceMatcher<T>
	{
		public TrueNonConsumingMatcher()
			: base(null)
		{
		}

		public override ISequenceMatchResult<T> Match(IList<T> elements, int position)
		{
			if (position > elements.Count)
			{
				return FailedMatchResult<T>.Instance;
			}
			return new SequenceMatchResult<T>(NullBindingSet.Instance, new List<T>(), position);
		}
	}
}
