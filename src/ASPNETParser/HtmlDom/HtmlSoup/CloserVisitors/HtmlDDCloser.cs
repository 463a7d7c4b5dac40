/*
 * Closer for DD tags. A following DD, DL or DT tag closes the context, but only DD and DT blocks
 * do.
 */
using ASPNETParser.HtmlDom.HtmlSoup;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlDDCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "DD" }; }
        }
        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "DD", "DL", "DT" };
            }
        }
        /// <summary>
        /// Unlike TagsThatCloseContext, DL is absent here, so a DL block does not close a DD
        /// context through this list.
        /// </summary>
        public override string[] TagBlocksThatCloseContext
        {
            get
            {
                return new string[] { "DD", "DT" };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDDCloser();
        }
    }
}
