namespace PelleLio
{
    partial class Main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.CurrentSiominPathTxtBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Run_Btn = new System.Windows.Forms.Button();
            this.ResultBox = new System.Windows.Forms.RichTextBox();
            this.HowToLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // CurrentSiominPathTxtBox
            // 
            this.CurrentSiominPathTxtBox.Enabled = false;
            this.CurrentSiominPathTxtBox.Location = new System.Drawing.Point(218, 12);
            this.CurrentSiominPathTxtBox.Name = "CurrentSiominPathTxtBox";
            this.CurrentSiominPathTxtBox.Size = new System.Drawing.Size(173, 20);
            this.CurrentSiominPathTxtBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current path to Siomin.sdx:";
            // 
            // Run_Btn
            // 
            this.Run_Btn.Location = new System.Drawing.Point(175, 226);
            this.Run_Btn.Name = "Run_Btn";
            this.Run_Btn.Size = new System.Drawing.Size(75, 23);
            this.Run_Btn.TabIndex = 2;
            this.Run_Btn.Text = "Run";
            this.Run_Btn.UseVisualStyleBackColor = true;
            this.Run_Btn.Click += new System.EventHandler(this.Run_Btn_Click);
            // 
            // ResultBox
            // 
            this.ResultBox.Location = new System.Drawing.Point(49, 70);
            this.ResultBox.Name = "ResultBox";
            this.ResultBox.Size = new System.Drawing.Size(342, 136);
            this.ResultBox.TabIndex = 3;
            this.ResultBox.Text = "";
            // 
            // HowToLabel
            // 
            this.HowToLabel.AutoSize = true;
            this.HowToLabel.Location = new System.Drawing.Point(277, 35);
            this.HowToLabel.Name = "HowToLabel";
            this.HowToLabel.Size = new System.Drawing.Size(114, 13);
            this.HowToLabel.TabIndex = 4;
            this.HowToLabel.TabStop = true;
            this.HowToLabel.Text = "How do I change this?";
            this.HowToLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HowToLabel_LinkClicked);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 261);
            this.Controls.Add(this.HowToLabel);
            this.Controls.Add(this.ResultBox);
            this.Controls.Add(this.Run_Btn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CurrentSiominPathTxtBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.Text = "Welderio Configuration Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public string CurrentSiominPath;
        private System.Windows.Forms.TextBox CurrentSiominPathTxtBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Run_Btn;
        private System.Windows.Forms.RichTextBox ResultBox;
        private System.Windows.Forms.LinkLabel HowToLabel;
    }
}
