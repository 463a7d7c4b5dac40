/*
 * Points BaseTemplate at a HeaderTemplate under asp:FormView, given as a two-name Pattern.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class FormViewHeaderTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {
            get { return new string[] { "asp:FormView", "HeaderTemplate" }; }
        }
    }
}
