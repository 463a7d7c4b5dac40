using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close S tags.
    /// </summary>
    public class HtmlSCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "S" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // A new S closes the context of an open S.
                return new string[] { "S" }; //We can later discuss more tags that fall in here if any.
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSCloser();
        }
    }
}
