/*
 * Produces a ChildNodesAction for a concrete tag and attribute value by running its mapper and
 * copying the declarations into a list. The action therefore holds a snapshot rather than a lazy
 * sequence, while the path list is passed along as the same instance.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    public class ChildNodesActionGenerator
    {
        private IList<string> paths;
        public IList<string> Paths
        {
            get { return paths; }
        }

        private IAttributeMapper cssAttributesMappingGenerator;

        internal ChildNodesActionGenerator(IList<string> paths, IAttributeMapper cssAttributesMappingGenerators)
        {
            this.paths = paths;
            this.cssAttributesMappingGenerator = cssAttributesMappingGenerators;
        }

        public ChildNodesAction Apply(string tagName, string attributeValue)
        {
            return new ChildNodesAction(paths, new List<CssAttribute>(cssAttributesMappingGenerator.ToCss(tagName, attributeValue)));
        }
    }
}
