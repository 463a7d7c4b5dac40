/*
 * Looks up an attribute mapper by tag name. Only script is registered, so every other name returns
 * null, including SCRIPT under the dictionary's case-sensitive default comparer.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    public class HtmlToXhtmlAttributeMapper
    {
        private Dictionary<string, IAttributeMapper> maps;

        public HtmlToXhtmlAttributeMapper()
        {
            maps = new Dictionary<string, IAttributeMapper>();
            maps["script"] = new ScriptAttributesMapper();
        }

        public IAttributeMapper GetAttributesMapper(string tagName)
        {
            if (maps.ContainsKey(tagName))
            {
                return maps[tagName];
            }
            return null;
        }
    }
}
