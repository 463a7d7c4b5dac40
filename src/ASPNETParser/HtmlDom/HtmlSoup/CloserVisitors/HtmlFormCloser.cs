/*
 * Closer for the FORM tag that lists no context-closing tags. GetNewInstance returns a fresh
 * HtmlFormCloser.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlFormCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern { get { return new string[] { "FORM" }; } }

        /// <summary>
        /// The array is empty, so no tag is named as closing the FORM context.
        /// </summary>
        public override string[] TagsThatCloseContext { get { return new string[] { }; } }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlFormCloser();
        }
    }
}
