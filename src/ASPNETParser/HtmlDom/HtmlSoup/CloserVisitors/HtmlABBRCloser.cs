/*
 * Configures the inherited single-tag closing logic for ABBR tags. ABBR is the tag and TABLE is
 * the tag block listed as closing its context, and GetNewInstance supplies a fresh closer of the
 * same kind.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlABBRCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "ABBR" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "ABBR" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlABBRCloser();
        }
       
    }

}
