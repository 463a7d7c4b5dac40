/*
 * Builds mapping actions from elements of the XML mapping file. CreateAttributeMapper dispatches
 * on the element's local name. CssAttributes becomes one SingleAttributeGenerator per
 * mp:CssAttribute child, wrapped in a MultipleAttributeGenerator unless there is exactly one;
 * DeleteAttribute becomes a DeleteAttributeMapper. CreateChildNodesActionGenerator pairs the texts
 * of the mp:Paths/mp:Path elements with a mapper built from the node's mp:CssAttributes child. All
 * XPath queries resolve the mp prefix through MapperNsManager.NsManager, and formatter ids are
 * looked up in the supplied dictionary.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Actions;

    static class ActionFactory
    {
        /// <summary>
        /// The formatters dictionary is passed unchanged down to every single generator built
        /// beneath this node.
        /// </summary>
        public static IAttributeMapper CreateAttributeMapper(XmlNode node, IDictionary<string, ICssAttributeValueFormatter> formatters)
        {
            // Unknown element names throw, which stops loading the whole mapping file.
            switch (node.LocalName)
            {
                case "CssAttributes":
                    return CreateCssAttributesGenerator(node, formatters);

                case "DeleteAttribute":
                    // The delete mapper takes no configuration, so the node's content is ignored.
                    return CreateDeleleteAttributeMapper();
            }

            throw new InvalidOperationException("Action not found");
        }

        public static ChildNodesActionGenerator CreateChildNodesActionGenerator(XmlNode node, IDictionary<string, ICssAttributeValueFormatter> formatters)
        {
            // Paths keep document order, and InnerText is taken verbatim; with no Path elements
            // the list is empty.
            List<string> paths = new List<string>();
            foreach (XmlNode pathNode in node.SelectNodes("mp:Paths/mp:Path", MapperNsManager.NsManager))
            {
                paths.Add(pathNode.InnerText);
            }

            // Child-node rules must contain CssAttributes; a missing element makes node null and
            // fails here.
            IAttributeMapper attributeMapper = CreateAttributeMapper(node.SelectSingleNode("mp:CssAttributes", MapperNsManager.NsManager), formatters);
            return new ChildNodesActionGenerator(paths, attributeMapper);
        }

        private static IAttributeMapper CreateDeleleteAttributeMapper()
        {
            return new Actions.DeleteAttributeMapper();
        }

        private static IAttributeMapper CreateCssAttributesGenerator(XmlNode node, IDictionary<string, ICssAttributeValueFormatter> formatters)
        {
            // With zero CssAttribute children the list is empty and a MultipleAttributeGenerator
            // with no generators is returned.
            List<SingleAttributeGenerator> singleGenerators = CreateSingleGenerators(node.SelectNodes("mp:CssAttribute", MapperNsManager.NsManager), formatters);
            // A single generator is returned directly instead of wrapped.
            if (singleGenerators.Count == 1)
            {
                return singleGenerators[0];
            }

            return new MultipleAttributeGenerator(singleGenerators);
        }

        private static List<SingleAttributeGenerator> CreateSingleGenerators(XmlNodeList list, IDictionary<string, ICssAttributeValueFormatter> formatters)
        {
            List<SingleAttributeGenerator> singleGenerators = new List<SingleAttributeGenerator>();
            foreach (XmlNode node in list)
            {
                singleGenerators.Add(CreateSingleAttributeGenerator(node, formatters));
            }
            return singleGenerators;
        }

        private static SingleAttributeGenerator CreateSingleAttributeGenerator(XmlNode node, IDictionary<string, ICssAttributeValueFormatter> formatters)
        {
            // name is required: a missing attribute makes the indexer yield null, and reading
            // Value then throws.
            string name = node.Attributes["name"].Value;
            // priority is required and must be an integer, or loading throws.
            int priority = Convert.ToInt32(node.Attributes["priority"].Value);
            // value is optional and stays null when absent.
            XmlAttribute valueNode = node.Attributes["value"];
            string value = null;
            if (valueNode != null)
            {
                value = valueNode.Value;
            }

            ICssAttributeValueFormatter formatter = null;
            // Only the id of the first mp:Formatter child is read; without one the formatter stays
            // null.
            XmlNode formatterNode = node.SelectSingleNode("mp:Formatter/@id", MapperNsManager.NsManager);
            if (formatterNode != null)
            {
                // Throws if the formatter id was not registered.
                formatter = formatters[formatterNode.Value];
            }
            return new SingleAttributeGenerator(name, value, priority, formatter);
        }
    }
}
