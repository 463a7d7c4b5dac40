namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    using System.Collections.Generic;
    using System.Xml;

    class MapFactory
    {
        public static MapInterpreter CreateMap(XmlNode serializedMap, IDictionary<string, ICssAttributeValueFormatter> formatters, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            ICondition condition = ConditionFactory.CreateCondition(serializedMap.SelectSingleNode("mp:Constraints", MapperNsManager.NsManager), constraints);

            // "*[position() = 2]" takes the second child element whatever its name or namespace.
            // So the action element must sit directly after the first child.
            IAttributeMapper action = ActionFactory.CreateAttributeMapper(serializedMap.SelectSingleNode("*[position() = 2]"), formatters);
            
            XmlAttribute warningKeyAttribute = (XmlAttribute)serializedMap.SelectSingleNode("mp:Warning/@key", MapperNsManager.NsManager);
            XmlNodeList childNodesMappers = serializedMap.SelectNodes("mp:ChildNodeAttributes/mp:ChildNodes", MapperNsManager.NsManager);
            List<ChildNodesActionGenerator> childNodeMappers = new List<ChildNodesActionGenerator>();
            foreach (XmlNode node in childNodesMappers)
            {
                childNodeMappers.Add(ActionFactory.CreateChildNodesActionGenerator(node, formatters));
            }

            // A map without a warning key uses the shorter constructor instead of passing a null
            // key.
            if (warningKeyAttribute == null)
            {
                return new MapInterpreter(condition, action, childNodeMappers);
            }
            return new MapInterpreter(condition, action, childNodeMappers, warningKeyAttribute.Value);
        }
    }
}
