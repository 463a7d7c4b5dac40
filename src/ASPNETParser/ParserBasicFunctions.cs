/*
 * Provides static entry points that turn an ASP.NET page stream into an HtmlDocument and then into
 * an XmlDocument. Every path starts at the ParseASP overload that runs Scanner and Parser.
 * ParseASPToClosedTagDom stores the result in the ParseContext, and CollapseInDom then closes tags
 * using the closer list, the context's default closer and its structure checker. The XML methods
 * apply visitors in a set order, with decoration or preparation first and a writer last, and
 * return the writer's document. FindClosingTokenVisitor reads an end position held in static
 * fields, which must be set through PEndLine and PEndCol before the call.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.ParsingContext;
using ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

using ParserCommon;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace ASPNETParser
{
    public static class ParserBasicFunctions
    {
        /// <summary>
        /// Shared by every call. FixTags reads only each entry's Match and runs a fresh copy from
        /// GetNewInstance, so these instances are not themselves visited. The list order is the
        /// order in which closers are tried.
        /// </summary>
        private static readonly List<HtmlCollector> closerVisitors = new List<HtmlCollector>()
        {
            new HtmlChildlessTagCloser(), new HtmlPCloser(), new HtmlFONTCloser(), new HtmlFormCloser(),
            new HtmlBUTTONCloser(), new HtmlHEADCloser(), new HtmlLICloser(), new HtmlULCloser(), new HtmlCOLGROUPCloser(),
            new HtmlPRECloser(), new HtmlTHCloser(), new HtmlTDCloser(), new HtmlTRCloser(),
            new HtmlH1Closer(), new HtmlH2Closer(), new HtmlH3Closer(), new HtmlH4Closer(),
            new HtmlH5Closer(), new HtmlH6Closer(), new HtmlCAPTIONCloser(), new HtmlBCloser(),
            new HtmlBlockquoteCloser(), new HtmlFramesetCloser(), new HtmlSCloser(), new HtmlICloser(),
            new HtmlOPTIONCloser(), new HtmlBODYCloser(),new HtmlHTMLCloser(), new HtmlACloser(), new HtmlSTRONGCloser(),
            new HtmlEMCloser(), new HtmlDIVCloser(), new HtmlSPANCloser(), new HtmlTABLECloser(),
            new HtmlTITLECloser(), new HtmlQCloser(), new HtmlBIGCloser(), new HtmlSMALLCloser(), new HtmlTTCloser(),
            new HtmlSELECTCloser(), new HtmlCENTERCloser(), new HtmlTBODYCloser(), new HtmlDLCloser(), new HtmlDDCloser(),
            new HtmlDTCloser(), new HtmlSCRIPTCloser(), new HtmlADDRESSCloser(), new HtmlOLCloser(),
            new HtmlABBRCloser(), new HtmlACRONYMCloser(), new HtmlBDOCloser(), new HtmlCITECloser(),
            new HtmlCODECloser(), new HtmlDFNCloser(), new HtmlKBDCloser(), new HtmlLABELCloser(),
            new HtmlSAMPCloser(), new HtmlSTRIKECloser(), new HtmlSUBCloser(), new HtmlSUPCloser(),
            new HtmlUCloser(), new HtmlVARCloser(), new HtmlDELCloser(), new HtmlINSCloser()
        };
        /// <summary>
        /// Passed as the visitor that FixTags runs after each closer.
        /// </summary>
        private static readonly HtmlDefaultCollector NullFixer = new HtmlDefaultCollectorNull();

        /// <summary>
        /// Static, so a value set here stays for every later FindClosingTokenVisitor call until it
        /// is set again. A value of -1 selects the first-block search.
        /// </summary>
        private static int pEndLine;
        /// <summary>
        /// End line of function/method
        /// </summary>
        public static int PEndLine
        {
            set { pEndLine = value; }
        }

        private static int pEndCol;
        /// <summary>
        /// End column of function/method
        /// </summary>
        public static int PEndCol
        {
            set { pEndCol = value; }
        }

        #region parse functions

        /// <summary>
        /// Directly returns the parsed <see cref="HtmlDocument"/>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static HtmlDocument ParseASP(ParseContext input, MessagingManager messagingManager)
        {
            // Unpacks the context's stream, id and start position into the main overload.
            return ParseASP(input.Input, input.InputID, input.StartLine, input.StartColumn, messagingManager);
        }

        /// <summary>
        /// Directly returns the parsed <see cref="HtmlDocument"/>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static HtmlDocument ParseASP(Stream input, MessagingManager messagingManager)
        {
            // The id given here fails CanSetUserMessagesLoggerFile, so the message manager's
            // current file path is left unchanged.
            return ParseASP(input, "", ParserBase.NoOffset, ParserBase.NoOffset, messagingManager);
        }

        public static HtmlDocument ParseASP(Stream input, string inputId, int startLine, int startColumn, MessagingManager messagingManager)
        {
            var scanner = new Scanner(input, messagingManager);
            var parser = new Parser(scanner);
            // File name, start offsets and message file path must all be set before Parse, which
            // runs next.
            parser.FileName = inputId;
            parser.StartLine = startLine;
            parser.StartColumn = startColumn;
            if (CanSetUserMessagesLoggerFile(inputId))
            {
                parser.MsgManager.CurrentFilePath = inputId;
            }
            parser.Parse();
            HtmlDocument result = parser.ASP;
            // Elements are sorted by position before the document is returned.
            result.Elements.SortByPosition();
            return parser.ASP;
        }

        private static bool CanSetUserMessagesLoggerFile(string inputId)
        {
            // A null or empty id leaves the message manager's file path as it was.
            return !string.IsNullOrEmpty(inputId);
        }

        /// <summary>
        /// Returns <see cref="Location"/> of closing html <see cref="TagBlock"/>, and matches local <see cref="TagBlock"/> in case context-free grammar 
        /// fails to do so.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static ILocation FindClosingTokenVisitor(Stream input, MessagingManager messagingManager)
        {
            // -1 is the marker for "no end position". Any other value sends the stored line and
            // column to the last-block collector.
            if(pEndLine == -1)
                return GetFirstHtmlBlockTagCollector(input, messagingManager);
            return GetLastHtmlBlockTagCollector(input, messagingManager);
        }

        private static ILocation GetFirstHtmlBlockTagCollector(Stream input, MessagingManager messagingManager)
        {
            HtmlDocument doc = ParseASP(input, messagingManager);
            HtmlFirstBlockTagCollector Collector = new HtmlFirstBlockTagCollector();
            // The general HtmlCollector pass runs first and the block-tag collector second, on the
            // same document.
            doc.Accept(new HtmlCollector());
            doc.Accept(Collector);
            return Collector.EndLocation;
        }
        private static ILocation GetLastHtmlBlockTagCollector(Stream input, MessagingManager messagingManager)
        {
            HtmlDocument doc = ParseASP(input, messagingManager);
            HtmlLastBlockTagCollector Collector = new HtmlLastBlockTagCollector();
            // Copies the static end position set earlier through PEndLine and PEndCol.
            Collector.EndLine = pEndLine;
            Collector.EndCol = pEndCol;
            doc.Accept(new HtmlCollector());
            doc.Accept(Collector);
            return Collector.EndLocation;
        }

        /// <summary>
        /// Parses the input of the context and returns the <see cref="HtmlDocument"/> with its tags closed.
        /// </summary>
        /// <param name="context">Context holding the ASP.NET HTML+Server stream.</param>
        /// <returns></returns>
        public static HtmlDocument ParseASPToClosedTagDom(ParseContext context, MessagingManager messagingManager)
        {
            var doc = ParseASP(context, messagingManager);
            // CollapseInDom works only on context.Doc, so the document must be stored there first.
            // The context's Doc is what gets returned.
            context.Doc = doc;
            CollapseInDom(context);
            return context.Doc;
        }

        public static void CollapseInDom(ParseContext context)
        {
            // The order is: collector pass, tag fixing, structure check on the fixed tree, then
            // removal of temporal end tags.
            context.Doc.Accept(new HtmlCollector());
            FixTags(context.Doc, closerVisitors, context.DefaultCloserVisitor, NullFixer);
            TemporalEndTagRemover TemporalEndTagRemover = new TemporalEndTagRemover();
            // context.CreateException is handed to the checker.
            context.StructureChecker.CheckStructureTolerance(context.Doc, context.CreateException);
            TemporalEndTagRemover.RemoveTemporalEndTags(context.Doc);
        }

        private static void FixTags(HtmlDocument doc, List<HtmlCollector> fixers, HtmlDefaultCollector DefaultCloserVisitor,
            HtmlVisitor AlternateVisitor)
        {
            HtmlTagsGathererVisitor gatherer;
            gatherer = new HtmlTagsGathererVisitor();
            doc.Accept(gatherer);
            // The gatherer runs once, so UnClosedTags reflects the tree before any fixer runs. A
            // fixer runs when any of its Match patterns is in that set. For example, if "TD" is
            // unclosed and a fixer matches "TD", a fresh instance of it runs, then
            // AlternateVisitor. The break makes each fixer run at most once.
            foreach (HtmlCollector visitor in fixers)
                foreach (string pattern in visitor.Match)
                    if (gatherer.UnClosedTags.Contains(pattern))
                    {
                        doc.Accept(visitor.GetNewInstance());
                        doc.Accept(AlternateVisitor);
                        break;
                    }
            // The default closer runs last in every case, even when no fixer matched.
            doc.Accept(DefaultCloserVisitor);
        }

        public static XmlDocument ParseASPToXml(ParseContext context, MessagingManager messagingManager)
        {
            var doc = ParseASPToClosedTagDom(context, messagingManager);
            return ConvertASPToXml(context, doc);
        }

        public static XmlDocument ParseASPFragmentToXml(Stream input, string id, int startLine, int startColumn, MessagingManager messagingManager)
        {
            // A fragment gets its own IntolerantContext with a new HtmlDefaultCollector, instead
            // of a context from the caller.
            ParseContext context = new IntolerantContext(input, id, new HtmlDefaultCollector());
            context.StartLine = startLine;
            context.StartColumn = startColumn;
            var doc = ParseASPToClosedTagDom(context, messagingManager);
            ASPFragmentAdjusterVisitor converter = new ASPFragmentAdjusterVisitor(context);
            // The fragment adjuster runs on the closed tree before decoration and writing.
            doc.Accept(converter);
            return ConvertASPToXml(context, doc);
        }

        private static XmlDocument ConvertASPToXml(ParseContext context, HtmlDocument doc)
        {
            // Decoration must come before the decorated writer, which writes to context.Writer.
            doc.Accept(new HtmlDecoratorVisitor());
            HtmlDecXmlWriterVisitor converter = new HtmlDecXmlWriterVisitor(context.Writer, context.InputID);
            doc.Accept(converter);
            return converter.Doc;
        }

        public static XmlDocument DecorateAndWriteXml(ParseContext context)
        {
            context.Doc.Accept(new HtmlDecoratorVisitor());
            HtmlDecXmlWriterVisitor converter = new HtmlDecXmlWriterVisitor(context.Writer, context.InputID);
            context.Doc.Accept(converter);
            return converter.Doc;
        }

        public static XmlDocument FlatHtmlDomToXml(ParseContext context)
        {
            // Unlike CollapseInDom, the structure check runs before FixTags, and temporal end tags
            // are not removed.
            context.Doc.Accept(new HtmlCollector());
            context.StructureChecker.CheckStructureTolerance(context.Doc, context.CreateException);
            FixTags(context.Doc, closerVisitors, context.DefaultCloserVisitor, NullFixer);
            return DecorateAndWriteXml(context);
        }
        #endregion

        #region writing xml

        public static XmlDocument LightWeightParseASP(ParseContext context, MessagingManager messagingManager)
        {
            var doc = ParseASPToClosedTagDom(context, messagingManager);
            // Returns null when the default closer reports the document did not end properly, so
            // callers must handle a null result.
            if (!context.DefaultCloserVisitor.ProperlyEndeded)
            {
                return null;
            }
            // The order is: strip "@" attributes and rename blocks, then prepare attributes, then
            // write XML.
            doc.Accept(new XmlPreparationVisitor());
            HtmlXmlAttributesWriterVisitor cookAttribsVisitor = new HtmlXmlAttributesWriterVisitor();
            doc.Accept(cookAttribsVisitor);
            HtmlXmlWriterVisitor converter = new HtmlXmlWriterVisitor(context.Writer, context.InputID);
            doc.Accept(converter);
            return converter.Doc;
        }
        private static XmlDocument GenerateXmlDocument(ParseContext context, HtmlDocument doc)
        {
            // Same null rule as LightWeightParseASP. It differs in skipping the attribute writer
            // pass and in taking an already parsed document.
            if (!context.DefaultCloserVisitor.ProperlyEndeded)
            {
                return null;
            }
            doc.Accept(new XmlPreparationVisitor());
            HtmlXmlWriterVisitor converter = new HtmlXmlWriterVisitor(context.Writer, context.InputID);
            doc.Accept(converter);
            return converter.Doc;
        }

        public static XmlDocument ParseASPToOpenXmlWriter(ParseContext context, bool generateDecorations,
            MessagingManager messagingManager)
        {
            var doc = ParseASPToClosedTagDom(context, messagingManager);
            // Decoration runs even when generateDecorations is false. The flag only chooses which
            // writer type runs.
            doc.Accept(new HtmlDecoratorVisitor());
            HtmlXmlWriterVisitor converter =
                generateDecorations
                ? (HtmlXmlWriterVisitor)new HtmlDecXmlWriterVisitor(context.Writer, context.InputID)
                : new HtmlXmlWriterVisitor(context.Writer, context.InputID);
            // Leaves context.Writer open after the visit, so the caller can keep writing to it.
            converter.CloseWriterOnExit = false;
            doc.Accept(converter);
            return converter.Doc;
        }


        #region Deprecated methods

        /// <summary>
        /// Never use this unless u know what ur doing, left in for legacy support
        /// </summary>
        public static XmlDocument ParseASPToXmlNoDecorations(ParseContext context, MessagingManager messagingManager)
        {
            var doc = ParseASPToClosedTagDom(context, messagingManager);
            // No decorator pass runs before this writer.
            HtmlXmlWriterVisitor converter = new HtmlXmlWriterVisitor(context.Writer, context.InputID);
            doc.Accept(converter);
            return converter.Doc;
        }
        #endregion

        public static string XmlToString(XmlDocument doc)
        {
            StringBuilder builder = new StringBuilder();
            StringWriter writer = new StringWriter(builder);
            // Indented output goes into the StringBuilder through the StringWriter.
            XmlTextWriter textWriter = new XmlTextWriter(writer);
            textWriter.Formatting = Formatting.Indented;
            // WriteContentTo writes the document's child nodes.
            doc.WriteContentTo(textWriter);
            // Flushing is needed before the builder is read, or buffered text could be missing.
            textWriter.Flush();
            return builder.ToString();
        }

        public static System.Xml.XmlWriter CreateXmlWriter(Stream output)
        {
            // Indented output. The caller owns the returned writer and must flush or dispose it.
            var settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            return XmlWriter.Create(output, settings);
        }
        #endregion
    }
}
