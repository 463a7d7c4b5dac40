using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment
{
  /// <summary>
  /// The converted child nodes of one element. HasNewChildNodes tells whether any of them is not
  /// a plain fragment of the original text (a rebuilt, new or inserted node).
  /// </summary>
  internal class LevelInfo : IEnumerable<XmlNode>
  {
    readonly List<XmlNode> nodes = new List<XmlNode>();
    bool hasNewChildNodes;

    public bool HasNewChildNodes
    {
      get { return hasNewChildNodes; }
    }

    public void Add(XmlNode node)
    {
      Add(node, node.LocalName != "OriginalFileFragment");
    }

    public void Add(XmlNode node, bool isNew)
    {
      nodes.Add(node);
      hasNewChildNodes |= isNew;
    }

    public void AddRange(IEnumerable<XmlNode> newNodes)
    {
      foreach (XmlNode node in newNodes)
        Add(node);
    }

    public IEnumerator<XmlNode> GetEnumerator()
    {
      return nodes.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
