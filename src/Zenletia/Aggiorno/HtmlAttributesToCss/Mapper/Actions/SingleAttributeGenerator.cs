/*
 * Emits exactly one CSS attribute, carrying the configured priority. If a fixed value was
 * configured it is used; otherwise the incoming HTML value is used, run through the formatter when
 * there is one. The tag name is ignored.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Actions
{
    using System.Collections.Generic;

    class SingleAttributeGenerator : IAttributeMapper
    {
        public SingleAttributeGenerator(string name, string value, int priority, ICssAttributeValueFormatter formatter)
        {
            this.name = name;
            this.priority = priority;
            this.value = value;
            this.formatter = formatter;
        }

        public IEnumerable<CssAttribute> ToCss(string tagName, string attributeValue)
        {
            CssAttribute result;
            // A null or empty configured value counts as unset. For example, with name width, no
            // value and a MeasuredAttributesFormatter, input "20" gives a width attribute of
            // "20px".
            if (!string.IsNullOrEmpty(value))
            {
                result = new CssAttribute(name, value, priority);
            }
            else
            {
                result = (formatter != null)
                                       ? new CssAttribute(name, formatter.Format(attributeValue), priority)
                                       : new CssAttribute(name, attributeValue, priority);
            }

            // As an iterator, this computes nothing until enumerated, and each enumeration builds
            // a fresh CssAttribute.
            yield return result;
        }

        private readonly string name;
        private readonly string value;
        private readonly int priority;
        private readonly ICssAttributeValueFormatter formatter;
    }
}
