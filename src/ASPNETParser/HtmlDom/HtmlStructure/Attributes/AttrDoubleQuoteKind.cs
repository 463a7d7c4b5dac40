/*
 * Quote kind for double-quoted attributes, reporting the shared constant DOUBLE_KIND.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
	public class AttrDoubleQuoteKind : IAttributeQuoteKind
	{
		#region Fields (1)

		public static readonly string DOUBLE_KIND = "double";

		#endregion Fields

		#region Properties (1)

		public string QuoteKind
		{
			get { return DOUBLE_KIND; }
		}
		#endregion Properties
	}
}
