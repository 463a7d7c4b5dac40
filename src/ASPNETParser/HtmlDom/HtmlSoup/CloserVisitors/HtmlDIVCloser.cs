/*
 * Closer configuration for DIV with an empty TagsThatCloseContext list; GetNewInstance returns a
 * fresh HtmlDIVCloser.
 */
using ParserCommon;
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    internal class HtmlDIVCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DIV" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDIVCloser();
        }
    }
}
