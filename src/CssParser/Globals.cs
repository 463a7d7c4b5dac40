/*
 * Holds three namespace URI strings as compile-time constants.
 */
namespace CssParser
{
	class Globals
	{
		public const string XHTML_NS = "urn:xhtml.ais";
		public const string DECORATION_NS = "urn:deco.ais";
		public const string CSS_NS = "urn:ais.css";
	}
}
