using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlICloser : HtmlSingleTagCloser
    {
        public override string[] Pattern { get { return new string[] { "I" }; } }

        public override string[] TagsThatCloseContext { get { return new string[] { "I" }; } }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlICloser();
        }
    }
}
