/*
 * Combines several single-attribute generators into one mapper whose output is the declarations of
 * each generator, concatenated in list order.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Actions
{
    class MultipleAttributeGenerator : IAttributeMapper
    {
        private readonly List<SingleAttributeGenerator> generators;

        public MultipleAttributeGenerator(List<SingleAttributeGenerator> generators)
        {
            this.generators = generators;
        }

        public IEnumerable<CssAttribute> ToCss(string tagName, string attributeValue)
        {

            // Runs lazily: generators are invoked only as the caller enumerates, and again on each
            // re-enumeration.
            foreach (var generator in generators)
            {
                foreach (var attribute in generator.ToCss(tagName, attributeValue))
                {
                    yield return attribute;
                }
            }

        }
    }
}
