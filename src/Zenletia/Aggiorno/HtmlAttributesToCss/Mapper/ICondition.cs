/*
 * Predicate over a tag name and attribute value that can add keyed warnings to a shared
 * dictionary.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    interface ICondition
    {
        bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings);
    }
}
