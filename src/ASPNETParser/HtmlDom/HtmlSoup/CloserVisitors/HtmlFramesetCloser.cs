/*
 * Configures the inherited single-tag closing logic for FRAMESET tags. Another FRAMESET tag is
 * listed as closing its context, the tag-block list is left at the inherited value, and
 * GetNewInstance returns a fresh closer.
 */
using ASPNETParser.ListMatchers;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
        public class HtmlFramesetCloser : HtmlSingleTagCloser
        {
            public override string[] Pattern
            {
                get { return new string[] { "FRAMESET" }; }
            }

            public override string[] TagsThatCloseContext
            {
                get { return new string[] { "FRAMESET" }; }
            }


            public override HtmlCollector GetNewInstance()
            {
                return new HtmlFramesetCloser();
            }
        }
}
