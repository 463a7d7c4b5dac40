/*
 * Compiles a string pattern into a chain of matchers and runs that chain against a list of
 * elements. Compile walks the pattern from back to front, so each matcher wraps the one built for
 * the next entry, and the last entry wraps NullMatcher.Null. CompiledChainedMatcher starts the
 * chain at index 0 with an empty binding list. It then wraps the outcome in a SuccessResult
 * holding those bindings, or returns the shared FailedResult.
 */
using System;
using System.Collections.Generic;

using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    /// <summary>
    /// Special directives are:
    /// ... -> Lazy sequence of any elements.
    /// ...?name -> Lazy sequence of elements bound to the given name.
    /// ...name -> Greedy sequence of elements bound to the given name.
    /// Any other entry is matched as a regular expression against the element name.
    /// </summary>
    internal class ListMatcher : IListMatcher
    {
        private readonly string[] pattern;
        public ListMatcher(string[] pattern)
        {
            this.pattern = pattern;
        }
        public string[] Pattern
        {
            get
            {
                return pattern;
            }
        }
        public ICompiledMatcher Compile()
        {
            IMatcher innerMatcher = NullMatcher.Null;
            // Walking backwards lets each new matcher receive its already built successor. For
            // example, {"div", "...x"} becomes RegExpNameMatcher("div",
            // GreedyNodeSequenceMatcher("x", Null)).
            for (int i = pattern.Length - 1; i >= 0; --i)
            {
                if (pattern[i].StartsWith("..."))
                {
                    // Exactly "..." gives an unnamed lazy sequence.
                    if (pattern[i].Length == 3)
                    {
                        innerMatcher = new LazyNodeSequenceMatcher(innerMatcher);
                    }
                    else if (pattern[i].Length > 3 && pattern[i][3] == '?')
                    {
                        // The name starts after "...?", so "...?" alone yields an empty name.
                        innerMatcher = new LazyNodeSequenceMatcher(pattern[i].Substring(4), innerMatcher);
                    }
                    else
                    {
                        // Any other "..." prefix yields a greedy sequence named by the text after
                        // the three dots.
                        innerMatcher = new GreedyNodeSequenceMatcher(pattern[i].Substring(3), innerMatcher);
                    }
                }
                else
                {
                    innerMatcher = new RegExpNameMatcher(pattern[i], innerMatcher);
                }
            }
            return new CompiledChainedMatcher(innerMatcher);
        }

    }

    internal class CompiledChainedMatcher : ICompiledMatcher
    {
        private readonly IMatcher innerMatcher;

        public CompiledChainedMatcher(IMatcher innerMatcher)
        {
            this.innerMatcher = innerMatcher;
        }

        public IMatchResult Match(IList<HtmlElement> referent)
        {
            // A fresh list is created on each call, so repeated matches with one compiled matcher
            // never share bindings.
            List<IList<HtmlElement>> bindings = new List<IList<HtmlElement>>();
            if (innerMatcher.Match(referent, 0, bindings))
            {
                return new SuccessResult(bindings);
            }
            return FailedResult.Fail;
        }
    }
}
