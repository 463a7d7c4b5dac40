namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Shared closing rules for the headers: a new header start tag implicitly closes an open
    /// header, as headers cannot nest.
    /// </summary>
    public class HtmlHeaderCloser : HtmlSingleTagCloser
    {
        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "H1", "H2", "H3", "H4", "H5", "H6" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlHeaderCloser();
        }
    }
}
