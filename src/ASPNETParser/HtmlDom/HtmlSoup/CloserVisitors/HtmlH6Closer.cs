/*
 * Differs from HtmlHeaderCloser only by setting the pattern to H6. GetNewInstance returns a new
 * HtmlH6Closer each call.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlH6Closer : HtmlHeaderCloser
    {
        public override string[] Pattern { get { return new string[] { "H6" }; } }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlH6Closer();
        }
    }
}
