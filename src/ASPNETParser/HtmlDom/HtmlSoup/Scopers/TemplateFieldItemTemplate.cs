namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class TemplateFieldItemTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {

            // ItemTemplate matched inside asp:TemplateField, given as a parent then child path.
            get { return new string[] { "asp:TemplateField", "ItemTemplate" }; }
        }
    }
}
