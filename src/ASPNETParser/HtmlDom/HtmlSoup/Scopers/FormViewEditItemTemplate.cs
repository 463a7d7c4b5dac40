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
/// Scope asp:FormView &lt;EditItemTemplate&gt; ... &lt;/EditItemTemplate&gt;	
/// Simply proveeds a pattern to make use of the BaseTemplate implementation.
/// </summary>
public class FormViewEditItemTemplate<T> : BaseTemplate<T> where T : INameable
{
	/// <summary>
	/// Outer control first, then the template tag, as the BaseTemplate pattern expects.
	/// </summary>
	public override string[] Pattern {
		get {
			return new string[] {"asp:FormView" , "EditItemTemplate"} ;
		}
	}
}
}
}
}
}
