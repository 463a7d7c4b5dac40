/*
 * Lets the user edit two kept options: whether extracted styles go to an external stylesheet, and
 * that stylesheet's file name. The constructor copies the values from the
 * IAggiornoPersistentOptions object into a check box and a text box. OK_Click copies them back and
 * calls Write on the same object. An empty stored name, or an empty edited one, is replaced by the
 * text box's DefaultValue, which InitializeComponent sets.
 */
using System;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.UI.Graphics.Controls;

namespace Zenletia.UI.Graphics.Forms
{
    /// <summary>
    /// Dialog with the add-in's own options: whether the extracted styles go to an external
    /// stylesheet, and its file name. OK writes them.
    /// </summary>
    public class AggiornoOptionsDialog : UIBaseDialog
    {
        private System.ComponentModel.Container components = null;
        private CheckBox cssExternalCheck;
        private Label cssExternalFileLabel;
        private AggiornoOptionTextBox cssExternalFileText;
        private readonly IAggiornoPersistentOptions options;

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
            this.cssExternalCheck = new System.Windows.Forms.CheckBox();
            this.cssExternalFileLabel = new System.Windows.Forms.Label();
            this.cssExternalFileText = new Zenletia.UI.Graphics.Controls.AggiornoOptionTextBox();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.cssExternalCheck);
            this.panel.Controls.Add(this.cssExternalFileLabel);
            this.panel.Controls.Add(this.cssExternalFileText);
            this.panel.Size = new System.Drawing.Size(320, 80);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(176, 98);
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(257, 98);
            // 
            // cssExternalCheck
            // 
            this.cssExternalCheck.Location = new System.Drawing.Point(0, 0);
            this.cssExternalCheck.Name = "cssExternalCheck";
            this.cssExternalCheck.Size = new System.Drawing.Size(320, 24);
            this.cssExternalCheck.TabIndex = 0;
            this.cssExternalCheck.Text = "Put extracted styles in an external stylesheet";
            this.cssExternalCheck.UseVisualStyleBackColor = true;
            // 
            // cssExternalFileLabel
            // 
            this.cssExternalFileLabel.Location = new System.Drawing.Point(0, 32);
            this.cssExternalFileLabel.Name = "cssExternalFileLabel";
            this.cssExternalFileLabel.Size = new System.Drawing.Size(320, 16);
            this.cssExternalFileLabel.TabIndex = 1;
            this.cssExternalFileLabel.Text = "Stylesheet file name:";
            // 
            // cssExternalFileText
            // 
            this.cssExternalFileText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cssExternalFileText.DefaultValue = "Aggiorno.css";
            this.cssExternalFileText.Location = new System.Drawing.Point(0, 52);
            this.cssExternalFileText.Name = "cssExternalFileText";
            this.cssExternalFileText.Size = new System.Drawing.Size(320, 20);
            this.cssExternalFileText.TabIndex = 2;
            // 
            // AggiornoOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 133);
            this.Name = "AggiornoOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiorno Options";
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the options as they are kept; a stylesheet never named shows the default name.
        /// </summary>
        public AggiornoOptionsDialog(IAggiornoPersistentOptions options)
        {
            // This must run first, because it creates the controls and sets the DefaultValue that
            // the following lines read.
            InitializeComponent();
            this.options = options;
            cssExternalCheck.Checked = options.CssExternal;
            cssExternalFileText.Text = string.IsNullOrEmpty(options.CssExternalFile) ? cssExternalFileText.DefaultValue : options.CssExternalFile;
        }

        /// <summary>
        /// Writes the options; a cleared name restores the default one.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            options.CssExternal = cssExternalCheck.Checked;
            // The same trimmed text is both tested and stored: "  " gives the default name, and "
            // site.css " is stored as "site.css".
            options.CssExternalFile = cssExternalFileText.Text.Trim().Length == 0 ? cssExternalFileText.DefaultValue : cssExternalFileText.Text.Trim();
            // Write runs only after both properties are set, so one call keeps them together.
            options.Write();
        }
    }
}
