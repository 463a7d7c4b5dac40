/*
 * Template scope whose pattern is the name pair asp:FormView, FooterTemplate; all other behavior
 * comes from BaseTemplate.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class FormViewFooterTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "asp:FormView", "FooterTemplate" };
            }
        }
    }
}
