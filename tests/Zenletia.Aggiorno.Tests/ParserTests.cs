/*
 * Tests the ASP.NET page parser through the XML it produces. Pages are parsed strictly by
 * ParserFunctions or tolerantly by ParserTolerantFunctions into elements in the urn:asp.ais and
 * urn:xhtml.ais namespaces, and the tests query them by XPath, reading rows and columns from
 * PositionDecoration children. One test reads the XML into the AST and writes it back. Another
 * runs the tolerant AST generation and the selection splitting actions over a memory storage. The
 * error-path tests check the first log entry and the tree the parser recovered.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ASPNETParser;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ParserCommon;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The ASP.NET page parser: decorated XML read back by the AST, tolerant and strict handling of
    /// shuffled tags, the first block's end, the parsing workflow actions and the parser's error
    /// paths.
    /// </summary>
    [TestClass]
    public class ParserTests
    {
        /// <summary>
        /// A directive, a server control, nested tables with an unquoted width and an img without
        /// alt, then an expression block and statement blocks around a paragraph.
        /// </summary>
        private const string Page =
            "<%@ Page Language=\"C#\" %>\n" +
            "<html><body>\n" +
            "<asp:Image ID=\"logo\" runat=\"server\" ImageUrl=\"~/logo.png\" />\n" +
            "<table width=300><tr><td><table><tr><td><img src=\"a.gif\"></td></tr></table></td></tr></table>\n" +
            "<%= DateTime.Now %><% if (x) { %><p>x</p><% } %>\n" +
            "</body></html>\n";

        /// <summary>
        /// The prefixes are local to these tests; only the namespace URIs have to match the
        /// parser's output.
        /// </summary>
        private static XmlNamespaceManager Namespaces(XmlDocument doc)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("asp", "urn:asp.ais");
            ns.AddNamespace("x", "urn:xhtml.ais");
            return ns;
        }

        private static MessagingManager NewMessagingManager(SessionLog log)
        {
            var messagingManager = new MessagingManager();
            messagingManager.Logger.RegisterObserver(log);
            return messagingManager;
        }

        /// <summary>
        /// The tolerant parser takes a stream, so text is given to it as UTF-8 bytes.
        /// </summary>
        private static Stream ToStream(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        [TestMethod]
        public void PageXmlIsReadBackByTheAstWithNamesAndPositions()
        {
            // Strict parse of the sample page; its tags are well nested, so no preprocessing is
            // asked for.
            XmlDocument parsed = ParserFunctions.ParseASPToXml(Page, new MessagingManager());

            // Called before ReadFrom, which builds the AST from the parsed root element.
            SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            var ast = (AspNetElement)AspNetElement.ReadFrom(parsed.DocumentElement);
            var written = new XmlDocument();
            // The AppendChild writer builds nodes straight into written; disposing it completes
            // them.
            using (XmlWriter writer = written.CreateNavigator().AppendChild())
                ast.WriteTo(writer);

            XmlNamespaceManager ns = Namespaces(written);
            Assert.AreEqual("C#", written.SelectSingleNode("//asp:aspNetPageDirective/@Language", ns).Value);
            Assert.AreEqual("Image", written.SelectSingleNode("//asp:aspNetControl/@name", ns).Value);
            // The img sits inside the inner table, two tables deep.
            Assert.AreEqual(1, written.SelectNodes("//x:table//x:table//x:img", ns).Count);
            XmlNode img = written.SelectSingleNode("//x:img", ns);
            // Parsing does not add the missing alt.
            Assert.IsNull(img.Attributes["alt"]);
            XmlNode position = img.SelectSingleNode("x:decs/x:PositionDecoration", ns);
            Assert.AreEqual("4", position.Attributes["initialStartRow"].Value);
            Assert.AreEqual("41", position.Attributes["initialStartCol"].Value);
            Assert.AreEqual("57", position.Attributes["initialEndCol"].Value);
            // Self-closed tags and code blocks end at their '>', as tags closed by '>' do.
            Assert.AreEqual("60", written.SelectSingleNode("//asp:aspNetControl/x:decs/x:PositionDecoration/@initialEndCol", ns).Value);
            // "<%= DateTime.Now %>" is 19 characters, so the first code block ends at column 19.
            Assert.AreEqual("19", written.SelectSingleNode("//asp:aspNetInlineCodeBlock/x:decs/x:PositionDecoration/@initialEndCol", ns).Value);
            // The blocks come in page order: the <%= block is an expression, the <% block that
            // follows is statements.
            XmlNodeList code = written.SelectNodes("//asp:aspNetInlineCodeBlock/@kind", ns);
            Assert.AreEqual("expression", code[0].Value);
            Assert.AreEqual("statements", code[1].Value);
        }

        [TestMethod]
        public void TolerantParseRepairsShuffledTags()
        {
            // "<p><b><i>x</b></i></p>" is rebuilt as i inside b inside p, holding the text x.
            XmlDocument parsed = ParserTolerantFunctions.ParseASPToXml(ToStream("<p><b><i>x</b></i></p>"), "page.aspx", new MessagingManager());

            XmlNamespaceManager ns = Namespaces(parsed);
            Assert.AreEqual("x", parsed.SelectSingleNode("//x:p/x:b/x:i/x:LiteralTextNode/x:content", ns).InnerText);
        }

        [TestMethod]
        public void StrictParseReportsShuffledTags()
        {
            // The strict parser refuses the same shuffled tags with this exception instead of
            // repairing them.
            Assert.ThrowsExactly<PreprocessingRequiredException>(() =>
                ParserFunctions.ParseASPToXml("<p><b><i>x</b></i></p>", new MessagingManager()));
        }

        [TestMethod]
        public void ClosingTokenOfTheFirstBlockIsFound()
        {
            // "<div><p>a</p></div>" is 19 characters, so Pos 18 is the zero-based offset of its
            // last '>'; the second paragraph is not reached.
            ILocation end = ParserFunctions.FindClosingTokenVisitor("<div><p>a</p></div>\n<p>b</p>", -1, 0, new MessagingManager());

            Assert.AreEqual(18, end.Pos);
            Assert.AreEqual(1, end.Line);
        }

        [TestMethod]
        public void WorkflowActionsParseSourcesAndSelectedFragments()
        {
            IMemoryStorage storage = new MemoryStorage();
            MemoryStorageUtils.CreateContentItemWithPath("/Source/page.aspx", "<p>one</p>\n<div><b>two</b><br/></div>\n<b><i>x</b></i>\n", storage);
            MemoryStorageUtils.CreateContentItemWithPath("/Ranges/SelectedRanges.xml",
                "<SelectedFileFragments xmlns=\"urn:textranges.ais\"><Files><File Name=\"page.aspx\"><Selections><Selection>" +
                "<Range StartLine=\"2\" StartColumn=\"6\" EndLine=\"2\" EndColumn=\"21\" /><Parameters />" +
                "</Selection></Selections></File></Files></SelectedFileFragments>", storage);
            var state = new ExecutionState(storage, null, new MessagingManager(), null);
            var astGeneration = new AstGenerationAction();
            // The setter takes the option as the string "true".
            astGeneration.setTolerant("true");

            // Parses the source and stores the XML under /intermediate/input/page.aspx, which the
            // splitter reads after it.
            astGeneration.Execute(state, "/Source/page.aspx");
            new SelectionFragmentsSpliterAction().Execute(state, "/Ranges/SelectedRanges.xml");

            var whole = new XmlDocument();
            whole.LoadXml(MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(storage, "/intermediate/input/page.aspx").Content);
            XmlNamespaceManager ns = Namespaces(whole);
            Assert.IsNotNull(whole.SelectSingleNode("//x:b/x:i", ns));
            var fragment = new XmlDocument();
            // The fragment of the one selection is stored as page.aspx1.
            fragment.LoadXml(MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(storage, "/intermediate/selection/page.aspx1").Content);
            // Positions in the fragment are those of the whole page: row 2, column 6, not the
            // start of the fragment.
            XmlNode b = fragment.SelectSingleNode("//x:b/x:decs/x:PositionDecoration", Namespaces(fragment));
            Assert.AreEqual("2", b.Attributes["initialStartRow"].Value);
            Assert.AreEqual("6", b.Attributes["initialStartCol"].Value);
            XmlNode br = fragment.SelectSingleNode("//x:br/x:decs/x:PositionDecoration", Namespaces(fragment));
            Assert.AreEqual("2", br.Attributes["initialEndRow"].Value);
            // br ends at column 20, the last column inside the selection.
            Assert.AreEqual("20", br.Attributes["initialEndCol"].Value);
        }

        #region Error paths

        [TestMethod]
        public void TagLeftOpenIsReportedAtItsStartAndTheNextTagIsRead()
        {
            var log = new SessionLog();
            XmlDocument parsed = ParserFunctions.ParseASPToXml("<p>a</p>\n<div class=\"a\"\n<p>text</p></div>", NewMessagingManager(log));

            ILogEntry entry = new List<ILogEntry>(log.Entries)[0];
            Assert.AreEqual(2, entry.Line);
            Assert.AreEqual(1, entry.Column);
            StringAssert.Contains(entry.Message, "up to the next tag");
            XmlNamespaceManager ns = Namespaces(parsed);
            // The attributes read before the break are kept, and the following paragraph becomes a
            // child of the div.
            Assert.AreEqual("a", parsed.SelectSingleNode("//x:div/@class", ns).Value);
            Assert.AreEqual("text", parsed.SelectSingleNode("//x:div/x:p", ns).InnerText);
        }

        [TestMethod]
        public void QuoteLeftOpenRunsToTheEndAndIsReportedAtTheQuote()
        {
            var log = new SessionLog();
            // The quote after href= is never closed.
            XmlDocument parsed = ParserFunctions.ParseASPToXml("<p>x</p>\n<a href=\"foo>bar</a>\n", NewMessagingManager(log));

            ILogEntry entry = new List<ILogEntry>(log.Entries)[0];
            Assert.AreEqual(2, entry.Line);
            Assert.AreEqual(9, entry.Column);
            StringAssert.Contains(entry.Message, "quoted value is not closed");
            XmlNamespaceManager ns = Namespaces(parsed);
            // The value runs from the quote to the end of the input, newline included, so the a
            // element gets no text.
            Assert.AreEqual("\"foo>bar</a>\n", parsed.SelectSingleNode("//x:a/@href", ns).Value);
            Assert.IsNull(parsed.SelectSingleNode("//x:a/x:LiteralTextNode", ns));
        }

        [TestMethod]
        public void UnknownDirectiveKeepsItsAttributes()
        {
            // Foo is not a known directive.
            XmlDocument parsed = ParserFunctions.ParseASPToXml("<%@ Foo Bar=\"1\" %>", new MessagingManager());

            XmlNode directive = parsed.SelectSingleNode("//asp:UnknownDirective", Namespaces(parsed));
            // local-name() matches the attribute element without binding its namespace; only its
            // name attribute is checked.
            Assert.AreEqual("Bar", directive.SelectSingleNode("*/*[local-name()='unknownAttribute']/@name").Value);
        }

        [TestMethod]
        public void EmptyPageGivesAnEmptyContent()
        {
            // An empty page still gives the root element with its content element.
            XmlDocument parsed = ParserFunctions.ParseASPToXml("", new MessagingManager());

            // The content element has no children.
            Assert.AreEqual(0, parsed.SelectSingleNode("/asp:aspNetElement/asp:content", Namespaces(parsed)).ChildNodes.Count);
        }

        #endregion
    }
}
