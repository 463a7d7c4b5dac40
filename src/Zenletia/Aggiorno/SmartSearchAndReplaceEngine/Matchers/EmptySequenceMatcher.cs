/*
 * Sequence matcher that succeeds only when the position is exactly the end of the list, consuming
 * no nodes and binding nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class EmptySequenceMatcher<T> : BaseSequenceMatcher<T>
	{
		public EmptySequenceMatcher() : base(null)
		{
		}

		public override ISequenceMatchResult<T> Match(IList<T> elements, int position)
		{
			if (position == elements.Count)
			{
				return new SequenceMatchResult<T>(NullBindingSet.Instance, new List<T>(), position);
			}
			if (position < elements.Count)
			{
				return FailedMatchResult<T>.Instance;
			}
			// A position past the end is treated as a caller error, not as a failed match.
			throw new InvalidOperationException("Invalid index");
		}
	}
}
