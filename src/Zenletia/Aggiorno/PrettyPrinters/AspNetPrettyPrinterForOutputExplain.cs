/*
 * Adds navigation script output around the base ASP.NET DOM pretty printing. The navigation
 * JavaScript variables prologue is written first, then the base pretty print, then a script tag
 * that loads the navigation tracker from the global assets CDN. Output must be wired through
 * OutputWriter before PrettyPrint runs.
 */
using System.IO;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;
using Zenletia.Aggiorno.Navigation;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  public class AspNetPrettyPrinterForOutputExplain : AspNetDomPrettyPrinter, IXmlDomPrettyPrinterForOutputExplain
  {
    public AspNetPrettyPrinterForOutputExplain()
      : base()
    {
    }

    /// <summary>
    /// The base parameterless constructor still runs implicitly before FileSolver is set.
    /// </summary>
    public AspNetPrettyPrinterForOutputExplain(PrettyPrintingFileSolver resourceSolver)
    {
      FileSolver = resourceSolver;
    }

    public TextWriter OutputWriter
    {
      get { return outputWriter; }
      // Each assignment wraps the writer in a new HtmlWriter, replacing the Output used by
      // PrettyPrint.
      set
      {
        outputWriter = value;
        Output = new HtmlWriter(outputWriter);
      }
    }

    public string InputFileName
    {
      get { return inputFileName; }
      set { inputFileName = value; }
    }

    public NavigationTrackerType NavigationInfo
    {
      get { return null; }
      set { }
    }

    public override void PrettyPrint()
    {
      // The order matters because the prologue variables are written before any page markup and
      // the script tag after all of it.
      Output.WriteRawString(PrettyPrintNavigationPrologue.NavigationJavascriptVariablesPrologue);
      base.PrettyPrint();
      Output.WriteRawString(
        string.Format("<script type='text/javascript' src='{0}//aggiorno.global.client.assets/Navigation/version_1/js/NavigationTrackerJsService.min.js'></script>", 
          PrettyPrintNavigationPrologue.GlobalAssetsCDNUrl));
    }

    TextWriter outputWriter;
    string inputFileName;

  }
}
