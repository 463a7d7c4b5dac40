/*
 * Supplies HtmlSingleTagCloser with its rules for DFN: another DFN tag closes the context, as does
 * a TABLE tag block, and GetNewInstance returns a new closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlDFNCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DFN" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "DFN" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDFNCloser();
        }
    }
}
