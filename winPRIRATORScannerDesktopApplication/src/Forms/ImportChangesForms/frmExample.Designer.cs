namespace winPRIRATORScannerDesktopApplication.Forms.ImportChangesForms
{
    partial class frmExample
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
            this.pnMessage = new System.Windows.Forms.Panel();
            this.lbMessage = new System.Windows.Forms.Label();
            this.bnOK = new System.Windows.Forms.Button();
            this.pnMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMessage
            // 
            this.pnMessage.AutoScroll = true;
            this.pnMessage.Controls.Add(this.lbMessage);
            this.pnMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMessage.Location = new System.Drawing.Point(0, 0);
            this.pnMessage.Name = "pnMessage";
            this.pnMessage.Padding = new System.Windows.Forms.Padding(10);
            this.pnMessage.Size = new System.Drawing.Size(784, 321);
            this.pnMessage.TabIndex = 0;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(10, 10);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(0, 13);
            this.lbMessage.TabIndex = 0;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bnOK.Location = new System.Drawing.Point(0, 321);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(784, 30);
            this.bnOK.TabIndex = 1;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            // 
            // frmExample
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnOK;
            this.ClientSize = new System.Drawing.Size(784, 351);
            this.Controls.Add(this.pnMessage);
            this.Controls.Add(this.bnOK);
            this.MinimizeBox = false;
            this.Name = "frmExample";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Example File Format";
            this.pnMessage.ResumeLayout(false);
            this.pnMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnMessage;
        public System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button bnOK;
    }
}
