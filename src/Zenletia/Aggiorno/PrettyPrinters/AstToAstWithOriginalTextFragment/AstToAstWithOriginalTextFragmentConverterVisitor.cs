/*
 * Rewrites an ASP.NET syntax-tree document so that text unchanged from the source file becomes
 * OriginalFileFragment elements carrying source coordinates, while inserted nodes are kept. Each
 * container element pushes a StackContext level before its children are visited and pops it
 * afterwards. The results collected in that level decide what the container adds to its parent's
 * level. An original node without new descendants collapses to one fragment, one with new
 * descendants becomes its start fragment, its children and its closing fragment, and a new node is
 * rebuilt around its children. Convert drives the walk and returns a separate document holding the
 * rebuilt root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.Decorations;

namespace Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment
{
  /// <summary>
  /// Lets one framing routine build either the start or the closing fragment from the same
  /// decoration.
  /// </summary>
  delegate XmlNode CreateNodeFromPositionDecoration(PositionDecoration positionDecoration);

  internal class AstToAstWithOriginalTextFragmentConverterVisitor : AspNetDomVisitor<object>
  {
    /// <summary>
    /// Holds one level for each container whose children are currently being collected, innermost
    /// on top.
    /// </summary>
    readonly StackContext context = new StackContext();
    /// <summary>
    /// Created by Convert. UpdateElementScopeAttribute creates attributes here, so visiting before
    /// Convert would throw.
    /// </summary>
    XmlDocument resultantDocument = null;
    string fileName;
    OriginalFileFragmentsMerger originalFileFragmentsMerger;
    XmlDomAspNetDocumentHelper xmlDomHelper = null;
    AspElementsToXmlSerializer serializer;

    protected override void OnInputDocumentInitialized()
    {
      base.OnInputDocumentInitialized();
      InitializeInnerState(this.InputDocument);
    }

    void InitializeInnerState(XmlDocument inputDoc)
    {
      // The input root must carry a fileName attribute; if it is missing, reading Value throws
      // NullReferenceException.
      fileName = inputDoc.DocumentElement.Attributes["fileName"].Value;
      serializer = new AspElementsToXmlSerializer(NamespaceManager);
      xmlDomHelper = new XmlDomAspNetDocumentHelper(NamespaceManager);
      originalFileFragmentsMerger = new OriginalFileFragmentsMerger(fileName, serializer, xmlDomHelper);
    }

    PositionDecoration GetPositionDecoration(XmlNode e)
    {
      XmlElement positionDecorationNode = (XmlElement)xmlDomHelper.GetPositionDecoration(e);
      return serializer.Deserialize<PositionDecoration>(positionDecorationNode, PositionDecoration.ReadFrom);
    }

    void ProcessTagAfterChildNodesVisit(XmlElement e)
    {
      // The level is popped first so that CurrentLevel refers to the parent when this element's
      // output is added.
      LevelInfo childNodesInfo = context.RemoveLevel();
      if (HasChildNodeElements(e))
      {
        CreateNewNodes(e, childNodesInfo);
      }
      else
      {
        ProcessChildLessNode(e);
      }
    }

    void CreateNewNodes(XmlNode e, LevelInfo childNodesInfo)
    {
      bool isNewNode = xmlDomHelper.IsNewNode(e);//If node was not originally presented in the original file
      bool isNotOpenTag = xmlDomHelper.IsNotOpenTag(e);//if node was a close tag in the original file without a matching open tag
      // Not-open tags are checked first, so they are never treated as new nodes. A new node is
      // rebuilt around its children. An original node with new children is framed by its own start
      // and closing text. Otherwise the whole element becomes a single fragment.
      if (isNotOpenTag)
      {
        AddToBeClosedNodes(e, childNodesInfo);
      }
      else if (isNewNode)
      {
        context.CurrentLevel.Add(ReplaceChildNodes(e, childNodesInfo));
      }
      else if (childNodesInfo.HasNewChildNodes)
      {
        AddOriginalFileFragmentsInBoundaries(e, childNodesInfo);
      }
      else
      {
        context.CurrentLevel.Add(CreateOriginalFileFragmentFromDecorations(e));
      }
    }

    void AddToBeClosedNodes(XmlNode e, IEnumerable<XmlNode> newChildNodes)
    {
      // GetToBeClosedStartFragment sets the scope to one above the element's own, and this call
      // overwrites it. For an element of scope 2 the start fragment therefore ends with
      // elementScope "2" here, but keeps "3" on the FixUnopenTag path.
      context.CurrentLevel.Add(UpdateElementScopeAttribute(GetToBeClosedStartFragment(e), xmlDomHelper.CalculateHtmlElementScope(e)));
      context.CurrentLevel.AddRange(FilterUnknownAttributes(newChildNodes));
      // The resulting order is start fragment, children without unknownAttributes, then the
      // synthesized NonOpenedTag.
      context.CurrentLevel.Add(CreateNonopenTagFromExistingTag(e));
    }

    XmlNode GetToBeClosedStartFragment(XmlNode e)
    {
      PositionDecoration decoration = GetPositionDecoration(e);
      return UpdateElementScopeAttribute(CreateStartFragment(decoration), xmlDomHelper.CalculateHtmlElementScope(e) + 1);
    }

    XmlNode CreateNonopenTagFromExistingTag(XmlNode e)
    {
      NonOpenedTag syntaxNode = new NonOpenedTag(xmlDomHelper.GetHtmlNodeName(e))
      {
        Decs = new Decs()
      };
      // The NewInsertedElementDecoration marks the tag as inserted text and positions it just
      // after the element's deepest node.
      NewInsertedElementDecoration newInsertedElementDecoration = new NewInsertedElementDecoration(CreateNonOpentagPositionDecoration(e));
      syntaxNode.Decs.Dec.Add(newInsertedElementDecoration);
      return serializer.SerializeToXml(syntaxNode);
    }
    
    static PositionDecoration CreateNonOpentagPositionDecoration(XmlNode node)
    {
      Pair<string, string> positionOfDeepestNode = XmlDomFileLocationUtils.FindDeepestNodePosition((XmlElement)node);
      int line = System.Convert.ToInt32(positionOfDeepestNode.First);//positionOfDeepestNode.First holds a string value
      // The position is column 0 of the row after the deepest node, with all final coordinates set
      // to -1. For example, deepest line "12" gives start and end (0, 13).
      return new PositionDecoration(0, line + 1, 0, line + 1, -1, -1, -1, -1);
    }

    void AddOriginalFileFragmentsInBoundaries(XmlNode e, IEnumerable<XmlNode> newChildNodes)
    {
      AddNewNodesInEnumerationBoundaries(e, newChildNodes, CreateStartFragment, CreateClosingFragment);
    }

    void AddNewNodesInEnumerationBoundaries(
      XmlNode e,
      IEnumerable<XmlNode> newChildNodes,
      CreateNodeFromPositionDecoration startFragmentCreator,
      CreateNodeFromPositionDecoration endFragmentCreator)
    {
      // The position decoration and scope are read once and shared by both fragments so that they
      // agree.
      PositionDecoration decoration = GetPositionDecoration(e);
      int scope = xmlDomHelper.CalculateHtmlElementScope(e);
      XmlNode startFragment = UpdateElementScopeAttribute(startFragmentCreator(decoration), scope);
      context.CurrentLevel.Add(startFragment);
      context.CurrentLevel.AddRange(FilterUnknownAttributes(newChildNodes));
      // A FinalEndCol of -1 means no closing span was recorded, so only the start fragment is
      // emitted.
      if (decoration.FinalEndCol > -1)
      {
        XmlNode closingFragment = UpdateElementScopeAttribute(endFragmentCreator(decoration), scope);
        context.CurrentLevel.Add(closingFragment);
      }
    }

    /// <summary>
    /// Filtering is lazy and happens when AddRange enumerates the result.
    /// </summary>
    static IEnumerable<XmlNode> FilterUnknownAttributes(IEnumerable<XmlNode> nodes)
    {
      foreach (XmlNode node in nodes)
      {
        if (node.Name != "unknownAttributes")
        {
          yield return node;
        }
      }
    }

    /// <summary>
    /// Covers the element's final (closing) span, whereas CreateStartFragment covers the initial
    /// (opening) span.
    /// </summary>
    XmlNode CreateClosingFragment(PositionDecoration decoration)
    {
      return serializer.SerializeToXml(new OriginalFileFragment(
        fileName,
        decoration.FinalStartCol,
        decoration.FinalStartRow,
        decoration.FinalEndCol,
        decoration.FinalEndRow));
    }
    
    XmlNode CreateStartFragment(PositionDecoration decoration)
    {
      return serializer.SerializeToXml(new OriginalFileFragment(
        fileName,
        decoration.InitialStartCol,
        decoration.InitialStartRow,
        decoration.InitialEndCol,
        decoration.InitialEndRow));
    }

    /// <summary>
    /// Leaf cases: not-open tags are repaired, original nodes become one fragment, and new nodes
    /// are cloned so that the input tree is not moved.
    /// </summary>
    void ProcessChildLessNode(XmlNode e)
    {
      IEnumerable<XmlNode> result;
      bool isNotOpenTag = xmlDomHelper.IsNotOpenTag(e);
      if (isNotOpenTag)
      {
        result = FixUnopenTag(e);
      }
      else if (!xmlDomHelper.IsNewNode(e))
      {
        result = new[] { CreateOriginalFileFragmentFromDecorations(e) };
      }
      else
      {
        result = new[] { e.Clone() };
      }
      context.CurrentLevel.AddRange(result);
    }

    IEnumerable<XmlNode> FixUnopenTag(XmlNode e)
    {
      IEnumerable<XmlNode> result;
      // When IsStartEndTag holds, the tag text is split around an inserted slash. Otherwise a
      // start fragment at scope+1 is followed by a synthesized NonOpenedTag.
      if (IsStartEndTag(e))
      {
        result = FixInlineClose(e);
      }
      else
      {
        result = new[]{
          GetToBeClosedStartFragment(e),
          CreateNonopenTagFromExistingTag(e)
        };
      }
      return result;
    }
    
    /// <summary>
    /// Splits the opening tag into three parts: its text minus the last column, an inserted " /"
    /// literal, and the last column. For an initial span ending at column 20 on row 5, the first
    /// fragment ends at column 19, the slash is placed at column 19, and the last fragment is
    /// (20,5)-(20,5).
    /// </summary>
    IEnumerable<XmlNode> FixInlineClose(XmlNode e)
    {
      PositionDecoration decoration = GetPositionDecoration(e);
      OriginalFileFragment openingTagText = new OriginalFileFragment(
        fileName,
        decoration.InitialStartCol, decoration.InitialStartRow,
        decoration.InitialEndCol - 1, decoration.InitialEndRow);
      LiteralTextNode toBeAddedClosingTagSlashText = new LiteralTextNode(" /")
      {
        Decs = new Decs
        {
          Dec = new List<Dec>
          {
            new NewInsertedElementDecoration(CreateClosingSlashPositionDecoration(decoration))
          }
        }
      };
      OriginalFileFragment closingTagText = new OriginalFileFragment(
        fileName,
        decoration.InitialEndCol, decoration.InitialEndRow,
        decoration.InitialEndCol, decoration.InitialEndRow);
      // Only the two fragments receive an elementScope; the inserted literal is serialized without
      // one.
      return Array.ConvertAll(new AbstractSyntaxNode[] { openingTagText, toBeAddedClosingTagSlashText, closingTagText }, (node) =>
      {
        XmlNode resultNode = serializer.SerializeToXml(node);
        if (node is OriginalFileFragment)
        {
          this.UpdateElementScopeAttribute(resultNode, xmlDomHelper.CalculateHtmlElementScope(e));
        }
        return (XmlElement)resultNode;
      });
    }
    
    static PositionDecoration CreateClosingSlashPositionDecoration(PositionDecoration posDec)
    {
      return new PositionDecoration(
        posDec.InitialEndCol - 1, posDec.InitialEndRow,
        posDec.InitialEndCol - 1, posDec.InitialEndRow, -1, -1, -1, -1);
    }

    /// <summary>
    /// The collected children are first merged so that adjacent fragments collapse. They are then
    /// imported into InputDocument because CreateNewNode clones e, and AppendChild only accepts
    /// nodes from the clone's owner document.
    /// </summary>
    XmlNode ReplaceChildNodes(XmlNode e, IEnumerable<XmlNode> newChildNodes)
    {
      XmlNodeList allDescendantNodes = e.SelectNodes("*[not(local-name(.) = 'decs')]", NamespaceManager);
      List<XmlNode> childNodes = new List<XmlNode>();
      List<XmlNode> nodesToBeRemoved = new List<XmlNode>();
      foreach (XmlNode nodeToDelete in allDescendantNodes)
      {
        nodesToBeRemoved.Add(nodeToDelete);
      }
      foreach (XmlElement childNode in originalFileFragmentsMerger.FlattenOriginalFileFragments(newChildNodes))
      {
        childNodes.Add(InputDocument.ImportNode(childNode, true));
      }
      return CreateNewNode(e, childNodes);
    }

    /// <summary>
    /// Mutates and returns the same node. An existing elementScope is overwritten; otherwise the
    /// attribute is created on resultantDocument and imported into the target's owner document
    /// before it is appended.
    /// </summary>
    public XmlNode UpdateElementScopeAttribute(XmlNode targetNode, int scope)
    {
      XmlAttribute elementScopeAttribute;
      if (xmlDomHelper.HasElementScopeAttribute(targetNode))
      {
        elementScopeAttribute = xmlDomHelper.GetElementScopeAttribute(targetNode);
        elementScopeAttribute.Value = scope.ToString();
      }
      else
      {
        elementScopeAttribute = resultantDocument.CreateAttribute("elementScope");
        elementScopeAttribute.Value = scope.ToString();
        targetNode.Attributes.Append((XmlAttribute)targetNode.OwnerDocument.ImportNode(elementScopeAttribute, false));
      }
      return targetNode;
    }
    
    XmlNode CreateNewNode(XmlNode e, IEnumerable<XmlNode> nodesToAdd)
    {
      // A shallow clone keeps the element and its attributes but no children. The decorations are
      // re-added first so that they precede the new content.
      XmlNode result = e.CloneNode(false);
      XmlNode possibleDecorationsNode = xmlDomHelper.GetDecorations(e);
      if (possibleDecorationsNode != null)
      {
        result.AppendChild(result.OwnerDocument.ImportNode(possibleDecorationsNode, true));
      }
      foreach (XmlNode node in nodesToAdd)
      {
        result.AppendChild(node);
      }
      return result;
    }

    XmlElement CreateOriginalFileFragmentFromDecorations(XmlNode e)
    {
      PositionDecoration decoration = GetPositionDecoration(e);
      // A value of -1 in the final coordinates falls back to the initial end. For example, initial
      // (3,10)-(15,10) with no final span gives fragment (3,10)-(15,10); a final end of (8,12)
      // gives (3,10)-(8,12).
      int endCol = decoration.FinalEndCol == -1 ? decoration.InitialEndCol : decoration.FinalEndCol;
      int endRow = decoration.FinalEndRow == -1 ? decoration.InitialEndRow : decoration.FinalEndRow;
      OriginalFileFragment fragment = new OriginalFileFragment(fileName, decoration.InitialStartCol,
        decoration.InitialStartRow, endCol, endRow);
      return (XmlElement)UpdateElementScopeAttribute(serializer.SerializeToXml(fragment), xmlDomHelper.CalculateHtmlElementScope(e));
    }

    /// <summary>
    /// Every Before or Start hook pushes a level that the matching After or End hook pops, so these
    /// pairs must stay balanced.
    /// </summary>
    protected override void BeforeCommonElementVisit(XmlElement e)
    {
      context.AddLevel();
    }

    protected override void AfterCommonElementVisit(XmlElement e)
    {
      ProcessTagAfterChildNodesVisit(e);
    }
    
    protected override void VisitAspNetControlStart(XmlElement e)
    {
      context.AddLevel();
    }

    protected override void VisitAspNetControlEnd(XmlElement e)
    {
      ProcessTagAfterChildNodesVisit(e);
    }

    protected override void AfterUnknownTagVisit(XmlElement e)
    {
      ProcessTagAfterChildNodesVisit(e);
    }

    protected override void BeforeUnknownTagVisit(XmlElement e)
    {
      context.AddLevel();
    }

    protected override void VisitAspNetDirective(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitDoctype(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitLiteralTextNode(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitSpacesNode(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitInlineCodeBlock(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitComment(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitOriginalFileFragment(XmlElement e)
    {
      // An existing fragment is passed through as the same node, not a copy.
      context.CurrentLevel.Add(e);
    }

    protected override void BeforeContentChildNodesVisit(XmlElement e)
    {
      context.AddLevel();
    }

    protected override void AfterContentChildNodesVisit(XmlElement e)
    {
      LevelInfo childNodesInfo = context.RemoveLevel();
      // Content containers are always rebuilt around their children, whatever those children are.
      context.CurrentLevel.Add(ReplaceChildNodes(e, childNodesInfo), childNodesInfo.HasNewChildNodes);
    }

    protected override void VisitNonOpenTag(XmlElement e)
    {
      ProcessChildLessNode(e);
    }

    protected override void VisitUnknownAttributes(XmlElement e)
    {
      // unknownAttributes elements join the level but are dropped wherever children are framed by
      // fragments.
      context.CurrentLevel.Add(e, false);
    }

    protected override void BeforeAspDocumentContentVisit(XmlElement e)
    {
      context.AddLevel();
    }

    protected override void AfterAspDocumentContentVisit(XmlElement e)
    {
      LevelInfo childNodesInfo = context.RemoveLevel();
      // The rebuilt root is imported into the result document, after the XML declaration.
      resultantDocument.AppendChild(resultantDocument.ImportNode(ReplaceChildNodes(e, childNodesInfo), true));
    }

    public XmlDocument Convert()
    {

      // resultantDocument must exist before StartVisit, because scope updates during the walk
      // create attributes on it.
      ResetObservers();
      InitResultantDoc();
      StartVisit();
      return this.resultantDocument;
    }

    void InitResultantDoc()
    {
      resultantDocument = new XmlDocument();
      XmlDeclaration xmldecl = resultantDocument.CreateXmlDeclaration("1.0", "utf-8", null);
      resultantDocument.AppendChild(xmldecl);
    }
  }
}
