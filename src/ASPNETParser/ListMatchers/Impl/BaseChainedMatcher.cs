using System;
using System.Collections;
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
	/// <summary>
	/// To derive from when creating a <c>something-matcher</c> that uses
	/// a <c>next-matcher</c> to match
	/// </summary>
	internal abstract class BaseChainedMatcher : IMatcher
	{
		protected IMatcher nextMatcher;
		
		// StateEnvironment Of the matching Process
		protected Hashtable environment;

		public abstract bool Match(IList<HtmlElement> referent, int currentIndex, List<IList<HtmlElement>> bindings);

		protected BaseChainedMatcher(IMatcher nextMatcher)
		{
			this.nextMatcher = nextMatcher;
		}
		
		protected IMatcher NextMatcher
		{
			get { return nextMatcher; }
			set { nextMatcher = value; }
		}

		/// <summary>
		/// Returns -1 rather than an out-of-range index, so callers test for -1 before indexing;
		/// for a list of 3 elements, index 1 gives 2 and index 2 gives -1.
		/// </summary>
		protected int MoveNext(IList<HtmlElement> referent, int currentIndex)
		{
			// Returns currentIndex + 1 while there are elements left,
			// If there are no more elements, returns -1
			if (currentIndex + 1 < referent.Count)
				return currentIndex + 1;
            else
                return -1;
		}

		/// <summary>
		/// Sets the matching environment of the Matcher
		/// </summary>
		public virtual void SetEnvironment(Hashtable e)
		{
			environment = e;
		}
		/// <summary>
		/// Gets the current StateEnvironment of the matcher object
		/// </summary>
		public virtual Hashtable GetEnvironment()
		{
			return environment;
		}

		/// <summary>
		/// True only when pos is inside the list and the element there is a TagBlock; a pos at or
		/// past Count yields false instead of throwing.
		/// </summary>
		protected static bool IsIgnorable(IList<HtmlElement> myReferent, int pos)
		{
			return pos < myReferent.Count && myReferent[pos] is TagBlock;
		}
	}
}
