/*
 * Successful match outcome. Matched is always true, and Bindings returns the very list given to
 * the constructor, which the matcher chain filled.
 */
using System.Collections.Generic;

using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    internal class SuccessResult : IMatchResult
    {
        private readonly IList<IList<HtmlElement>> bindings;

        public SuccessResult(IList<IList<HtmlElement>> bindings)
        {
            this.bindings = bindings;
        }
        public bool Matched
        {
            get
            {
                return true;
            }
        }

        public IList<IList<HtmlElement>> Bindings
        {
            get
            {
                return bindings;
            }
        }
    }
}
