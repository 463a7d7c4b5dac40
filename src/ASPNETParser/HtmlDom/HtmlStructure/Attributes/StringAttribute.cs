/*
 * Attribute made of a value only, holding the raw text with its start and end locations. Name is a
 * fixed constant, and Length counts the value with any quote characters included.
 */
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    public class StringAttribute : AttributeBase
    {
        private string value;
        private readonly IAttributeQuoteKind quoteKind = new AttrNoneQuoteKind();

        public StringAttribute(string val, ILocation valueStartLocation, ILocation valueFinalLocation)
        {
            value = val;
            ValueStartLocation = valueStartLocation;
            ValueFinalLocation = valueFinalLocation;
        }

        public override string Name
        {
            get { return "@@@@AISNullName"; }
        }

        public override int Length
        {
            get { return Value.Length; }
        }

        /// <summary>
        /// True only when the raw value begins and ends with a double quote. For example, "abc"
        /// with its quotes passes, while 'abc' or an empty value fails.
        /// </summary>
        public override bool IsProperlyQuoted()
        {
            return Value.StartsWith("\"") && Value.EndsWith("\"");
        }

        public override bool HasValue { get { return true; } }

        public override IAttributeQuoteKind AttributeQuoteKind
        {
            get { return quoteKind; }
        }

        public override string Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return Value;
        }

    }
}
