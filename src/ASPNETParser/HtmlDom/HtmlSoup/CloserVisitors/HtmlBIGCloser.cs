namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close big tags; no tag closes a BIG context.
    /// </summary>
    public class HtmlBIGCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "BIG" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBIGCloser();
        }
    }
}
