namespace winPRIRATORScannerDesktopApplication.Forms.DownloadChangesForm
{
    partial class frmExpotForms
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
            this.lbMessage = new System.Windows.Forms.Label();
            this.bnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(22, 20);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(450, 65);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "Export writes this contest to a folder, in the files Import reads:\r\n" +
                "TeamImportData.csv, CoachImport.csv, StudentRooms.csv, AnswerKey.csv,\r\n" +
                "Objectiv.csv, Essay.csv, Intrview.csv and Speech.csv.";
            // 
            // bnExport
            // 
            this.bnExport.Location = new System.Drawing.Point(25, 100);
            this.bnExport.Name = "bnExport";
            this.bnExport.Size = new System.Drawing.Size(100, 23);
            this.bnExport.TabIndex = 1;
            this.bnExport.Text = "Export";
            this.bnExport.UseVisualStyleBackColor = true;
            this.bnExport.Click += new System.EventHandler(this.bnExport_Click);
            // 
            // frmExpotForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.bnExport);
            this.Name = "frmExpotForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button bnExport;
    }
}
