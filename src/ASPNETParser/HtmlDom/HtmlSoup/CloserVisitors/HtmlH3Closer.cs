/*
 * Header closer that only supplies the H3 pattern to the header closer base and creates fresh
 * instances of itself.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlH3Closer : HtmlHeaderCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "H3" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlH3Closer();
        }
    }
}
