/*
 * Adds a settable ASP tag name and prefix to a nameable element.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
	internal interface ITagAsp : INameable
	{
		string AspTagName{get;set;}

		string AspTagPrefix{get;set;}
	}
}
