namespace winPRIRATORScannerDesktopApplication.Forms.Contest
{
    partial class frmContestEditLocation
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
            this.tbLocationID = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbAddress1 = new System.Windows.Forms.Label();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.lbAddress2 = new System.Windows.Forms.Label();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.lbCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.lbState = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lbZip = new System.Windows.Forms.Label();
            this.tbZipCode = new System.Windows.Forms.TextBox();
            this.lbCountry = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.lbStartDate = new System.Windows.Forms.Label();
            this.dtpStartDate = new TextDateTimePicker();
            this.lbEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new TextDateTimePicker();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.dtpStartTime = new TextDateTimePicker();
            this.lbEndTime = new System.Windows.Forms.Label();
            this.dtpEndTime = new TextDateTimePicker();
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
            this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbLocationID
            // 
            this.tbLocationID.Location = new System.Drawing.Point(360, 12);
            this.tbLocationID.Name = "tbLocationID";
            this.tbLocationID.Size = new System.Drawing.Size(60, 20);
            this.tbLocationID.Visible = false;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(20, 48);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(60, 13);
            this.lbName.Text = "*Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(110, 45);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(220, 20);
            this.tbName.TabIndex = 0;
            this.tbName.MaxLength = 50;
            // 
            // lbAddress1
            // 
            this.lbAddress1.AutoSize = true;
            this.lbAddress1.Location = new System.Drawing.Point(20, 74);
            this.lbAddress1.Name = "lbAddress1";
            this.lbAddress1.Size = new System.Drawing.Size(60, 13);
            this.lbAddress1.Text = "*Address 1";
            // 
            // tbAddress1
            // 
            this.tbAddress1.Location = new System.Drawing.Point(110, 71);
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.Size = new System.Drawing.Size(220, 20);
            this.tbAddress1.TabIndex = 1;
            this.tbAddress1.MaxLength = 50;
            // 
            // lbAddress2
            // 
            this.lbAddress2.AutoSize = true;
            this.lbAddress2.Location = new System.Drawing.Point(20, 100);
            this.lbAddress2.Name = "lbAddress2";
            this.lbAddress2.Size = new System.Drawing.Size(60, 13);
            this.lbAddress2.Text = "Address 2";
            // 
            // tbAddress2
            // 
            this.tbAddress2.Location = new System.Drawing.Point(110, 97);
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.Size = new System.Drawing.Size(220, 20);
            this.tbAddress2.TabIndex = 2;
            this.tbAddress2.MaxLength = 50;
            // 
            // lbCity
            // 
            this.lbCity.AutoSize = true;
            this.lbCity.Location = new System.Drawing.Point(20, 126);
            this.lbCity.Name = "lbCity";
            this.lbCity.Size = new System.Drawing.Size(60, 13);
            this.lbCity.Text = "*City";
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(110, 123);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(220, 20);
            this.tbCity.TabIndex = 3;
            this.tbCity.MaxLength = 50;
            // 
            // lbState
            // 
            this.lbState.AutoSize = true;
            this.lbState.Location = new System.Drawing.Point(20, 152);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(60, 13);
            this.lbState.Text = "*State";
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(110, 149);
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(220, 20);
            this.tbState.TabIndex = 4;
            this.tbState.MaxLength = 50;
            // 
            // lbZip
            // 
            this.lbZip.AutoSize = true;
            this.lbZip.Location = new System.Drawing.Point(20, 178);
            this.lbZip.Name = "lbZip";
            this.lbZip.Size = new System.Drawing.Size(60, 13);
            this.lbZip.Text = "*Zip";
            // 
            // tbZipCode
            // 
            this.tbZipCode.Location = new System.Drawing.Point(110, 175);
            this.tbZipCode.Name = "tbZipCode";
            this.tbZipCode.Size = new System.Drawing.Size(220, 20);
            this.tbZipCode.TabIndex = 5;
            this.tbZipCode.MaxLength = 50;
            // 
            // lbCountry
            // 
            this.lbCountry.AutoSize = true;
            this.lbCountry.Location = new System.Drawing.Point(20, 204);
            this.lbCountry.Name = "lbCountry";
            this.lbCountry.Size = new System.Drawing.Size(60, 13);
            this.lbCountry.Text = "*Country";
            // 
            // cbCountry
            // 
            this.cbCountry.Location = new System.Drawing.Point(110, 201);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(220, 20);
            this.cbCountry.TabIndex = 6;
            this.cbCountry.FormattingEnabled = true;
            // 
            // lbStartDate
            // 
            this.lbStartDate.AutoSize = true;
            this.lbStartDate.Location = new System.Drawing.Point(20, 230);
            this.lbStartDate.Name = "lbStartDate";
            this.lbStartDate.Size = new System.Drawing.Size(60, 13);
            this.lbStartDate.Text = "Start Date";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Location = new System.Drawing.Point(110, 227);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(220, 20);
            this.dtpStartDate.TabIndex = 7;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lbEndDate
            // 
            this.lbEndDate.AutoSize = true;
            this.lbEndDate.Location = new System.Drawing.Point(20, 256);
            this.lbEndDate.Name = "lbEndDate";
            this.lbEndDate.Size = new System.Drawing.Size(60, 13);
            this.lbEndDate.Text = "End Date";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(110, 253);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(220, 20);
            this.dtpEndDate.TabIndex = 8;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lbStartTime
            // 
            this.lbStartTime.AutoSize = true;
            this.lbStartTime.Location = new System.Drawing.Point(20, 282);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Size = new System.Drawing.Size(60, 13);
            this.lbStartTime.Text = "Start Time";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Location = new System.Drawing.Point(110, 279);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(220, 20);
            this.dtpStartTime.TabIndex = 9;
            this.dtpStartTime.CustomFormat = "hh:mm tt";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.ShowUpDown = true;
            // 
            // lbEndTime
            // 
            this.lbEndTime.AutoSize = true;
            this.lbEndTime.Location = new System.Drawing.Point(20, 308);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Size = new System.Drawing.Size(60, 13);
            this.lbEndTime.Text = "End Time";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Location = new System.Drawing.Point(110, 305);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(220, 20);
            this.dtpEndTime.TabIndex = 10;
            this.dtpEndTime.CustomFormat = "hh:mm tt";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.ShowUpDown = true;
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(110, 341);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(100, 28);
            this.bnSave.TabIndex = 11;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(230, 341);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(100, 28);
            this.bnCancel.TabIndex = 12;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmContestEditLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(440, 386);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.tbLocationID);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbAddress1);
            this.Controls.Add(this.tbAddress1);
            this.Controls.Add(this.lbAddress2);
            this.Controls.Add(this.tbAddress2);
            this.Controls.Add(this.lbCity);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.tbState);
            this.Controls.Add(this.lbZip);
            this.Controls.Add(this.tbZipCode);
            this.Controls.Add(this.lbCountry);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.lbStartDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lbEndDate);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.lbStartTime);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.lbEndTime);
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContestEditLocation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Location";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContestEditLocation_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lbHeader;
        public System.Windows.Forms.TextBox tbLocationID;
        private System.Windows.Forms.Label lbName;
        public System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbAddress1;
        public System.Windows.Forms.TextBox tbAddress1;
        private System.Windows.Forms.Label lbAddress2;
        public System.Windows.Forms.TextBox tbAddress2;
        private System.Windows.Forms.Label lbCity;
        public System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label lbState;
        public System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lbZip;
        public System.Windows.Forms.TextBox tbZipCode;
        private System.Windows.Forms.Label lbCountry;
        public System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.Label lbStartDate;
        public TextDateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lbEndDate;
        public TextDateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lbStartTime;
        public TextDateTimePicker dtpStartTime;
        private System.Windows.Forms.Label lbEndTime;
        public TextDateTimePicker dtpEndTime;
        private System.Windows.Forms.Button bnSave;
        private System.Windows.Forms.Button bnCancel;
    }
}
