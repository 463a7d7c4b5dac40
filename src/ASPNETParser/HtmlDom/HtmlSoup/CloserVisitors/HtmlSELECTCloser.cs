/*
 * Closer configuration for SELECT with an empty TagsThatCloseContext list; GetNewInstance returns
 * a fresh HtmlSELECTCloser.
 */
using ParserCommon;
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlSELECTCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "SELECT" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSELECTCloser();
        }
    }
}
