/*
 * Supplies HtmlSingleTagCloser with its rules for BLOCKQUOTE: a one-name pattern, an empty
 * TagsThatCloseContext array, TD as the only tag block that closes the context, and a factory that
 * returns a new closer on every call.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    //http://www.w3.org/TR/html4/sgml/dtd.html
    public class HtmlBlockquoteCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "BLOCKQUOTE" }; }
        }

        //Any opening
        public override string[] TagsThatCloseContext
        {
            get { return new string[] { }; }
        }

        //Stop at TD
        public override string[] TagBlocksThatCloseContext
        {
            get { return new string[] { "TD" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBlockquoteCloser();
        }
    }
}
