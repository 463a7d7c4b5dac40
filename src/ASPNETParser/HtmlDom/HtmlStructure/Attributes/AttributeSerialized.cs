/*
 * Id-value attribute whose IsProperlyQuoted reports true whatever its value. The constructor
 * passes every argument unchanged to IdValueAttribute.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    using ParserCommon;

    public class AttributeSerialized : IdValueAttribute
    {
        public AttributeSerialized(IAttribute idAttribute, string val, ILocation equalsLocation, ILocation valueStartLocation, ILocation valueFinalLocation)
            : base(idAttribute, val, equalsLocation, valueStartLocation, valueFinalLocation)
        {
        }

        public override bool IsProperlyQuoted()
        {
            return true;
        }
    }
}
