/*
 * Configures the inherited single-tag closing logic for FONT tags. No tag and only a TD block are
 * listed as closing its context, and P and DIV are given as invalid parents, a list the sibling
 * closers leave at the inherited value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlFONTCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern { get { return new string[] { "FONT" }; } }


        public override string[] TagsThatCloseContext { get { return new string[] { }; } }


        public override string[] TagBlocksThatCloseContext { get { return new string[] { "TD" }; } }


        public override string[] InvalidParents { get { return new string[] { "P", "DIV" }; } }


        public override HtmlCollector GetNewInstance()
        {
            return new HtmlFONTCloser();
        }
    }
}
