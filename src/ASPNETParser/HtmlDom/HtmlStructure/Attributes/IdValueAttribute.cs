using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    /// <summary>
    /// A name=value pair. The value is kept as written, quotes included, and its first character
    /// gives the quote kind.
    /// </summary>
    public class IdValueAttribute : AttributeBase
    {
        private readonly IAttribute id;
        private readonly string value;
        private readonly IAttributeQuoteKind quoteKind;

        public IdValueAttribute(IAttribute idAttribute, string val, ILocation equalsLocation, ILocation valueStartLocation, ILocation valueFinalLocation)
        {
            id = idAttribute;
            value = val;
            IdLocation = idAttribute.IdLocation;
            EqualsLocation = equalsLocation;
            ValueStartLocation = valueStartLocation;
            ValueFinalLocation = valueFinalLocation;
            if (val.StartsWith("\""))
                quoteKind = new AttrDoubleQuoteKind();
            else if (val.StartsWith("'"))
                quoteKind = new AttrSimpleQuoteKind();
            else
                quoteKind = new AttrNoneQuoteKind();
        }

        public override string Name
        {
            get { return id.Name; }
        }

        public override string Value
        {
            get { return value; }
        }

        /// <summary>
        /// Name, equals sign and value as written.
        /// </summary>
        public override int Length
        {
            get { return Name.Length + 1 + Value.Length; }
        }

        public override bool HasId
        {
            get { return true; }
        }

        public override bool HasValue
        {
            get { return true; }
        }

        /// <summary>
        /// A value counts as properly quoted when the same quote, double or single, opens and
        /// closes it.
        /// </summary>
        public override bool IsProperlyQuoted()
        {
            return value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0];
        }

        public override IAttributeQuoteKind AttributeQuoteKind
        {
            get { return quoteKind; }
        }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
