/*
 * A fixed-size dialog whose radio buttons and key box back the IActivationForm properties.
 * Clicking Activate hands the form itself, as IActivationForm, to SLPLicenseManager.Activate, and
 * Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AggiornoSetup
{
    /// <summary>
    /// Asks for a trial or a full licence (with its activation key) and activates it through
    /// SLPLicenseManager; a refused activation is shown and the form stays open.
    /// </summary>
    public class ActivationForm : Form, IActivationForm
    {
        private RadioButton trialRadioButton;
        private RadioButton fullRadioButton;
        private TextBox activationKeyTextBox;
        private Button activateButton;
        private Button cancelButton;

        public ActivationForm()
        {
            InitializeComponent();
        }

        #region IActivationForm Members

        public LicenseType LicenseType
        {
            // Trial is checked when the form opens, so the type stays Trial until the user picks
            // the full option.
            get { return fullRadioButton.Checked ? LicenseType.Full : LicenseType.Trial; }
        }

        public string ActivationKey
        {
            // Leading and trailing spaces are dropped; the text is returned even while the box is
            // disabled, that is, for a trial.
            get { return activationKeyTextBox.Text.Trim(); }
        }

        #endregion

        private void InitializeComponent()
        {
            this.trialRadioButton = new RadioButton();
            this.fullRadioButton = new RadioButton();
            this.activationKeyTextBox = new TextBox();
            this.activateButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // trialRadioButton
            // 
            this.trialRadioButton.Checked = true;
            this.trialRadioButton.Location = new Point(12, 12);
            this.trialRadioButton.Size = new Size(300, 20);
            this.trialRadioButton.Text = "Activate a trial licence";
            // 
            // fullRadioButton
            // 
            this.fullRadioButton.Location = new Point(12, 38);
            this.fullRadioButton.Size = new Size(300, 20);
            this.fullRadioButton.Text = "Activate a full licence with this activation key:";
            this.fullRadioButton.CheckedChanged += new EventHandler(this.fullRadioButton_CheckedChanged);
            // 
            // activationKeyTextBox
            // 
            this.activationKeyTextBox.Enabled = false;
            this.activationKeyTextBox.Location = new Point(30, 62);
            this.activationKeyTextBox.Size = new Size(282, 20);
            // 
            // activateButton
            // 
            this.activateButton.Location = new Point(156, 96);
            this.activateButton.Size = new Size(75, 23);
            this.activateButton.Text = "Activate";
            this.activateButton.Click += new EventHandler(this.activateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(237, 96);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.activateButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(324, 131);
            this.Controls.Add(this.trialRadioButton);
            this.Controls.Add(this.fullRadioButton);
            this.Controls.Add(this.activationKeyTextBox);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aggiorno - Activation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void fullRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The key box is editable only while the full option is selected. No trial handler is
            // needed, because checking one of the two radio buttons in the same container unchecks
            // the other and raises this event.
            activationKeyTextBox.Enabled = fullRadioButton.Checked;
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            try
            {
                SLPLicenseManager.Activate(this);
                // Reached only when Activate returns without throwing; setting DialogResult closes
                // the modal form with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
