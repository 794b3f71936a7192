namespace winPRIRATORScannerDesktopApplication.Forms.Contest
{
    partial class frmContestEditCoordinator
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
            this.tbZipCode = new System.Windows.Forms.TextBox();
            this.lbZip = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lbState = new System.Windows.Forms.Label();
            this.tbJobDescription = new System.Windows.Forms.TextBox();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbJobDescription = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbCity = new System.Windows.Forms.Label();
            this.lbAddress2 = new System.Windows.Forms.Label();
            this.lbAddress1 = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.bnSave = new System.Windows.Forms.Button();
            this.dgvContactInfo = new System.Windows.Forms.DataGridView();
            this.lbContactInformation = new System.Windows.Forms.Label();
            this.bnAddNewContactType = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.lbHeader = new System.Windows.Forms.Label();
            this.tbCoordinatorID = new System.Windows.Forms.TextBox();
            this.lbCountry = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tbZipCode
            // 
            this.tbZipCode.Location = new System.Drawing.Point(422, 115);
            this.tbZipCode.MaxLength = 10;
            this.tbZipCode.Name = "tbZipCode";
            this.tbZipCode.Size = new System.Drawing.Size(68, 20);
            this.tbZipCode.TabIndex = 6;
            // 
            // lbZip
            // 
            this.lbZip.AutoSize = true;
            this.lbZip.Location = new System.Drawing.Point(336, 118);
            this.lbZip.Name = "lbZip";
            this.lbZip.Size = new System.Drawing.Size(26, 13);
            this.lbZip.TabIndex = 173;
            this.lbZip.Text = "*Zip";
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(422, 90);
            this.tbState.MaxLength = 2;
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(47, 20);
            this.tbState.TabIndex = 5;
            // 
            // lbState
            // 
            this.lbState.AutoSize = true;
            this.lbState.Location = new System.Drawing.Point(336, 93);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(36, 13);
            this.lbState.TabIndex = 171;
            this.lbState.Text = "*State";
            // 
            // tbJobDescription
            // 
            this.tbJobDescription.Location = new System.Drawing.Point(422, 165);
            this.tbJobDescription.MaxLength = 2000;
            this.tbJobDescription.Name = "tbJobDescription";
            this.tbJobDescription.Size = new System.Drawing.Size(175, 20);
            this.tbJobDescription.TabIndex = 8;
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new System.Drawing.Point(128, 64);
            this.tbTitle.MaxLength = 100;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(49, 20);
            this.tbTitle.TabIndex = 0;
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(422, 65);
            this.tbCity.MaxLength = 50;
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(175, 20);
            this.tbCity.TabIndex = 4;
            // 
            // tbAddress2
            // 
            this.tbAddress2.Location = new System.Drawing.Point(128, 141);
            this.tbAddress2.MaxLength = 100;
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.Size = new System.Drawing.Size(172, 20);
            this.tbAddress2.TabIndex = 3;
            // 
            // tbAddress1
            // 
            this.tbAddress1.Location = new System.Drawing.Point(128, 114);
            this.tbAddress1.MaxLength = 100;
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.Size = new System.Drawing.Size(172, 20);
            this.tbAddress1.TabIndex = 2;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(128, 89);
            this.tbName.MaxLength = 50;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(172, 20);
            this.tbName.TabIndex = 1;
            // 
            // lbJobDescription
            // 
            this.lbJobDescription.AutoSize = true;
            this.lbJobDescription.Location = new System.Drawing.Point(336, 168);
            this.lbJobDescription.Name = "lbJobDescription";
            this.lbJobDescription.Size = new System.Drawing.Size(84, 13);
            this.lbJobDescription.TabIndex = 164;
            this.lbJobDescription.Text = "*Job Description";
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(47, 68);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(31, 13);
            this.lbTitle.TabIndex = 163;
            this.lbTitle.Text = "*Title";
            // 
            // lbCity
            // 
            this.lbCity.AutoSize = true;
            this.lbCity.Location = new System.Drawing.Point(336, 68);
            this.lbCity.Name = "lbCity";
            this.lbCity.Size = new System.Drawing.Size(28, 13);
            this.lbCity.TabIndex = 162;
            this.lbCity.Text = "*City";
            // 
            // lbAddress2
            // 
            this.lbAddress2.AutoSize = true;
            this.lbAddress2.Location = new System.Drawing.Point(47, 142);
            this.lbAddress2.Name = "lbAddress2";
            this.lbAddress2.Size = new System.Drawing.Size(54, 13);
            this.lbAddress2.TabIndex = 161;
            this.lbAddress2.Text = "Address 2";
            // 
            // lbAddress1
            // 
            this.lbAddress1.AutoSize = true;
            this.lbAddress1.Location = new System.Drawing.Point(47, 117);
            this.lbAddress1.Name = "lbAddress1";
            this.lbAddress1.Size = new System.Drawing.Size(58, 13);
            this.lbAddress1.TabIndex = 160;
            this.lbAddress1.Text = "*Address 1";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(47, 92);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(39, 13);
            this.lbName.TabIndex = 159;
            this.lbName.Text = "*Name";
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(628, 109);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(107, 25);
            this.bnSave.TabIndex = 11;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // dgvContactInfo
            // 
            this.dgvContactInfo.AllowUserToAddRows = false;
            this.dgvContactInfo.AllowUserToDeleteRows = false;
            this.dgvContactInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContactInfo.Location = new System.Drawing.Point(61, 208);
            this.dgvContactInfo.Name = "dgvContactInfo";
            this.dgvContactInfo.Size = new System.Drawing.Size(584, 150);
            this.dgvContactInfo.TabIndex = 9;
            this.dgvContactInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContactInfo_CellContentClick);
            // 
            // lbContactInformation
            // 
            this.lbContactInformation.AutoSize = true;
            this.lbContactInformation.Location = new System.Drawing.Point(58, 192);
            this.lbContactInformation.Name = "lbContactInformation";
            this.lbContactInformation.Size = new System.Drawing.Size(99, 13);
            this.lbContactInformation.TabIndex = 176;
            this.lbContactInformation.Text = "Contact Information";
            // 
            // bnAddNewContactType
            // 
            this.bnAddNewContactType.Location = new System.Drawing.Point(651, 208);
            this.bnAddNewContactType.Name = "bnAddNewContactType";
            this.bnAddNewContactType.Size = new System.Drawing.Size(107, 25);
            this.bnAddNewContactType.TabIndex = 10;
            this.bnAddNewContactType.Text = "Add New";
            this.bnAddNewContactType.UseVisualStyleBackColor = true;
            this.bnAddNewContactType.Click += new System.EventHandler(this.bnAddNewbnAddNewContactType_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(628, 140);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(107, 25);
            this.bnCancel.TabIndex = 12;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Location = new System.Drawing.Point(227, 21);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(0, 13);
            this.lbHeader.TabIndex = 177;
            this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbCoordinatorID
            // 
            this.tbCoordinatorID.Location = new System.Drawing.Point(389, 365);
            this.tbCoordinatorID.Name = "tbCoordinatorID";
            this.tbCoordinatorID.Size = new System.Drawing.Size(100, 20);
            this.tbCoordinatorID.TabIndex = 178;
            this.tbCoordinatorID.Visible = false;
            // 
            // lbCountry
            // 
            this.lbCountry.AutoSize = true;
            this.lbCountry.Location = new System.Drawing.Point(336, 143);
            this.lbCountry.Name = "lbCountry";
            this.lbCountry.Size = new System.Drawing.Size(43, 13);
            this.lbCountry.TabIndex = 180;
            this.lbCountry.Text = "Country";
            // 
            // cbCountry
            // 
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.FormattingEnabled = true;
            this.cbCountry.Location = new System.Drawing.Point(422, 139);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(68, 21);
            this.cbCountry.TabIndex = 7;
            // 
            // frmContestEditCoordinator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(767, 408);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.lbCountry);
            this.Controls.Add(this.tbCoordinatorID);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnAddNewContactType);
            this.Controls.Add(this.lbContactInformation);
            this.Controls.Add(this.dgvContactInfo);
            this.Controls.Add(this.tbZipCode);
            this.Controls.Add(this.lbZip);
            this.Controls.Add(this.tbState);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.tbJobDescription);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.tbAddress2);
            this.Controls.Add(this.tbAddress1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbJobDescription);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbCity);
            this.Controls.Add(this.lbAddress2);
            this.Controls.Add(this.lbAddress1);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.bnSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContestEditCoordinator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Coordinator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContestEditCoordinator_FormClosing);
            this.Load += new System.EventHandler(this.frmContestEditCoordinator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox tbZipCode;
        private System.Windows.Forms.Label lbZip;
        public System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lbState;
        public System.Windows.Forms.TextBox tbJobDescription;
        public System.Windows.Forms.TextBox tbTitle;
        public System.Windows.Forms.TextBox tbCity;
        public System.Windows.Forms.TextBox tbAddress2;
        public System.Windows.Forms.TextBox tbAddress1;
        public System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbJobDescription;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbCity;
        private System.Windows.Forms.Label lbAddress2;
        private System.Windows.Forms.Label lbAddress1;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Button bnSave;
        public System.Windows.Forms.DataGridView dgvContactInfo;
        private System.Windows.Forms.Label lbContactInformation;
        private System.Windows.Forms.Button bnAddNewContactType;
        private System.Windows.Forms.Button bnCancel;
        public System.Windows.Forms.Label lbHeader;
        public System.Windows.Forms.TextBox tbCoordinatorID;
        private System.Windows.Forms.Label lbCountry;
        public System.Windows.Forms.ComboBox cbCountry;
    }
}
