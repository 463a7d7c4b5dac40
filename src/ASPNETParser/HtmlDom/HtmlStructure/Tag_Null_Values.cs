/*
 * Holds one shared default Tag with an empty name in a fixed namespace.
 */
using ParserCommon;
namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public struct Tag_Null_Values
    {
        public static readonly Tag DEFAULT_NULL = new Tag("", "urn:xhtml.ais");
    }
}
