namespace CssParser
{
	class Globals
	{
		/// <summary>
		/// Fixed namespace names for page, decoration and style elements.
		/// </summary>
		public const string XHTML_NS = "urn:xhtml.pridalin";
		public const string DECORATION_NS = "urn:deco.pridalin";
		public const string CSS_NS = "urn:pridalin.css";
	}
}
