
/*
 * A BaseTemplate whose Pattern is the pair asp:TemplateColumn followed by HeaderTemplate, for any
 * nameable T.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class TemplateColumnHeaderTemplate<T> : BaseTemplate<T>
		where T : INameable
	{
        public override string[] Pattern
        {
			get { return new[] { "asp:TemplateColumn", "HeaderTemplate" }; }
        }
    }
}
