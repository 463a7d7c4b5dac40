/*
 * Declares two closers, one for TD and one for UL. Each is built on HtmlSingleTagCloser and gives
 * tag-name lists through overridden properties. The getters build a new array on every read.
 * GetNewInstance returns a fresh closer, which FixTags in ParserBasicFunctions uses to get a new
 * instance for each run.
 */
using ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    #region Simplest Autoclosers
    namespace CloserVisitors
    {
        /// <summary>
        /// Handles autoclosing for TD tags, as well as closing of TD tags from TR and TFOOT tags
        /// </summary>
        public class HtmlTDCloser : HtmlSingleTagCloser
        {
            public override string[] Pattern
            {
                // Only the TD closer lists COLGROUP and CAPTION among the tags that close its
                // context.
                get { return new[] { "TD" }; }
            }
            public override string[] TagsThatCloseContext
            {
                // Also names TR and TFOOT besides TD itself, so these tags, as well as another TD,
                // end the open TD context.
                get { return new[] { "TD", "TR", "TFOOT", "COLGROUP", "CAPTION" }; }
            }
            public override string[] TagBlocksThatCloseContext
            {
                // A shorter list than TagsThatCloseContext: TR and COLGROUP are left out here, so
                // only TD, CAPTION and TFOOT blocks end the context.
                get { return new[] { "TD", "CAPTION", "TFOOT" }; }
            }
            public override HtmlCollector GetNewInstance()
            {
                return new HtmlTDCloser();
            }
        }
        /// <summary>
        /// Handles autoclosing for UL tags
        /// </summary>
        public class HtmlULCloser : HtmlSingleTagCloser
        {
            public override string[] Pattern
            {
                get { return new[] { "UL" }; }
            }
            public override string[] TagsThatCloseContext
            {
                get { return new[] { "UL", "TR" }; }
            }
            public override string[] InvalidParents
            {
                get
                {
                    // FONT is given as an invalid parent for UL.
                    return new[] { "FONT" };
                }
            }
            public override HtmlCollector GetNewInstance()
            {
                return new HtmlULCloser();
            }
        }
        #endregion
    }
}
