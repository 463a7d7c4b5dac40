using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close small tags.
    /// </summary>
    public class HtmlSMALLCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "SMALL" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // Empty, so no tag closes a SMALL context.
                return new string[] { }; //We can later discuss more tags that fall in here if any.
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSMALLCloser();
        }
    }
}
