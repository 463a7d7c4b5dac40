/*
 * Closer for H2 that keeps all closing rules from HtmlHeaderCloser and supplies only the H2
 * pattern and its own instance factory.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{    
    public class HtmlH2Closer : HtmlHeaderCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "H2" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlH2Closer();
        }
    }

}
