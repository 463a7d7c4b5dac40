/*
 * Closer for TBODY tags. It names no tags that close its context, and GetNewInstance returns a
 * fresh closer of this type.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlTBODYCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "TBODY" }; }
        }
        public override string[] TagsThatCloseContext
        {
            get
            {
                // The array is empty, so no tag name is listed as closing a TBODY context.
                return new string[] { };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlTBODYCloser();
        }
    }

}
