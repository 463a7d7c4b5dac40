/*
 * Supplies the single-tag closer base with the BUTTON pattern and an empty set of context-closing
 * tags. GetNewInstance hands back a fresh closer of the same kind.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlBUTTONCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "BUTTON" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBUTTONCloser();
        }
    }
}
