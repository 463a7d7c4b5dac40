using ParserCommon;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser
{
namespace HtmlDom
{
namespace HtmlSoup
{
namespace Scopers
{
	/// <summary>
	/// Scope asp:TemplateColumn &lt;FooterTemplate&gt; ... &lt;/FooterTemplate&gt;	
	/// Simply proveeds a pattern to make use of the BaseTemplate implementation.
	/// </summary>
	public class TemplateColumnFooterTemplate<T> : BaseTemplate<T> where T : INameable
	{
		/// <summary>
		/// The outer control name comes first and the inner template second; a new array is built
		/// on every read.
		/// </summary>
		public override string[] Pattern {
			get {
				return new string[] {"asp:TemplateColumn" , "FooterTemplate"} ;
			}
		}
	}
}
}
}
}
