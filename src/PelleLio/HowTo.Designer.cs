namespace PelleLio
{
    partial class HowTo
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
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.HowToText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // HowToText
            // 
            this.HowToText.Location = new System.Drawing.Point(12, 9);
            this.HowToText.Name = "HowToText";
            this.HowToText.Size = new System.Drawing.Size(400, 80);
            this.HowToText.TabIndex = 0;
            this.HowToText.Text = "The path is the File= line under [FromStation0] in C:\\Program Files\\Sirona\\SIDEXIS4\\XG\\SIFILEDB.INI.\r\n\r\nTo change it, edit that line there, then open this tool again and press Run.";
            // 
            // HowTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 98);
            this.Controls.Add(this.HowToText);
            this.Name = "HowTo";
            this.Text = "How do I change this?";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label HowToText;
    }
}
