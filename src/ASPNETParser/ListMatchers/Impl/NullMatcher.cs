/*
 * Matcher that accepts everything. Its single shared instance is reached through Null, and Match
 * returns true without reading its arguments or touching bindings. The environment is ignored on
 * set, and get returns null.
 */
using System.Collections;
using System.Collections.Generic;

using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    internal class NullMatcher : IMatcher
    {
        private static readonly IMatcher nullMatcher = new NullMatcher();
        private NullMatcher()
        { /*OK*/ }

        public static IMatcher Null { get { return nullMatcher; } }

        public bool Match(IList<HtmlElement> referent, int currentIndex, List<IList<HtmlElement>> bindings)
        {
            return true;
        }

        public virtual void SetEnvironment(Hashtable e)
        { /* NOOP */ }

        public virtual Hashtable GetEnvironment()
        { return null; }
    }
}
