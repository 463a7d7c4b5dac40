using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal
{
	/// <summary>
	/// Finds non-overlapping matches in document order over a node sequence and its descendants. At
	/// each position the matcher is tried first: a match is yielded and skipped past, so its nodes'
	/// children are not searched. A miss searches the current node's children before moving on to
	/// the next sibling.
	/// </summary>
	internal class PreorderTreeTraverser :SearchTreeTraverser
	{
		public PreorderTreeTraverser(ISequenceMatcher<BaseHtmlElement> matcher, AspNetElement referent)
			:base(matcher,referent)
		{
		}

		protected override IEnumerable<ISequenceMatchResult<BaseHtmlElement>> GetMatchesRec(IList<BaseHtmlElement> seqReferent, int index)
		{
			var currentIndex = index;
			while (currentIndex < seqReferent.Count)
			{
				ISequenceMatchResult<BaseHtmlElement> matchResult = Matcher.Match(seqReferent, currentIndex);
				if(matchResult.Matched)
				{
					yield return matchResult;
					// The loop advances only if the matcher returns a NextIndex beyond
					// currentIndex.
					currentIndex = matchResult.NextIndex; //we are consuming
				}
				else
				{
					foreach (var result in GetMatchesRec(GetChildNodes(seqReferent[currentIndex]),0))
					{
						yield return result;
					}
					currentIndex++;
				}
				
			}
		}

		
	}
}
