using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal
{
    /// <summary>
    /// Search a pattern in a tree using breadth first strategy
    /// </summary>
    internal class BreadthFirstTreeTraverser : SearchTreeTraverser
    {
        /// <summary>
        /// Creates a <see cref="BreadthFirstTreeTraverser"/> for find matches in a tree
        /// </summary>
        /// <param name="matcher">Search pattern</param>
        /// <param name="referent">Where the pattern must be found</param>
        public BreadthFirstTreeTraverser
        (
            ISequenceMatcher<BaseHtmlElement> matcher,
            AspNetElement referent
        ) : base(matcher, referent)
        {
        }

        /// <summary>
        /// Search de matches in a referent reference.
        /// </summary>
        /// <param name="seqReferent">Elements to search on</param>
        /// <param name="index">The stating index</param>
        protected override IEnumerable<ISequenceMatchResult<BaseHtmlElement>>
            GetMatchesRec
            (
                IList<BaseHtmlElement> seqReferent,
                int index
            )
        {
            // Only children of unmatched nodes are searched further. Their sequences are queued and
            // taken in order, so each level is searched before the next, which gives the
            // breadth-first order.
            var unMatchedNodes = new Queue<IList<BaseHtmlElement>>();
            unMatchedNodes.Enqueue(seqReferent);
            int currentIndex = index;
            while (unMatchedNodes.Count > 0)
            {
                IList<BaseHtmlElement> sequence = unMatchedNodes.Dequeue();
                // Matched runs are skipped as a whole, so matches at one level never overlap and their
                // inner nodes are not searched again.
                while (currentIndex < sequence.Count)
                {
                    ISequenceMatchResult<BaseHtmlElement> matchResult =
                        Matcher.Match(sequence, currentIndex);
                    if (matchResult.Matched)
                    {
                        yield return matchResult;
                        currentIndex = matchResult.NextIndex;
                    }
                    else
                    {
                        unMatchedNodes.Enqueue(GetChildNodes(sequence[currentIndex]));
                        currentIndex++;
                    }
                }
                currentIndex = 0;
            }
        }
    }
}
