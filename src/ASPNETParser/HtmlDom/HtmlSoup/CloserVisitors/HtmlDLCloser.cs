/*
 * Gives the closing rules for DL: a DL or TR tag closes the context. TagBlocksThatCloseContext is
 * not overridden, so the base class value applies.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlDLCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DL" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "DL", "TR" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDLCloser();
        }
    }
}
