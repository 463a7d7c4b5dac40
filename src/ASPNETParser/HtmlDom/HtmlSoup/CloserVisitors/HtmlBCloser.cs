using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    /// <summary>
    /// Intended to close B tags.
    /// </summary>
    public class HtmlBCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "B" };
            }
        }

        public override string[] TagsThatCloseContext
        {
            get
            {
                // An open B is closed by a new P or B.
                return new string[] { "P", "B"};
            }
        }

        public override string[] InvalidParents
        {
            get
            {
                return new string[] {"I", "DIV"};
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlBCloser();
        }


        public override void Visit(HtmlDocument d)
        {
            // Clears the tag stack on each callback, so no open B is carried past it.
            Visit(d, (seq, elem) => tagStack.ClearMe());
        }
    }
}
