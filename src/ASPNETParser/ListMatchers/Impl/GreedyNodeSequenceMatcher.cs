using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    /// <summary>
    /// Base matcher that handles the Asterisck element (<code>*</code>) ussallt 
    /// related to ancestry matching.<br />
    /// It is composed of a base matcher and an optional <see cref="IMatcher"/> instance
    /// to compare to in the inner most level.<br />
    /// Current implementation is greedy, and backtracks only if the innermost element fails. Any other matcher that
    /// fails must raise up the failure tothe point where this matcher is the leader witout backtracking
    /// method on this matcher.
    /// </summary>
    internal class GreedyNodeSequenceMatcher : BaseChainedMatcher
    {
        private readonly IMatcher innerMatcher;

        /// <summary>
        /// The inner pattern is always wrapped in a name matcher; unlike the lazy matcher there is
        /// no null-pattern case.
        /// </summary>
        public GreedyNodeSequenceMatcher(string innerPattern, IMatcher nextMatcher) : base(nextMatcher)
        {
            innerMatcher = new RegExpNameMatcher(innerPattern, NullMatcher.Null);
        }

        public override bool Match(IList<HtmlElement> referent, int currentIndex,
                                   List<IList<HtmlElement>> bindings)
        {
            int i = currentIndex; // somewhere to store the result
            var useless = new List<IList<HtmlElement>>();
            var traversal = new List<HtmlElement>();

            innerMatcher.SetEnvironment(GetEnvironment());
            // Greedy: takes every following element that is ignorable or matches the inner
            // pattern, then hands the rest to the next matcher with no backtracking. The inner
            // bindings are thrown away each step.
            while (IsIgnorable(referent, i) || this.innerMatcher.Match(referent, i, useless))
            {
                traversal.Add(referent[i]);
                useless = new List<IList<HtmlElement>>();
                i++;
            }
            // The consumed run is bound even if it is empty or the next matcher then fails.
            bindings.Add(traversal);
            NextMatcher.SetEnvironment(GetEnvironment());
            return NextMatcher.Match(referent, i, bindings); // to the return result
        }
    }

}
