/*
 * Shows a description with details below it: either a list of messages or a read-only text. Each
 * Display overload fills one of the two fill-docked controls and hides the other, then calls
 * ShowDetails. ShowDetails shows or hides the panel and changes the form height by detailsHeight.
 * detailsShown and detailsHeight must match the real layout, so that each height change can later
 * be undone. CreateMessagesFromLogEntries is a static helper that builds the message list from log
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Controls;

namespace Zenletia.UI.Graphics.Forms
{
    /// <summary>
    /// Dialog showing a description and, under the Details button, the messages that go with
    /// it (name and description of each) or a plain text.
    /// </summary>
    public class MessageDialog : UIBaseDialog, IMessageDialog
    {
        /// <summary>
        /// HelpTopicKeyword returns this value.
        /// </summary>
        public const string DialogTopic = "ui_message_dialog";
        private const string ShowDetailsText = "Details >>";
        private const string HideDetailsText = "Details <<";

        private System.ComponentModel.Container components = null;
        private PictureBox iconBox;
        private Label descriptionLabel;
        private Button detailsButton;
        private ListView messagesList;
        private ColumnHeader nameColumn;
        private ColumnHeader descriptionColumn;
        private TextBox contentsText;
        /// <summary>
        /// This starts true because the designer lays the form out with the panel shown.
        /// ShowDetails resizes only when this flag changes, so it must match the current layout.
        /// </summary>
        private bool detailsShown = true;
        /// <summary>
        /// This is read once, from the designed panel height of 220, so every toggle adds or
        /// removes the same amount.
        /// </summary>
        private int detailsHeight;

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

        private void InitializeComponent()
        {
            this.iconBox = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.detailsButton = new System.Windows.Forms.Button();
            this.messagesList = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.contentsText = new System.Windows.Forms.TextBox();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.messagesList);
            this.panel.Controls.Add(this.contentsText);
            this.panel.Location = new System.Drawing.Point(12, 66);
            this.panel.Size = new System.Drawing.Size(456, 220);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(393, 295);
            // 
            // Cancel
            // 
            this.Cancel.Visible = false;
            // 
            // iconBox
            // 
            this.iconBox.Image = global::Zenletia.UI.Graphics.Properties.Resources.warning24;
            this.iconBox.Location = new System.Drawing.Point(12, 12);
            this.iconBox.Name = "iconBox";
            this.iconBox.Size = new System.Drawing.Size(24, 24);
            this.iconBox.TabStop = false;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Location = new System.Drawing.Point(48, 12);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(420, 48);
            this.descriptionLabel.TabIndex = 3;
            // 
            // detailsButton
            // 
            this.detailsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.detailsButton.Location = new System.Drawing.Point(12, 295);
            this.detailsButton.Name = "detailsButton";
            this.detailsButton.Size = new System.Drawing.Size(85, 23);
            this.detailsButton.TabIndex = 4;
            this.detailsButton.Text = ShowDetailsText;
            this.detailsButton.UseVisualStyleBackColor = true;
            this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
            // 
            // messagesList
            // 
            this.messagesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.descriptionColumn});
            this.messagesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagesList.FullRowSelect = true;
            this.messagesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.messagesList.MultiSelect = false;
            this.messagesList.Name = "messagesList";
            this.messagesList.ShowItemToolTips = true;
            this.messagesList.TabIndex = 0;
            this.messagesList.View = System.Windows.Forms.View.Details;
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 130;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 600;
            // 
            // contentsText
            // 
            this.contentsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentsText.Multiline = true;
            this.contentsText.Name = "contentsText";
            this.contentsText.ReadOnly = true;
            this.contentsText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.contentsText.TabIndex = 1;
            this.contentsText.WordWrap = false;
            // 
            // MessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OK;
            this.ClientSize = new System.Drawing.Size(480, 330);
            this.Controls.Add(this.iconBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.detailsButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "MessageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiorno";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes the dialog with the help provider.
        /// </summary>
        public MessageDialog(IHelpProvider helpProvider)
        {
            InitializeComponent();
            this.helpProvider = helpProvider;
            this.detailsHeight = panel.Height;
        }

        #region IMessageDialog Members

        /// <summary>
        /// Shows the description with the list of messages, one row each.
        /// </summary>
        public void Display(string desc, IList<IMessage> messages, bool showDetails)
        {
            descriptionLabel.Text = desc;
            // The list is cleared so that repeated calls do not keep rows from an earlier Display.
            messagesList.Items.Clear();
            foreach (IMessage message in messages)
            {
                // The two strings fill the Name and Description columns. The tooltip repeats the
                // description, which a narrow column may cut off.
                ListViewItem item = new ListViewItem(new string[] { message.Name, message.Description });
                item.ToolTipText = message.Description;
                messagesList.Items.Add(item);
            }
            messagesList.Visible = true;
            // Both controls fill the panel, so exactly one of them is made visible.
            contentsText.Visible = false;
            ShowDetails(showDetails);
        }

        /// <summary>
        /// Shows the description with a plain text as its details.
        /// </summary>
        public void Display(string desc, string contents, bool showDetails)
        {
            descriptionLabel.Text = desc;
            contentsText.Text = contents;
            contentsText.Visible = true;
            messagesList.Visible = false;
            ShowDetails(showDetails);
        }

        #endregion

        /// <summary>
        /// One message per log entry: its category as the name, the entry with its file and
        /// position as the description.
        /// </summary>
        public static IList<IMessage> CreateMessagesFromLogEntries(IEnumerable<ILogEntry> entries)
        {
            AggiornoMessageLogEntryFormatter formatter = new AggiornoMessageLogEntryFormatter();
            List<IMessage> messages = new List<IMessage>();
            foreach (ILogEntry entry in entries)
            {
                // The category is passed as the first argument and also as the name text.
                messages.Add(new AggiornoMessage(entry.Category, entry.Category.ToString(), formatter.Format(entry)));
            }
            return messages;
        }

        /// <summary>
        /// The details are shown or hidden, and the dialog grows or shrinks by their height.
        /// </summary>
        private void ShowDetails(bool showDetails)
        {
            // For example, the form opens with details shown, and Display(..., false) lowers
            // Height by 220. A second call with false changes nothing, and the button adds 220
            // back.
            if (detailsShown != showDetails)
            {
                this.Height += showDetails ? detailsHeight : -detailsHeight;
            }
            detailsShown = showDetails;
            panel.Visible = showDetails;
            detailsButton.Text = showDetails ? HideDetailsText : ShowDetailsText;
        }

        private void detailsButton_Click(object sender, EventArgs e)
        {
            ShowDetails(!detailsShown);
        }

        [Browsable(false)]
        public override string HelpTopicKeyword
        {
            get { return DialogTopic; }
        }
    }
}
