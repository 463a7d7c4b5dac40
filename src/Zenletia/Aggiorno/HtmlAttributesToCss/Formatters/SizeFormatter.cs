/*
 * Maps an integer size of 1 or more to xx-large and anything lower to xx-small; non-numeric input
 * throws.
 */
using System;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Formatters
{
    class SizeFormatter : ICssAttributeValueFormatter   
    {
        public string Format(string attributeValue)
        {
            var value = Int32.Parse(attributeValue);
            return value>=1 ? "xx-large":"xx-small";
        }
    }
}
