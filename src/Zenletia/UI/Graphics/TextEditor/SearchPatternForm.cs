/*
 * Builds a dialog with two ASPX editors, one for the search pattern and one for its replacement,
 * and exposes their texts through ISearchPatternForm. The replace editor uses the search editor's
 * menu helper, so both draw variable numbers from one counter, and InitializeSearch restarts that
 * counter after loading the initial texts. The overridden Alt and Ctrl handlers move focus between
 * the editors, or pass both texts to and from an .srx file through SRXFileManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// Asks for the search pattern and its replacement, each in an ASPX editor. Alt+Left and
    /// Alt+Right move between the editors, Ctrl+S saves both into a .srx file and Ctrl+O loads them
    /// from one.
    /// </summary>
    public class SearchPatternForm : EditorsContainerForm, ISearchPatternForm
    {
        /// <summary>
        /// Used by both the save and the open dialog, so only .srx files are offered in each.
        /// </summary>
        private const string SrxFilter = "Search and replace files (*.srx)|*.srx";

        /// <summary>
        /// Created with the form and kept for its lifetime; SearchPatternText and
        /// ReplacePatternText read and write these editors' Text directly, with no copy of their
        /// own.
        /// </summary>
        private readonly AspxEditorUserControl searchEditor = new AspxEditorUserControl();
        private readonly AspxEditorUserControl replaceEditor = new AspxEditorUserControl();

        public SearchPatternForm()
        {
            Text = "Aggiorno - Search and Replace";
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Label searchLabel = new Label { Text = "Search pattern:", Location = new Point(8, 8), AutoSize = true };
            searchEditor.Location = new Point(8, 28);
            searchEditor.Size = new Size(544, 160);
            // Anchored to the top, left and right, each editor widens with the form but keeps its
            // 160-pixel height.
            searchEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label replaceLabel = new Label { Text = "Replace with:", Location = new Point(8, 196), AutoSize = true };
            replaceEditor.Location = new Point(8, 216);
            replaceEditor.Size = new Size(544, 160);
            replaceEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Both editors number their variables in one sequence.
            replaceEditor.MenuHelper = searchEditor.MenuHelper;

            // With DialogResult set, a click closes a modally shown form with OK for Search or
            // Cancel for Cancel; AcceptButton and CancelButton below tie the form's Enter and Esc
            // to them.
            Button okButton = new Button { Text = "Search", DialogResult = DialogResult.OK, Location = new Point(396, 386), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(477, 386), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.AddRange(new Control[] { searchLabel, searchEditor, replaceLabel, replaceEditor, okButton, cancelButton });
            RegisterEditor(searchEditor);
            RegisterEditor(replaceEditor);
        }

        public AspxEditorUserControl SearchEditor
        {
            get { return searchEditor; }
        }

        public AspxEditorUserControl ReplaceEditor
        {
            get { return replaceEditor; }
        }

        #region ISearchPatternForm Members

        /// <summary>
        /// The texts are set first and the counter is reset after; one reset covers both editors
        /// because they share the menu helper.
        /// </summary>
        public void InitializeSearch(string initialSearchPattern, string initialReplacementText)
        {
            SearchPatternText = initialSearchPattern;
            ReplacePatternText = initialReplacementText;
            searchEditor.MenuHelper.ResetCounter();
        }

        public string SearchPatternText
        {
            get { return searchEditor.Text; }
            set { searchEditor.Text = value; }
        }

        public string ReplacePatternText
        {
            get { return replaceEditor.Text; }
            set { replaceEditor.Text = value; }
        }

        #endregion

        protected override void OnAltLeft()
        {
            searchEditor.Focus();
        }

        protected override void OnAltRight()
        {
            replaceEditor.Focus();
        }

        /// <summary>
        /// Saves whatever both editors hold at that moment; closing the dialog without OK writes
        /// nothing.
        /// </summary>
        protected override void OnCtrlS()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = SrxFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SRXFileManager.Save(dialog.FileName, SearchPatternText, ReplacePatternText);
                }
            }
        }

        /// <summary>
        /// The pair's First becomes the search pattern and its Second the replacement, replacing
        /// both texts; the variable counter is not reset here, unlike in InitializeSearch.
        /// </summary>
        protected override void OnCtrlO()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = SrxFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Pair<string, string> patterns = SRXFileManager.Load(dialog.FileName);
                    SearchPatternText = patterns.First;
                    ReplacePatternText = patterns.Second;
                }
            }
        }
    }
}
