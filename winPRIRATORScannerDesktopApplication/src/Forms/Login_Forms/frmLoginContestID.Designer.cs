namespace winPRIRATORScannerDesktopApplication.Forms.Login_Forms
{
    partial class frmLoginContestID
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
            this.lbContest = new System.Windows.Forms.Label();
            this.cmbContest = new System.Windows.Forms.ComboBox();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbContest
            // 
            this.lbContest.AutoSize = true;
            this.lbContest.Location = new System.Drawing.Point(12, 20);
            this.lbContest.Name = "lbContest";
            this.lbContest.Size = new System.Drawing.Size(46, 13);
            this.lbContest.TabIndex = 0;
            this.lbContest.Text = "Contest:";
            // 
            // cmbContest
            // 
            this.cmbContest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContest.FormattingEnabled = true;
            this.cmbContest.Location = new System.Drawing.Point(70, 17);
            this.cmbContest.Name = "cmbContest";
            this.cmbContest.Size = new System.Drawing.Size(260, 21);
            this.cmbContest.TabIndex = 1;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(90, 55);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(80, 30);
            this.bnOK.TabIndex = 2;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(184, 55);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(80, 30);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmLoginContestID
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(354, 101);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.cmbContest);
            this.Controls.Add(this.lbContest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoginContestID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Contest";
            this.Load += new System.EventHandler(this.frmLoginContestID_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbContest;
        public System.Windows.Forms.ComboBox cmbContest;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.Button bnCancel;
    }
}
