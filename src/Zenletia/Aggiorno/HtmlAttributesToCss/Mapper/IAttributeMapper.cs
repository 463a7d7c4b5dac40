/*
 * Contract for producing CSS declarations from a tag name and an HTML attribute value.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    interface IAttributeMapper
    {
        IEnumerable<CssAttribute> ToCss(string tagName, string attributeValue);
    }
}
