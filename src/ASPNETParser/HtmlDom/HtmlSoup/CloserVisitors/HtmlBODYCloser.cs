/*
 * Closer for BODY tags. It matches the name BODY and names no tags that close its context, and
 * GetNewInstance hands out a fresh closer of the same kind.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlBODYCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "BODY" }; }
        }
        public override string[] TagsThatCloseContext
        {
            get
            {
                // The array is empty, so no tag name is listed as closing a BODY context.
                return new string[] { };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBODYCloser();
        }
    }
}
