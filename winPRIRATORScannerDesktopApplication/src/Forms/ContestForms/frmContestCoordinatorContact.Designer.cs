namespace winPRIRATORScannerDesktopApplication.Forms.ContestForms
{
    partial class frmContestCoordinatorContact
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
            this.lbHeader = new System.Windows.Forms.Label();
            this.tbCoordinatorContactID = new System.Windows.Forms.TextBox();
            this.tbCoordinatorID = new System.Windows.Forms.TextBox();
            this.tbContactID = new System.Windows.Forms.TextBox();
            this.lbContactType = new System.Windows.Forms.Label();
            this.cbContactType = new System.Windows.Forms.ComboBox();
            this.lbValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.bnSave = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHeader.Location = new System.Drawing.Point(20, 12);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(0, 20);
            this.lbHeader.TabIndex = 0;
            // 
            // tbCoordinatorContactID
            // 
            this.tbCoordinatorContactID.Location = new System.Drawing.Point(300, 12);
            this.tbCoordinatorContactID.Name = "tbCoordinatorContactID";
            this.tbCoordinatorContactID.Size = new System.Drawing.Size(30, 20);
            this.tbCoordinatorContactID.Visible = false;
            // 
            // tbCoordinatorID
            // 
            this.tbCoordinatorID.Location = new System.Drawing.Point(335, 12);
            this.tbCoordinatorID.Name = "tbCoordinatorID";
            this.tbCoordinatorID.Size = new System.Drawing.Size(30, 20);
            this.tbCoordinatorID.Visible = false;
            // 
            // tbContactID
            // 
            this.tbContactID.Location = new System.Drawing.Point(370, 12);
            this.tbContactID.Name = "tbContactID";
            this.tbContactID.Size = new System.Drawing.Size(30, 20);
            this.tbContactID.Visible = false;
            // 
            // lbContactType
            // 
            this.lbContactType.AutoSize = true;
            this.lbContactType.Location = new System.Drawing.Point(20, 50);
            this.lbContactType.Name = "lbContactType";
            this.lbContactType.Size = new System.Drawing.Size(75, 13);
            this.lbContactType.Text = "*Contact Type";
            // 
            // cbContactType
            // 
            this.cbContactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContactType.FormattingEnabled = true;
            this.cbContactType.Location = new System.Drawing.Point(110, 47);
            this.cbContactType.Name = "cbContactType";
            this.cbContactType.Size = new System.Drawing.Size(220, 21);
            this.cbContactType.TabIndex = 1;
            // 
            // lbValue
            // 
            this.lbValue.AutoSize = true;
            this.lbValue.Location = new System.Drawing.Point(20, 77);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(34, 13);
            this.lbValue.Text = "Value";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(110, 74);
            this.tbValue.MaxLength = 100;
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(220, 20);
            this.tbValue.TabIndex = 2;
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(110, 108);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(100, 28);
            this.bnSave.TabIndex = 3;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(230, 108);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(100, 28);
            this.bnCancel.TabIndex = 4;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmContestCoordinatorContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.tbCoordinatorContactID);
            this.Controls.Add(this.tbCoordinatorID);
            this.Controls.Add(this.tbContactID);
            this.Controls.Add(this.lbContactType);
            this.Controls.Add(this.cbContactType);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContestCoordinatorContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Coordinator Contact";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContestCoordinatorContact_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lbHeader;
        public System.Windows.Forms.TextBox tbCoordinatorContactID;
        public System.Windows.Forms.TextBox tbCoordinatorID;
        public System.Windows.Forms.TextBox tbContactID;
        private System.Windows.Forms.Label lbContactType;
        public System.Windows.Forms.ComboBox cbContactType;
        private System.Windows.Forms.Label lbValue;
        public System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Button bnSave;
        private System.Windows.Forms.Button bnCancel;
    }
}
