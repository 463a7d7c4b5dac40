/*
 * Accepts widths written as a whole number, optionally in pixels or percent, by testing them
 * against one static regex shared by all instances.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    using System.Text.RegularExpressions;

    class WidthConstraint : BaseConstraint
    {
        /// <summary>
        /// Digits with optional spaces around them and an optional px (any case) or % suffix. So
        /// "100", " 50 % " and "20PX" pass, while "", "1.5", "-3" and "10em" fail.
        /// </summary>
        static readonly Regex pixelOrPercentRegexMatcher = new Regex(@"^[ ]*[0-9]+[ ]*(([Pp][Xx])|%)?[ ]*$");
        public override string MessageKeyOnFailure
        {
            get { return string.Empty; }
        }

        public override string[] MessageFormatParams
        {
            get { return new string[]{};}
        }

        public override bool IsCompliant(string attrValue)
        {
            return WidthConstraint.pixelOrPercentRegexMatcher.IsMatch(attrValue);
        }
    }
}
