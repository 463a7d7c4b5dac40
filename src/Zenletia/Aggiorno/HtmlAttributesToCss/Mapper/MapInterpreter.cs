/*
 * Applies one mapping rule. A condition decides whether a tag and attribute value match. On a
 * match, the attribute mapper produces the node's CSS and each child-node action generator
 * produces an action for descendants. Warnings gathered by the condition travel with the result
 * either way, and an optional message key is added as an extra warning on success.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    class MapInterpreter
    {
        private readonly ICondition cond;
        private readonly IAttributeMapper attributeMapper;
        private readonly IList<ChildNodesActionGenerator> childNodesActionGenerators;
        /// <summary>
        /// Optional; null or empty means no extra warning on a successful match.
        /// </summary>
        private string messageKey;

        public MapInterpreter(ICondition cond, IAttributeMapper attributeMapper, IList<ChildNodesActionGenerator> childNodesActionGenerators, string messageKey)
        {
            this.cond = cond;
            this.messageKey = messageKey;
            this.attributeMapper = attributeMapper;
            this.childNodesActionGenerators = childNodesActionGenerators;
        }

        public MapInterpreter(ICondition cond, IAttributeMapper action, IList<ChildNodesActionGenerator> childNodesActionGenerators)
            : this(cond, action, childNodesActionGenerators, null)
        {
        }

        public MapInterpreter(ICondition cond, IAttributeMapper action)
            : this(cond, action, null, null)
        {
        }


        public MapResult Map(string tagName, string attributeValue)
        {
            // A fresh dictionary per call, so warnings from earlier mappings never leak into this
            // result.
            var warnings = new Dictionary<string, string[]>();
            MapResult mapResult;
            var matches = cond.Apply(tagName, attributeValue, warnings);

            if (matches)
            {
                if (!string.IsNullOrEmpty(messageKey))
                {
                    // Throws if the condition already added a warning under the same key.
                    warnings.Add(messageKey, new string[]{});
                }
                mapResult = MapResult.CreateSuccessResult(attributeMapper.ToCss(tagName, attributeValue),
                                                          InvokeChildNodesActionsGenerators(tagName, attributeValue), warnings);
            }
            else
            {
                mapResult = MapResult.CreateFailedResult(warnings);
            }
            return mapResult;
        }

        private IList<ChildNodesAction> InvokeChildNodesActionsGenerators(string tagName, string attributeValue)
        {
            var result = new List<ChildNodesAction>();
            // Without generators, an empty list is returned, so success results carry a non-null
            // child action list.
            if (this.childNodesActionGenerators == null)
            {
                return result;
            }
            foreach (var generator in this.childNodesActionGenerators)
            {
                result.Add(generator.Apply(tagName, attributeValue));
            }
            return result;
        }
    }
}
