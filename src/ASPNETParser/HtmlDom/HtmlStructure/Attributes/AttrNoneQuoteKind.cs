/*
 * Quote kind for unquoted attributes, reporting the shared constant NONE_KIND.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
	public class AttrNoneQuoteKind : IAttributeQuoteKind
	{
		#region Fields (1)

		public static readonly string NONE_KIND = "none";

		#endregion Fields

		#region Properties (1)

		public string QuoteKind
		{
			get { return NONE_KIND; }
		}
		#endregion Properties
	}
}
