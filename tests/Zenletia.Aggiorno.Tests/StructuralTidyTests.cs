using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zenletia.Aggiorno.Core.Common.GlobalState;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// Structural Tidy (StructurialTidyWorkflow) run as the registry joins it over pages in the
    /// memory storage: the containment repairs, then the page re-printed from the fragments of its
    /// original text (the pretty printers and the adapters).
    /// </summary>
    [TestClass]
    public class StructuralTidyTests
    {
        private const string Head =
            "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\n" +
            "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><title>t</title></head>\n<body>\n";
        private const string Tail = "\n</body>\n</html>\n";

        /// <summary>
        /// Runs the registered StructuralTidy over the pages given as name, text pairs, all in one
        /// run as for files selected together; returns the storage.
        /// </summary>
        private static IMemoryStorage Run(params string[] pages)
        {
            IMemoryStorage storage = new MemoryStorage();
            for (int i = 0; i < pages.Length; i += 2)
            {
                MemoryStorageUtils.CreateContentItemWithPath("/Source/" + pages[i], pages[i + 1], storage);
            }
            TestHelpers.Run(TestHelpers.LoadRegistry()["StructuralTidy"], storage, new Context("StructuralTidy", null), new MessagingManager());
            return storage;
        }

        private static string Read(IMemoryStorage storage, string path)
        {
            return ((IContentItem<string>)storage.RetrieveRequired(path)).Content;
        }

        /// <summary>
        /// The body of an XHTML page holding <paramref name="body"/>, tidied, with the line changes
        /// and indentation the printer puts around repaired tags left out.
        /// </summary>
        private static string Tidy(string body)
        {
            string output = Read(Run("page.aspx", Head + body + Tail), "/Output/page.aspx");
            StringAssert.StartsWith(output, Head);
            return Regex.Replace(output.Substring(Head.Length).Trim(), @"\s*\n\s*", "").Replace("</body></html>", "");
        }

        #region Job

        [TestMethod]
        public void StructuralTidyRepairsTheNestingOfEachPageAndLeavesACorrectPageAsItIs()
        {
            string page = "<html>\n<body>\n<p><div>x</div></p>\n<b><i>x</b></i>\n<ul>\n  <li>one\n  <li>two\n</ul>\n" +
                "<table>\n  <tr><td>a</td></tr>\n</table>\ntext</span>\n</body>\n</html>\n";
            string correctPage = Head.Replace("\n", "\r\n") + "\t<P CLASS=a>caf&eacute; <%= Now %></P>\r\n</body>\r\n</html>\r\n";
            string doctypeInHead = "<html>\n<head>\n<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\">\n<title>t</title>\n</head>\n<body><p>x</p></body>\n</html>\n";
            string headInFragment = "<div>\n<head><title>t</title></head>\n<p>x</p>\n</div>\n";

            IMemoryStorage storage = Run("page.aspx", page, "correct.aspx", correctPage, "doctype.aspx", doctypeInHead, "fragment.aspx", headInFragment);

            Assert.AreEqual(
                Head.Substring(0, Head.IndexOf('\n') + 1) +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head>\n   </head><body>\n" +
                "      <div><p>x\n         </p>\n      </div>\n      <b><i>x\n         </i>\n      </b>\n<ul>\n" +
                "  <li>one\n  \n         </li><li>two\n         </li></ul>\n" +
                "<table>\n  <tr><td>a</td></tr>\n</table>\ntext\n</body>\n</html>\n",
                Read(storage, "/Output/page.aspx"));
            // The preview shows the removed end tag where it was, and steps through every change.
            StringAssert.Contains(Read(storage, "/Output/FileChanges/page.aspx.Changes.Out"), "text</span>");
            ChangeType[] changes = NavigationTrackerType.Read(Read(storage, "/Output/FileChanges/page.aspx.nav.xml")).Changes;
            Assert.AreEqual(1, changes.Count(change => change.Category == "Delete"));
            Assert.AreEqual(2, changes.Count(change => change.Input.StartLine == 8 && change.Category == "Insert"));

            Assert.AreEqual(correctPage, Read(storage, "/Output/correct.aspx"));
            Assert.IsNull(NavigationTrackerType.Read(Read(storage, "/Output/FileChanges/correct.aspx.nav.xml")).Changes);

            // A doctype inside head gives way to the XHTML one before html; a head in a page
            // without html keeps its content.
            Assert.AreEqual(Head.Substring(0, Head.IndexOf('\n') + 1) + "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head>\n\n<title>t</title>\n</head>\n<body><p>x</p></body>\n</html>\n",
                Read(storage, "/Output/doctype.aspx"));
            StringAssert.Contains(Read(storage, "/Output/fragment.aspx"), "<title>t</title>");
        }

        #endregion

        #region Containment rules

        [TestMethod]
        public void UnclosedTagsAreClosedAfterTheirContent()
        {
            Assert.AreEqual("<div>open</div>", Tidy("<div>open"));
            Assert.AreEqual("<p>one</p><p>two</p>", Tidy("<p>one\n<p>two"));
        }

        [TestMethod]
        public void OrphanTagsAreRemovedOrGivenTheirContainer()
        {
            Assert.AreEqual("<ul><li>orphan</li></ul>", Tidy("<li>orphan</li>"));
            Assert.AreEqual("<ul><li>a</li><li>b</li></ul>", Tidy("<li>a<li>b"));
            Assert.AreEqual("<dl><dd><p>x</p></dd></dl>", Tidy("<dl><p>x</p></dl>"));
            // A list of terms becomes a definition list and keeps its attributes.
            Assert.AreEqual("<dl class=\"terms\"><dt>a</dt><dt>b</dt></dl>", Tidy("<ul class=\"terms\"><dt>a</dt><dt>b</dt></ul>"));
        }

        [TestMethod]
        public void InvalidContainmentIsTurnedInsideOutOrSplit()
        {
            Assert.AreEqual("<div><a href=\"#\">block</a></div>", Tidy("<a href=\"#\"><div>block</div></a>"));
            Assert.AreEqual("<b>bold</b><p><b>para</b></p>", Tidy("<b>bold <p>para</p></b>"));
            Assert.AreEqual("<p>x</p>", Tidy("<p><p>x</p></p>"));
        }

        [TestMethod]
        public void TableContentIsPutInRowsAndTables()
        {
            Assert.AreEqual("<table><tr><td>a</td></tr></table>", Tidy("<table>\n  <td>a</td>\n</table>"));
            Assert.AreEqual("<table><tr><td>a</td></tr></table>", Tidy("<tr><td>a</td></tr>"));
            Assert.AreEqual("<table><tr><td>a</td></tr></table>", Tidy("<table><tr></tr><tr><td>a</td></tr></table>"));
            Assert.AreEqual("<form><table><tr><td>a</td></tr></table></form>", Tidy("<table><form><tr><td>a</td></tr></form></table>"));
        }

        #endregion

        #region Printer

        [TestMethod]
        public void TextAroundARepairIsCopiedByteForByte()
        {
            string before = Head.Replace("\n", "\r\n") + "\t<p  CLASS=a ><b>one</b>";
            string after = " <em>two</em> caf&eacute;</p>\r\n\t<ul>\r\n\t\t<li>one\r\n\t";
            string rest = "</ul>\r\n\t<div class=\"note\"><%# Eval(\"a\") %></div>\r\n</body>\r\n</html>\r\n";

            IMemoryStorage storage = Run("page.aspx", before + "</span>" + after + rest);

            // The blank after the removed tag and the line break after the closed list stay.
            Assert.AreEqual(before + after + "\r\n         </li>" + rest, Read(storage, "/Output/page.aspx"));
            StringAssert.Contains(Read(storage, "/Output/FileChanges/page.aspx.Changes.Out"), "<b>one</b></span>" + after);
        }

        #endregion
    }
}
