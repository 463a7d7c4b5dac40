/*
 * Contract for mapping one HTML attribute on a given tag to a MapResult, and for listing the
 * attributes it handles.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    public interface IHtmlStyleAttributesToCssMapper
    {
        IEnumerable<string> MappedAttributes { get; }
        MapResult Map(string htmlAttribute, string tagName, string attributeValue);
    }
}
