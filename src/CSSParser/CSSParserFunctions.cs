/*
 * Turns CSS text into XML: a Scanner and Parser read the input stream, and the parser writes
 * elements through the indented XmlWriter it is given.
 */
using System.IO;
using System.Text;
using System.Xml;
using CssParser;

namespace CSSParser
{
	public static class CSSParserFunctions
	{
		public static XmlDocument ParseCSStoXmlDocument(string content)
		{			
			var inputMS = new MemoryStream(Encoding.UTF8.GetBytes(content));
			var outputMS = new MemoryStream();
			ParseCSStoXml(inputMS, outputMS);
			inputMS.Close();
			// Writing left the position at the end, so without this rewind Load would find no
			// data.
			outputMS.Seek(0, SeekOrigin.Begin);
			var doc = new XmlDocument();
			doc.Load(outputMS);
			
			return doc;
		}

		public static void ParseCSStoXml(Stream input, Stream output)
		{
			var scanner = new Scanner(input);
			var parser = new Parser(scanner);
			
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			var writer = XmlWriter.Create(output, settings);

			parser.Writer = writer;

			// Parse the file. 
			parser.Parse();
			// Closing flushes buffered XML into the output stream before callers read it.
			writer.Close();
			
		}

	}
}
