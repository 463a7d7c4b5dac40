/*
 * Contract for turning an HTML attribute value into a CSS value string.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    public interface ICssAttributeValueFormatter
    {
        string Format(string attributeValue);
    }
}
