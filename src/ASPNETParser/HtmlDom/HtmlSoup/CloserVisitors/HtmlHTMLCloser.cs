/*
 * Supplies a single-tag closer for the HTML tag by matching only HTML as its pattern and creating
 * new instances of itself on request.
 */
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.ListMatchers;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// HTML has no tags that implicitly close it.
    /// </summary>
    public class HtmlHTMLCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "HTML" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            // Each call returns a new object rather than this instance.
            return new HtmlHTMLCloser();
        }
    }
}
