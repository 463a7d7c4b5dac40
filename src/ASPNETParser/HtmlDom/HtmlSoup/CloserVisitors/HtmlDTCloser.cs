/*
 * Closer configuration for DT: tags named DD, DL or DT close its context, while only DD and DT are
 * listed as tag blocks that do. GetNewInstance returns a fresh HtmlDTCloser.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlDTCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DT" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "DD", "DL", "DT" }; }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "DD", "DT" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDTCloser();
        }
    }
}
