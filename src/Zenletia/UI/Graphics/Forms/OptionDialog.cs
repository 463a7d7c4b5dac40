/*
 * Presents a dialog in which the user picks one transformation from a sorted tree. Enabled nodes
 * come from the available list, and disabled, greyed nodes are the rest of the full list. SetItems
 * fills the tree and selects the first enabled node. OnLoad then collapses the dialog to its
 * narrow layout and highlights the toolbar button that matches the IDE context, storing the
 * selected node in that button's Tag. Mouse clicks and the Up, Down, Home and End keys all go
 * through aggiorningList_NodeMouseClick, which updates the selection, that Tag, the property grid
 * and the dialog width, and callers read the choice back through SelectedItem and
 * TransformationArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Controls;

namespace Zenletia.UI.Graphics.Forms
{
    /// <summary>
    /// Dialog listing the transformations available
    /// in the current context.
    /// </summary>
    public class OptionDialog : SelectionDialog
    {
        /// <summary>
        /// Help keyword returned by HelpTopicKeyword; it is the same for every node the user
        /// selects.
        /// </summary>
        public const string DialogTopic = "ui_aggiorning_selection_dialog";
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ToolStrip mainMenu;
        private ToolStripButton selectedTextButton;
        private ToolStripButton currentDocumentButton;
        private ToolStripButton selectedFilesButton;
        private ToolStripButton helpButton;
        private SplitContainer spliter;

        /// <summary>
        /// Tree of AggiornoTreeNode items, one per transformation added by SetItems; the handlers
        /// below only select nodes whose Enabled flag is set.
        /// </summary>
        private AggiornoTreeView aggiorningList;

        /// <summary>
        /// Property grid in the right pane of spliter that edits the selected node's
        /// TransformationArgs; ChangeLayoutSize collapses that pane while the selected
        /// transformation has no argument object.
        /// </summary>
        private AggiornoPropertyGrid parameters;

        /// <summary>
        /// Value containing the IDE context the dialog was opened from.
        /// </summary>
        private IDEContext ideContext;
        /// <summary>
        /// Keeps the reference to the current focus button, and applies the style and the behaviour.
        /// </summary>
        private ToolStripButton selectedToggleButton;

        /// <summary>
        /// Position of the selected node within the sorted tree, recorded when OK is clicked.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Behaviour control to swicth between two dialog sizezs.
        /// </summary>
        private bool isFull;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: the tree sits in Panel1 of spliter and the property grid in
        /// Panel2, inside the panel inherited from SelectionDialog. The three context buttons start
        /// disabled, so only the one chosen in OnLoad becomes usable. The tree is owner-drawn
        /// without lines or plus/minus glyphs, so it shows as a flat list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionDialog));
            this.mainMenu = new System.Windows.Forms.ToolStrip();
            this.selectedTextButton = new System.Windows.Forms.ToolStripButton();
            this.currentDocumentButton = new System.Windows.Forms.ToolStripButton();
            this.selectedFilesButton = new System.Windows.Forms.ToolStripButton();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.spliter = new System.Windows.Forms.SplitContainer();
            this.aggiorningList = new Zenletia.UI.Graphics.Controls.AggiornoTreeView();
            this.parameters = new Zenletia.UI.Graphics.Controls.AggiornoPropertyGrid();
            this.panel.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.spliter.Panel1.SuspendLayout();
            this.spliter.Panel2.SuspendLayout();
            this.spliter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.spliter);
            this.panel.Location = new System.Drawing.Point(12, 28);
            this.panel.Size = new System.Drawing.Size(600, 244);
            this.panel.TabIndex = 0;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(456, 278);
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(537, 278);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectedTextButton,
            this.currentDocumentButton,
            this.selectedFilesButton,
            this.helpButton});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainMenu.Size = new System.Drawing.Size(624, 25);
            this.mainMenu.TabIndex = 15;
            this.mainMenu.Text = "toolStrip1";
            // 
            // selectedTextButton
            // 
            this.selectedTextButton.AutoToolTip = false;
            this.selectedTextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectedTextButton.Enabled = false;
            this.selectedTextButton.Image = ((System.Drawing.Image)(resources.GetObject("selectedTextButton.Image")));
            this.selectedTextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectedTextButton.Name = "selectedTextButton";
            this.selectedTextButton.Size = new System.Drawing.Size(77, 22);
            this.selectedTextButton.Text = "Selected Text";
            this.selectedTextButton.ToolTipText = "Selected Text";

            // 
            // currentDocumentButton
            // 
            this.currentDocumentButton.AutoToolTip = false;
            this.currentDocumentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.currentDocumentButton.Enabled = false;
            this.currentDocumentButton.Image = ((System.Drawing.Image)(resources.GetObject("currentDocumentButton.Image")));
            this.currentDocumentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.currentDocumentButton.Name = "currentDocumentButton";
            this.currentDocumentButton.Size = new System.Drawing.Size(99, 22);
            this.currentDocumentButton.Text = "Current Document";
            this.currentDocumentButton.ToolTipText = "Current Document";

            // 
            // selectedFilesButton
            // 
            this.selectedFilesButton.AutoToolTip = false;
            this.selectedFilesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectedFilesButton.Enabled = false;
            this.selectedFilesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectedFilesButton.Name = "selectedFilesButton";
            this.selectedFilesButton.Size = new System.Drawing.Size(76, 22);
            this.selectedFilesButton.Text = "Selected Files";
            this.selectedFilesButton.ToolTipText = "Selected Files";

            // 
            // helpButton
            // 
            this.helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpButton.Image = global::Zenletia.UI.Graphics.Properties.Resources.Help16;
            this.helpButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(23, 22);
            this.helpButton.Text = "Aggiorno Help";
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // spliter
            // 
            this.spliter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spliter.IsSplitterFixed = true;
            this.spliter.Location = new System.Drawing.Point(0, 0);
            this.spliter.Name = "spliter";
            // 
            // spliter.Panel1
            // 
            this.spliter.Panel1.Controls.Add(this.aggiorningList);
            // 
            // spliter.Panel2
            // 
            this.spliter.Panel2.Controls.Add(this.parameters);
            this.spliter.Size = new System.Drawing.Size(600, 244);
            this.spliter.SplitterDistance = 295;
            this.spliter.SplitterWidth = 10;
            this.spliter.TabIndex = 1;
            this.spliter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spliter_SplitterMoved);
            // 
            // aggiorningList
            // 
            this.aggiorningList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aggiorningList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.aggiorningList.Indent = 19;
            this.aggiorningList.Location = new System.Drawing.Point(0, 0);
            this.aggiorningList.Name = "aggiorningList";
            this.aggiorningList.ShowLines = false;
            this.aggiorningList.ShowPlusMinus = false;
            this.aggiorningList.ShowRootLines = false;
            this.aggiorningList.Size = new System.Drawing.Size(295, 244);
            this.aggiorningList.TabIndex = 2;
            this.aggiorningList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.aggiorningList_NodeMouseDoubleClick);
            this.aggiorningList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.aggiorningList_NodeMouseClick);
            this.aggiorningList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aggiorningList_KeyDown);
            // 
            // parameters
            // 
            this.parameters.DescriptionHeight = 50;
            this.parameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameters.Location = new System.Drawing.Point(0, 0);
            this.parameters.Name = "parameters";
            this.parameters.PropertySort = System.Windows.Forms.PropertySort.CategorizedAlphabetical;
            this.parameters.SelectedGridItem = null;
            this.parameters.SelectedObject = null;
            this.parameters.Size = new System.Drawing.Size(295, 244);
            this.parameters.TabIndex = 3;
            // 
            // OptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 320);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(325, 345);
            this.Name = "OptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiorno - Context-Available Transformations";
            this.Controls.SetChildIndex(this.OK, 0);
            this.Controls.SetChildIndex(this.Cancel, 0);
            this.Controls.SetChildIndex(this.mainMenu, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.panel.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.spliter.Panel1.ResumeLayout(false);
            this.spliter.Panel2.ResumeLayout(false);
            this.spliter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Initializes the dialog with the IDE context
        /// and the help provider.
        /// </summary>
        public OptionDialog(IDEContext ideContext, IHelpProvider helpProvider)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            this.ideContext = ideContext;
            // Stored on the inherited helpProvider field rather than on a field of this class.
            this.helpProvider = helpProvider;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer this setup is skipped, so the layout stays as InitializeComponent
            // built it.
            if (!this.DesignMode)
            {
                // The dialog starts in the narrow layout with the argument grid collapsed;
                // clicking a node that has arguments widens it.
                ChangeLayoutSize(false);

                // The default label shares the TEXT_SELECTION branch, so any other context value
                // still selects a button and selectedToggleButton is set after loading; the node
                // handlers rely on this when they write its Tag.
                switch (ideContext)
                {
                    case IDEContext.TEXT_SELECTION:
                    default:
                        selectedTextButton.ToolTipText = ToolTipTextMessages.SelectedTextButtonToolTip;
                        // SelectedNode is the first enabled node if SetItems ran before the form
                        // loaded, otherwise null.
                        FormatToggleButton(selectedTextButton, aggiorningList.SelectedNode);
                        break;
                    case IDEContext.CURRENT_DOCUMENT:
                        currentDocumentButton.ToolTipText = ToolTipTextMessages.CurrentDocumentButtonTooTip;
                        FormatToggleButton(currentDocumentButton, aggiorningList.SelectedNode);
                        break;
                    case IDEContext.SELECTED_FILES:
                        selectedFilesButton.ToolTipText = ToolTipTextMessages.SelectedFilesButtonToolTip;
                        FormatToggleButton(selectedFilesButton, aggiorningList.SelectedNode);
                        break;
                }
            }
        }

        /// <summary>
        /// Marks the given button as the active context: enabled, checked, bold and red, with the
        /// currently selected tree node kept in its Tag. The other context buttons stay disabled as
        /// InitializeComponent left them.
        /// </summary>
        private void FormatToggleButton(ToolStripButton toggleButton, TreeNode selectedNode)
        {
            this.selectedToggleButton = toggleButton;
            this.selectedToggleButton.Tag = selectedNode;
            this.selectedToggleButton.Enabled = true;
            this.selectedToggleButton.Checked = true;
            this.selectedToggleButton.Font = new System.Drawing.Font(selectedToggleButton.Font, System.Drawing.FontStyle.Bold);
            this.selectedToggleButton.ForeColor = System.Drawing.Color.Red;
        }
        /// <summary>
        /// Assigns the available transformation in the treeview component.
        /// </summary>
        /// <param name="availableTransformations"></param>
        /// <param name="transformationsList"></param>
        public override void SetItems(IList<ITransformation> availableTransformations, IList<ITransformation> transformationsList)
        {
            AggiornoTreeNode node = null;
            // With Sorted on, the TreeView orders nodes by their text as they are added, so the
            // tree order follows neither input list. Nodes already in the tree are kept, not
            // cleared.
            aggiorningList.Sorted = true;
            foreach (ITransformation transformation in availableTransformations)
            {
                node = new AggiornoTreeNode(transformation);
                node.Enabled = true;
                aggiorningList.Nodes.Add(node);
            }
            // The other transformations are listed too, greyed out and not selectable.
            foreach (ITransformation transformation in transformationsList)
            {
                // Contains uses the list's equality check, so a transformation present in both
                // lists gets a single, enabled node. For example, available {A} and full {A, B}
                // give A enabled and B disabled.
                if (!availableTransformations.Contains(transformation))
                {
                    node = new AggiornoTreeNode(transformation);
                    node.Enabled = false;
                    aggiorningList.Nodes.Add(node);
                }
            }
            // The first available node is selected; with Sorted set, that is the first in sorted
            // order, not the first in the list. Disabled nodes cannot be selected.
            foreach (AggiornoTreeNode item in aggiorningList.Nodes)
            {
                if (item.Enabled)
                {
                    aggiorningList.SelectedNode = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Retrives the available transformation list in this 
        /// dialog.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ITransformation> GetCurrentTransformationList()
        {
            // Returns every node's transformation in sorted tree order, disabled ones included, as
            // a new list.
            List<ITransformation> result = new List<ITransformation>();
            foreach (AggiornoTreeNode node in aggiorningList.Nodes)
            {
                result.Add(node.Transformation);
            }
            return result;
        }

        public override int Count
        {
            get
            {
                // Counts disabled nodes as well as enabled ones.
                return aggiorningList.Nodes.Count;
            }
        }

        /// <summary>
        /// The user selected Item form the list, default value 
        /// is the first enabled element.
        /// </summary>
        public override ITransformation SelectedItem
        {
            get
            {
                // Reads the transformation behind the tree's current selection, which SetItems
                // sets to the first enabled node.
                AggiornoTreeNode selectedObject = aggiorningList.SelectedNode as AggiornoTreeNode;
                return selectedObject.Transformation;
            }
            set
            {
                // Nodes are matched by reference and the loop does not stop at the first match. If
                // several nodes hold the same transformation, the last one is selected; if none
                // match, the selection is unchanged.
                foreach (AggiornoTreeNode node in aggiorningList.Nodes)
                {
                    if (node.Transformation == value)
                    {
                        this.aggiorningList.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Handling the Ok response of the opton dialog.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            // IndexOf returns -1 when SelectedNode is null or is not among the root nodes.
            selectedIndex = aggiorningList.Nodes.IndexOf(aggiorningList.SelectedNode);
        }

        /// <summary>
        /// Arguments of the selected transformation, or null
        /// when it takes none.
        /// </summary>
        public override ITransformationArgs TransformationArgs
        {
            get
            {
                AggiornoTreeNode selectedObject = aggiorningList.SelectedNode as AggiornoTreeNode;
                // A transformation whose HasArguments is false yields null here, even if its node
                // holds an argument object.
                if (!selectedObject.Transformation.HasArguments)
                {
                    return null;
                }
                return selectedObject.TransformationArgs;
            }
        }

        /// <summary>
        /// Handling the forms size for the full view.
        /// </summary>
        /// <param name="fullSize"></param>
        private void ChangeLayoutSize(bool fullSize)
        {
            // The buttons and the splitter are hidden while the widths change and are shown again
            // at the end.
            OK.Visible = false;
            Cancel.Visible = false;
            spliter.Visible = false;
            // isFull prevents a second widening, which would double the width again. For example,
            // with spliter 295 wide and a splitter bar of 10, the form doubles from 325 to 650,
            // spliter becomes 2*295+10 = 600 and the splitter stays at 295, so the tree keeps its
            // width and the grid fills the new half.
            if (fullSize && !isFull)
            {
                int distance = spliter.Width;
                this.Width = 2 * this.Width;
                spliter.Width = 2 * distance + spliter.SplitterWidth;
                spliter.SplitterDistance = distance;
                isFull = true;
            }
            else if (!fullSize)
            {
                // The narrow width equals the width in MinimumSize, 325, leaving only the tree
                // visible.
                this.Width = 325;
                isFull = false;
            }
            // Collapsing Panel2 hides the grid. When fullSize is true and the dialog is already
            // wide, this is the only change made.
            spliter.Panel2Collapsed = !fullSize;
            spliter.Visible = true;
            Cancel.Visible = true;
            OK.Visible = true;
        }

        /// <summary>
        /// Implements the behaviour to give focus back to the treeview.
        /// </summary>
        private void spliter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Returns focus to the tree so that keyboard navigation through aggiorningList_KeyDown
            // keeps working.
            aggiorningList.Select();
        }

        /// <summary>
        /// Provides the Keyword of the current dialog.
        /// </summary>
        [Browsable(false)]
        public override string HelpTopicKeyword
        {
            get
            {
                return DialogTopic;
            }
        }

        /// <summary>
        /// Performs the help invocation in the context-sensitive manner.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpButton_Click(object sender, EventArgs e)
        {
            PerformHelpClick();
        }

        /// <summary>
        /// Keeps the reference to the last selected node; if the element is enabled, gets the focus to 
        /// the selected TreeNode, and the tag reference gets updated according to the last selected node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aggiorningList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            AggiornoTreeNode node = e.Node as AggiornoTreeNode;
            // A click on a disabled node leaves the selection, the Tag, the grid and the layout
            // untouched; focus still returns to the tree below.
            if (node.Enabled)
            {
                aggiorningList.SelectedNode = node;
                // Keeps the active context button's Tag in step with the selection.
                this.selectedToggleButton.Tag = aggiorningList.SelectedNode;
                // The arguments of the transformation are edited in the grid beside the list.
                parameters.SelectedObject = node.TransformationArgs;
                // Widens the dialog when the node has an argument object and narrows it otherwise.
                ChangeLayoutSize(node.TransformationArgs != null);
            }
            aggiorningList.Select();
        }

        /// <summary>
        /// Performs the double-click action when the node is enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aggiorningList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            AggiornoTreeNode node = e.Node as AggiornoTreeNode;
            // Double-clicks on disabled nodes are ignored; enabled ones go to the base dialog's
            // objectList_DoubleClick handler.
            if (node.Enabled)
            {
                this.objectList_DoubleClick(sender, e);
            }
        }

        private void aggiorningList_KeyDown(object sender, KeyEventArgs e)
        {
            // Layout is suspended while the selection, and possibly the dialog width, changes.
            aggiorningList.SuspendLayout();
            AggiornoTreeNode node = null;
            // Only Up, Down, Home and End are handled, each by asking the tree for a target node;
            // any other key leaves node null.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    node = aggiorningList.GetPrevAvailableNode();
                    break;
                case Keys.Down:
                    node = aggiorningList.GetNextAvailableNode();
                    break;
                case Keys.Home:
                    node = aggiorningList.GetFirstAvailableNode();
                    break;
                case Keys.End:
                    node = aggiorningList.GetLastAvailableNode();
                    break;
            }
            // When a target is found, the key is marked handled and the move is replayed as a
            // synthetic left click, so it updates the Tag, the grid and the width exactly as a
            // mouse click does. A null target leaves the key unhandled.
            if (node != null)
            {
                e.Handled = true;
                aggiorningList_NodeMouseClick(aggiorningList, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            }
            else
            {
                e.Handled=false;
            }
            aggiorningList.ResumeLayout();
        }
    }
}
