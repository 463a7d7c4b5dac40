/*
 * Accepts a value only if int.TryParse reads it as a 32-bit integer. So "12" and "-3" pass, while
 * "12px", "1.5" and out-of-range numbers fail.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    class FontSizeConstraint : BaseConstraint
    {
        public override bool IsCompliant(string attrValue)
        {
            int number = 0;
            return int.TryParse(attrValue, out number);
        }

        public override string[] MessageFormatParams
        {
            get { return null; }
        }

        public override string MessageKeyOnFailure
        {
            get { return string.Empty; }
        }
    }
}
