/*
 * Maps an HTML presentational attribute, together with its tag name and value, to CSS through
 * rules read from an embedded XML resource. CreateMapperSet loads that resource once and caches a
 * single shared instance. Building it registers formatters by id, then constraints by id, then one
 * MapperInterpreter per HTML attribute, and each interpreter is given both registries. Map looks
 * up the interpreter by attribute name, ignoring case, and delegates to it. Attributes with no
 * mapper yield NullMapResult.Null.
 */
using Zenletia.Aggiorno.HtmlAttributesToCss.Mapper;
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using Aggiorno.Core.Common.Utils;

    public class HtmlStyleAttributesMapper : IHtmlStyleAttributesToCssMapper
    {
        #region Construction

        /// <summary>
        /// Initialize a new instance of this class with a XmlDocument containing the
        /// field mappings and valid constraints and formatters.
        /// </summary>
        /// <param name="doc"></param>
        private HtmlStyleAttributesMapper(XmlNode doc)
        {
            // Initialize each list.
            FillFormatters(doc);
            // Mappers must be built last, because each MapperInterpreter is handed the formatter
            // and constraint dictionaries, and those need to be filled by then.
            FillConstraints(doc);
            FillMappers(doc);
        }

        /// <summary>
        /// Creates the shared mapper loaded from the embedded attribute mappings resource.
        /// </summary>
        /// <returns></returns>
        public static IHtmlStyleAttributesToCssMapper CreateMapperSet()
        {
            // The instance is created on the first call and kept in the static field. Later calls
            // return that same object without re-reading the resource.
            if (htmlStyleAttributesMapper == null)
            {
                XmlDocument doc = new XmlDocument();
                // The stream is found by its full manifest resource name in this assembly. The
                // reader is disposed as soon as the document has loaded.
                using (XmlReader reader = XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(HtmlStyleAttributesMapper.MappingsResource)))
                {
                    doc.Load(reader);
                }
                htmlStyleAttributesMapper = new HtmlStyleAttributesMapper(doc);
            }

            return htmlStyleAttributesMapper;
        }

        /// <summary>
        /// Fill in collection of the available formatters depending on the XML document.
        /// </summary>
        /// <param name="doc"></param>
        private void FillFormatters(XmlNode doc)
        {

            // Each RegisterFormatter element gives a class name, which is instantiated by name,
            // and an id to store the instance under. Add throws if an id repeats, ignoring case.
            foreach (XmlElement element in doc.SelectNodes(string.Format("{0}:HtmlAttributeMapperSet/{0}:RegisterFormatter", MapperNsManager.PREFIX), MapperNsManager.NsManager))
            {
                string className = element.SelectSingleNode(string.Format("{0}:Class", MapperNsManager.PREFIX), MapperNsManager.NsManager).InnerText;
                string id = element.SelectSingleNode("@id", MapperNsManager.NsManager).Value;

                formatters.Add(id, AssemblyUtils.CreateInstance<ICssAttributeValueFormatter>(className));
            }
        }

        /// <summary>
        /// Fill in collection of the available constraints depending on the XML document.
        /// </summary>
        /// <param name="doc"></param>
        private void FillConstraints(XmlNode doc)
        {
            // The literal "mp" is the same value as MapperNsManager.PREFIX, so this queries the
            // same namespace as the other loaders.
            foreach (XmlElement element in doc.SelectNodes(string.Format("{0}:HtmlAttributeMapperSet/{0}:RegisterConstraint", "mp"), MapperNsManager.NsManager))
            {
                string className = element.SelectSingleNode(string.Format("{0}:Class", MapperNsManager.PREFIX), MapperNsManager.NsManager).InnerText;
                string id = element.SelectSingleNode("@id", MapperNsManager.NsManager).Value;

                constraints.Add(id, AssemblyUtils.CreateInstance<IAttributeMapConstraint>(className));
            }
        }

        private void FillMappers(XmlNode doc)
        {
            foreach (XmlElement element in doc.SelectNodes(string.Format("{0}:HtmlAttributeMapperSet/{0}:Mapper", MapperNsManager.PREFIX), MapperNsManager.NsManager))
            {
                string htmlAttribute = element.SelectSingleNode("@htmlAttribute").Value;
                // Indexer assignment, unlike Add, lets a later Mapper with the same htmlAttribute
                // (ignoring case) silently replace an earlier one.
                mappers[htmlAttribute] = new MapperInterpreter(element, formatters, constraints);
            }
        }
        #endregion

        #region Public Methods

        public IEnumerable<string> MappedAttributes
        {
            get {
                // Keys are yielded lazily, so each enumeration walks the dictionary as it is at
                // that moment.
                foreach (var key in mappers.Keys)
                    yield return key;
            }
        }

        public MapResult Map(string htmlAttribute, string tagName, string attributeValue)
        {
            // Unmapped attributes fall back to the shared null result instead of null, so callers
            // need no null check.
            MapResult result = NullMapResult.Null;
            if (mappers.ContainsKey(htmlAttribute)){
                result = mappers[htmlAttribute].MapToCss(tagName, attributeValue);
            }

            return result;
        }

        #endregion
        /// <summary>
        /// Full manifest name of the embedded XML holding the formatter, constraint and mapper
        /// definitions.
        /// </summary>
        const string MappingsResource = "Zenletia.Aggiorno.HtmlAttributesToCss.HtmlToCssAttributeMappings.xml";

        private static HtmlStyleAttributesMapper htmlStyleAttributesMapper;

        /// <summary>
        /// All three registries compare keys with InvariantCultureIgnoreCase, so "Width" and
        /// "width" are the same entry.
        /// </summary>
        private readonly IDictionary<string, MapperInterpreter> mappers = new Dictionary<string, MapperInterpreter>(StringComparer.InvariantCultureIgnoreCase);
        private readonly IDictionary<string, ICssAttributeValueFormatter> formatters = new Dictionary<string, ICssAttributeValueFormatter>(StringComparer.InvariantCultureIgnoreCase);
        private readonly IDictionary<string, IAttributeMapConstraint> constraints = new Dictionary<string, IAttributeMapConstraint>(StringComparer.InvariantCultureIgnoreCase);

    }
}
