/*
 * Template whose pattern is the two names asp:DataList and ItemTemplate; the matching itself is
 * left to the base template.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class DataListItemTemplate<T> : BaseTemplate<T> where T : INameable
    {
        public override string[] Pattern
        {
            get { return new string[] { "asp:DataList", "ItemTemplate" }; }
        }
    }
}
