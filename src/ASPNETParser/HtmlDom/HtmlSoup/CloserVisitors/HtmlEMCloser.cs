/*
 * Configures the single-tag closer base for EM: EM is the pattern and is also the only tag listed
 * as closing its context. GetNewInstance returns a fresh closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlEMCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "EM" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "EM" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlEMCloser();
        }
    }
}
