namespace Zenletia.UI.Graphics.Forms
{
    partial class ParametersDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersDialog));
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.TabIndex = 1;
            // 
            // OK
            // 
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // ParametersDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 226);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ParametersDialog";
            this.ShowIcon = true;
            this.Text = "Parameters Dialog";
            this.ResumeLayout(false);
        }
    }
}
