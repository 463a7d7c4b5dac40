/*
 * Closes an open CAPTION element with a synthesized end tag when a TR start tag arrives; nested
 * blocks get fresh instances through GetNewInstance.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    using ASPNETParser.HtmlDom.HtmlStructure;
    public class HtmlCAPTIONCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern { get { return new string[] { "CAPTION" }; } }

        public override string[] TagsThatCloseContext { get { return new string[] { "TR" }; } }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlCAPTIONCloser();
        }
    }
}
