/*
 * Pairs a list of path strings with a fixed set of CSS declarations and serializes both to an XML
 * string. The output is a ChildNodesAction element. Inside it, a Paths element holds one Path per
 * entry, and a CssAttributes element holds one CssAttribute per declaration with name, priority
 * and value attributes.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    public class ChildNodesAction
    {
        private IList<string> paths;
        public IList<string> Paths
        {
            get { return paths; }
        }

        private readonly IEnumerable<CssAttribute> cssAttributesMappingGenerators;

        public ChildNodesAction(IList<string> paths, IList<CssAttribute> cssAttributesMappingGenerators)
        {
            this.paths = paths;
            this.cssAttributesMappingGenerators = cssAttributesMappingGenerators;
        }

        public string ToXmlString()
        {
            var writer = new StringWriter();
            // XmlWriter.Create with default settings emits an XML declaration, so the returned
            // string begins with one.
            var xmlWritter = System.Xml.XmlWriter.Create(writer);

            xmlWritter.WriteStartElement("ChildNodesAction");

            xmlWritter.WriteStartElement("Paths");

            foreach (var path in this.paths)
            {
                xmlWritter.WriteStartElement("Path");
                xmlWritter.WriteString(path);
                xmlWritter.WriteEndElement();
            }

            xmlWritter.WriteEndElement();

            xmlWritter.WriteStartElement("CssAttributes");
            foreach (var cssAtt in cssAttributesMappingGenerators)
            {
                xmlWritter.WriteStartElement("CssAttribute");
                xmlWritter.WriteAttributeString("name", cssAtt.Name);
                xmlWritter.WriteAttributeString("priority", cssAtt.Priority.ToString());
                xmlWritter.WriteAttributeString("value", cssAtt.Value);
                xmlWritter.WriteEndElement();
            }

            xmlWritter.WriteEndElement();
            xmlWritter.WriteEndElement();
            // Close flushes the writer; without it, the StringWriter could be missing buffered
            // output.
            xmlWritter.Close();

            return writer.ToString();
        }
    }
}
