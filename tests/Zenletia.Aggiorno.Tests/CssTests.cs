/*
 * Runs the style jobs end to end through the transformation registry, and checks the CSS parser,
 * pretty printer and querier directly. Each job test puts the page under /Source/ in an in-memory
 * storage, builds the editor's context from the page and a one-based selection, writes that
 * selection into storage, runs the registered transformation and reads the result from /Output/.
 * The parser tests go through ParseCss, which registers the CSS element readers and then builds
 * the object model from the XML that the parser produces. The querier test builds a context with
 * one line selected and asks the service provider for the declarations that apply to the selected
 * element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.CodeContext;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.CSS;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes.TransformationDetection;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The style jobs (Extract Style, Lines To Paragraphs, Lines To List), each run as the registry
    /// joins it over a page selected in the editor; the CSS parser, the CSS pretty printer and the
    /// CSS querier they rest on.
    /// </summary>
    [TestClass]
    public class CssTests
    {
        /// <summary>
        /// One file name serves the storage paths under /Source/ and /Output/ and the temporary
        /// path given to the context generator, so all three refer to the same page.
        /// </summary>
        private const string Page = "page.aspx";

        /// <summary>
        /// Loaded when the class is first used and shared by every Run call, which looks
        /// transformations up by id.
        /// </summary>
        private static readonly TransformationRegistry Registry = TestHelpers.LoadRegistry();

        /// <summary>
        /// Runs the registered transformation over the selection (one-based, end exclusive) of the
        /// page, with the context the editor command builds (the page's styles, ids and classes) and
        /// the default arguments changed by <paramref name="arguments"/>. Returns the storage.
        /// </summary>
        private static IMemoryStorage Run(string transformationId, string page, SessionLog log, int[] selection, params string[] arguments)
        {
            // The selection holds four one-based numbers: start line, start column, end line and
            // end column.
            IMemoryStorage storage = new MemoryStorage();
            // The transformation reads the page from /Source/; Content later reads the result from
            // /Output/ under the same file name.
            MemoryStorageUtils.CreateContentItemWithPath("/Source/" + Page, page, storage);
            MessagingManager messagingManager = new MessagingManager();
            // The caller's log observes the manager's logger, so a test can look for what the run
            // reported, such as a style block that would not parse.
            messagingManager.Logger.RegisterObserver(log);
            IContext context = new StyleInformationContextGenerator(Path.Combine(Path.GetTempPath(), Page), page, selection[0] - 1, selection[1] - 1, selection[2] - 1)
                .GenerateContext(transformationId, null, null, string.Empty, messagingManager);
            TestHelpers.WriteSelection(storage, Page, selection);
            // In these tests the arguments come as name, value pairs, such as "GenerateStyle",
            // "True".
            TestHelpers.Run(Registry[transformationId], storage, context, messagingManager, arguments);
            return storage;
        }

        private static string Content(IMemoryStorage storage, string path)
        {
            // The cast throws if the stored item does not hold string content.
            return ((IContentItem<string>)storage.RetrieveRequired(path)).Content;
        }

        private static Css ParseCss(string css)
        {
            // The readers are registered on every call, before ReadFrom turns the parser's XML
            // root into Css objects, so no test depends on an earlier one having registered them.
            Zenletia.Aggiorno.CSS.ReadCodeReg.RegisterElements();
            return (Css)Css.ReadFrom(CSSParser.CSSParserFunctions.ParseCSStoXmlDocument(css).DocumentElement);
        }

        /// <summary>
        /// The site context of the page with the element on the one-based line selected.
        /// </summary>
        private static IContext PageContext(string page, int line)
        {
            // Start and end both sit at column 0 of the zero-based line, so PageContext(page, 2)
            // selects the element that starts on the page's second line.
            return new StyleInformationContextGenerator(Path.Combine(Path.GetTempPath(), Page), page, line - 1, 0, line - 1)
                .GenerateContext("css", null, null, string.Empty, new MessagingManager());
        }

        #region Jobs

        [TestMethod]
        public void ExtractStyleReplacesInlineStyleAndPresentationalAttributesWithClasses()
        {
            // The head already has .warn and .pic. The body lines use an inline style, a
            // presentational align, an img with an existing class and a border attribute, and a
            // single-quoted attribute that contains double quotes.
            string page =
                "<html>\n" +
                "<head><style type=\"text/css\">.warn { color: red; } .pic { float: left; }</style></head>\n" +
                "<body>\n" +
                "<div style=\"color: red\">a</div>\n" +
                "<p align=\"center\" style=\"font-weight: bold\">b</p>\n" +
                "<img src=\"a.png\" class=\"pic\" style=\"float: none\" border=\"2\"><span title='Say \"hi\"' style=\"color: blue\">c</span>\n" +
                "</body>\n" +
                "</html>\n";

            IMemoryStorage storage = Run("ExtractStyle", page, new SessionLog(), new[] { 4, 1, 6, 120 });

            // The div's color: red matches .warn, so that class is reused and no rule is added.
            // align becomes text-align and border="2" becomes border-style and border-width. The
            // new class is added after the img's existing pic, and the img becomes self-closing.
            // New rules follow the existing ones in the same block, numbered 0001 to 0003 in
            // document order.
            Assert.AreEqual(
                "<html>\n" +
                "<head><style type=\"text/css\">.warn { color: red; } .pic { float: left; }.extractedstyle0001 {\n" +
                "font-weight: bold;\n" +
                "text-align: center;\n" +
                "}\n" +
                ".extractedstyle0002 {\n" +
                "float: none;\n" +
                "border-style: solid;\n" +
                "border-width: 2px;\n" +
                "}\n" +
                ".extractedstyle0003 {\n" +
                "color: blue;\n" +
                "}\n" +
                "\n" +
                "</style></head>\n" +
                "<body>\n" +
                "<div class=\"warn\">a</div>\n" +
                "<p class=\"extractedstyle0001\">b</p>\n" +
                "<img src=\"a.png\" class=\"pic extractedstyle0002\" /><span title='Say \"hi\"' class=\"extractedstyle0003\">c</span>\n" +
                "</body>\n" +
                "</html>\n", Content(storage, "/Output/" + Page).Replace("\r\n", "\n"));
        }

        [TestMethod]
        public void LinesToParagraphEnclosesEachLineInAParagraphWithAGeneratedClass()
        {
            string page = "<html>\n<head></head>\n<body>\none<br>two<br>three\n</body>\n</html>\n";

            IMemoryStorage storage = Run("LinesToParagraph", page, new SessionLog(), new[] { 4, 1, 4, 20 }, "GenerateStyle", "True");

            string output = Content(storage, "/Output/" + Page).Replace("\r\n", "\n");
            // The empty head gets a new style block holding the generated rule.
            StringAssert.Contains(output, "<style type=\"text/css\">\n.apstyle0001 {\ntext-indent: 0em;\nmargin-top: 0em;\nmargin-bottom: 0em}\n");
            // Every line shares the one generated class, and the br elements are gone.
            StringAssert.Contains(output, "<body>\n<p class=\"apstyle0001\">one</p><p class=\"apstyle0001\">two</p><p class=\"apstyle0001\">three</p>\n</body>");
        }

        [TestMethod]
        public void LinesToListEnclosesTheLinesInAList()
        {
            string page = "<html>\n<body>\none<br>two<br>three\n</body>\n</html>\n";

            IMemoryStorage storage = Run("LinesToList", page, new SessionLog(), new[] { 3, 1, 3, 20 });

            // Each br marks the end of an item, and the ul takes the place of the selected text on
            // the same line.
            Assert.AreEqual("<html>\n<body>\n<ul><li>one</li><li>two</li><li>three</li></ul>\n</body>\n</html>\n", Content(storage, "/Output/" + Page));
            // A selection from the start of indented lines.
            storage = Run("LinesToList", "<html>\n<body>\n  * a\n  * b\n</body>\n</html>\n", new SessionLog(), new[] { 3, 1, 4, 6 });
            // With newline-separated lines, each line keeps its indentation outside its li, the "*
            // " text stays as typed, and the ul opens on the first line and closes on the last.
            Assert.AreEqual("<html>\n<body>\n  <ul><li>* a</li>\n  <li>* b</li></ul>\n</body>\n</html>\n", Content(storage, "/Output/" + Page));
        }

        [TestMethod]
        public void AMalformedStyleBlockIsReportedAndTheStyleStillExtracted()
        {
            string page =
                "<html>\n" +
                "<head><style type=\"text/css\">.a { color: red }</head>\n" +
                "<body>\n" +
                "<div style=\"color: red\">a</div>\n" +
                "</body>\n" +
                "</html>\n";
            SessionLog log = new SessionLog();

            IMemoryStorage storage = Run("ExtractStyle", page, log, new[] { 4, 1, 4, 32 });

            Assert.IsTrue(log.Entries.Any(entry => entry.Message.Contains("style block could not be parsed") && entry.Line == 2));
            // The unreadable block is not matched against, so the inline style gets a new class,
            // numbered 0001, instead of .a.
            StringAssert.Contains(Content(storage, "/Output/" + Page), "<div class=\"extractedstyle0001\">a</div>");
        }

        [TestMethod]
        public void CssPrettyPrinterPrintsTheParsedStylesheetAsCssText()
        {
            // A single line with no line breaks that holds an @import with a medium, a nested
            // @media, child and descendant combinators, a pseudo-class, a negative length and
            // !important.
            string css = "@import url(\"a.css\") print;@media screen{div>p.x,#y:hover{color:red;margin:0 -1px!important}}";
            IMemoryStorage storage = new MemoryStorage();
            // The printer's input is the parser's XML, not CSS text.
            MemoryStorageUtils.CreateContentItemWithPath("/intermediate/css/site.css", CSSParser.CSSParserFunctions.ParseCSStoXmlDocument(css).OuterXml, storage);

            // Given the intermediate path, the printer writes its text to /Output/ under the same
            // file name.
            new CSSPrettyPrinterAdapter().Execute(new ExecutionState(storage, null, new MessagingManager(), null), "/intermediate/css/site.css");

            string printed = Content(storage, "/Output/site.css");
            // Top-level rules are followed by a blank line, each nesting level is indented four
            // spaces, and spaces are added around ">", after commas and before !important.
            Assert.AreEqual(
                "@import url(\"a.css\") print;\n" +
                "\n" +
                "@media screen {\n" +
                "\n" +
                "    div > p.x, #y:hover {\n" +
                "        color: red;\n" +
                "        margin: 0 -1px !important;\n" +
                "    }\n" +
                "}\n", printed);
            // Parsing the printed text gives a model equal to the one parsed from the original, so
            // printing loses nothing the parser keeps.
            Assert.AreEqual(ParseCss(css), ParseCss(printed));
        }

        /// <summary>
        /// A class of the stylesheet the page links, read from beside the page, is reused; nothing
        /// is inserted.
        /// </summary>
        [TestMethod]
        public void ExtractStyleReusesAClassOfTheLinkedStylesheet()
        {
            // The context generator is given a page path in the temporary folder, and the link's
            // href is relative to the page, so the stylesheet goes beside it there.
            string stylesheet = Path.Combine(Path.GetTempPath(), "CssTests.linked.css");
            File.WriteAllText(stylesheet, "@media print { .p { color: red } }\n.site { font-weight: bold; color: red }\n");
            string page = "<html>\n<head><link rel=\"stylesheet\" href=\"CssTests.linked.css\" /></head>\n<body>\n<div style=\"color:red;font-weight:bold\">a</div>\n</body>\n</html>\n";
            try
            {
                IMemoryStorage storage = Run("ExtractStyle", page, new SessionLog(), new[] { 4, 1, 4, 48 });

                // Only the style attribute changes, to class="site". The inline order (color, then
                // font-weight) differs from the rule's order, so the match does not depend on
                // declaration order. The color-only rule inside @media print is not chosen.
                Assert.AreEqual(page.Replace(" style=\"color:red;font-weight:bold\"", " class=\"site\""), Content(storage, "/Output/" + Page));
            }
            finally
            {
                // The stylesheet is deleted in finally, so a failed assertion still removes it.
                File.Delete(stylesheet);
            }
        }

        #endregion

        #region CSS parser

        [TestMethod]
        public void ParserWritesSelectorsWithCombinatorsIdsClassesAttributesAndPseudoClasses()
        {
            Css css = ParseCss("div#main > p.note + a:hover, ul li[type=\"disc\"]:nth-child(2n+1) { color: red }");

            // One Selector per comma-separated group.
            IList<Selector> selectors = ((Ruleset)css.StylesheetContent[0]).Selectors;
            Assert.AreEqual(2, selectors.Count);
            IList<SimpleSelector> first = selectors[0].SimpleSelector;
            // Each simple selector carries the combinator that comes before it, so the first one
            // has null.
            CollectionAssert.AreEqual(new[] { null, ">", "+" }, first.Select(simple => simple.Combinator).ToArray());
            // The compound "div#main" is held as two content items, the tag and "#main", each read
            // through ElementName.
            CollectionAssert.AreEqual(new[] { "div", "#main" }, first[0].SimpleSelectorContent.Select(content => content.ElementName).ToArray());
            Assert.AreEqual("note", ((Class)first[1].SimpleSelectorContent[1].SimplSelectType[0]).Ident);
            Assert.AreEqual("hover", ((PseudoName)((Pseudo)first[2].SimpleSelectorContent[1].SimplSelectType[0]).PseudoType).Ident);
            IList<SimpleSelector> second = selectors[1].SimpleSelector;
            // The descendant combinator is stored as a single space.
            Assert.AreEqual(" ", second[1].Combinator);
            Attrib attrib = (Attrib)second[1].SimpleSelectorContent[1].SimplSelectType[0];
            Assert.AreEqual("type", attrib.Ident);
            Assert.AreEqual("=", attrib.AttribExtended.Command);
            // The attribute value keeps its quotes.
            Assert.AreEqual("\"disc\"", attrib.AttribExtended.Value);
            PseudoFunction function = (PseudoFunction)((Pseudo)second[1].SimpleSelectorContent[2].SimplSelectType[0]).PseudoType;
            Assert.AreEqual("nth-child", function.Ident);
            // The function's argument is kept as raw text and is not split into parts.
            Assert.AreEqual("2n+1", function.FunctionString);
        }

        [TestMethod]
        public void ParserWritesDeclarationsImportsMediaAndInlineCode()
        {
            Css css = ParseCss(
                "@import 'base.css' screen, print;\n" +
                "/* a comment */\n" +
                "@media print { .x { margin: 0 -1px !important } }\n" +
                ".y { <%= ExtraStyle %>; font: 12px/1.5 \"A B\", serif; color: rgb(1, 2, 3) }");

            // The comment does not count, which leaves the import, the media block and the
            // ruleset.
            Assert.AreEqual(3, css.StylesheetContent.Count);
            Import import = (Import)css.StylesheetContent[0];
            // The quoted file name keeps its quotes and is typed "string".
            Assert.AreEqual("'base.css'", import.ImportString);
            Assert.AreEqual("string", import.ImportStringType);
            CollectionAssert.AreEqual(new[] { "screen", "print" }, import.Medium.Select(medium => medium.Ident).ToArray());
            Media media = (Media)css.StylesheetContent[1];
            Declaration margin = media.Rulesets[0].Declarations[0];
            Assert.AreEqual("!important", margin.Prio.ImportantSym);
            // In "0 -1px" the second term holds the minus sign apart from the number and the unit.
            TermNumericType minusOne = (TermNumericType)margin.Expr.Term[1].TermType;
            Assert.AreEqual("-", minusOne.UnaryOperator);
            Assert.AreEqual("px", minusOne.TermNumericUnit);
            IList<Declaration> declarations = ((Ruleset)css.StylesheetContent[2]).Declarations;
            // Inline server code in a declaration list becomes a declaration with this reserved
            // property name, and the code itself is its string term.
            Assert.AreEqual("@@@AISInlineCodeCSSDeclaration", declarations[0].Property.Ident);
            Assert.AreEqual("<%= ExtraStyle %>", ((TermStringType)declarations[0].Expr.Term[0].TermType).TermStringValue);
            // An operator is stored on the term after it. For "12px/1.5 "A B", serif" that gives
            // null, "/", null for the space, and ",".
            CollectionAssert.AreEqual(new[] { null, "/", null, "," }, declarations[1].Expr.Term.Select(term => term.Operator).ToArray());
            // rgb(1, 2, 3) is read as a Function term named after the function.
            Assert.AreEqual("rgb", ((Function)declarations[2].Expr.Term[0].TermType).FunctionString);
        }

        /// <summary>
        /// Text the grammar cannot read throws FatalError, which the page's @import check catches.
        /// </summary>
        [TestMethod]
        public void MalformedCssThrowsFatalError()
        {
            // The six inputs are a missing value, a missing colon, an unterminated string, an
            // unclosed block, an unclosed comment and a selector that starts with a combinator.
            foreach (string css in new[] { ".a { color: }", ".a { color red }", "p { font: \"abc }", ".a { color: red", "/* open", "> p { }" })
            {
                // ThrowsExactly fails on any other exception type, even a derived one; the input
                // is passed as the message so a failure names it.
                Assert.ThrowsExactly<CssParser.FatalError>(() => CSSParser.CSSParserFunctions.ParseCSStoXmlDocument(css), css);
            }
        }

        #endregion

        #region CSS querier

        /// <summary>
        /// The inline style comes first, then the rules from the most specific: the id wins over
        /// the tag with a class, the class and the tag.
        /// </summary>
        [TestMethod]
        public void ApplicableDeclarationsAreRankedBySpecificity()
        {
            // The p matches four rules, three of them setting color, and it also has an inline
            // style.
            string page =
                "<html><head><style type=\"text/css\">p { color: blue; margin: 0 } .note { color: green } p.note { color: black } #x { color: red }</style></head><body>\n" +
                "<p id=\"x\" class=\"note\" style=\"font-weight: bold\">a</p>\n" +
                "</body></html>\n";
            IContext context = PageContext(page, 2);

            List<Declaration> declarations = new AggiornoServiceProvider(context).GetCSSQuerier().GetDirectlyApplicableStyleAttributes(context.SelectedElementNode);

            // Each property appears once. The inline font-weight comes first, then the color that
            // won, then the margin that only the p rule sets.
            CollectionAssert.AreEqual(new[] { "font-weight", "color", "margin" }, declarations.Select(declaration => declaration.Property.Ident).ToArray());
            // The winning color is red, from #x.
            Assert.AreEqual("red", ((TermStringType)declarations[1].Expr.Term[0].TermType).TermStringValue);
        }

        #endregion
    }
}
