/*
 * Closer for TH table header cells. Its context is closed by another TH, a THEAD or a TR tag, and
 * each GetNewInstance call returns a new closer.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlTHCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "TH" }; }
        }
        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "TH", "THEAD", "TR" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlTHCloser();
        }
    }
}
