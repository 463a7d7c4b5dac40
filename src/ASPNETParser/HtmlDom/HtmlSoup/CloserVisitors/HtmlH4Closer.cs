/*
 * Reuses the inherited header-closing behaviour unchanged, setting only the matched tag name to H4
 * and the instance factory.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlH4Closer : HtmlHeaderCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "H4" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlH4Closer();
        }
    }
}
