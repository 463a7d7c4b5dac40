using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close SUB tags.
    /// </summary>
    public class HtmlSUBCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "SUB" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // A new SUB closes the context of an open SUB.
                return new string[] { "SUB" }; //We can later discuss more tags that fall in here if any.
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSUBCloser();
        }
    }
}
