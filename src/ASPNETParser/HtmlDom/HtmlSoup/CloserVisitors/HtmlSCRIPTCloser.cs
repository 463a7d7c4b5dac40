/*
 * Configures the inherited single-tag closing logic for SCRIPT with no context-closing tags. The
 * class has default (internal) access, unlike its public siblings.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    class HtmlSCRIPTCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "SCRIPT" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSCRIPTCloser();
        }
    }
}
