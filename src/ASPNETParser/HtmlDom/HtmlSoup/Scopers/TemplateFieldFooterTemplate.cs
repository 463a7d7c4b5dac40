/*
 * Template scope whose pattern is the name pair asp:TemplateField, FooterTemplate; all other
 * behavior comes from BaseTemplate.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class TemplateFieldFooterTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "asp:TemplateField", "FooterTemplate" };
            }
        }
    }
}
