/*
 * Closer for DEL tags, whose context is closed only by another DEL tag. GetNewInstance returns a
 * fresh closer of this type.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlDELCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DEL" }; }
        }
        public override string[] TagsThatCloseContext
        {
            get
            {
                // DEL is the only entry, so other tag names never appear here as closing a DEL
                // context.
                return new string[] { "DEL" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDELCloser();
        }
    }

}
