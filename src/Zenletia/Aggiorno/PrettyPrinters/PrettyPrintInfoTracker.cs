/*
 * Records where each node lands in pretty-printed output. The constructor chains four handlers
 * onto the HtmlWriter's tag events, and each handler stores the writer-supplied position into the
 * PrettyPrintInfo on top of a stack. Callers push a node with StartPrintingNode before its tags
 * are written and pop it with FinishTrackingCurrentNode afterwards. Nested nodes therefore receive
 * positions ahead of their parents. A tag event with no tracked node throws
 * InvalidOperationException from Peek.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  public class PrettyPrintInfoTracker
  {
    readonly Stack<PrettyPrintInfo> nodesBeingPrinted = new Stack<PrettyPrintInfo>();

    public PrettyPrintInfoTracker(
      HtmlWriter writer,
      XmlDocument inputDocument,
      XmlNamespaceManager namespaceManager,
      Pair<int, int> fileLastPosition)
    {
      // Combining delegates keeps any handlers already attached to the writer instead of replacing
      // them.
      writer.BeforeStartTag = writer.BeforeStartTag
        + new OnWriterEvent(SetTargetInitialStartPosition);
      writer.AfterStartTag = writer.AfterStartTag
        + new OnWriterEvent(SetTargetInitialEndPosition);
      writer.BeforeEndTag = writer.BeforeEndTag
        + new OnWriterEvent(SetTargetFinalStartPosition);
      writer.AfterEndTag = writer.AfterEndTag
        + new OnWriterEvent(SetTargetFinalEndPosition);
      this.namespaceManager = namespaceManager;
      this.fileLastPosition = fileLastPosition;
      this.inputDocument = inputDocument;
    }

    public PrettyPrintInfo NodeBeingPrintedInfo
    {
      get
      {
        return nodesBeingPrinted.Peek();
      }
    }

    public bool HasPendingNodes
    {
      get
      {
        return nodesBeingPrinted.Count > 0;
      }
    }

    public PrettyPrintInfo FinishTrackingCurrentNode()
    {
      return nodesBeingPrinted.Pop();
    }

    /// <summary>
    /// Adds the <c>e</c> node to the collection of nodes being printed now.
    /// </summary>
    public void StartPrintingNode(XmlNode e)
    {
      nodesBeingPrinted.Push(CreatePrettyPrintInfo(e));
    }

    PrettyPrintInfo CreatePrettyPrintInfo(XmlNode e)
    {
      // Recomputed for each node from the input document, so every info gets the same last
      // coordinate.
      return new PrettyPrintInfo(e, GetInputFileLastCoordinate(inputDocument), namespaceManager);
    }

    Pair<int, int> GetInputFileLastCoordinate(XmlNode elem)
    {
      // The query starts at the document root whatever node is passed and matches by local-name,
      // so namespace prefixes do not matter.
      XmlNode lastLineMetadata = elem.SelectSingleNode("/*[local-name()='aspNetElement']/*[local-name()='decs']/*[local-name()='OriginalPositionDecoration']/*[local-name()='PositionDecoration']");
      if (lastLineMetadata != null)
      {
        int lastLine = CalculateFinalLine(lastLineMetadata);
        return new Pair<int, int>(lastLine, CalculateFinalColumn(lastLine, lastLineMetadata));
      }
      else
      {
        // This fallback is used when the root has no original position decoration.
        return this.fileLastPosition;
      }
    }

    /// <summary>
    /// Counts the rows spanned, inclusive: start row 4 and final row 9 give 6.
    /// </summary>
    static int CalculateFinalLine(XmlNode positionDecorationNode)
    {
      return GetFinalRow(positionDecorationNode) -
        Convert.ToInt32(positionDecorationNode.Attributes["initialStartRow"].Value) + 1;
    }

    static int CalculateFinalColumn(int line, XmlNode positionDecorationNode)
    {
      int endCol = GetFinalCol(positionDecorationNode);
      int startCol = Convert.ToInt32(positionDecorationNode.Attributes["initialStartCol"].Value);
      // On a single line, the column is the span width; for example, start column 3 and end column
      // 10 give 7. Across several lines, it is the end column minus 1, so end column 10 gives 9.
      return line == 1 ? endCol - startCol : endCol - 1;
    }

    static int GetFinalCol(XmlNode positionDecorationNode)
    {
      // Final coordinates are preferred when present; otherwise the initial end is used.
      string attributeName = positionDecorationNode.Attributes["finalEndCol"] != null ? "finalEndCol" : "initialEndCol";
      return Convert.ToInt32(positionDecorationNode.Attributes[attributeName].Value);
    }

    static int GetFinalRow(XmlNode positionDecorationNode)
    {
      string attributeName = positionDecorationNode.Attributes["finalEndRow"] != null ? "finalEndRow" : "initialEndRow";
      return Convert.ToInt32(positionDecorationNode.Attributes[attributeName].Value);
    }
    
    public void SetTargetInitialStartPosition(Pair<int, int> lastPositionWritten)
    {
      NodeBeingPrintedInfo.TargetInitialStartPosition = lastPositionWritten;
    }

    public void SetTargetInitialEndPosition(Pair<int, int> lastPositionWritten)
    {
      NodeBeingPrintedInfo.TargetInitialEndPosition = lastPositionWritten;
    }

    public void SetTargetFinalStartPosition(Pair<int, int> lastPositionWritten)
    {
      NodeBeingPrintedInfo.TargetFinalStartPosition = lastPositionWritten;
    }

    public void SetTargetFinalEndPosition(Pair<int, int> lastPositionWritten)
    {
      NodeBeingPrintedInfo.TargetFinalEndPosition = lastPositionWritten;
    }
    
    readonly XmlNamespaceManager namespaceManager;
    readonly Pair<int, int> fileLastPosition;
    readonly XmlDocument inputDocument;
  }
}
