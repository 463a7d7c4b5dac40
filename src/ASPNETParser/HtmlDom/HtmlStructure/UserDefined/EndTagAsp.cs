/*
 * An EndTag subtype for ASP end tags that adds no members of its own.
 */
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;


namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
	public class EndTagAsp : EndTag
	{
		public EndTagAsp(string t):base(t)
		{
		}
	}
}
