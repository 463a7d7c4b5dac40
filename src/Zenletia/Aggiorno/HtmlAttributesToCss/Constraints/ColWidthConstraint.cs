/*
 * Rejects width values that contain an asterisk on col and colgroup elements, compared
 * case-insensitively; every other tag or attribute passes.
 */
using System;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    class ColWidthConstraint : BaseConstraint
    {
        string attributeValue;
        public override bool IsCompliant(string attrValue)
        {
            bool isCompliant = true;
            // Stored so that MessageFormatParams can report it; the parameters always reflect the
            // most recent IsCompliant call.
            attributeValue = attrValue;
            if (String.Compare(Tag, "col", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                String.Compare(Tag, "colgroup", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                if (String.Compare(Attribute, "width", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // For example, "2*" fails and "50" passes.
                    isCompliant = !attrValue.Contains("*");    
                }
            }
            return isCompliant;
        }

        public override string MessageKeyOnFailure
        {
            get { return "SpecialAsteriskValueNotMapped"; }
        }

        public override string[] MessageFormatParams
        {
            get { return new[] {attributeValue, Tag}; }
        }
    }
}
