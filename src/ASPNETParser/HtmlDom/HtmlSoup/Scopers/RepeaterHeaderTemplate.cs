namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public class RepeaterHeaderTemplate<T> : BaseTemplate<T>
        where T : INameable
    {
        public override string[] Pattern
        {

            // HeaderTemplate matched inside asp:Repeater, given as a parent then child path.
            get { return new string[] { "asp:Repeater", "HeaderTemplate" }; }
        }
    }
}
