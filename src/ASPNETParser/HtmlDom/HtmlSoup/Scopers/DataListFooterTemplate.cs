namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class DataListFooterTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {

            // FooterTemplate matched inside asp:DataList, given as a parent then child path.
            get { return new string[] { "asp:DataList", "FooterTemplate" }; }
        }
    }
}
