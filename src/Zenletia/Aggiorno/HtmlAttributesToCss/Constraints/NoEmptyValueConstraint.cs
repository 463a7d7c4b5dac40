/*
 * Fails only when the value is exactly the marker string it compares against. Every other value
 * passes, including the empty string. It supplies no message key and no parameters.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    class NoEmptyValueConstraint : BaseConstraint
    {
        public override string MessageKeyOnFailure
        {
            get { return string.Empty; }
        }

        public override string[] MessageFormatParams
        {
            get { return null; }
        }

        public override bool IsCompliant(string attrValue)
        {
            return attrValue != "@@@@AISNullValue";
        }
    }
}
