namespace InstalledConfig
{
    partial class AfterInstallConfig
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // AfterInstallConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "AfterInstallConfig";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AfterInstallConfig_Load);
            this.ResumeLayout(false);

        }
    }
}
