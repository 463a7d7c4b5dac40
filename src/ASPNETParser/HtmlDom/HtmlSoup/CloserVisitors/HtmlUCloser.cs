namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// A new U start tag implicitly closes an open U.
    /// </summary>
    public class HtmlUCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "U" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "U" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlUCloser();
        }
    }
}
