/*
 * Gives an element a read-only name and a settable original tag name.
 */
namespace ASPNETParser.HtmlDom
{
	public interface INameable
	{
		string Name{get;}

		string OriginalTagName{get;set;}
	}
}
