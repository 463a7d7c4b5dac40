/*
 * Configures the inherited single-tag closing logic for CITE tags. Another CITE tag or a TABLE
 * block is listed as closing its context, and GetNewInstance returns a new closer of this kind for
 * each use.
 */
using ASPNETParser.ListMatchers;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlCITECloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "CITE" };}
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "CITE" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlCITECloser();
        }

    }
}
