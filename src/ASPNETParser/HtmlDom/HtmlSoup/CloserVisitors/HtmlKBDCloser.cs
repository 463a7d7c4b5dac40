/*
 * Closer configuration for KBD: a KBD tag closes its context, and so does a TABLE tag block.
 * GetNewInstance returns a fresh HtmlKBDCloser.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlKBDCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "KBD" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "KBD" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlKBDCloser();
        }
    }
}
