/*
 * Builds each Forms dialog directly, fills it from the registry, storage or argument objects,
 * shows it without blocking, drives it through its public members, and then reads named controls.
 * DialogProperties supplies both the preview's colours and its interaction service, so a dialog
 * that the preview opens is recorded in Shown and can be inspected without being displayed. The
 * acceptance test first runs a registered transformation over an in-memory page, so the preview
 * shows that transformation's output and the tracker's change navigation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zenletia.Aggiorno.Core.Common.GlobalState;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Transformers;
using Zenletia.Aggiorno.Transformers.IE8CompatibilityTag;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Classes.TransformationDetection;
using Zenletia.UI.Graphics.Controls;
using Zenletia.UI.Graphics.Forms;
using Zenletia.UI.Graphics.Highlight_VB6;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The dialogs of Zenletia.UI.Graphics.Forms, each built from the project's own classes and shown (not modally,
    /// under xvfb-run); what they show and return is read from their controls.
    /// </summary>
    [TestClass]
    public class DialogTests
    {
        /// <summary>
        /// Colours and services of the preview; the dialogs it opens are recorded, not shown.
        /// </summary>
        private class DialogProperties : IAcceptanceDialogProperties, IUserInteractionService
        {
            /// <summary>
            /// Dialogs passed to ShowDialog, in order. The preview test expects exactly one.
            /// </summary>
            public readonly List<Form> Shown = new List<Form>();

            public Color SelectionBackgroundColor { get { return Color.Navy; } }
            public Color SelectionForegroundColor { get { return Color.White; } }
            public IHelpProvider HelpProvider { get { return null; } }
            /// <summary>
            /// Returning this object routes the acceptance dialog's dialog requests to ShowDialog
            /// below.
            /// </summary>
            public IUserInteractionService UIService { get { return this; } }

            public DialogResult ShowDialog(Form dialog)
            {
                // The dialog is recorded but never displayed, and OK is returned so the caller
                // goes on as if it had been accepted.
                Shown.Add(dialog);
                return DialogResult.OK;
            }
        }

        private static T Find<T>(Control dialog, string name) where T : Control
        {
            // The search covers all descendants; Single fails the test if the name is missing or
            // appears twice.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        private static void Open(Form dialog)
        {
            // Show returns at once. DoEvents then handles the queued window messages, so the
            // asserts read the dialog as it is once shown.
            dialog.Show();
            Application.DoEvents();
        }

        [TestMethod]
        public void OptionDialogOffersTheAvailableTransformationsAndReturnsTheChosenOneWithItsArguments()
        {
            TransformationRegistry registry = TestHelpers.LoadRegistry();
            // Only these two transformations count as available; every registered one is still
            // passed in as the full list.
            List<ITransformation> available = registry.Transformations.Where(t => t.Id == "AddAltTextToImage" || t.Id == "ExtractStyle").ToList();
            using (OptionDialog dialog = new OptionDialog(IDEContext.SourceEditor, null))
            {
                dialog.SetItems(available, registry.Transformations);
                Open(dialog);
                AggiornoTreeView list = Find<AggiornoTreeView>(dialog, "aggiorningList");

                // Count follows the full list, not the available subset.
                Assert.AreEqual(registry.Transformations.Count, dialog.Count);
                CollectionAssert.AreEquivalent(new[] { "AddAltTextToImage", "ExtractStyle" },
                    list.Nodes.Cast<AggiornoTreeNode>().Where(node => node.Enabled).Select(node => node.Transformation.Id).ToList());
                // Unavailable transformations are listed but disabled, with this tooltip.
                Assert.AreEqual("Transformation not available in current selection",
                    list.Nodes.Cast<AggiornoTreeNode>().First(node => !node.Enabled).ToolTipText);
                Assert.AreEqual(ToolTipTextMessages.SelectedTextButtonToolTip, ((ToolStrip)dialog.Controls.Find("mainMenu", true).Single()).Items[0].ToolTipText);
                // The first available transformation is selected at the start.
                Assert.AreEqual("AddAltTextToImage", dialog.SelectedItem.Id);

                // Down skips the disabled transformations between the two available ones.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Down) });
                dialog.PerformOKClick();

                Assert.AreEqual(DialogResult.OK, dialog.DialogResult);
                Assert.AreEqual("ExtractStyle", dialog.SelectedItem.Id);
                // The arguments returned are the same object the property grid edits.
                Assert.AreSame(dialog.TransformationArgs, Find<AggiornoPropertyGrid>(dialog, "parameters").SelectedObject);
                Assert.IsInstanceOfType(dialog.TransformationArgs, typeof(ExtractStyleArgs));
            }
        }

        [TestMethod]
        public void ParametersDialogReturnsTheValuesTheArgumentsLoad()
        {
            IE8CompatibilityArgs arguments = new IE8CompatibilityArgs();
            using (ParametersDialog dialog = new ParametersDialog())
            {
                // The control is built over the arguments object, which is then read after OK.
                dialog.ParametersControl = new ParametersControl(arguments);
                Open(dialog);
                // The text box is named after the argument property.
                Find<TextBox>(dialog, "MetaTag").Text = "IE_Edge";

                dialog.PerformOKClick();

                Assert.AreEqual(DialogResult.OK, dialog.DialogResult);
                // Parameters holds the typed text, while the arguments object holds the matching
                // enum value.
                Assert.AreEqual("IE_Edge", dialog.Parameters["MetaTag"]);
                Assert.AreEqual(MetaType.IE_Edge, arguments.MetaTag);
            }
        }

        /// <summary>
        /// A value the arguments cannot read keeps the dialog from accepting it.
        /// </summary>
        [TestMethod]
        public void ParametersControlRefusesAChoiceTheArgumentsDoNotHave()
        {
            IE8CompatibilityArgs arguments = new IE8CompatibilityArgs();
            using (ParametersControl control = new ParametersControl(arguments))
            {
                // "IE_99" is not a member of MetaType.
                Find<TextBox>(control, "MetaTag").Text = "IE_99";

                Assert.IsFalse(control.Validate());
                // The rejected text leaves the property at the value it had when created.
                Assert.AreEqual(MetaType.IE_EmulateIE7, arguments.MetaTag);
            }
        }

        [TestMethod]
        public void AcceptanceDialogPreviewsTheChangedPageAndListsItsWarnings()
        {
            // The page has deprecated body attributes and a center element.
            const string page = "<html>\n<body bgcolor=\"yellow\" link=\"blue\">\n<center>Title</center>\n</body>\n</html>\n";
            ITransformation transformation = TestHelpers.LoadRegistry()["FixDeprecatedHtmlElements"];
            IMemoryStorage storage = new MemoryStorage();
            // The item provides the temporary input, output and change-navigation paths in
            // storage.
            TransformationItem item = new TransformationItem(new FileInfo("page.aspx"));
            MemoryStorageUtils.CreateContentItemWithPath(item.TempInputFile, page, storage);
            SessionLog log = new SessionLog();
            MessagingManager messagingManager = new MessagingManager();
            messagingManager.Logger.RegisterObserver(log);
            TestHelpers.Run(transformation, storage, new Context(transformation.Id, null), messagingManager);
            string output = ((IContentItem<string>)storage.RetrieveRequired(item.OutputFile)).Content;
            // The change navigation that the run wrote is read back and shared by both panes.
            NavigationTrackerType tracker = NavigationTrackerType.Read(((IContentItem<string>)storage.RetrieveRequired(item.ChangesNavFile)).Content);
            ExplainFileInfo info = new ExplainFileInfo(item);
            info.BeforeRichTextBox = new ExplainHighlightingInformation { RtfCode = HtmlHighlighter.GetRtf(page), Navigation = new Zenletia.UI.Graphics.Classes.Navigation(tracker), Explain = ExplainKind.Old };
            info.AfterRichTextBox = new ExplainHighlightingInformation { RtfCode = HtmlHighlighter.GetRtf(output), Navigation = new Zenletia.UI.Graphics.Classes.Navigation(tracker), Explain = ExplainKind.New };
            DialogProperties properties = new DialogProperties();

            using (AcceptanceDialog dialog = new AcceptanceDialog(properties, storage))
            {
                dialog.AddExplainFiles(new[] { info }, null, Color.LightGreen, storage);
                dialog.Warnings = log.Entries;
                Open(dialog);

                Assert.AreEqual("page.aspx", Find<TabControl>(dialog, "tabFiles").SelectedTab.Text);
                // Only trailing newlines are ignored when the editors' text is compared with the
                // page and the output.
                Assert.AreEqual(page.TrimEnd('\n'), dialog.BeforeTextEditor.Text.TrimEnd('\n'));
                Assert.AreEqual(output.TrimEnd('\n'), dialog.AfterTextEditor.Text.TrimEnd('\n'));
                // The label counts the tracker's changes over one file.
                Assert.AreEqual(string.Format("{0} Changes performed in 1 Files", tracker.Changes.Length), Find<Label>(dialog, "txtAllChanges").Text);
                Assert.IsTrue(Find<Button>(dialog, "nextButton").Enabled);
                // The markup is coloured: the tag name after "<" in the tag-name colour.
                dialog.AfterTextEditor.Select(output.IndexOf("<div") + 1, 3);
                Assert.AreEqual(Color.FromArgb(128, 0, 0).ToArgb(), dialog.AfterTextEditor.SelectionColor.ToArgb());

                Button logButton = Find<Button>(dialog, "logButton");
                // The button text counts the warnings logged during the run.
                Assert.AreEqual(string.Format("{0} Warnings", log.Entries.Count()), logButton.Text);
                dialog.PerformLogButtonClick();
                // The warnings dialog goes through DialogProperties.ShowDialog and is recorded,
                // not shown.
                MessageDialog warnings = (MessageDialog)properties.Shown.Single();
                Assert.AreEqual(log.Entries.Count(), Find<ListView>(warnings, "messagesList").Items.Count);
            }
        }

        [TestMethod]
        public void MessageDialogShowsTheDescriptionAndTheMessagesUnderDetails()
        {
            // The messages describe an exception's context.
            IList<IMessage> messages = ExceptionContextInformation.CreateContextInformationForException(new InvalidOperationException("failed")).CreateMessages();
            using (MessageDialog dialog = new MessageDialog(null))
            {
                dialog.Display("failed", messages, false);
                Open(dialog);
                // The list sits in a details panel that is hidden until Details is clicked.
                Panel details = (Panel)Find<ListView>(dialog, "messagesList").Parent;
                Assert.IsFalse(details.Visible);

                Find<Button>(dialog, "detailsButton").PerformClick();

                Assert.IsTrue(details.Visible);
                Assert.AreEqual("failed", Find<Label>(dialog, "descriptionLabel").Text);
                ListView list = Find<ListView>(dialog, "messagesList");
                Assert.AreEqual(messages.Count, list.Items.Count);
                // The first row's text is "Platform", and its second column holds the first
                // message's description.
                Assert.AreEqual("Platform", list.Items[0].Text);
                Assert.AreEqual(messages[0].Description, list.Items[0].SubItems[1].Text);
            }
        }
    }
}
