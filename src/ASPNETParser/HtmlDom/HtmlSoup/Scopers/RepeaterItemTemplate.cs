/*
 * Template scope whose pattern is the name pair asp:Repeater, ItemTemplate; all other behavior
 * comes from BaseTemplate.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    internal class RepeaterItemTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {
            get
            {
                return new string[] { "asp:Repeater", "ItemTemplate" };
            }
        }
    }
}
