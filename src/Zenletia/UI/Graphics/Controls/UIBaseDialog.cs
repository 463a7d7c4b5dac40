using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Base of the Aggiorno dialogs: a content panel with the OK and Cancel buttons under it,
    /// and the context-sensitive help of the dialog's topic.
    /// </summary>
    public class UIBaseDialog : Form, IBaseDialog, IDialogWithHelp
    {
        /// <summary>
        /// Container the derived dialogs put their controls in.
        /// </summary>
        protected Panel panel;
        protected Button OK;
        protected Button Cancel;
        protected IHelpProvider helpProvider;

        public UIBaseDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Location = new System.Drawing.Point(12, 12);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(320, 173);
            this.panel.TabIndex = 0;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(176, 191);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(257, 191);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // UIBaseDialog
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(344, 226);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIBaseDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #region IBaseDialog Members

        /// <summary>
        /// Shows another Aggiorno dialog modally, owned by this one.
        /// </summary>
        public DialogResult ShowAggiornoDialog(IBaseDialog aggiornoDialog)
        {
            // The cast throws InvalidCastException for an IBaseDialog that is not a Form. Owning
            // it keeps the child above this dialog, and CenterParent centres it on this one.
            return ((Form)aggiornoDialog).ShowDialog(this);
        }

        public void PerformOKClick()
        {
            OK.PerformClick();
        }

        public void PerformCancelClick()
        {
            // PerformClick does nothing while the button is hidden or disabled, as Cancel is in
            // MessageDialog.
            Cancel.PerformClick();
        }

        #endregion

        #region IDialogWithHelp Members

        /// <summary>
        /// Help topic of the dialog; each dialog names its own.
        /// </summary>
        [Browsable(false)]
        public virtual string HelpTopicKeyword
        {
            get { return string.Empty; }
        }

        [Browsable(false)]
        public IHelpProvider HelpProvider
        {
            get { return helpProvider; }
            set { helpProvider = value; }
        }

        /// <summary>
        /// Opens the help on the dialog's topic; without a help provider nothing is shown.
        /// </summary>
        public void PerformHelpClick()
        {
            if (helpProvider != null)
            {
                helpProvider.DisplayTopic(HelpTopicKeyword);
            }
        }

        #endregion

        /// <summary>
        /// F1 opens the dialog's topic.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            PerformHelpClick();
            // Marked handled so F1 does not go on to the parent form's help, even when no provider
            // is set.
            hevent.Handled = true;
        }
    }
}
