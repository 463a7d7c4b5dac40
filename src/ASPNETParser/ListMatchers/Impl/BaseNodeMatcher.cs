/*
 * Base for chained matchers that test one element and pass the rest of the list to the next
 * matcher.
 */
using System;
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
	abstract class BaseNodeMatcher : BaseChainedMatcher
	{
        protected abstract bool MatchCurrent(HtmlElement current);

		public BaseNodeMatcher(IMatcher nextMatcher) : base(nextMatcher)
		{
		}

		/// <summary>
		/// Consumes exactly one element. It fails past the end of the list, on anything but a Tag
		/// or EndTag, or when MatchCurrent rejects the element; otherwise it records a one-item
		/// binding and continues at the next index with the shared environment.
		/// </summary>
		public override bool Match(IList<HtmlElement> referent, int currentIndex, 
			List<IList<HtmlElement>> bindings)
		{

			if (currentIndex >= referent.Count)
				return false;
			if(!ValidTagForMatching(referent[currentIndex]))
				return false;
			if (!MatchCurrent(referent[currentIndex]))
				return false;

			var currentMatch = new List<HtmlElement>{referent[currentIndex]};
			// The binding stays in the list whatever the next matcher returns.
			bindings.Add(currentMatch);

            nextMatcher.SetEnvironment(GetEnvironment());
            return nextMatcher.Match(referent, currentIndex + 1, bindings);
        }

		
		protected static bool ValidTagForMatching(HtmlElement myReferent)
		{
			return myReferent is Tag || myReferent is EndTag;
		}
	}

}
