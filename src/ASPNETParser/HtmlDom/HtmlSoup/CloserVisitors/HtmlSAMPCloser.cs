using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close SAMP tags.
    /// </summary>
    public class HtmlSAMPCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "SAMP" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // A new SAMP closes the context of an open SAMP.
                return new string[] { "SAMP" }; //We can later discuss more tags that fall in here if any.
            }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get
            {
                // Reaching a TABLE block also closes an open SAMP context.
                return new string[] { "TABLE" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSAMPCloser();
        }
    }
}
