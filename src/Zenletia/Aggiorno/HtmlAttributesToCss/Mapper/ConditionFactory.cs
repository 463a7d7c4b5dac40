/*
 * Builds a condition tree from an XML condition element, using only its first child as the root.
 * And and Or elements recurse into their child nodes. Tag becomes an exact-name or regex tag
 * match, Value becomes an attribute-value match, and Custom wraps a constraint from the supplied
 * dictionary. Any other node name throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    static class ConditionFactory
    {
        public static ICondition CreateCondition(XmlNode conditionNode, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            return InternalCreateCondition(conditionNode.FirstChild,constraints);

        }

        private static ICondition InternalCreateCondition(XmlNode child, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            switch (child.LocalName)
            {
                case "And":
                    return CreateAnd(child,constraints);
                case "Or":
                    return CreateOr(child,constraints);
                case "Tag":
                    return CreateTagCond(child);
                case "Value":
                    return CreateAttValueCond(child);
                case "Custom":
                    return CreateCustomCond(child,constraints);
                default:
                    throw new System.InvalidOperationException("Unknown Condition");
            }
        }

        private static ICondition CreateCustomCond(XmlNode node, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            // The attribute name comes from the htmlAttribute of the nearest enclosing Mapper
            // element, resolved with the mp prefix in MapperNsManager; if that attribute is
            // absent, SelectSingleNode returns null and reading Value throws.
            var att = node.SelectSingleNode("ancestor::mp:Mapper/@htmlAttribute", MapperNsManager.NsManager).Value;
            // The constraint key is the id attribute of a child element of Custom; an id missing
            // from the dictionary throws KeyNotFoundException.
            return new CustomCond(att,constraints[node.SelectSingleNode("*/@id").Value]);
        }

        private static ICondition CreateAttValueCond(XmlNode node)
        {
            return new AttValueCond(node.Attributes["value"].Value);
        }

        private static ICondition CreateTagCond(XmlNode node)
        {
            ICondition condition;
            // When both name and nameRegex are present, name wins.
            if (node.Attributes["name"] != null)
            {
                condition = new TagCond(node.Attributes["name"].Value);
            }
            else if (node.Attributes["nameRegex"] != null)
            {
                condition = new TagRegexCond(node.Attributes["nameRegex"].Value);
            }
            else
            {
                throw new System.InvalidOperationException("missing required attributes in Tag Condition");
            }
            return condition;
        }

        private static ICondition CreateOr(XmlNode node, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            return new OrCond(CreateConditions(node.ChildNodes,constraints));
        }

        private static ICondition CreateAnd(XmlNode node, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            return new AndCond(CreateConditions(node.ChildNodes,constraints));
        }

        /// <summary>
        /// Lazy iterator, so nothing is parsed until the sequence is enumerated; every child node,
        /// comments included, must then be a known condition element or the switch throws.
        /// </summary>
        private static IEnumerable<ICondition> CreateConditions(XmlNodeList nodes, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            foreach (XmlNode node in nodes)
            {
                yield return InternalCreateCondition(node, constraints);
            }
        }
    }
}
