/*
 * Closer for TITLE whose context-closing list names six tags: BASE, LINK, META, SCRIPT, STYLE and
 * BODY.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlTITLECloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "TITLE" };
            }
        }

        /// <summary>
        /// Each read builds a new array, so a caller that changes the returned array does not
        /// affect later reads.
        /// </summary>
        public override string[] TagsThatCloseContext
        {
            get
            {
                return new string[] { "BASE", "LINK",
                    "META", "SCRIPT","STYLE", "BODY"
                 };
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlTITLECloser();
        }
    }
}
