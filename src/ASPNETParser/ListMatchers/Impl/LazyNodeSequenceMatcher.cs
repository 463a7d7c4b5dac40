using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    /// <summary>
    /// Base matcher that handles the question mark element (<code>?</code>) ussally used 
    /// related to ancestry matching.<br />
    /// It is composed of a base matcher and an optional <see cref="IMatcher"/> instance
    /// to compare to in the inner most level.<br />
    /// Current implementation is lazy, and backtracks only if the innermost element fails. Any other matcher that
    /// fails must raise up the failure to the point where this matcher is the leader without backtracking.
    /// The match topmost for this matcher is to its given inner expression, not match to anything, with all the 
    /// elements onwards as binding.
    /// </summary>
    internal class LazyNodeSequenceMatcher : BaseChainedMatcher
    {
        private readonly IMatcher innerMatcher;

        public LazyNodeSequenceMatcher(IMatcher nextMatcher) : this((string) null, nextMatcher)
        {
        }

        public LazyNodeSequenceMatcher(string innerPattern, IMatcher nextMatcher)
            : base(nextMatcher)
        {
            // A null or empty pattern gives the null matcher as the inner matcher.
            if (string.IsNullOrEmpty(innerPattern)) innerMatcher = NullMatcher.Null;
            else
            {
                innerMatcher = new RegExpNameMatcher(innerPattern, NullMatcher.Null);
            }
        }

        public override bool Match(IList<HtmlElement> referent, int currentIndex,
                                   List<IList<HtmlElement>> bindings)
        {
            // As the last matcher the run needs no end point, so it binds all remaining elements.
            if (nextMatcher != NullMatcher.Null) return MatchNotLast(currentIndex, referent, bindings);
                return MatchWhenLast(currentIndex, referent, bindings);
        }

        private static bool MatchWhenLast(int currentIndex, IList<HtmlElement> referent, ICollection<IList<HtmlElement>> bindings)
        {
            var bound = new List<HtmlElement>();
            // Starting at or past the end gives an empty binding and still reports a match.
            for (int i = currentIndex; i < referent.Count; i++)
                bound.Add(referent[i]);
            bindings.Add(bound);
            return true;
        }

        private bool MatchNotLast(int currentIndex, IList<HtmlElement> referent, List<IList<HtmlElement>> bindings)
        {
            int i = currentIndex; // somewhere to store the result
            var innerBind = new List<IList<HtmlElement>>();
            var outerTraversal = new List<HtmlElement>();
            var nextBind = new List<IList<HtmlElement>>();
            nextMatcher.SetEnvironment(GetEnvironment());
            innerMatcher.SetEnvironment(GetEnvironment());
            bool res = false;
            // Lazy: tries the next matcher at each position first and only grows the run while the
            // element just passed is ignorable or matches the inner pattern. The first position is
            // always tried.
            while (i < referent.Count &&
                        (i == currentIndex || IsIgnorable(referent, i - 1) || innerMatcher.Match(referent, i - 1, innerBind))
                        && !(res = nextMatcher.Match(referent, i, nextBind)))
            {
                // A failed attempt may have filled nextBind, so it is reset before the next
                // position.
                nextBind = new List<IList<HtmlElement>>();
                outerTraversal.Add(referent[i]);
                i++;
            }
            if (res)
            {
                // Bindings are only added on success, so a failed match leaves the caller's list
                // untouched.
                bindings.Add(outerTraversal);
                bindings.AddRange(nextBind);
            }
            return res; // to the return result
        }
    }
}
