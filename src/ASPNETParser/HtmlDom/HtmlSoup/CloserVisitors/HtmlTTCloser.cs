/*
 * Configures the inherited single-tag closing logic for TT tags. It has an empty list of
 * context-closing tags, and the tag-block list is left at the inherited value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlTTCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "TT" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlTTCloser();
        }
    }
}
