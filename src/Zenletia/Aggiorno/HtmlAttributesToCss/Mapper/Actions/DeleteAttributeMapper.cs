/*
 * Attribute mapper that produces no CSS declarations; ToCss ignores both arguments and returns
 * null instead of an empty sequence.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Actions
{
    class DeleteAttributeMapper : IAttributeMapper
    {

        //we dont need it.
        public IEnumerable<CssAttribute> ToCss(string tagName, string attributeValue)
        {
            return null;
        }
    }
}
