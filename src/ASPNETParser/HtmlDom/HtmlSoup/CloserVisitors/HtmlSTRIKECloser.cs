/*
 * Configures the inherited single-tag closing logic for STRIKE tags. Another STRIKE tag is listed
 * as closing its context, and the tag-block list is left at the inherited value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlSTRIKECloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "STRIKE" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "STRIKE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSTRIKECloser();
        }
    }
}
