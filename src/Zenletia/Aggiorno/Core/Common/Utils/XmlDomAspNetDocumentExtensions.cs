/*
 * Lets page code call the position-decoration queries directly on an XmlNode; each call builds a
 * fresh helper over the schemas' namespace manager for the node's document and hands the node to
 * it.
 */
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Schemas;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    /// <summary>
    /// The queries of <see cref="XmlDomAspNetDocumentHelper"/> called on the node itself, with the
    /// schemas' namespace manager of the node's document.
    /// </summary>
    public static class XmlDomAspNetDocumentExtensions
    {
        public static XmlNode GetOriginalPositionDecoration(this XmlNode node)
        {
            return HelperFor(node).GetOriginalPositionDecoration(node);
        }

        public static bool HasEndTagPositionInfo(this XmlNode decoration)
        {
            return HelperFor(decoration).HasEndTagPositionInfo(decoration);
        }

        public static bool IsOriginalFileFragment(this XmlNode node)
        {
            return HelperFor(node).IsOriginalFileFragment(node);
        }

        public static XmlNode GetPositionDecorationFromOuterDecoration(this XmlNode node)
        {
            return HelperFor(node).GetPositionDecorationFromOuterDecoration(node);
        }

        private static XmlDomAspNetDocumentHelper HelperFor(XmlNode node)
        {
            // A document node has no OwnerDocument, so it is used as its own document.
            XmlDocument document = node as XmlDocument ?? node.OwnerDocument;
            // The namespace manager and the helper are rebuilt on every call and never cached.
            return new XmlDomAspNetDocumentHelper(NSManagerFactory.CreateAggiornoSchemasNSManager(document.NameTable));
        }
    }
}
