/*
 * Offers static entry points that wrap the caller's input in a stream or parse context and hand
 * the work to ParserBasicFunctions. Every ParseASP overload builds its context with a new
 * HtmlDefaultCollector, an IntolerantContext except in ParseASPToWellFormedHtml, which uses a
 * TolerantContext and LightWeightParseASP. Overloads given an output Stream wrap it with
 * CreateXmlWriter, those given an XmlWriter pass it straight in, and the rest use the context
 * constructor without a writer. Decorated and NoDecorations variants with the same arguments
 * differ only in which ParserBasicFunctions method they call.
 */
using System.IO;
using System.Xml;
using ParserCommon;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlStructure;
using Zenletia.Aggiorno.SharedCommon.Logging;
using ASPNETParser.HtmlDom;
using ASPNETParser.ParsingContext;

namespace ASPNETParser {
    public static class ParserFunctions {
        public const int NoOffset = -1;
        
        /// <summary>
        /// Visits the tags and finds that close it
        /// </summary>
        public static ILocation FindClosingTokenVisitor(string input, int codePage, MessagingManager messagingManager) 
        {
            // Passes codePage to the stream builder, which the overload below does not, and
            // assigns neither PEndLine nor PEndCol here.
            Stream stream = ParseableStreamBuilder.BuildStreamFromString(input,codePage);
            return ParserBasicFunctions.FindClosingTokenVisitor(stream, messagingManager);
        }
        
        public static ILocation FindClosingTokenVisitor(string input, int pEndLine, int pEndCol, MessagingManager messagingManager) 
        {
            Stream stream = ParseableStreamBuilder.BuildStreamFromString(input);
            // These are assigned on the static class before the search call rather than passed to
            // it as arguments.
            ParserBasicFunctions.PEndLine = pEndLine;
            ParserBasicFunctions.PEndCol = pEndCol;
            return ParserBasicFunctions.FindClosingTokenVisitor(stream, messagingManager);
        }

        public static XmlDocument ParseASPToXml(string content, MessagingManager messagingManager)
        {
            XmlDocument result;
            // The content is UTF-8 encoded into memory and parsed under the fixed input id
            // "InlineInput"; the stream is disposed when the using block ends, after the result
            // has been taken.
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)))
            {
                ParseContext parseContext = new IntolerantContext(stream, "InlineInput", new HtmlDefaultCollector());
                
                result = ParserBasicFunctions.ParseASPToXml(parseContext, messagingManager);
            }
            return result;
        }

        public static XmlDocument ParseASPToXml(Stream input, string inputID,MessagingManager messagingManager)
        {
            ParseContext parseContext = new IntolerantContext(input, inputID, new HtmlDefaultCollector());
            return ParserBasicFunctions.ParseASPToXml(parseContext, messagingManager);
        }

        public static XmlDocument ParseASPToXmlNoDecorations(Stream input, string inputID, MessagingManager messagingManager)
        {
            ParseContext parseContext = new IntolerantContext(input, inputID, new HtmlDefaultCollector());
            return ParserBasicFunctions.ParseASPToXmlNoDecorations(parseContext, messagingManager);
        }

        public static XmlDocument ParseASPToWellFormedHtml(Stream input, string inputID,MessagingManager messagingManager)
        {
            // The only tolerant context here, parsed with LightWeightParseASP instead of
            // ParseASPToXml.
            ParseContext parseContext = new TolerantContext(input, inputID, new HtmlDefaultCollector());
            return ParserBasicFunctions.LightWeightParseASP(parseContext, messagingManager);
        }
        
        public static XmlDocument ParseASPToXmlNoDecorations(Stream input, string inputID, Stream output, MessagingManager messagingManager)
        {
            // The output Stream is wrapped by CreateXmlWriter before the context is built.
            ParseContext parseContext = new IntolerantContext(input, inputID, ParserBasicFunctions.CreateXmlWriter(output), new HtmlDefaultCollector());
            return ParserBasicFunctions.ParseASPToXmlNoDecorations(parseContext, messagingManager);
        }

        public static XmlDocument ParseASPToXml(Stream input, string inputID, Stream output, MessagingManager messagingManager)
        {
            ParseContext parseContext = new IntolerantContext(input, inputID, ParserBasicFunctions.CreateXmlWriter(output), new HtmlDefaultCollector());
            return ParserBasicFunctions.ParseASPToXml(parseContext, messagingManager);
        }

        /// <summary>
        /// Opens the file read-only with FileShare.Read. The FileStream is disposed once parsing
        /// ends, whether it succeeds or throws.
        /// </summary>
        public static XmlDocument ParseASPToXml(string FileName, string inputID, XmlWriter output, MessagingManager messagingManager)
        {
            using (Stream input = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Delegates to the XmlWriter overload below, so the file goes through the same
                // IntolerantContext path as a stream.
                return ParseASPToXml(input, inputID, output, messagingManager);
            }
        }

        public static XmlDocument ParseASPToXml(Stream input, string inputID, XmlWriter output,MessagingManager messagingManager)
        {
            ParseContext parseContext = new IntolerantContext(input, inputID, output, new HtmlDefaultCollector());
            return ParserBasicFunctions.ParseASPToXml(parseContext, messagingManager);
        }

        public static XmlDocument ParseASPToOpenXmlWriter(Stream input, string inputID, XmlWriter output, bool generateDecorations, MessagingManager messagingManager)
        {
            ParseContext parseContext = new IntolerantContext(input, inputID, output, new HtmlDefaultCollector());
            // The result is cast to XmlDocument; if another type comes back the cast throws
            // InvalidCastException, while null passes through unchanged.
            return (XmlDocument)ParserBasicFunctions.ParseASPToOpenXmlWriter(parseContext, generateDecorations, messagingManager);
        }

    }
}
