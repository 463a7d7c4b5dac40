namespace Zenletia.UI.Graphics.Forms
{
    partial class AcceptanceDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceptanceDialog));
            this.tabFiles = new System.Windows.Forms.TabControl();
            this.Default = new System.Windows.Forms.TabPage();
            this.afterTxt = new System.Windows.Forms.Label();
            this.beforeTxt = new System.Windows.Forms.Label();
            this.splitControl = new System.Windows.Forms.SplitContainer();
            this.beforeTextEditor = new Zenletia.UI.Graphics.Controls.AggiornoRichTextBox();
            this.afterTextEditor = new Zenletia.UI.Graphics.Controls.AggiornoRichTextBox();
            this.afterThumbnail = new Zenletia.UI.Graphics.Controls.DocNavigator();
            this.beforeThumbnail = new Zenletia.UI.Graphics.Controls.DocNavigator();
            this.nextButton = new System.Windows.Forms.Button();
            this.prevButton = new System.Windows.Forms.Button();
            this.logButton = new System.Windows.Forms.Button();
            this.txtAllChanges = new System.Windows.Forms.Label();
            this.txtCurrentChanges = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.tabFiles.SuspendLayout();
            this.Default.SuspendLayout();
            this.splitControl.Panel1.SuspendLayout();
            this.splitControl.Panel2.SuspendLayout();
            this.splitControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afterThumbnail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beforeThumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.ForeColor = System.Drawing.Color.Transparent;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Size = new System.Drawing.Size(0, 0);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(794, 574);
            this.OK.Text = "Apply";
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(875, 574);
            // 
            // tabFiles
            // 
            this.tabFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabFiles.Controls.Add(this.Default);
            this.tabFiles.Location = new System.Drawing.Point(0, 2);
            this.tabFiles.Name = "tabFiles";
            this.tabFiles.SelectedIndex = 0;
            this.tabFiles.ShowToolTips = true;
            this.tabFiles.Size = new System.Drawing.Size(962, 566);
            this.tabFiles.TabIndex = 12;
            this.tabFiles.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabFiles_Selected);
            // 
            // Default
            // 
            this.Default.BackColor = System.Drawing.SystemColors.Control;
            this.Default.Controls.Add(this.afterTxt);
            this.Default.Controls.Add(this.beforeTxt);
            this.Default.Controls.Add(this.splitControl);
            this.Default.Controls.Add(this.afterThumbnail);
            this.Default.Controls.Add(this.beforeThumbnail);
            this.Default.Location = new System.Drawing.Point(4, 22);
            this.Default.Name = "Default";
            this.Default.Size = new System.Drawing.Size(954, 540);
            this.Default.TabIndex = 0;
            this.Default.Text = "Default";
            // 
            // afterTxt
            // 
            this.afterTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.afterTxt.Location = new System.Drawing.Point(768, 321);
            this.afterTxt.Name = "afterTxt";
            this.afterTxt.Size = new System.Drawing.Size(180, 13);
            this.afterTxt.TabIndex = 21;
            this.afterTxt.Text = "After";
            this.afterTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // beforeTxt
            // 
            this.beforeTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beforeTxt.Location = new System.Drawing.Point(768, 2);
            this.beforeTxt.Name = "beforeTxt";
            this.beforeTxt.Size = new System.Drawing.Size(180, 13);
            this.beforeTxt.TabIndex = 20;
            this.beforeTxt.Text = "Before";
            this.beforeTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitControl
            // 
            this.splitControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitControl.BackColor = System.Drawing.SystemColors.Control;
            this.splitControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitControl.Location = new System.Drawing.Point(0, 0);
            this.splitControl.Name = "splitControl";
            this.splitControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitControl.Panel1
            // 
            this.splitControl.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.splitControl.Panel1.Controls.Add(this.beforeTextEditor);
            // 
            // splitControl.Panel2
            // 
            this.splitControl.Panel2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.splitControl.Panel2.Controls.Add(this.afterTextEditor);
            this.splitControl.Size = new System.Drawing.Size(765, 537);
            this.splitControl.SplitterDistance = 267;
            this.splitControl.SplitterWidth = 3;
            this.splitControl.TabIndex = 17;
            // 
            // beforeTextEditor
            // 
            this.beforeTextEditor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.beforeTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beforeTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.beforeTextEditor.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.beforeTextEditor.Location = new System.Drawing.Point(0, 0);
            this.beforeTextEditor.Name = "beforeTextEditor";
            this.beforeTextEditor.ReadOnly = true;
            this.beforeTextEditor.RightMargin = 143000000;
            this.beforeTextEditor.Size = new System.Drawing.Size(761, 263);
            this.beforeTextEditor.TabIndex = 0;
            this.beforeTextEditor.Text = "";
            this.beforeTextEditor.WordWrap = false;
            // 
            // afterTextEditor
            // 
            this.afterTextEditor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.afterTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afterTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.afterTextEditor.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.afterTextEditor.Location = new System.Drawing.Point(0, 0);
            this.afterTextEditor.Name = "afterTextEditor";
            this.afterTextEditor.ReadOnly = true;
            this.afterTextEditor.RightMargin = 143000000;
            this.afterTextEditor.Size = new System.Drawing.Size(761, 263);
            this.afterTextEditor.TabIndex = 0;
            this.afterTextEditor.Text = "";
            this.afterTextEditor.WordWrap = false;
            // 
            // afterThumbnail
            // 
            this.afterThumbnail.AllowDrop = true;
            this.afterThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.afterThumbnail.BackColor = System.Drawing.Color.White;
            this.afterThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.afterThumbnail.Document = this.afterTextEditor;
            this.afterThumbnail.Location = new System.Drawing.Point(771, 337);
            this.afterThumbnail.Name = "afterThumbnail";
            this.afterThumbnail.Size = new System.Drawing.Size(180, 200);
            this.afterThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.afterThumbnail.TabIndex = 19;
            this.afterThumbnail.TabStop = false;
            // 
            // beforeThumbnail
            // 
            this.beforeThumbnail.AllowDrop = true;
            this.beforeThumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.beforeThumbnail.BackColor = System.Drawing.Color.White;
            this.beforeThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.beforeThumbnail.Document = this.beforeTextEditor;
            this.beforeThumbnail.Location = new System.Drawing.Point(771, 18);
            this.beforeThumbnail.Name = "beforeThumbnail";
            this.beforeThumbnail.Size = new System.Drawing.Size(180, 200);
            this.beforeThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.beforeThumbnail.TabIndex = 18;
            this.beforeThumbnail.TabStop = false;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(677, 574);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(97, 23);
            this.nextButton.TabIndex = 13;
            this.nextButton.Text = "Next Change";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.moveToChange_Click);
            // 
            // prevButton
            // 
            this.prevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.prevButton.Location = new System.Drawing.Point(574, 574);
            this.prevButton.Name = "prevButton";
            this.prevButton.Size = new System.Drawing.Size(97, 23);
            this.prevButton.TabIndex = 14;
            this.prevButton.Text = "Previous Change";
            this.prevButton.UseVisualStyleBackColor = true;
            this.prevButton.Click += new System.EventHandler(this.moveToChange_Click);
            // 
            // logButton
            // 
            this.logButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.logButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logButton.Image = global::Zenletia.UI.Graphics.Properties.Resources.warning24;
            this.logButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.logButton.Location = new System.Drawing.Point(6, 572);
            this.logButton.Name = "logButton";
            this.logButton.Size = new System.Drawing.Size(108, 28);
            this.logButton.TabIndex = 15;
            this.logButton.Text = "Warnings";
            this.logButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.logButton.UseVisualStyleBackColor = true;
            this.logButton.Click += new System.EventHandler(this.logButton_Click);
            // 
            // txtAllChanges
            // 
            this.txtAllChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtAllChanges.AutoSize = true;
            this.txtAllChanges.Location = new System.Drawing.Point(120, 571);
            this.txtAllChanges.MaximumSize = new System.Drawing.Size(468, 0);
            this.txtAllChanges.Name = "txtAllChanges";
            this.txtAllChanges.Size = new System.Drawing.Size(154, 13);
            this.txtAllChanges.TabIndex = 16;
            this.txtAllChanges.Text = "# Changes performed in Y Files";
            // 
            // txtCurrentChanges
            // 
            this.txtCurrentChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCurrentChanges.AutoSize = true;
            this.txtCurrentChanges.Location = new System.Drawing.Point(120, 588);
            this.txtCurrentChanges.MaximumSize = new System.Drawing.Size(468, 0);
            this.txtCurrentChanges.Name = "txtCurrentChanges";
            this.txtCurrentChanges.Size = new System.Drawing.Size(130, 13);
            this.txtCurrentChanges.TabIndex = 17;
            this.txtCurrentChanges.Text = "# Changes performed in Y";
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.helpButton.Image = global::Zenletia.UI.Graphics.Properties.Resources.Help16;
            this.helpButton.Location = new System.Drawing.Point(545, 574);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(23, 23);
            this.helpButton.TabIndex = 18;
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // AcceptanceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 607);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.txtCurrentChanges);
            this.Controls.Add(this.prevButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.txtAllChanges);
            this.Controls.Add(this.tabFiles);
            this.Controls.Add(this.logButton);
            this.HelpButton = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(970, 634);
            this.Name = "AcceptanceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiorno - Preview";
            this.Load += new System.EventHandler(this.AcceptanceDialog_Load);
            this.Controls.SetChildIndex(this.logButton, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.tabFiles, 0);
            this.Controls.SetChildIndex(this.txtAllChanges, 0);
            this.Controls.SetChildIndex(this.nextButton, 0);
            this.Controls.SetChildIndex(this.prevButton, 0);
            this.Controls.SetChildIndex(this.OK, 0);
            this.Controls.SetChildIndex(this.Cancel, 0);
            this.Controls.SetChildIndex(this.txtCurrentChanges, 0);
            this.Controls.SetChildIndex(this.helpButton, 0);
            this.tabFiles.ResumeLayout(false);
            this.Default.ResumeLayout(false);
            this.splitControl.Panel1.ResumeLayout(false);
            this.splitControl.Panel2.ResumeLayout(false);
            this.splitControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afterThumbnail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beforeThumbnail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabFiles;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button prevButton;
        private System.Windows.Forms.Button logButton;
        private System.Windows.Forms.TabPage Default;
        private Controls.DocNavigator beforeThumbnail;
        private System.Windows.Forms.SplitContainer splitControl;
        private Controls.AggiornoRichTextBox beforeTextEditor;
        private Controls.AggiornoRichTextBox afterTextEditor;
        private Controls.DocNavigator afterThumbnail;
        private System.Windows.Forms.Label afterTxt;
        private System.Windows.Forms.Label beforeTxt;
        private System.Windows.Forms.Label txtAllChanges;
        private System.Windows.Forms.Label txtCurrentChanges;
        private System.Windows.Forms.Button helpButton;
    }
}
