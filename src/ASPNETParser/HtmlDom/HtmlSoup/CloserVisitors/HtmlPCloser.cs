/*
 * Configures the single-tag closer base for P, with the longest rule lists of these closers. Its
 * context is listed as closed by P, H1 to H6, LI, TD or OL tags, and by OL, CENTER, DIV or
 * BLOCKQUOTE blocks. A is listed as an invalid parent.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    using ASPNETParser.HtmlDom.HtmlStructure;

    public class HtmlPCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern      
        {
            get
            {
                return new string[] { "P" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "P", "H1", "H2", "H3", "H4", "H5", "H6", "LI", "TD", "OL" };
            }
        }

        public override string[] TagBlocksThatCloseContext
        {
            get
            {
                return new string[] { "OL", "CENTER", "DIV", "BLOCKQUOTE" };
            }
        }

        public override string[] InvalidParents
        {
            get
            {
                return new string[] { "A" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlPCloser();
        }
    }
}
