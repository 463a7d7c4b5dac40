using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    /// <summary>
    /// Class built to validate this kind of structures in an asp document:<br/>
    /// <code>
    ///  &lt;/asp:DataList&gt;
    ///  &lt;/HeaderTemplate&gt;
    ///  &lt;TR&gt;
    ///     &lt;TD bgcolor="LightBlue" align="middle"&gt;&lt;FONT face="Arial" color="#CCCCFF">Title&lt;/FONT&gt;&lt;/TD&gt;
    ///  &lt;/TR&gt;
    ///  &lt;asp:DataList ID="DataListAbout" Width="100%" RepeatColumns='<%# ((DataSet)Session["ABOUT"]).Tables[0].Rows.Count %>' RepeatDirection="Horizontal" runat="server"&gt;
    /// </code>
    /// </summary>
    /// <typeparam name="T">Supports matching of INameable elements. Commonly used with Tags. Not NameableExtensions.</typeparam>
    public class DataListHeaderTemplate<T> : BaseTemplate<T> where T : INameable
    {
        /// <summary>
        /// Matches a closing asp:DataList followed by a closing HeaderTemplate, as in the example
        /// above.
        /// </summary>
        public override string[] Pattern { get { return new[]{"asp:DataList", "HeaderTemplate"}; } }
    }
}
