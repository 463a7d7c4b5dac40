/*
 * Configures the single-tag closer base for OPTION. OPTION is the pattern and also the only entry
 * in both the closing-tag list and the closing-block list. GetNewInstance returns a new closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlOPTIONCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "OPTION" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "OPTION" };
            }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get
            {
                return new string[] { "OPTION" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlOPTIONCloser();
        }
    }
}
