/*
 * Holds marker strings that stand for a missing XHTML attribute value or name.
 */
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
	public static class AttrConstants
	{
		public const string NULL_XHTML_ATTRIBUTE_VALUE="@@@@AISNullValue";
		public const string NULL_XHTML_ATTRIBUTE_NAME="@@@@AISNullName";
	}
}
