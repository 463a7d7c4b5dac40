using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close PRE tags.
    /// </summary>
    public class HtmlPRECloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "PRE" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // An open PRE is closed when a TD is reached.
                return new string[] { "TD" }; //We can later discuss more tags that fall in here if any.
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlPRECloser();
        }
    }
}
