/*
 * Variable-length sequence matcher that binds the whole run of matched elements as one list under
 * its sequence name.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class NamedSequenceMatcher<T> : BaseVariableLengthSequenceMatcher<T>
	{
		private readonly String sequenceName;

		/// <summary>
		/// Passes a null inner sequence matcher to the base class.
		/// </summary>
		public NamedSequenceMatcher (String sequenceName):this(sequenceName, null)
		{
		}
		
		public NamedSequenceMatcher (String sequenceName, ISequenceMatcher<T> sequenceMatcher):base(sequenceMatcher)
		{
			this.sequenceName = sequenceName;
		}
		
		
		public String SequenceName
		{
			get
			{
				return sequenceName;
			}
		}
		
		protected override IBindingSet GenerateBindings (List<T> elements)
		{
			return new BindingSet(sequenceName, elements, NullBindingSet.Instance);
		}
	}
}
