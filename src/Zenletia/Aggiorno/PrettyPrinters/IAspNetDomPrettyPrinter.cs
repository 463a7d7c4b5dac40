/*
 * Declares the callback type HtmlWriter uses for position notifications, and contracts for
 * printers that format an XmlDocument. Their properties carry the input document, the text it came
 * from, the output target and options, and PrettyPrint does the work. IAspNetDomPrettyPrinter and
 * IXmlDomPrettyPrinterForOutputExplain are observable through IObserverSubject<PrettyPrintInfo>.
 */
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public delegate void OnWriterEvent(Pair<int, int> lastPositionWritten);

    public interface IAspNetDomPrettyPrinter : IObserverSubject<PrettyPrintInfo>
    {
        bool PrettyPrintCompleteFile { get; set; }

        string BaseInputPath { get; set; }
        PrettyPrintingFileSolver FileSolver { get; set; }
        bool PrettyPrintGenerateStyle { get; set; }

        void PrettyPrint();
        XmlDocument InputDocument { get; set; }
        /// <summary>
        /// Write-only, so implementations are not asked to hand back the target they were given.
        /// </summary>
        TextWriter OutputStream { set; }
        string OriginalDocumentContent { get; set; }
    }

    public interface IXmlDomPrettyPrinterForExplain
    {
        TextWriter OutputWriter { get; set; }
        XmlDocument InputDocument { get; set; }
        PrettyPrintingFileSolver FileSolver { get; set; }
        bool PrettyPrintCompleteFile { get; set; }
        string OriginalDocumentContent { get; set; }

        void PrettyPrint();
        string InputFileName { get; set; }
    }

    /// <summary>
    /// An explain printer whose printed nodes can be observed, carrying the navigation of the
    /// changes it shows.
    /// </summary>
    public interface IXmlDomPrettyPrinterForOutputExplain : IXmlDomPrettyPrinterForExplain, IObserverSubject<PrettyPrintInfo>
    {
        NavigationTrackerType NavigationInfo { get; set; }
    }
}
