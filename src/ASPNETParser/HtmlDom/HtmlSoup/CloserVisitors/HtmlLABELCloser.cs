/*
 * Gives the closing rules for LABEL, in the same shape as DFN: another LABEL tag closes the
 * context, as does a TABLE tag block, and GetNewInstance returns a new closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlLABELCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "LABEL" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "LABEL" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlLABELCloser();
        }
    }
}
