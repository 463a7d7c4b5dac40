/*
 * Configures the single-tag closer base for SUP: SUP is the pattern and is also the only tag
 * listed as closing its context. GetNewInstance returns a fresh closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlSUPCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "SUP" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "SUP" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSUPCloser();
        }
    }
}
