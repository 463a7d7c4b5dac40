/*
 * Configures the inherited single-tag closing logic for Q tags. It returns an empty list of
 * context-closing tags and leaves the tag-block list at the inherited value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlQCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "Q" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlQCloser();
        }
    }
}
