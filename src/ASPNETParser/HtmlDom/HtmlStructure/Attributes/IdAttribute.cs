/*
 * Attribute made of a name only. It reports HasId, takes Length from the name, always claims
 * proper quoting and returns a fixed constant string as Value.
 */
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    public class IdAttribute : AttributeBase
    {
        private string name;
        private readonly IAttributeQuoteKind quoteKind = new AttrNoneQuoteKind();

        public IdAttribute(string id, ILocation startLocation)
        {
            name = id;
            IdLocation = startLocation;
        }

        public override string Name
        {
            get { return name; }
        }

        public override int Length
        {
            get { return Name.Length; }
        }

        public override bool HasId
        {
            get
            {
                return true;
            }
        }

        public override bool IsProperlyQuoted()
        {
            return true;
        }

        public override IAttributeQuoteKind AttributeQuoteKind
        {
            get { return quoteKind; }
        }

        public override string Value
        {
            get { return "@@@@AISNullValue"; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Extends the name with later text and moves ValueFinalLocation to extraLocation, so the
        /// attribute's span covers the whole name. For example, name "data" plus "-x" gives
        /// "data-x", with Length 6.
        /// </summary>
        public void AppendToName(string extraText, ILocation extraLocation)
        {
            name += extraText;
            ValueFinalLocation = extraLocation;
        }
    }
}
