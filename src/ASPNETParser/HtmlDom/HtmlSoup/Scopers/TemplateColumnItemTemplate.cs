/*
 * Supplies BaseTemplate with a pattern made of asp:TemplateColumn followed by ItemTemplate;
 * everything else comes from the base.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    using ASPNETParser.HtmlDom.HtmlStructure;
    using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

    public class TemplateColumnItemTemplate<T> : BaseTemplate<T> where T : INameable
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "asp:TemplateColumn", "ItemTemplate" };
            }
        }
    }
}
