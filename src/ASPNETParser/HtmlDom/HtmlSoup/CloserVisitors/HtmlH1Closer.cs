namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// H1 uses the shared header closing rules.
    /// </summary>
    public class HtmlH1Closer : HtmlHeaderCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "H1" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlH1Closer();
        }
    }
}
