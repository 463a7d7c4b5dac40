/*
 * Tests the page transformations end to end, then the pieces they are built on. Each job test
 * stores a page under /Source in a fresh memory storage and may write a selection. It then runs
 * the transformation that the shared registry holds for an id, passing option name and value pairs
 * as arguments, and compares /Output/page.aspx with the expected text; some tests also search the
 * session log. The rule tests call the entity tidies, the HTML-attribute-to-CSS mapper and the
 * text change XML round trip directly, without a run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zenletia.Aggiorno.Core.Common.GlobalState;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.UI.Graphics.Classes.TransformationDetection;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The page transformations (Tidy Html, Selection Syntax Tidy, Fix Deprecated
    /// Html Elements, IE8 Compatibility Tag, Web Slice), each run as the registry joins it over a
    /// page in the memory storage; then the rules they rest on.
    /// </summary>
    [TestClass]
    public class PageTransformationTests
    {
        /// <summary>
        /// Used for both the /Source and /Output paths and for the selection's file name, so the
        /// stored page, the selection and the result stay on the same item.
        /// </summary>
        private const string Page = "page.aspx";
        /// <summary>
        /// The doctype that the syntax tidy and the deprecated-element job are expected to write;
        /// the asserts compare it character for character.
        /// </summary>
        private const string XhtmlDoctype = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">";

        /// <summary>
        /// Loaded once and shared by every test; Run looks transformations up in it by id, such as
        /// "FixHtmlSyntaxElements".
        /// </summary>
        private static readonly TransformationRegistry Registry = TestHelpers.LoadRegistry();

        /// <summary>
        /// Runs the registered transformation over the page with its default arguments, changed by
        /// <paramref name="arguments"/>; a selection (one-based, end exclusive) is written to
        /// /Ranges as the editor command does. Returns /Output/page.aspx; the messages of the run go
        /// to <paramref name="log"/>.
        /// </summary>
        private static string Run(string transformationId, string page, SessionLog log, int[] selection, params string[] arguments)
        {
            // A new storage for each call, so one run never sees another's source or output.
            IMemoryStorage storage = new MemoryStorage();
            MemoryStorageUtils.CreateContentItemWithPath("/Source/" + Page, page, storage);
            // Without a selection nothing is written under /Ranges; only the selection and web
            // slice tests pass one.
            if (selection != null)
            {
                TestHelpers.WriteSelection(storage, Page, selection);
            }
            // The log is registered as an observer before the run starts, so every message raised
            // during the run reaches the caller's SessionLog.
            MessagingManager messagingManager = new MessagingManager();
            messagingManager.Logger.RegisterObserver(log);
            // The arguments alternate option name and value, e.g. "MetaTag", "IE_Edge"; options
            // not named keep their defaults.
            TestHelpers.Run(Registry[transformationId], storage, new Context(transformationId, null), messagingManager, arguments);
            // RetrieveRequired makes the test depend on the run having written the output item;
            // its string content is the transformed page.
            return ((IContentItem<string>)storage.RetrieveRequired("/Output/" + Page)).Content;
        }

        /// <summary>
        /// Shorthand for runs with no selection whose log is not examined.
        /// </summary>
        private static string Run(string transformationId, string page, params string[] arguments)
        {
            return Run(transformationId, page, new SessionLog(), null, arguments);
        }

        #region Jobs

        [TestMethod]
        public void TidyHtmlFixesTheSyntaxOfAnHtml4Page()
        {
            // An HTML 4 page with upper-case tags, unquoted values, a bare attribute, the
            // non-ASCII é, entities missing their semicolon, a duplicated class (CLASS and class)
            // and a duplicated alt.
            string page =
                "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\r\n" +
                "<HTML>\r\n" +
                "<BODY BGCOLOR=white>\r\n" +
                "<P>Caf\u00e9 &amp\r\nBar &copy</P>\r\n" +
                "<P CLASS=\"a\" class=\"b\">Fish&chips &AMP;</P>\r\n" +
                "<INPUT type=checkbox disabled>\r\n" +
                "<IMG src=\"a.gif\" width=100 alt=\"a\" alt=\"b\">\r\n" +
                "</BODY>\r\n" +
                "</HTML>\r\n";

            string output = Run("FixHtmlSyntaxElements", page);

            // Traced: the doctype becomes XHTML and html gains xmlns; tag names go lower case;
            // values are quoted; disabled becomes disabled="disabled"; é becomes &eacute;; &amp
            // gains its semicolon but &copy before </P> stays as written; the second of each
            // duplicate is dropped, leaving a space before '>'. "&chips" and "&AMP;" are escaped
            // as &amp;, so the upper-case form is not taken as an entity.
            Assert.AreEqual(
                XhtmlDoctype + "\r\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n" +
                "<body bgcolor=\"white\">\r\n" +
                "<p>Caf&eacute; &amp;\r\nBar &copy</p>\r\n" +
                "<p class=\"a\" >Fish&amp;chips &amp;AMP;</p>\r\n" +
                "<input type=\"checkbox\" disabled=\"disabled\">\r\n" +
                "<img src=\"a.gif\" width=\"100\" alt=\"a\" >\r\n" +
                "</body>\r\n" +
                "</html>\r\n", output);
        }

        [TestMethod]
        public void TidyHtmlLeavesOutEachFixWhoseOptionIsOff()
        {
            // Upper-case tags, a bare disabled, unquoted values, the pair value and Value, and é,
            // on LF line ends.
            string page = "<HTML>\n<BODY>\n<INPUT disabled value=a Value=b>Caf\u00e9</BODY>\n</HTML>\n";

            // Five options are off; FixNotQuotedAttributes and FixAttributeNames keep their
            // defaults.
            string output = Run("FixHtmlSyntaxElements", page,
                "AddXhtmlDoctype", "False", "FixUpCaseTagNames", "False", "FixAttributesWithoutValue", "False",
                "FixSpecialCharacters", "None", "FixDuplicateAttributes", "False");

            // Only the two options left on show: value=a and Value=b become value="a" and
            // value="b", and the pair stays because duplicates are left alone; tag names, the bare
            // disabled and é are kept.
            Assert.AreEqual("<HTML>\n<BODY>\n<INPUT disabled value=\"a\" value=\"b\">Caf\u00e9</BODY>\n</HTML>\n", output);
        }

        [TestMethod]
        public void SelectionSyntaxTidyWritesTheSelectedSpecialCharactersAsNumberedEntities()
        {
            string page = "<html>\n<body>\n<p>Caf\u00e9</p><p>Caf\u00e9</p>\n</body>\n</html>\n";

            string output = Run("SelectionSyntaxTidy", page, new SessionLog(), new[] { 3, 1, 3, 12 },
                "FixSpecialCharacters", "NumberedEntities");

            // Only the selected é becomes &#233;; the second paragraph is untouched.
            Assert.AreEqual("<html>\n<body>\n<p>Caf&#233;</p><p>Caf\u00e9</p>\n</body>\n</html>\n", output);
        }

        [TestMethod]
        public void FixDeprecatedHtmlElementsTurnsFontCenterAndTheAttributesOfBodyImgAndTablesIntoCss()
        {
            // Deprecated markup: body colour and link attributes, center, font, img align and
            // border, and table and cell attributes, one cell already having a two-line style.
            string page =
                "<html>\n" +
                "<body bgcolor=\"yellow\" link=\"blue\">\n" +
                "<center>Title</center>\n" +
                "<font color=\"red\" size=\"2\">text</font>\n" +
                "<img src=\"a.png\" align=\"left\" border=\"2\" alt=\"a\">\n" +
                "<table height=\"50\" background=\"bg.gif\"><tr><td bgcolor=\"yellow\" width=\"50\">x</td><td bgcolor=\"yellow\" style=\"color: blue;\n  font-weight: bold\">y</td></tr></table>\n" +
                "</body>\n" +
                "</html>\n";
            SessionLog log = new SessionLog();

            // A log is passed because the test also checks a warning.
            string output = Run("FixDeprecatedHtmlElements", page, log, null);

            // Traced: each mapped attribute moves into a style placed first in the tag, and each
            // removed attribute leaves its space behind. center becomes a div with text-align;
            // font becomes a span, size 2 giving small; link has no mapping and stays. The second
            // cell's existing style is appended after the new declaration, keeping its line break.
            Assert.AreEqual(
                XhtmlDoctype + "\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n" +
                "<body style=\"background-color: yellow\"  link=\"blue\">\n" +
                "<div style=\"text-align:center\">Title</div>\n" +
                "<span style=\"color: red;font-size: small\">text</span>\n" +
                "<img style=\"border-width: 2px;border-style: solid;float: left\" src=\"a.png\"   alt=\"a\">\n" +
                "<table style=\"background-image: url('bg.gif');height: 50px\"  ><tr><td style=\"width: 50px;background-color: yellow\"  >x</td><td  style=\"background-color: yellow;color: blue;\n  font-weight: bold\">y</td></tr></table>\n" +
                "</body>\n" +
                "</html>\n", output);
            Assert.IsTrue(log.Entries.Any(entry => entry.Message.Contains("\"link\"") && entry.Line == 2));
        }

        [TestMethod]
        public void IE8CompatibilityTagIsAddedAfterTheHeadTag()
        {
            string page = "<html>\n<head><title>t</title></head>\n<body></body>\n</html>\n";

            // Inserted immediately after the head tag and before title, written self-closed.
            string output = Run("IE8CompatibilityTag", page, "MetaTag", "IE_Edge");

            Assert.AreEqual("<html>\n<head><meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\" /><title>t</title></head>\n<body></body>\n</html>\n", output);
        }

        [TestMethod]
        public void WebSliceMarksTheSelectedBlock()
        {
            string page = "<html>\n<body>\n<div>News</div>\n</body>\n</html>\n";

            string output = Run("WebSlices", page, new SessionLog(), new[] { 3, 1, 3, 17 },
                "WebSliceId", "news", "WebSliceTitle", "Latest news");

            Assert.AreEqual("<html>\n<body>\n<div class=\"hslice\" id=\"news\"><span class=\"entry-title\">Latest news</span>News</div>\n</body>\n</html>\n", output);
            // A class that only contains the name is another class.
            output = Run("WebSlices", page.Replace("<div>", "<div class=\"nohslice\">"), new SessionLog(), new[] { 3, 1, 3, 34 },
                "WebSliceId", "news", "WebSliceTitle", "Latest news");
            StringAssert.Contains(output, "<div class=\"hslice nohslice\" id=\"news\">");
        }

        #endregion

        #region Rules

        /// <summary>
        /// The meta tag is replaced when its value differs, left alone when it is already there,
        /// and every one of them is removed on Remove_Tag.
        /// </summary>
        [TestMethod]
        public void IE8CompatibilityTagIsChangedKeptOrRemoved()
        {
            // A meta tag with IE=7, closed by a plain '>'.
            string page = "<html>\n<head><meta http-equiv=\"X-UA-Compatible\" content=\"IE=7\"></head>\n<body></body>\n</html>\n";

            // A different value replaces content, and the tag is rewritten self-closed.
            Assert.AreEqual(page.Replace("content=\"IE=7\">", "content=\"IE=edge\" />"), Run("IE8CompatibilityTag", page, "MetaTag", "IE_Edge"));
            // The same value leaves the page unchanged, even its non-self-closed form.
            Assert.AreEqual(page, Run("IE8CompatibilityTag", page, "MetaTag", "IE_7"));
            // Remove_Tag takes the tag out and leaves an empty head.
            Assert.AreEqual("<html>\n<head></head>\n<body></body>\n</html>\n", Run("IE8CompatibilityTag", page, "MetaTag", "Remove_Tag"));
        }

        /// <summary>
        /// An HTML 4 doctype is replaced, the XHTML one kept, a missing one put before the html
        /// tag; without an html tag the user is told it could not be added.
        /// </summary>
        [TestMethod]
        public void TidyHtmlChoosesTheXhtmlTransitionalDoctype()
        {
            // Every other option is turned off so that only the doctype handling can change the
            // page.
            string[] otherOptionsOff = { "FixMalformedEntities", "False", "FixUpCaseTagNames", "False", "FixNotQuotedAttributes", "False",
                "FixSpecialCharacters", "None", "FixAttributeNames", "False", "FixAttributesWithoutValue", "False", "FixDuplicateAttributes", "False" };
            string xhtmlPage = XhtmlDoctype + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\"><body></body></html>";
            SessionLog log = new SessionLog();

            // A short html doctype counts as not XHTML and is replaced; html also gains the xmlns
            // attribute.
            Assert.AreEqual(xhtmlPage, Run("FixHtmlSyntaxElements", "<!DOCTYPE html>\n<html><body></body></html>", otherOptionsOff));
            // A page that already has the XHTML doctype and xmlns comes back unchanged.
            Assert.AreEqual(xhtmlPage, Run("FixHtmlSyntaxElements", xhtmlPage, otherOptionsOff));
            // A missing doctype is put before html, followed by CR LF; the Replace turns that into
            // LF to compare with the expected page.
            Assert.AreEqual(xhtmlPage, Run("FixHtmlSyntaxElements", "<html><body></body></html>", otherOptionsOff).Replace("\r\n", "\n"));
            // Without an html tag the page comes back as it was and only the log tells the user.
            Assert.AreEqual("<p>text</p>", Run("FixHtmlSyntaxElements", "<p>text</p>", log, null, otherOptionsOff));
            Assert.IsTrue(log.Entries.Any(entry => entry.Message.Contains("could not be added")));
        }

        /// <summary>
        /// Only known entities lacking their semicolon are completed; special characters become
        /// named or numbered entities, and an ampersand that starts an entity is kept.
        /// </summary>
        [TestMethod]
        public void EntityFixesCompleteMalformedEntitiesAndEncodeSpecialCharacters()
        {
            // "&amp" and "&eacute" gain their semicolon, the numeric "&#169" does too, and the
            // already complete "&amp;" is left.
            Assert.AreEqual("&amp; &eacute; &#169; &amp;", new MalformedEntitiesTextTidy().apply("&amp &eacute &#169 &amp;"));
            // "&foo" is not a known entity and "&copy;" is complete, so the tidy finds nothing to
            // do.
            Assert.IsFalse(new MalformedEntitiesTextTidy().applies("&foo &copy;"));
            // é becomes &eacute; and a lone & becomes &amp;, while the ampersand opening &lt; is
            // kept.
            Assert.AreEqual("caf&eacute; &amp; &lt;", new SpecialCharsToNamedEntitiesTextTidy().apply("caf\u00e9 & &lt;"));
            // The numbered form gives é as &#233; and & as &#38;, and again keeps the ampersand of
            // &nbsp;.
            Assert.AreEqual("caf&#233; &#38; &nbsp;", new SpecialCharsToNumberedEntitiesTextTidy().apply("caf\u00e9 & &nbsp;"));
        }

        /// <summary>
        /// The first map whose conditions hold gives the CSS: tag and value conditions, custom
        /// constraints with their formatters, and a constraint's warning when none holds.
        /// </summary>
        [TestMethod]
        public void AttributeMapperAppliesTheFirstMapWhoseConditionsHold()
        {
            // The full set of maps; each Map call gives a result with its CSS declarations, a
            // success flag and any warnings.
            IHtmlStyleAttributesToCssMapper mapper = HtmlStyleAttributesMapper.CreateMapperSet();

            // The same attribute gives different CSS by tag: align is float on img and text-align
            // on div.
            Assert.AreEqual("float: left", mapper.Map("align", "img", "left").CssAttributes.Single().ToString());
            Assert.AreEqual("text-align: center", mapper.Map("align", "div", "center").CssAttributes.Single().ToString());
            // A bare number gets px, while a percentage is kept as it is.
            Assert.AreEqual("width: 100px", mapper.Map("width", "td", "100").CssAttributes.Single().ToString());
            Assert.AreEqual("width: 50%", mapper.Map("width", "table", "50%").CssAttributes.Single().ToString());
            // The background value is wrapped in url('...').
            Assert.AreEqual("background-image: url('a.gif')", mapper.Map("background", "body", "a.gif").CssAttributes.Single().ToString());
            // Font size 1 gives x-small; the deprecated-element job shows size 2 giving small.
            Assert.AreEqual("font-size: x-small", mapper.Map("size", "font", "1").CssAttributes.Single().ToString());
            // align on a span meets no map's conditions, so the result fails.
            Assert.IsFalse(mapper.Map("align", "span", "left").Succeeded);
            Assert.IsFalse(mapper.Map("bgcolor", "td", "@@@@AISNullValue").Succeeded);
            // link on body has no map, which is why the deprecated-element job keeps it and logs a
            // warning.
            Assert.IsFalse(mapper.Map("link", "body", "blue").Succeeded);

            // A width of "2*" fails, and the constraint's warning is returned under its key.
            MapResult asterisk = mapper.Map("width", "col", "2*");
            Assert.IsFalse(asterisk.Succeeded);
            Assert.IsTrue(asterisk.Warnings.ContainsKey("SpecialAsteriskValueNotMapped"));
        }

        /// <summary>
        /// Inserted and replacing text keeps whitespace-only content and carriage returns through
        /// the stored XML, as the printer reads it back.
        /// </summary>
        [TestMethod]
        public void TextChangeContentSurvivesTheStoredXml()
        {
            // Called before ReadFrom below, which rebuilds the change set from the XML element.
            Zenletia.Aggiorno.TextChanges.ReadCodeReg.RegisterElements();
            // One insert whose content is whitespace only and one replace whose content holds CR
            // LF, the two cases that plain XML text would not keep as written.
            TextChangeSet set = new TextChangeSet(Page, Page, new List<AbstractTextChange> {
                new InsertChange(1, 1, "\r\n  "), new ReplaceChange(2, 1, 2, 3, "a\r\nb") });
            StringWriter text = new StringWriter();
            // Disposing the writer flushes it, so the StringWriter holds the whole document before
            // it is loaded.
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                set.WriteTo(writer);
            }
            // Loading through XmlDocument turns CR LF in text into LF, so the asserts below pass
            // only if the written form protects both contents from that.
            XmlDocument document = new XmlDocument();
            document.LoadXml(text.ToString());

            TextChangeSet read = (TextChangeSet)TextChangeSet.ReadFrom(document.DocumentElement);

            Assert.AreEqual("\r\n  ", ((InsertChange)read.Changes[0]).Content);
            Assert.AreEqual("a\r\nb", ((ReplaceChange)read.Changes[1]).Content);
        }

        #endregion
    }
}
