/*
 * Describes a parsed attribute: its name, value, quoting and length. It also tells whether the
 * attribute has a name, a value or both, and holds settable locations for the name, the equals
 * sign and the start and end of the value.
 */
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
	public interface IAttribute
	{
		 bool IsProperlyQuoted();
		 
		 IAttributeQuoteKind AttributeQuoteKind{get;}
		 string Name{get;}
		 string Value{get;}
		 int Length{get;}
		 bool HasValue{get;}
		 bool HasId{get;}
		 bool IsPair{get;}
		 bool IsJustId{get;}
		 bool IsJustValue{get;}
		 ILocation IdLocation{get;set;}
		 ILocation EqualsLocation{get;set;}
		 ILocation ValueStartLocation{get;set;}
		 ILocation ValueFinalLocation{get;set;}
	}
}
