/*
 * Points BaseTemplate at a HeaderTemplate under asp:TemplateField, given as a two-name Pattern.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class TemplateFieldHeaderTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {

            get { return new string[] { "asp:TemplateField", "HeaderTemplate" }; }
        }
    }
}
