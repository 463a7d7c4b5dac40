/*
 * Configures the inherited single-tag closing logic for ADDRESS tags. DIV is named as the only tag
 * block that closes its context, and the list of closing tags is left at the inherited value.
 */
using ASPNETParser.ListMatchers;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlADDRESSCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "ADDRESS" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "DIV" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlADDRESSCloser();
        }
    }
}
