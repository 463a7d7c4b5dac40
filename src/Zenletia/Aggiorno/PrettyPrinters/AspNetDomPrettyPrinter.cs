using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  /// <summary>
  /// Prints the page XML back to page text through an HtmlWriter. Every printed node is tracked
  /// while it is written, and once its visit ends the observers receive where it landed in the
  /// output. OriginalFileFragment nodes are copied from the original document text.
  /// </summary>
  public class AspNetDomPrettyPrinter : AspNetDomVisitor<PrettyPrintInfo>, IAspNetDomPrettyPrinter
  {
    public AspNetDomPrettyPrinter()
    {
      PrettyPrintGenerateStyle = true;
    }

    public static IAspNetDomPrettyPrinter Create(XmlDocument inputDocument, TextWriter output, string originalDocumentContent)
    {
      AspNetDomPrettyPrinter prettyPrinter = new AspNetDomPrettyPrinter();
      prettyPrinter.InputDocument = inputDocument;
      prettyPrinter.OutputStream = output;
      prettyPrinter.OriginalDocumentContent = originalDocumentContent;
      return prettyPrinter;
    }

    #region IAspNetDomPrettyPrinter

    public bool PrettyPrintCompleteFile { get; set; }
    public string BaseInputPath { get; set; }
    public PrettyPrintingFileSolver FileSolver { get; set; }
    public bool PrettyPrintGenerateStyle { get; set; }
    public string OriginalDocumentContent { get; set; }

    public TextWriter OutputStream
    {
      set { Output = new HtmlWriter(value); }
    }

    /// <summary>
    /// Observers are reset before the document is visited, so they only hold this document's
    /// nodes afterwards.
    /// </summary>
    public virtual void PrettyPrint()
    {
      InfoTracker = new PrettyPrintInfoTracker(Output, InputDocument, NamespaceManager,
        LineColumnMapper.CoordinatesOfLastChar(OriginalDocumentContent ?? string.Empty));
      // The line changes the printer writes take the line ending of the page.
      if (OriginalDocumentContent != null)
        Output.InnerWriter.NewLine = OriginalDocumentContent.Contains("\r\n") ? "\r\n" : "\n";
      ResetObservers();
      StartVisit();
      ClosePendingTagIfRequired();
      // The page ends with a line change, as after its last original fragment.
      if (Output.LastPositionWritten.Second != 0)
        Output.ChangeLine();
    }

    #endregion

    protected HtmlWriter Output { get; set; }

    protected PrettyPrintInfoTracker InfoTracker { get; private set; }

    /// <summary>
    /// The hooks push the nodes they print and leave them on the tracker; when the visit of a
    /// node ends, what it pushed is finished, innermost first, and handed to the observers.
    /// </summary>
    protected override void VisitElement(XmlElement e)
    {
      PrettyPrintInfo printedBefore = InfoTracker.HasPendingNodes ? InfoTracker.NodeBeingPrintedInfo : null;
      base.VisitElement(e);
      while (InfoTracker.HasPendingNodes && InfoTracker.NodeBeingPrintedInfo != printedBefore)
      {
        NotifyObservers(InfoTracker.FinishTrackingCurrentNode());
      }
    }

    #region Tracking helpers

    protected void ClosePendingTagIfRequired()
    {
      Output.CloseOpenDeclarationIfRequired();
    }

    protected void TrackStartPrintingNode(XmlNode e)
    {
      InfoTracker.StartPrintingNode(e);
    }

    protected void SetTargetInitialStartPosition()
    {
      InfoTracker.SetTargetInitialStartPosition(Output.LastPositionWritten);
    }

    protected void SetTargetInitialEndPosition()
    {
      InfoTracker.SetTargetInitialEndPosition(Output.LastPositionWritten);
    }

    #endregion

    #region Original fragments

    /// <summary>
    /// The original text an OriginalFileFragment node points to (end column inclusive).
    /// </summary>
    protected string GetOriginalFragment(XmlNode originalFileFragment)
    {
      return ExtractOriginalFileFragment(
        originalFileFragment.Attributes["fileName"].Value,
        Convert.ToInt32(originalFileFragment.Attributes["initialStartCol"].Value),
        Convert.ToInt32(originalFileFragment.Attributes["initialStartRow"].Value),
        Convert.ToInt32(originalFileFragment.Attributes["initialEndCol"].Value),
        Convert.ToInt32(originalFileFragment.Attributes["initialEndRow"].Value));
    }

    /// <summary>
    /// Cuts the fragment out of the original document content or, when the printer has none, out
    /// of the file the FileSolver gives for <c>fileName</c>.
    /// </summary>
    protected string ExtractOriginalFileFragment(string fileName, int startCol, int startLine, int endCol, int endLine)
    {
      string content = OriginalDocumentContent ?? FileSolver.GetFileContent(fileName);
      return TextExtractionUtilities.ExtractStringFromString(startCol, startLine, endCol, endLine, fileName, content);
    }

    #endregion

    #region Printing

    protected override void BeforeCommonElementVisit(XmlElement e)
    {
      PrintStartTag(e, e.LocalName, null);
    }

    protected override void AfterCommonElementVisit(XmlElement e)
    {
      PrintEndTag(e, e.LocalName, null);
    }

    protected override void VisitAspNetControlStart(XmlElement e)
    {
      PrintStartTag(e, e.GetAttribute("name"), e.GetAttribute("prefix"));
    }

    protected override void VisitAspNetControlEnd(XmlElement e)
    {
      PrintEndTag(e, e.GetAttribute("name"), e.GetAttribute("prefix"));
    }

    protected override void BeforeUnknownTagVisit(XmlElement e)
    {
      PrintStartTag(e, e.GetAttribute("name"), null);
    }

    protected override void AfterUnknownTagVisit(XmlElement e)
    {
      PrintEndTag(e, e.GetAttribute("name"), null);
    }

    /// <summary>
    /// Writes the start tag and its attributes, leaving the declaration open for the child nodes;
    /// a void element without children is closed at once with "/&gt;".
    /// </summary>
    void PrintStartTag(XmlElement e, string name, string prefix)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      IndentIfRequired();
      if (prefix == null)
        Output.WriteStartTag(name);
      else
        Output.WriteStartTag(name, prefix);
      string skippedNames = prefix != null ? "name|prefix" : e.LocalName == "UnknownTag" ? "name" : null;
      WriteAttributes(e, skippedNames);
      Output.DeclarationOpen = true;
      if (IsClosedInline(e, prefix))
      {
        Output.DeclarationOpen = false;
        Output.WriteSimpleEndDeclarationTag();
      }
      else
      {
        startTagIndentations.Push(Output.Indentation);
        Output.IncreaseIndentation();
      }
    }

    /// <summary>
    /// After child nodes the end tag goes on a line of its own, indented as its start tag.
    /// </summary>
    void PrintEndTag(XmlElement e, string name, string prefix)
    {
      if (IsClosedInline(e, prefix))
        return;
      ClosePendingTagIfRequired();
      bool ownLine = HasChildNodeElements(e);
      if (ownLine && Output.LastPositionWritten.Second != 0)
        Output.ChangeLine();
      Output.Indentation = startTagIndentations.Pop();
      // Without child nodes the end tag follows the start tag, not indented.
      if (!ownLine)
        Output.Preformated = true;
      if (prefix == null)
      {
        Output.IncreaseIndentation();
        Output.WriteEndTag(name);
      }
      else
      {
        Output.IndentCode();
        Output.WriteEndTag(name, prefix);
      }
      Output.Preformated = false;
    }

    bool IsClosedInline(XmlElement e, string prefix)
    {
      return !HasChildNodeElements(e) && (prefix != null || IsStartEndTag(e));
    }

    void IndentIfRequired()
    {
      if (Output.LastPositionWritten.Second == 0)
        Output.IndentCode();
    }

    /// <summary>
    /// The element's XML attributes (but the skipped names), then its unknown attributes.
    /// </summary>
    void WriteAttributes(XmlElement e, string skippedNames)
    {
      foreach (XmlAttribute attribute in e.Attributes)
      {
        if (attribute.Prefix == "xmlns" || attribute.Name == "xmlns")
          continue;
        if (skippedNames != null && Array.IndexOf(skippedNames.Split('|'), attribute.Name) >= 0)
          continue;
        Output.WriteAttribute(attribute.Name, attribute.Value);
      }
      foreach (XmlNode unknownAttribute in e.SelectNodes("xht:unknownAttributes/xht:unknownAttribute", NamespaceManager))
      {
        Output.WriteAttribute(unknownAttribute.Attributes["name"].Value, unknownAttribute.Attributes["value"].Value);
      }
    }

    protected override void VisitAspNetDirective(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      SetTargetInitialStartPosition();
      bool unknown = e.LocalName == "UnknownDirective";
      Output.WriteStartDirectiveDeclaration(unknown ? e.GetAttribute("name") : directiveSolver.ResolveDirectiveName(e.LocalName));
      WriteAttributes(e, unknown ? "name" : null);
      Output.WriteString(" ");
      Output.WriteDirectiveDeclaration();
      SetTargetInitialEndPosition();
    }

    protected override void VisitInlineCodeBlock(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      string code = GetContentText(e);
      switch (e.GetAttribute("kind"))
      {
        case "expression":
          Output.WriteExpressionCodeBlock(code);
          break;
        case "databinding":
          Output.WriteDatabindingCodeBlock(code);
          break;
        case "comment":
          Output.WriteServerSideComment(code);
          break;
        case "php":
          Output.WritePHPStatementsCodeBlock(code);
          break;
        case "encoded":
          SetTargetInitialStartPosition();
          Output.WriteString(string.Format("<%: {0} %>", code));
          SetTargetInitialEndPosition();
          break;
        default:
          Output.WriteStatementsCodeBlock(code);
          break;
      }
    }

    protected override void VisitDoctype(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      IndentIfRequired();
      Output.WriteDoctypeString(e.GetAttribute("value"));
      // An inserted doctype ends its line; one written in place of the page's keeps the page's
      // own text after it.
      if (XmlDomFileLocationUtils.GetOriginalPositionDecorationFromNode(e) == null)
        Output.ChangeLine();
    }

    protected override void VisitLiteralTextNode(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      SetTargetInitialStartPosition();
      Output.WriteLiteralString(GetContentText(e));
      SetTargetInitialEndPosition();
    }

    protected override void VisitComment(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      SetTargetInitialStartPosition();
      Output.WriteComment(GetContentText(e));
      SetTargetInitialEndPosition();
    }

    /// <summary>
    /// A Spaces node stands for <c>count</c> line changes.
    /// </summary>
    protected override void VisitSpacesNode(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      SetTargetInitialStartPosition();
      int count;
      int.TryParse(e.GetAttribute("count"), out count);
      for (int i = 0; i < count; i++)
        Output.ChangeLine();
      SetTargetInitialEndPosition();
    }

    protected override void VisitOriginalFileFragment(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      SetTargetInitialStartPosition();
      Output.WriteString(GetOriginalFragment(e));
      SetTargetInitialEndPosition();
    }

    /// <summary>
    /// A closing tag whose element was opened in original text.
    /// </summary>
    protected override void VisitNonOpenTag(XmlElement e)
    {
      ClosePendingTagIfRequired();
      TrackStartPrintingNode(e);
      // Indented only when it starts a line.
      if (Output.LastPositionWritten.Second != 0)
        Output.Preformated = true;
      Output.WriteEndTag(e.GetAttribute("name"));
      Output.Preformated = false;
    }

    static string GetContentText(XmlElement e)
    {
      XmlNode content = e.SelectSingleNode("*[local-name() = 'content']");
      return content == null ? string.Empty : content.InnerText;
    }

    #endregion

    readonly AspNetDirectiveSolver directiveSolver = new AspNetDirectiveSolver();
    readonly Stack<int> startTagIndentations = new Stack<int>();
  }
}
