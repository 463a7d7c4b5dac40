using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  /// <summary>
  /// Where one printed node landed in the output: the start tag (initial) and the end tag (final)
  /// ranges, as (line, column) pairs taken from the writer. A range stays null until the writer
  /// reports it, so a node printed without an end tag keeps null final positions.
  /// </summary>
  public class PrettyPrintInfo
  {
    public PrettyPrintInfo(XmlNode printedElement, Pair<int, int> inputFileLastPosition, XmlNamespaceManager namespaceManager)
    {
      this.printedElement = printedElement;
      this.inputFileLastPosition = inputFileLastPosition;
      this.namespaceManager = namespaceManager;
    }

    public XmlNode PrintedElement
    {
      get { return printedElement; }
    }

    public XmlNamespaceManager NamespaceManager
    {
      get { return namespaceManager; }
    }

    /// <summary>
    /// The (line, column) of the last character of the input file.
    /// </summary>
    public Pair<int, int> InputFileLastPosition
    {
      get { return inputFileLastPosition; }
    }

    public Pair<int, int> TargetInitialStartPosition { get; set; }
    public Pair<int, int> TargetInitialEndPosition { get; set; }
    public Pair<int, int> TargetFinalStartPosition { get; set; }
    public Pair<int, int> TargetFinalEndPosition { get; set; }

    readonly XmlNode printedElement;
    readonly Pair<int, int> inputFileLastPosition;
    readonly XmlNamespaceManager namespaceManager;
  }
}
