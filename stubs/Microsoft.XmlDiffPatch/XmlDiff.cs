// Stands in for Microsoft.XmlDiffPatch (the XML Diff and Patch library), which no package
// serves: XmlDiff with the members XmlComparer calls. The comparison is handed on to the
// XMLUnit.Core package; as XmlDiff with its default options, any difference counts, namespace
// prefixes, comments and child order included.
using System.Xml;
using Org.XmlUnit.Builder;

namespace Microsoft.XmlDiffPatch
{
    public class XmlDiff
    {
        /// <summary>
        /// True when both nodes hold the same XML.
        /// </summary>
        public bool Compare(XmlNode sourceNode, XmlNode changedNode)
        {
            return !DiffBuilder.Compare(Input.FromNode(sourceNode))
                .WithTest(Input.FromNode(changedNode))
                .Build()
                .HasDifferences();
        }

        /// <summary>
        /// True when both readers hold the same document; whitespace between elements is not part of it.
        /// </summary>
        public bool Compare(XmlReader sourceReader, XmlReader changedReader)
        {
            return Compare(Load(sourceReader), Load(changedReader));
        }

        private static XmlDocument Load(XmlReader reader)
        {
            XmlDocument document = new XmlDocument();
            document.Load(reader);
            return document;
        }
    }
}
