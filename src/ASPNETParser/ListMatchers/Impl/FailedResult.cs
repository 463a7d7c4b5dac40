/*
 * Shared failure outcome for list matching. Matched is false, and reading Bindings throws
 * InvalidOperationException, so callers must check Matched first.
 */
using System;
using System.Collections.Generic;

using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
    internal class FailedResult : IMatchResult
    {
        public static FailedResult Fail = new FailedResult();
        /// <summary>
        /// The constructor is private, so outside this class the only instance comes from Fail.
        /// </summary>
        private FailedResult()
        { }

        public bool Matched
        {
            get
            {
                return false;
            }
        }

        public IList<IList<HtmlElement>> Bindings
        {
            get
            {
                throw new System.InvalidOperationException("the Matching Failed, the bindings cannot be obtained");
            }
        }
    }
}
