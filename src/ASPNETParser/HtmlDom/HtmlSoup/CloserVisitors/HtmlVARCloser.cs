/*
 * Closer for VAR that lists VAR among its own context-closing tags. Unlike the other closers here,
 * it also overrides TagBlocksThatCloseContext, returning TABLE.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlVARCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern { get { return new string[] { "VAR" }; } }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "VAR" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlVARCloser();
        }
    }
}
