/*
 * Successful sequence match that extends SingleMatchResult with the consumed nodes and NextIndex,
 * the position just after them, where matching continues.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public class SequenceMatchResult<T> : SingleMatchResult, ISequenceMatchResult<T>
	{
		private IList<T> matchNodes;
		private readonly int nextIndex;
		public SequenceMatchResult(IBindingSet bindings, IList<T> nodes, int nextIndex) : base(bindings)
		{
			matchNodes = nodes;
			this.nextIndex = nextIndex;
		}

		public IList<T> MatchedNodes
		{
			get
			{
				return matchNodes;
			}
		}

		public int NextIndex
		{
			get
			{
				return nextIndex;
			}
		}
	}
}
