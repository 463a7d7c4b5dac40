/*
 * Runs the package's commands against a real page file in a new temporary folder for each test.
 * CreatePage writes the page and points the application data folder into that temporary folder.
 * DeletePage restores the folder setting and deletes the temporary folder, so options saved by
 * EditOptions do not carry over to other tests. Each package gets an IDEServiceProvider over the
 * folder, the selected files and a TextEditor with a selection, and an AnsweringUIService as its
 * interaction service, whose answer function sets each dialog's result. The tests check what was
 * offered, whether the preview appeared and what the files hold. The registry tests use a
 * package's Registry to see which transformations a selection's text or a set of files resolves
 * to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using VisualStudio.StandIn;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.Transformers;
using Zenletia.Aggiorno.Transformers.IE8CompatibilityTag;
using Zenletia.UI.AggiornoPkg;
using Zenletia.UI.Graphics.Forms;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The commands of the package, run with the IDE stand-in's services on a page in a temporary
    /// folder; the dialogs are answered through the dialogs' own members instead of being shown.
    /// </summary>
    [TestClass]
    public class PackageTests
    {
        /// <summary>
        /// Zero-based lines: 4 is &lt;body&gt;, 5 is the 20-character img line, 6 is the
        /// 37-character textarea line.
        /// </summary>
        private const string Page =
            "<html>\n<head>\n<title>Sample page</title>\n</head>\n<body>\n" +
            "<img src=\"logo.png\">\n<textarea name=\"comments\"></textarea>\n</body>\n</html>\n";

        private string folder;
        private string page;
        private string applicationDataFolder;

        [TestInitialize]
        public void CreatePage()
        {
            // The GUID keeps each test's folder separate.
            folder = Path.Combine(Path.GetTempPath(), "PackageTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            page = Path.Combine(folder, "Default.aspx");
            File.WriteAllText(page, Page);
            // The options kept by the user's own runs are not offered here.
            applicationDataFolder = IOUtils.AggiornoApplicationDataFolder;
            IOUtils.AggiornoApplicationDataFolder = Path.Combine(folder, "Aggiorno");
        }

        [TestCleanup]
        public void DeletePage()
        {
            // The setting is restored before the folder it pointed into is deleted.
            IOUtils.AggiornoApplicationDataFolder = applicationDataFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The package over the stand-in's services, with the editor on the page and the given
        /// selection (lines and columns from 0).
        /// </summary>
        private AggiornoPackage CreatePackage(AnsweringUIService ui, int line, int startColumn, int endColumn, params string[] selectedFiles)
        {
            // Start and end are on the same line, both zero-based.
            return CreatePackage(ui, new TextEditor(page, line, startColumn, line, endColumn), selectedFiles);
        }

        private AggiornoPackage CreatePackage(AnsweringUIService ui, TextEditor editor, params string[] selectedFiles)
        {
            IDEServiceProvider services = IDEServiceProvider.Create(folder, selectedFiles, editor);
            // Registered as the interaction service, so the package's dialogs reach the answer
            // function.
            services.AddService(typeof(IUserInteractionService), ui);
            return new AggiornoPackage(services);
        }

        /// <summary>
        /// Shows the dialog and answers it once it is on the screen, so that it closes as the
        /// user's answer closes it.
        /// </summary>
        private static DialogResult AnswerShown(Form dialog, Func<Form, DialogResult> answer)
        {
            // The handler is attached before ShowDialog. Setting DialogResult on a modal form
            // closes it, so ShowDialog returns the answer.
            dialog.Shown += delegate { dialog.DialogResult = answer(dialog); };
            return dialog.ShowDialog();
        }

        [TestMethod]
        public void TransformSelectionAddsAltTextToTheSelectedImage()
        {
            // The alt text contains &, double quotes and <, to check how it is escaped.
            var ui = new AnsweringUIService(TestHelpers.Choose<AddAltTextToImageArgs>("AddAltTextToImage", args => args.AlternateText = "Tom & \"Jerry\" <pic>"));
            var package = CreatePackage(ui, 5, 0, 20, page);

            package.TransformSelection();

            CollectionAssert.Contains(ui.Offered, "AddAltTextToImage");
            // The textarea is outside the selection.
            CollectionAssert.DoesNotContain(ui.Offered, "AddColsToTextArea");
            Assert.IsTrue(ui.PreviewShown);
            // Each special character is written as an entity, and alt comes before src.
            StringAssert.Contains(File.ReadAllText(page), "<img alt=\"Tom &amp; &quot;Jerry&quot; &lt;pic&gt;\" src=\"logo.png\">");
        }

        [TestMethod]
        public void TransformSelectionWithoutAvailableTransformationLeavesThePage()
        {
            var ui = new AnsweringUIService(dialog => DialogResult.OK);
            // An empty selection on the body line, which offers nothing, just as the empty string
            // resolves to nothing in the registry test.
            var package = CreatePackage(ui, 4, 0, 0, page);

            package.TransformSelection();

            Assert.AreEqual(0, ui.Offered.Count);
            Assert.AreEqual(Page, File.ReadAllText(page));
        }

        [TestMethod]
        public void CancelInThePreviewLeavesThePage()
        {
            // The option dialog gets OK and the preview gets Cancel.
            var ui = new AnsweringUIService(dialog => dialog is AcceptanceDialog ? DialogResult.Cancel : DialogResult.OK);
            var package = CreatePackage(ui, 6, 0, 37, page);

            package.TransformSelection();

            Assert.IsTrue(ui.PreviewShown);
            Assert.AreEqual(Page, File.ReadAllText(page));
        }

        /// <summary>
        /// The file transformations are offered; the options chosen in a run are kept and offered
        /// in the next one.
        /// </summary>
        [TestMethod]
        public void TransformCurrentDocumentOffersTheFileTransformationsWithTheOptionsOfTheLastRun()
        {
            // IE8CompatibilityTag is not the first one offered: the choice made in the shown dialog
            // is the one that runs.
            Func<Form, DialogResult> choose = TestHelpers.Choose<IE8CompatibilityArgs>("IE8CompatibilityTag", args => args.MetaTag = MetaType.IE_8);
            // The option dialog is answered only once it is shown; any other dialog is answered
            // directly.
            var ui = new AnsweringUIService(dialog => dialog is OptionDialog ? AnswerShown(dialog, choose) : choose(dialog));
            var package = CreatePackage(ui, 0, 0, 0, page);

            package.TransformCurrentDocument();
            // Starts at a value other than IE_8, so it only passes if the next run offers the kept
            // IE_8.
            MetaType offered = MetaType.IE_EmulateIE7;
            // The second run only reads what is offered and cancels, so it changes nothing.
            CreatePackage(new AnsweringUIService(TestHelpers.Choose<IE8CompatibilityArgs>("IE8CompatibilityTag", args => offered = args.MetaTag, DialogResult.Cancel)), 0, 0, 0, page).TransformCurrentDocument();

            // Offered holds what the first run offered.
            CollectionAssert.AreEquivalent(new[] { "FixHtmlSyntaxElements", "FixDeprecatedHtmlElements", "StructuralTidy", "IE8CompatibilityTag" }, ui.Offered);
            StringAssert.Contains(File.ReadAllText(page), "X-UA-Compatible");
            StringAssert.Contains(File.ReadAllText(page), "IE=8");
            Assert.AreEqual(MetaType.IE_8, offered);
        }

        [TestMethod]
        public void PreviewShowsTheTextItsChangesAreCountedIn()
        {
            // Adds a stray end tag for StructuralTidy to remove.
            File.WriteAllText(page, Page.Replace("</body>", "</span>\n</body>"));
            string after = null;
            Func<Form, DialogResult> choose = TestHelpers.Choose<object>("StructuralTidy");
            // The after text is captured while the preview is on screen.
            var ui = new AnsweringUIService(dialog => dialog is AcceptanceDialog
                ? AnswerShown(dialog, shown => { after = ((AcceptanceDialog)shown).AfterTextEditor.Text; return DialogResult.OK; })
                : choose(dialog));
            var package = CreatePackage(ui, 0, 0, 0, page);

            package.TransformCurrentDocument();

            // The removed stray end tag stays in the preview, to be struck out where it was.
            StringAssert.Contains(after, "</span>");
            Assert.IsFalse(File.ReadAllText(page).Contains("</span>"));
        }

        [TestMethod]
        public void TidyHtmlWithoutExplainDialogWritesThePagesWithoutPreview()
        {
            string other = Path.Combine(folder, "Other.html");
            File.WriteAllText(other, Page);
            // Turning ShowExplain off runs without a preview.
            var ui = new AnsweringUIService(TestHelpers.Choose<CommonOptions>("FixHtmlSyntaxElements", args => args.ShowExplain = false));

            // Both pages are passed as the selected files, and both are written.
            CreatePackage(ui, 0, 0, 0, page, other).TransformSelectedFiles();

            Assert.IsFalse(ui.PreviewShown);
            StringAssert.Contains(File.ReadAllText(page), "<!DOCTYPE");
            StringAssert.Contains(File.ReadAllText(other), "<!DOCTYPE");
            // The same option turned back on brings the preview back.
            var again = new AnsweringUIService(TestHelpers.Choose<CommonOptions>("FixHtmlSyntaxElements", args => args.ShowExplain = true));
            CreatePackage(again, 0, 0, 0, page, other).TransformSelectedFiles();
            Assert.IsTrue(again.PreviewShown);
        }

        /// <summary>
        /// The options dialog is shown and answered as the user does: the stylesheet check, its
        /// name, OK.
        /// </summary>
        private void EditOptions(bool external, string name)
        {
            // Every dialog shown gets the same answer: its check box and text box are set, OK is
            // clicked, and OK is returned.
            CreatePackage(new AnsweringUIService(dialog => AnswerShown(dialog, shown =>
            {
                TestHelpers.Find<CheckBox>(shown).Checked = external;
                TestHelpers.Find<TextBox>(shown).Text = name;
                ((IBaseDialog)shown).PerformOKClick();
                return DialogResult.OK;
            })), 0, 0, 0).EditOptions();
        }

        [TestMethod]
        public void ExternalStylesheetOfTheOptionsGetsTheStylesOfThePagesThatLinkIt()
        {
            const string Styled = "<html>\n<head><title>t</title></head>\n<body>\n<div style=\"color: blue\">a</div>\n<div style=\"color: green\">b</div>\n</body>\n</html>\n";
            string sub = Path.Combine(folder, "sub", "Page.aspx");
            Directory.CreateDirectory(Path.GetDirectoryName(sub));
            // The page in the subfolder uses navy, so its rule can be told apart.
            File.WriteAllText(sub, Styled.Replace("blue", "navy"));
            File.WriteAllText(page, Styled);
            EditOptions(true, "site.css");

            var ui = new AnsweringUIService(TestHelpers.Choose<object>("ExtractStyle"));
            // The subfolder page runs first, so its rule is 0001.
            CreatePackage(ui, new TextEditor(sub, 3, 0, 3, 32), sub).TransformSelection();
            // The root page's blue div takes the next number, 0002.
            CreatePackage(ui, 3, 0, 32, page).TransformSelection();
            // The page imports the stylesheet by now: no second import.
            CreatePackage(ui, 5, 0, 33, page).TransformSelection();

            string css = File.ReadAllText(Path.Combine(folder, "site.css"));
            StringAssert.Contains(css, ".extractedstyle0001 {\ncolor: navy;");
            StringAssert.Contains(css, ".extractedstyle0002 {\ncolor: blue;");
            StringAssert.Contains(css, ".extractedstyle0003 {\ncolor: green;");
            // The import path is relative to each page, so the subfolder page goes up one level.
            StringAssert.Contains(File.ReadAllText(sub), "@import url(\"../site.css\");</style></head>");
            StringAssert.Contains(File.ReadAllText(page), "@import url(\"site.css\");</style></head>");
            StringAssert.Contains(File.ReadAllText(page), "<div class=\"extractedstyle0002\">a</div>");
            Assert.AreEqual(File.ReadAllText(page).IndexOf("@import"), File.ReadAllText(page).LastIndexOf("@import"));
            // Switched off, the stylesheet is not read: the page's own style block gets the rule.
            EditOptions(false, "site.css");
            string other = Path.Combine(folder, "Other.aspx");
            File.WriteAllText(other, Styled);
            CreatePackage(ui, new TextEditor(other, 3, 0, 3, 32), other).TransformSelection();
            // With the option off, the rule goes into a new style block on the page itself and
            // numbering starts at 0001.
            StringAssert.Contains(File.ReadAllText(other), "<style type=\"text/css\">\n.extractedstyle0001 {\ncolor: blue;");
            string offered = null;
            // The options dialog shows the name saved last, and Cancel leaves the options as they
            // are.
            CreatePackage(new AnsweringUIService(dialog => { offered = TestHelpers.Find<TextBox>(dialog).Text; return DialogResult.Cancel; }), 0, 0, 0).EditOptions();
            Assert.AreEqual("site.css", offered);
            EditOptions(true, string.Empty);
            // An empty name falls back to "Aggiorno.css".
            Assert.AreEqual("Aggiorno.css", CreatePackage(new AnsweringUIService(dialog => DialogResult.Cancel), 0, 0, 0).IDE.AggiornoOptions.CssExternalFile);
        }

        #region Registry resolution

        private ITransformationRegistry Registry
        {
            // Each access builds a new package over the current folder.
            get { return CreatePackage(new AnsweringUIService(dialog => DialogResult.Cancel), 0, 0, 0).Registry; }
        }

        private static string[] Ids(IEnumerable<ITransformation> transformations)
        {
            // Sorting makes the comparison independent of the order of resolution.
            return transformations.Select(t => t.Id).OrderBy(id => id).ToArray();
        }

        [TestMethod]
        public void SelectionDetectorsDecideTheOfferedTransformations()
        {
            ITransformationRegistry registry = Registry;
            var messages = new Zenletia.Aggiorno.SharedCommon.Logging.MessagingManager();

            CollectionAssert.AreEqual(
                new[] { "AddAltTextToImage", "ExtractStyle", "LinesToList", "LinesToParagraph", "SelectionSyntaxTidy", "WebSlices" },
                Ids(registry.ResolveTransformations("<img src=\"a.png\">", messages)));
            // An img that already has alt is not offered alt text; neither is a selection of two
            // images.
            CollectionAssert.DoesNotContain(Ids(registry.ResolveTransformations("<img src=\"a.png\" alt=\"a\">", messages)), "AddAltTextToImage");
            CollectionAssert.DoesNotContain(Ids(registry.ResolveTransformations("<img src=\"a.png\"><img src=\"b.png\">", messages)), "AddAltTextToImage");
            // The server image control counts too, and its AlternateText plays the part of alt.
            CollectionAssert.Contains(Ids(registry.ResolveTransformations("<asp:Image ID=\"i\" runat=\"server\" ImageUrl=\"x.png\" />", messages)), "AddAltTextToImage");
            CollectionAssert.DoesNotContain(Ids(registry.ResolveTransformations("<asp:Image ID=\"i\" runat=\"server\" ImageUrl=\"x.png\" AlternateText=\"Logo\" />", messages)), "AddAltTextToImage");
            CollectionAssert.AreEqual(
                new[] { "AddColsToTextArea", "AddRowsToTextArea", "ExtractStyle", "SelectionSyntaxTidy", "WebSlices" },
                Ids(registry.ResolveTransformations("<textarea></textarea>", messages)));
            CollectionAssert.Contains(Ids(registry.ResolveTransformations("<script>var a;</script>", messages)), "AddTypeToScript");
            // An empty selection resolves to no transformations.
            Assert.AreEqual(0, Ids(registry.ResolveTransformations(string.Empty, messages)).Length);
        }

        [TestMethod]
        public void FileExtensionsDecideTheFileTransformations()
        {
            ITransformationRegistry registry = Registry;
            string[] fileTransformations = { "FixDeprecatedHtmlElements", "FixHtmlSyntaxElements", "IE8CompatibilityTag", "StructuralTidy" };

            // Every file of .aspx, .html or .master resolves to the four file transformations,
            // whatever the case of the extension.
            CollectionAssert.AreEqual(fileTransformations, Ids(registry.ResolveTransformations(new FileInfo("a.aspx"))));
            CollectionAssert.AreEqual(fileTransformations, Ids(registry.ResolveTransformations(new[] { new FileInfo("a.html"), new FileInfo("b.master") })));
            CollectionAssert.AreEqual(fileTransformations, Ids(registry.ResolveTransformations(new[] { new FileInfo("PAGE.ASPX") })));
            // One file with another extension in the set leaves nothing offered.
            Assert.AreEqual(0, Ids(registry.ResolveTransformations(new[] { new FileInfo("a.aspx"), new FileInfo("a.cs") })).Length);
            // A stylesheet on its own resolves to nothing.
            Assert.AreEqual(0, Ids(registry.ResolveTransformations(new FileInfo("a.css"))).Length);
            Assert.AreEqual(0, Ids(registry.ResolveTransformations(new[] { new FileInfo("a.cs") })).Length);
        }

        #endregion
    }
}
