/*
 * Collapses runs of adjacent OriginalFileFragment elements in a child list into single fragments,
 * keeping every other node in its place. Each merged fragment spans from the first fragment's
 * initial start to the last one's initial end. For example, fragments (0,1)-(5,1) and (6,1)-(3,2)
 * followed by a literal become one fragment (0,1)-(3,2), then the literal. An empty input yields
 * an empty list.
 */
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SpecialNodes;

namespace Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment
{
  class OriginalFileFragmentsMerger
  {
    readonly string fileName;
    readonly XmlDomAspNetDocumentHelper xmlDomHelper;
    readonly AspElementsToXmlSerializer serializer;
    
    public OriginalFileFragmentsMerger(string fileName, AspElementsToXmlSerializer serializer,
      XmlDomAspNetDocumentHelper xmlDomHelper)
    {
      this.fileName = fileName;
      this.xmlDomHelper = xmlDomHelper;
      this.serializer = serializer;
    }

    public List<XmlNode> FlattenOriginalFileFragments(IEnumerable<XmlNode> children)
    {
      List<XmlNode> result = new List<XmlNode>();
      IEnumerator<XmlNode> enumerator = children.GetEnumerator();
      if (enumerator.MoveNext())
      {
        FlattenOriginalFileFragmentsRec(enumerator.Current, enumerator, result);
      }
      return result;
    }

    /// <summary>
    /// previous is the pending node not yet emitted. Each merge becomes the new pending node, so an
    /// entire run folds into one fragment before anything is added.
    /// </summary>
    void FlattenOriginalFileFragmentsRec(XmlNode previous, IEnumerator<XmlNode> enumerator, List<XmlNode> result)
    {
      bool isFragment = xmlDomHelper.IsOriginalFileFragment(previous);
      if (enumerator.MoveNext())
      {
        if (isFragment && xmlDomHelper.IsOriginalFileFragment(enumerator.Current))
        {
          XmlElement merged = MergeFragments(previous, enumerator.Current);
          FlattenOriginalFileFragmentsRec(merged, enumerator, result);
        }
        else
        {
          result.Add(previous);
          FlattenOriginalFileFragmentsRec(enumerator.Current, enumerator, result);
        }
      }
      else
      {
        result.Add(previous);
      }
    }

    XmlElement MergeFragments(XmlNode previous, XmlNode current)
    {
      // Both nodes must carry these attributes, or SelectSingleNode returns null and reading Value
      // throws.
      int initialStartRow = int.Parse(previous.SelectSingleNode("@initialStartRow").Value);
      int initialStartCol = int.Parse(previous.SelectSingleNode("@initialStartCol").Value);
      int initialEndRow = int.Parse(current.SelectSingleNode("@initialEndRow").Value);
      int initialEndCol = int.Parse(current.SelectSingleNode("@initialEndCol").Value);
      XmlElement merged = serializer.SerializeToXml(
        new OriginalFileFragment(fileName, initialStartCol, initialStartRow, initialEndCol, initialEndRow));
      // The elementScope, if present, is copied from the later fragment of the pair.
      MergeScopeAttribute(current, merged);
      return merged;
    }

    static void MergeScopeAttribute(XmlNode current, XmlNode result)
    {
      XmlAttribute attribute = (XmlAttribute)current.SelectSingleNode("@elementScope");
      if (attribute != null)
      {
        result.Attributes.Append((XmlAttribute)result.OwnerDocument.ImportNode(attribute, true));
      }
    }
  }
}
