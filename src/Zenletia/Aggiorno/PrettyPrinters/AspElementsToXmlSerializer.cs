/*
 * Round-trips syntax nodes through XML. Serializing writes a node to a string and reparses it into
 * a fresh XmlDocument that shares the namespace manager's name table. Deserializing hands an
 * element to a caller-supplied reader delegate and casts its result.
 */
using System.IO;
using System.Xml;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  public class AspElementsToXmlSerializer
  {
    public delegate AbstractSyntaxNode DeserializeMethod(XmlElement node);

    readonly XmlNamespaceManager namespaceManager;

    public AspElementsToXmlSerializer(XmlNamespaceManager namespaceManager)
    {
      this.namespaceManager = namespaceManager;
    }

    public XmlElement SerializeToXml(AbstractSyntaxNode syntaxNode)
    {
      StringWriter output = new StringWriter();
      using (XmlWriter writer = XmlWriter.Create(output))
      {
        syntaxNode.WriteTo(writer);
      }
      // Each call builds its own document, so the returned element must be imported before it is
      // appended anywhere else.
      XmlDocument doc = new XmlDocument(namespaceManager.NameTable);
      doc.LoadXml(output.ToString());
      return doc.DocumentElement;
    }

    public T Deserialize<T>(XmlElement serializedAbstractSyntaxNode, DeserializeMethod deserializeMethod)
      where T : AbstractSyntaxNode
    {
      // The cast throws InvalidCastException if the delegate returns a node of another type.
      return (T)deserializeMethod(serializedAbstractSyntaxNode);
    }
  }
}
