/*
 * Closer configuration for BDO: Pattern and TagsThatCloseContext both list only BDO, and
 * GetNewInstance returns a fresh HtmlBDOCloser rather than this one.
 */
using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlBDOCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "BDO" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "BDO" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBDOCloser();
        }
    }
}
