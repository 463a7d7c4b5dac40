/*
 * Shows a preview in which each transformed file gets its own tab, with a read-only before and
 * after editor and a thumbnail navigator for each side. AddExplainFiles swaps the designer's
 * Default tab for one AggiornoTabPage per file and loads that page's change navigation from memory
 * storage. When a tab is selected, the one shared set of editors, thumbnails and labels is moved
 * onto that page, filled with highlighted RTF and laid out. The page's navigation becomes the
 * shared navigation field. The Next and Previous buttons step through it and highlight the current
 * range in both editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Controls;

namespace Zenletia.UI.Graphics.Forms
{
    public partial class AcceptanceDialog : UIBaseDialog
    {
        /// <summary>
        /// The first placeholder takes the change count and the second the file name, as filled in
        /// AssignSelectedFilesToThumbnails.
        /// </summary>
        private const string currentChangesText = "{0} Changes performed in {1}";
        public const string DialogTopic = "ui_preview_dialog";
        /// <summary>
        /// Navigation of the tab on screen, set only when that tab has changes; otherwise the
        /// buttons that use it are disabled.
        /// </summary>
        private Classes.Navigation navigation;
        private IEnumerable<ILogEntry> warnings;
        private readonly IAcceptanceDialogProperties dialogProperties;
        /// <summary>
        /// Kept from the constructor; AddExplainFiles and CreateTabPage read the storage passed to
        /// them as a parameter instead.
        /// </summary>
        private IMemoryStorage storage;
        /// <summary>
        /// Set by AddExplainFiles and passed to every CreateHighlights call when a tab is shown.
        /// </summary>
        private Color highlightColor;


        public AcceptanceDialog(IAcceptanceDialogProperties dialogProperties, IMemoryStorage storage)
            : base()
        {
            InitializeComponents();
            // The base panel is removed only after InitializeComponents, because the designer code
            // calls SetChildIndex on it, which needs it to be a child of the form at that point.
            Controls.Remove(panel);
            this.dialogProperties = dialogProperties;
            this.storage = storage;
            helpProvider = dialogProperties.HelpProvider;
        }

        private void InitializeComponents()
        {
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            tabFiles.ImageList = new ImageList();
            tabFiles.ImageList.ImageSize = new Size(16, 16);
            // The order matters: index 0 is the new-file icon and index 1 the changed-file icon,
            // matching the ImageIndex chosen in CreateTabPage.
            tabFiles.ImageList.Images.Add(Properties.Resources.NewFile);
            tabFiles.ImageList.Images.Add(Properties.Resources.ChangedFile);
            tabFiles.DrawItem += new DrawItemEventHandler(tabFiles_DrawItem);
            // Owner drawing hands every tab header to tabFiles_DrawItem.
            tabFiles.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public void AddExplainFiles(IEnumerable<ExplainFileInfo> items, string cssExternalFile, Color highlightColor, IMemoryStorage storage)
        {
            this.highlightColor = highlightColor;
            // The shared controls are detached before the Default tab is removed, so they are kept
            // and SetupPageControls can later re-parent them into the file tabs.
            tabFiles.TabPages[0].Controls.Remove(splitControl);
            tabFiles.TabPages[0].Controls.Remove(beforeThumbnail);
            tabFiles.TabPages[0].Controls.Remove(beforeTxt);
            tabFiles.TabPages[0].Controls.Remove(afterThumbnail);
            tabFiles.TabPages[0].Controls.Remove(afterTxt);
            tabFiles.TabPages.Remove(tabFiles.TabPages[0]);
            bool hasAnyItemWithFileChanges = false;
            AggiornoTabPage page;
            foreach (ExplainFileInfo info in items)
            {
                page = CreateTabPage(info, storage);
                tabFiles.TabPages.Add(page);
                // Navigation is null when the storage has no navigation file for the item. OK is
                // enabled if at least one page has changes; with three files of which one has
                // changes, it is enabled.
                hasAnyItemWithFileChanges = hasAnyItemWithFileChanges ||
                    page.Navigation != null && page.Navigation.HasChanges();
            }
            // The summary covers every item passed in, whether or not its page has navigation.
            txtAllChanges.Text = NotificationUtils.GetChangesNotification(GetTransformationItems(items, storage), storage);
            OK.Enabled = hasAnyItemWithFileChanges;
        }

        /// <summary>
        /// Yields the item of each file lazily, in input order.
        /// </summary>
        private IEnumerable<ITransformationItem> GetTransformationItems(IEnumerable<ExplainFileInfo> items, IMemoryStorage storage)
        {
            foreach (ExplainFileInfo file in items)
            {
                yield return file.Item;
            }
        }

        private AggiornoTabPage CreateTabPage(ExplainFileInfo info, IMemoryStorage storage)
        {
            AggiornoTabPage result = new AggiornoTabPage();
            result.ToolTipText = info.Item.InputFileInfo.FullName;
            // Name and Text are the last path segment, so a tip of "C:\site\index.html" gives the
            // tab text "index.html".
            result.Name = Path.GetFileName(result.ToolTipText);
            result.Text = Path.GetFileName(result.ToolTipText);
            result.Info = info;
            result.ImageIndex = info.Item is AddedTransformationItem ? 0 : 1;
            // The count before Add, so the tabs are numbered 0, 1, 2 in the order they are added.
            result.TabIndex = tabFiles.TabCount;
            result.UseVisualStyleBackColor = true;
            SearchResult<IStorageItem> search = storage.Retrieve(info.Item.ChangesNavFile);
            if (search.Found)
            {
                // The stored element is cast to a string content item, and its text is parsed into
                // the tracker.
                result.Navigation = new Classes.Navigation(NavigationTrackerType.Read(
                    ((IContentItem<string>)search.Element).Content));
            }
            return result;
        }

        private void tabFiles_DrawItem(object sender, DrawItemEventArgs e)
        {
            int x_offset = 5;
            // State is compared for equality, so a state that combines Selected with other flags
            // takes the else branch.
            if (e.State == DrawItemState.Selected || e.State == DrawItemState.HotLight)
            {
                // A red bar fills the top quarter of the tab, and the icon moves 10 pixels in
                // instead of 5. For a tab 20 pixels high, the bar is 5 pixels tall and the icon's
                // y is 5.
                e.Graphics.FillRectangle(new SolidBrush(Color.Red), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height / 4);
                e.Graphics.DrawImage(tabFiles.ImageList.Images[tabFiles.TabPages[e.Index].ImageIndex], e.Bounds.X + x_offset * 2, e.Bounds.Height / 4);
            }
            else
            {
                e.Graphics.DrawImage(tabFiles.ImageList.Images[tabFiles.TabPages[e.Index].ImageIndex], e.Bounds.X + x_offset, e.Bounds.Height / 4);
            }
            TextFormatFlags flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
            // The text is right-aligned and vertically centred within the whole tab bounds, so it
            // sits to the right of the icon.
            TextRenderer.DrawText(e.Graphics, tabFiles.TabPages[e.Index].Text, tabFiles.Font, e.Bounds, Color.Black, flags);
        }

        /// <summary>
        /// Location is a Point struct property, so its X or Y can't be set in place; the copy is
        /// changed and then assigned back.
        /// </summary>
        private static void SetupControl_Location(Control control, int x, int y)
        {
            Point p = control.Location;
            p.X = x;
            p.Y = y;
            control.Location = p;
        }

        /// <summary>
        /// Puts the before label and thumbnail at the top right and the after pair at the bottom
        /// right, with the split view filling the rest. For a 954x540 page with 180-wide labels:
        /// beforeTxt goes to (774,0), beforeThumbnail to (774,13), afterThumbnail to (774,340),
        /// afterTxt to (774,327), and the split view is 774x540.
        /// </summary>
        public void SetHorizontalLayout(Control container)
        {
            //Setup beforeThumbnail
            beforeThumbnail.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            beforeTxt.Anchor = beforeThumbnail.Anchor;
            SetupControl_Location(beforeTxt, container.Width - beforeTxt.Width, 0);
            SetupControl_Location(beforeThumbnail, beforeTxt.Left, beforeTxt.Bottom);
            //Setup afterThumbnail
            afterThumbnail.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            afterTxt.Anchor = afterThumbnail.Anchor;
            SetupControl_Location(afterThumbnail, beforeThumbnail.Left, container.Height - afterThumbnail.Height);
            SetupControl_Location(afterTxt, afterThumbnail.Left, afterThumbnail.Top - afterTxt.Height);
            //Setup splitControl
            splitControl.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom) | AnchorStyles.Top | AnchorStyles.Right;
            SetupControl_Location(splitControl, 0, 0);
            splitControl.Width = container.Width - beforeThumbnail.Width;
            splitControl.Height = container.Height;
        }

        /// <summary>
        /// All tabs share one set of editors and thumbnails. The page is hidden while that set is
        /// moved off its previous page, refilled and laid out, and it is shown again afterwards.
        /// </summary>
        private void SetupPageControls(AggiornoTabPage tabPage)
        {
            tabPage.Hide();
            // Nothing is removed when the controls already sit on this page; the Contains check
            // below then skips adding them again.
            if (splitControl.Parent != null && !tabPage.Equals(splitControl.Parent))
            {
                // The parent is cast to TabPage, since these controls are only ever placed on tab
                // pages.
                TabPage page = (splitControl.Parent) as TabPage;
                page.Controls.Remove(splitControl);
                page.Controls.Remove(beforeThumbnail);
                page.Controls.Remove(beforeTxt);
                page.Controls.Remove(afterThumbnail);
                page.Controls.Remove(afterTxt);
            }
            AssignSelectedFilesToThumbnails(tabPage);
            SetHorizontalLayout(tabPage);
            if (!tabPage.Contains(splitControl))
            {
                tabPage.Controls.Add(splitControl);
                tabPage.Controls.Add(beforeThumbnail);
                tabPage.Controls.Add(beforeTxt);
                tabPage.Controls.Add(afterThumbnail);
                tabPage.Controls.Add(afterTxt);
            }
            tabPage.Show();
        }

        private void tabFiles_Selected(object sender, TabControlEventArgs e)
        {
            // The tab comes from the sender, not from e, because AcceptanceDialog_Load calls this
            // handler with null event arguments.
            AggiornoTabPage tabPage = (AggiornoTabPage)(sender as TabControl).SelectedTab;
            SetupPageControls(tabPage);
            // Thumbnails are made once per page and cached on it; later visits only reassign the
            // cached images.
            if (tabPage.BeforeThumbnail == null && tabPage.AfterThumbnail == null)
            {
                // Processes pending window messages, such as layout and painting queued by the new
                // editor content, before each capture.
                Application.DoEvents();
                tabPage.BeforeThumbnail = beforeThumbnail.CreateThumbnail();
                Application.DoEvents();
                tabPage.AfterThumbnail = afterThumbnail.CreateThumbnail();
            }
            beforeThumbnail.Image = tabPage.BeforeThumbnail;
            beforeThumbnail.MapPoint(0, 0);
            afterThumbnail.Image = tabPage.AfterThumbnail;
            afterThumbnail.MapPoint(0, 0);
            // Clicking Next goes through moveToChange_Click, so a change is highlighted at once,
            // starting from the MoveFirst done in AssignSelectedFilesToThumbnails.
            if (nextButton.Enabled)
            {
                nextButton.PerformClick();
            }
        }

        /// <summary>
        /// Fills both editors from the page's before and after data. A side with no data, such as
        /// the before side of an added file, gets empty text.
        /// </summary>
        private void AssignSelectedFilesToThumbnails(AggiornoTabPage tabPage)
        {
            if (tabPage.Info.BeforeRichTextBox != null)
            {
                HighlightingUtils.CreateHighlights(beforeTextEditor, tabPage.Info.BeforeRichTextBox.RtfCode,
                    tabPage.Info.BeforeRichTextBox.Navigation, tabPage.Info.BeforeRichTextBox.Explain, highlightColor);
                // Clearing the image stops the thumbnail from showing the previous file's picture.
                beforeThumbnail.Image = null;
                beforeThumbnail.Refresh();
            }
            else
                beforeTextEditor.Text = string.Empty;

            if (tabPage.Info.AfterRichTextBox != null)
            {
                HighlightingUtils.CreateHighlights(afterTextEditor, tabPage.Info.AfterRichTextBox.RtfCode,
                    tabPage.Info.AfterRichTextBox.Navigation, tabPage.Info.AfterRichTextBox.Explain, highlightColor);
                afterThumbnail.Image = null;
                afterThumbnail.Refresh();
            }
            else
                afterTextEditor.Text = string.Empty;

            if (tabPage.Navigation != null && tabPage.Navigation.HasChanges())
            {
                tabPage.Navigation.MoveFirst();
                prevButton.Enabled = nextButton.Enabled = true;
                navigation = tabPage.Navigation;
                // Length is the number of changes shown; the shared navigation field is switched
                // only in this branch.
                txtCurrentChanges.Text = String.Format(currentChangesText, tabPage.Navigation.Length, tabPage.Info.Item.InputFileInfo.Name);
            }
            else
            {
                prevButton.Enabled = nextButton.Enabled = false;
                txtCurrentChanges.Text = String.Format(currentChangesText, "0", tabPage.Info.Item.InputFileInfo.Name);
            }
        }

        private void AcceptanceDialog_Load(object sender, EventArgs e)
        {
            // ClientRectangle always starts at (0,0), so this compares the client size with the
            // working area's extent. For example, 962x607 fits a 1366x728 area, and the form stays
            // normal.
            if (!Screen.PrimaryScreen.WorkingArea.Contains(ClientRectangle))
            {
                WindowState = FormWindowState.Maximized;
            }
            if (tabFiles.TabPages.Count > 0)
            {
                tabFiles.SelectedTab = tabFiles.TabPages[0];
                // Called directly, because assigning the tab that is already selected does not
                // change the selection and so raises no Selected event.
                tabFiles_Selected(tabFiles, null);
            }
        }

        /// <summary>
        /// Weighted perceived brightness: white gives 255, while pure blue (0,0,255) gives
        /// sqrt(65025*0.068), about 66, which is below the threshold of 130 used for white text.
        /// </summary>
        private int Brightness(Color c)
        {
            return (int)Math.Sqrt(
            c.R * c.R * .241 +
            c.G * c.G * .691 +
            c.B * c.B * .068);
        }

        /// <summary>
        /// First undoes the previous highlight, if Start &gt; -1, by reapplying its saved back
        /// colour and, when that colour was Empty, its saved RTF. Then it turns the 1-based
        /// line/column range into a character range, saves the formatting found there and paints
        /// the highlight over it.
        /// </summary>
        private void CalcSelectionRange(AggiornoRichTextBox ed, IRangeType pt, ref SelectionInfo selecInfo)
        {
            if (selecInfo.Start > -1)
            {
                ed.SelectionStart = selecInfo.Start; ed.SelectionLength = selecInfo.Length;
                ed.SelectionBackColor = selecInfo.BackColor;
                ed.SelectedRtf = selecInfo.BackColor.Equals(Color.Empty) ? selecInfo.Rtf : ed.SelectedRtf;
            }
            selecInfo.Start = ed.GetFirstCharIndexFromLine(pt.StartLine - 1) + pt.StartColumn;
            if (ed.Lines.Length > 0 && ed.Lines[pt.StartLine - 1].Length > (pt.StartColumn - 1))
                selecInfo.Start--;
            selecInfo.Start = Math.Max(0, selecInfo.Start);
            // With EndLine 3 and EndColumn 9, the length is 40+8-44 = 4; a negative result is
            // clamped to 0 below.
            selecInfo.Length = ed.GetFirstCharIndexFromLine(pt.EndLine - 1) + (pt.EndColumn - 1) - selecInfo.Start;
            // An empty range in the before editor is widened to one character. If it falls exactly
            // on the next line's first character, it is moved back to the last character of the
            // start line.
            if (ed.Equals(beforeTextEditor) && (pt.EndLine - pt.StartLine) + (pt.EndColumn - pt.StartColumn) == 0)
            {
                if (pt.StartLine < ed.Lines.Length && (ed.GetFirstCharIndexFromLine(pt.StartLine) - selecInfo.Start == 0))
                {
                    selecInfo.Start = ed.GetFirstCharIndexFromLine(pt.StartLine - 1) + ed.Lines[pt.StartLine - 1].Length - 1;
                }
                selecInfo.Length = 1;
            }
            selecInfo.Length = Math.Max(0, selecInfo.Length);

            // Holds the RTF of the selection before the move. If the new range's back colour is
            // LightGreen, none of the branches below replace it.
            selecInfo.Rtf = ed.SelectedRtf;
            ed.SelectionStart = selecInfo.Start; ed.SelectionLength = selecInfo.Length;
            selecInfo.BackColor = ed.SelectionBackColor;
            // The branches decide how the next call restores this range: with an Empty colour, the
            // saved RTF is pasted back; otherwise only the colour is reapplied.
            if (selecInfo.BackColor.Equals(Color.Empty))
            {
                selecInfo.Rtf = ed.SelectedRtf;
            }
            else if (selecInfo.Equals(navigation.AfterSelection) && navigation.BeforeSelection.BackColor == Color.Empty)
            {
                selecInfo.Rtf = ed.SelectedRtf;
                selecInfo.BackColor = Color.Empty;
            }
            else if (!selecInfo.BackColor.Equals(Color.LightGreen))
            {
                selecInfo.Rtf = ed.SelectedRtf;
                selecInfo.BackColor = Color.Empty;
            }

            ed.Select();
            // The text colour is picked for contrast with the configured highlight background.
            // DeselectAll then leaves the highlight as formatting rather than as a selection.
            ed.SelectionColor = Brightness(dialogProperties.SelectionBackgroundColor) < 130 ? Color.White : Color.Black;
            ed.SelectionBackColor = dialogProperties.SelectionBackgroundColor;
            ed.DeselectAll();
        }

        private void moveToChange_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler, and the sender picks the direction. The selections
            // are passed by ref, so each tab's navigation keeps its own restore state.
            if (sender.Equals(nextButton))
            {
                navigation.MoveNext();
            }
            else
            {
                navigation.MovePrevious();
            }
            CalcSelectionRange(beforeTextEditor, navigation.Input, ref navigation.BeforeSelection);
            CalcSelectionRange(afterTextEditor, navigation.Output, ref navigation.AfterSelection);
        }

        public AggiornoRichTextBox BeforeTextEditor
        {
            get { return beforeTextEditor; }
        }

        public AggiornoRichTextBox AfterTextEditor
        {
            get { return afterTextEditor; }
        }

        #region Logging

        public IEnumerable<ILogEntry> Warnings
        {
            get
            {
                return warnings;
            }
            // Setting the warnings also refreshes the log button's state and caption.
            set
            {
                warnings = value;
                setLogButtonEnabled();
            }
        }

        private void setLogButtonEnabled()
        {
            if (warnings != null)
            {
                // The sequence is counted by enumerating it fully. Three entries give "3
                // Warnings"; with null the button is disabled and its text is left unchanged.
                IEnumerator<ILogEntry> enumerator = warnings.GetEnumerator();
                int count = 0;
                while (enumerator.MoveNext())
                {
                    count++;
                }

                if (count > 0)
                {
                    logButton.Enabled = true;
                    logButton.Text = String.Format("{0} Warnings", count);
                }
                else
                {
                    logButton.Enabled = false;
                    logButton.Text = "Warnings";
                }
                enumerator.Dispose();
            }
            else
            {
                logButton.Enabled = false;
            }
        }

        public void PerformLogButtonClick()
        {
            MessageDialog dialog = new MessageDialog(helpProvider);
            // The entries are shown in a MessageDialog opened through the UI service from the
            // dialog properties.
            dialog.Display("Transformation succeeded with warnings.", MessageDialog.CreateMessagesFromLogEntries(warnings), true);
            dialogProperties.UIService.ShowDialog(dialog);
        }

        private void logButton_Click(object sender, EventArgs e)
        {
            PerformLogButtonClick();
        }

        #endregion
        #region Help

        /// <summary>
        /// Hidden from the designer's property grid; it always returns DialogTopic.
        /// </summary>
        [Browsable(false)]
        public override string HelpTopicKeyword
        {
            get { return DialogTopic; }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            PerformHelpClick();
        }

        #endregion

    }
}
