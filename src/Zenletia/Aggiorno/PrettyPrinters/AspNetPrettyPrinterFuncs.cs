/*
 * Pretty-prints an element, an XML string or a whole document to a string. The element and string
 * overloads first build a standalone XmlDocument and then defer to the document overload. That
 * overload runs the DOM pretty printer into a StringWriter.
 */
using System.IO;
using System.Xml;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  public static class AspNetPrettyPrinterFuncs
  {
    public static string PrettyPrintToString(XmlElement elementToPrettyPrint)
    {
      XmlDocument doc = new XmlDocument();
      // With deep set to true, ImportNode copies the whole subtree, leaving the caller's element
      // in its own document.
      doc.AppendChild(doc.ImportNode(elementToPrettyPrint, true));
      return PrettyPrintToString(doc);
    }

    public static string PrettyPrintToString(string elementToPrettyPrint)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(elementToPrettyPrint);
      return PrettyPrintToString(doc);
    }

    public static string PrettyPrintToString(XmlDocument doc)
    {
      StringWriter writer = new StringWriter();
      IAspNetDomPrettyPrinter prettyPrinter = AspNetDomPrettyPrinter.Create(doc, writer, null);
      prettyPrinter.PrettyPrint();
      writer.Close();
      return writer.ToString();
    }
  }
}
