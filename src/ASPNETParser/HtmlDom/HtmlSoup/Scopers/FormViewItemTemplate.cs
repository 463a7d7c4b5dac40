using ParserCommon;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser
{
	namespace HtmlDom
	{
		namespace HtmlSoup
		{
			namespace Scopers
			{
				/// <summary>
				/// Scope asp:FormView &lt;ItemTemplate&gt; ... &lt;/ItemTemplate&gt;	
				/// Simply proveeds a pattern to make use of the BaseTemplate implementation.
				/// </summary>
				public class FormViewItemTemplate<T> : BaseTemplate<T> where T : INameable
				{
					/// <summary>
					/// The FormView pattern for ItemTemplate; order matters, with the control first
					/// and the template second.
					/// </summary>
					public override string[] Pattern {
						get {
							return new string[] {"asp:FormView" , "ItemTemplate"} ;
						}
					}
				}
			}
		}
	}
}
