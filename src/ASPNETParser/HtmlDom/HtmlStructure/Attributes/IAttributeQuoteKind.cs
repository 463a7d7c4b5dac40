/*
 * Exposes the kind of quoting an attribute uses, as a string.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
	public interface IAttributeQuoteKind
	{
		string QuoteKind{get;}
	}
}
