/*
 * Variable-length sequence matcher that records nothing: whatever run of elements the base class
 * matches, GenerateBindings returns the empty binding set.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class WildcardSequenceMatcher<T> : BaseVariableLengthSequenceMatcher<T>
	{
	    public WildcardSequenceMatcher(ISequenceMatcher<T> sequenceMatcher): base(sequenceMatcher)
		{
		}

		public WildcardSequenceMatcher()
		{
		}

		protected override IBindingSet GenerateBindings(List<T> elements)
		{
			return NullBindingSet.Instance;
		}

		
	}
}
