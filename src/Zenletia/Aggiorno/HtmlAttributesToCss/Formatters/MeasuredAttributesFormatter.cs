/*
 * Turns bare integers into CSS pixel lengths and passes every other value through unchanged.
 * Subclasses can override Format and reuse the static ToMeasured.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Formatters
{
    public class MeasuredAttributesFormatter : ICssAttributeValueFormatter
    {
        #region ICssAttributeValueFormatter Members

        public virtual string Format(string attributeValue)
        {
            return ToMeasured(attributeValue);
        }

        #endregion

        protected static string ToMeasured(string attributeValue)
        {
            int number;
            // The original text is kept, not the parsed number. So "10" becomes "10px" and " 10"
            // becomes " 10px", while "10%" or "auto" are returned as given.
            if (int.TryParse(attributeValue, out number))
            {
                return string.Format("{0}px", attributeValue);
            }
            else
            {                
                return attributeValue;
            }
        }
    }
}
