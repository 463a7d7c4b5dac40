/*
 * Points BaseTemplate at a FooterTemplate under asp:Repeater; the class has internal access.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    class RepeaterFooterTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {

            get { return new string[] { "asp:Repeater", "FooterTemplate" }; }
        }
    }
}
