/*
 * Creates list matchers by wrapping a pattern array in the ListMatcher implementation, so callers
 * only see the IListMatcher interface.
 */
using ASPNETParser.ListMatchers.Impl;

namespace ASPNETParser.ListMatchers
{
    public static class MatcherFactory
    {
        public static IListMatcher CreateListMatcher(string[] pattern)
        {
            return new ListMatcher(pattern);
        }
    }
}
