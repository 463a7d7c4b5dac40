/*
 * Converts an XML form of a stylesheet into CSS text with a single XSLT, compiled once from an
 * embedded resource. The string and XmlDocument overloads wrap their input in a TextReader and
 * delegate to the TextReader overload, which parses the XML and runs the transform.
 */
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Reflection;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class CSSPrettyPrinter
    {
        private static XslCompiledTransform prettyPrinter;

        /// <summary>
        /// Runs once before first use; if loading the stylesheet throws, the class cannot be used.
        /// </summary>
        static CSSPrettyPrinter()
        {
            prettyPrinter = new XslCompiledTransform();
            prettyPrinter.Load(XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenletia.Aggiorno.Adapters.CSSprettyprint.xsl")));
        }

        public static string PrettyPrintToString(string xmlString)
        {
            StringBuilder sb = new StringBuilder();
            using (TextWriter writer = new StringWriter(sb))
            using (TextReader reader = new StringReader(xmlString))
                    PrettyPrint(reader, writer);
            // The builder is read only after the writer is disposed, so it holds the complete
            // output.
            return sb.ToString();
        }

        public static void PrettyPrint(XmlDocument inputAst, TextWriter output)
        {
            using (TextReader reader = new StringReader(inputAst.InnerXml))
                PrettyPrint(reader, output);

        }

        public static void PrettyPrint(TextReader input, TextWriter output)
        {
            using (XmlReader reader = XmlReader.Create(input))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);

                // The null argument list means the stylesheet receives no parameters.
                prettyPrinter.Transform(document, null, output);
            }
        }
    }
}
