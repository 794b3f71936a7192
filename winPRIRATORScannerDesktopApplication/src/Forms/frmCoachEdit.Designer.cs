namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmCoachEdit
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
            this.lbCoachNumber = new System.Windows.Forms.Label();
            this.tbCoachNumber = new System.Windows.Forms.TextBox();
            this.lbCoachName = new System.Windows.Forms.Label();
            this.tbCoachName = new System.Windows.Forms.TextBox();
            this.lbTeams = new System.Windows.Forms.Label();
            this.cmbTeams = new System.Windows.Forms.ComboBox();
            this.lbAddress1 = new System.Windows.Forms.Label();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.lbAddress2 = new System.Windows.Forms.Label();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.lbCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.lbProvidence = new System.Windows.Forms.Label();
            this.tbProvidence = new System.Windows.Forms.TextBox();
            this.lbPostalCode = new System.Windows.Forms.Label();
            this.tbPostalCode = new System.Windows.Forms.TextBox();
            this.lbCountry = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.lbEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lbPhoneNumber = new System.Windows.Forms.Label();
            this.tbPhoneNumber = new System.Windows.Forms.TextBox();
            this.lbExt = new System.Windows.Forms.Label();
            this.tbExt = new System.Windows.Forms.TextBox();
            this.lbFax = new System.Windows.Forms.Label();
            this.tbFax = new System.Windows.Forms.TextBox();
            this.lbCoachDescription = new System.Windows.Forms.Label();
            this.rtbCoachDescription = new System.Windows.Forms.RichTextBox();
            this.cbxHeadCoach = new System.Windows.Forms.CheckBox();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCoachNumber
            // 
            this.lbCoachNumber.AutoSize = true;
            this.lbCoachNumber.Location = new System.Drawing.Point(20, 18);
            this.lbCoachNumber.Name = "lbCoachNumber";
            this.lbCoachNumber.Size = new System.Drawing.Size(60, 13);
            this.lbCoachNumber.Text = "Coach Number";
            // 
            // tbCoachNumber
            // 
            this.tbCoachNumber.MaxLength = 50;
            this.tbCoachNumber.Location = new System.Drawing.Point(120, 15);
            this.tbCoachNumber.Name = "tbCoachNumber";
            this.tbCoachNumber.Size = new System.Drawing.Size(240, 20);
            this.tbCoachNumber.TabIndex = 0;
            // 
            // lbCoachName
            // 
            this.lbCoachName.AutoSize = true;
            this.lbCoachName.Location = new System.Drawing.Point(20, 44);
            this.lbCoachName.Name = "lbCoachName";
            this.lbCoachName.Size = new System.Drawing.Size(60, 13);
            this.lbCoachName.Text = "*Name";
            // 
            // tbCoachName
            // 
            this.tbCoachName.MaxLength = 50;
            this.tbCoachName.Location = new System.Drawing.Point(120, 41);
            this.tbCoachName.Name = "tbCoachName";
            this.tbCoachName.Size = new System.Drawing.Size(240, 20);
            this.tbCoachName.TabIndex = 1;
            // 
            // lbTeams
            // 
            this.lbTeams.AutoSize = true;
            this.lbTeams.Location = new System.Drawing.Point(20, 70);
            this.lbTeams.Name = "lbTeams";
            this.lbTeams.Size = new System.Drawing.Size(60, 13);
            this.lbTeams.Text = "*Team";
            // 
            // cmbTeams
            // 
            this.cmbTeams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeams.FormattingEnabled = true;
            this.cmbTeams.Location = new System.Drawing.Point(120, 67);
            this.cmbTeams.Name = "cmbTeams";
            this.cmbTeams.Size = new System.Drawing.Size(240, 21);
            this.cmbTeams.TabIndex = 2;
            // 
            // lbAddress1
            // 
            this.lbAddress1.AutoSize = true;
            this.lbAddress1.Location = new System.Drawing.Point(20, 97);
            this.lbAddress1.Name = "lbAddress1";
            this.lbAddress1.Size = new System.Drawing.Size(60, 13);
            this.lbAddress1.Text = "Address 1";
            // 
            // tbAddress1
            // 
            this.tbAddress1.MaxLength = 50;
            this.tbAddress1.Location = new System.Drawing.Point(120, 94);
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.Size = new System.Drawing.Size(240, 20);
            this.tbAddress1.TabIndex = 3;
            // 
            // lbAddress2
            // 
            this.lbAddress2.AutoSize = true;
            this.lbAddress2.Location = new System.Drawing.Point(20, 123);
            this.lbAddress2.Name = "lbAddress2";
            this.lbAddress2.Size = new System.Drawing.Size(60, 13);
            this.lbAddress2.Text = "Address 2";
            // 
            // tbAddress2
            // 
            this.tbAddress2.MaxLength = 50;
            this.tbAddress2.Location = new System.Drawing.Point(120, 120);
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.Size = new System.Drawing.Size(240, 20);
            this.tbAddress2.TabIndex = 4;
            // 
            // lbCity
            // 
            this.lbCity.AutoSize = true;
            this.lbCity.Location = new System.Drawing.Point(20, 149);
            this.lbCity.Name = "lbCity";
            this.lbCity.Size = new System.Drawing.Size(60, 13);
            this.lbCity.Text = "City";
            // 
            // tbCity
            // 
            this.tbCity.MaxLength = 50;
            this.tbCity.Location = new System.Drawing.Point(120, 146);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(240, 20);
            this.tbCity.TabIndex = 5;
            // 
            // lbProvidence
            // 
            this.lbProvidence.AutoSize = true;
            this.lbProvidence.Location = new System.Drawing.Point(20, 175);
            this.lbProvidence.Name = "lbProvidence";
            this.lbProvidence.Size = new System.Drawing.Size(60, 13);
            this.lbProvidence.Text = "State";
            // 
            // tbProvidence
            // 
            this.tbProvidence.MaxLength = 50;
            this.tbProvidence.Location = new System.Drawing.Point(120, 172);
            this.tbProvidence.Name = "tbProvidence";
            this.tbProvidence.Size = new System.Drawing.Size(240, 20);
            this.tbProvidence.TabIndex = 6;
            // 
            // lbPostalCode
            // 
            this.lbPostalCode.AutoSize = true;
            this.lbPostalCode.Location = new System.Drawing.Point(20, 201);
            this.lbPostalCode.Name = "lbPostalCode";
            this.lbPostalCode.Size = new System.Drawing.Size(60, 13);
            this.lbPostalCode.Text = "Zip";
            // 
            // tbPostalCode
            // 
            this.tbPostalCode.MaxLength = 50;
            this.tbPostalCode.Location = new System.Drawing.Point(120, 198);
            this.tbPostalCode.Name = "tbPostalCode";
            this.tbPostalCode.Size = new System.Drawing.Size(240, 20);
            this.tbPostalCode.TabIndex = 7;
            // 
            // lbCountry
            // 
            this.lbCountry.AutoSize = true;
            this.lbCountry.Location = new System.Drawing.Point(20, 227);
            this.lbCountry.Name = "lbCountry";
            this.lbCountry.Size = new System.Drawing.Size(60, 13);
            this.lbCountry.Text = "Country";
            // 
            // cmbCountry
            // 
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(120, 224);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(240, 21);
            this.cmbCountry.TabIndex = 8;
            // 
            // lbEmail
            // 
            this.lbEmail.AutoSize = true;
            this.lbEmail.Location = new System.Drawing.Point(20, 254);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(60, 13);
            this.lbEmail.Text = "Email";
            // 
            // tbEmail
            // 
            this.tbEmail.MaxLength = 50;
            this.tbEmail.Location = new System.Drawing.Point(120, 251);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(240, 20);
            this.tbEmail.TabIndex = 9;
            // 
            // lbPhoneNumber
            // 
            this.lbPhoneNumber.AutoSize = true;
            this.lbPhoneNumber.Location = new System.Drawing.Point(20, 280);
            this.lbPhoneNumber.Name = "lbPhoneNumber";
            this.lbPhoneNumber.Size = new System.Drawing.Size(60, 13);
            this.lbPhoneNumber.Text = "Phone";
            // 
            // tbPhoneNumber
            // 
            this.tbPhoneNumber.MaxLength = 50;
            this.tbPhoneNumber.Location = new System.Drawing.Point(120, 277);
            this.tbPhoneNumber.Name = "tbPhoneNumber";
            this.tbPhoneNumber.Size = new System.Drawing.Size(240, 20);
            this.tbPhoneNumber.TabIndex = 10;
            // 
            // lbExt
            // 
            this.lbExt.AutoSize = true;
            this.lbExt.Location = new System.Drawing.Point(20, 306);
            this.lbExt.Name = "lbExt";
            this.lbExt.Size = new System.Drawing.Size(60, 13);
            this.lbExt.Text = "Ext";
            // 
            // tbExt
            // 
            this.tbExt.MaxLength = 50;
            this.tbExt.Location = new System.Drawing.Point(120, 303);
            this.tbExt.Name = "tbExt";
            this.tbExt.Size = new System.Drawing.Size(240, 20);
            this.tbExt.TabIndex = 11;
            // 
            // lbFax
            // 
            this.lbFax.AutoSize = true;
            this.lbFax.Location = new System.Drawing.Point(20, 332);
            this.lbFax.Name = "lbFax";
            this.lbFax.Size = new System.Drawing.Size(60, 13);
            this.lbFax.Text = "Fax";
            // 
            // tbFax
            // 
            this.tbFax.MaxLength = 50;
            this.tbFax.Location = new System.Drawing.Point(120, 329);
            this.tbFax.Name = "tbFax";
            this.tbFax.Size = new System.Drawing.Size(240, 20);
            this.tbFax.TabIndex = 12;
            // 
            // lbCoachDescription
            // 
            this.lbCoachDescription.AutoSize = true;
            this.lbCoachDescription.Location = new System.Drawing.Point(20, 358);
            this.lbCoachDescription.Name = "lbCoachDescription";
            this.lbCoachDescription.Size = new System.Drawing.Size(60, 13);
            this.lbCoachDescription.Text = "Description";
            // 
            // rtbCoachDescription
            // 
            this.rtbCoachDescription.Location = new System.Drawing.Point(120, 355);
            this.rtbCoachDescription.Name = "rtbCoachDescription";
            this.rtbCoachDescription.Size = new System.Drawing.Size(240, 50);
            this.rtbCoachDescription.TabIndex = 13;
            // 
            // cbxHeadCoach
            // 
            this.cbxHeadCoach.AutoSize = true;
            this.cbxHeadCoach.Location = new System.Drawing.Point(120, 411);
            this.cbxHeadCoach.Name = "cbxHeadCoach";
            this.cbxHeadCoach.Size = new System.Drawing.Size(85, 17);
            this.cbxHeadCoach.TabIndex = 14;
            this.cbxHeadCoach.Text = "Head Coach";
            this.cbxHeadCoach.UseVisualStyleBackColor = true;
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(120, 439);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(110, 28);
            this.bnAdd.TabIndex = 15;
            this.bnAdd.Text = "Add";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(250, 439);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(110, 28);
            this.bnCancel.TabIndex = 16;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCoachEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(384, 483);
            this.Controls.Add(this.lbCoachNumber);
            this.Controls.Add(this.tbCoachNumber);
            this.Controls.Add(this.lbCoachName);
            this.Controls.Add(this.tbCoachName);
            this.Controls.Add(this.lbTeams);
            this.Controls.Add(this.cmbTeams);
            this.Controls.Add(this.lbAddress1);
            this.Controls.Add(this.tbAddress1);
            this.Controls.Add(this.lbAddress2);
            this.Controls.Add(this.tbAddress2);
            this.Controls.Add(this.lbCity);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.lbProvidence);
            this.Controls.Add(this.tbProvidence);
            this.Controls.Add(this.lbPostalCode);
            this.Controls.Add(this.tbPostalCode);
            this.Controls.Add(this.lbCountry);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.lbEmail);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lbPhoneNumber);
            this.Controls.Add(this.tbPhoneNumber);
            this.Controls.Add(this.lbExt);
            this.Controls.Add(this.tbExt);
            this.Controls.Add(this.lbFax);
            this.Controls.Add(this.tbFax);
            this.Controls.Add(this.lbCoachDescription);
            this.Controls.Add(this.rtbCoachDescription);
            this.Controls.Add(this.cbxHeadCoach);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCoachEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Coach Edit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCoachEdit_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbCoachNumber;
        public System.Windows.Forms.TextBox tbCoachNumber;
        private System.Windows.Forms.Label lbCoachName;
        public System.Windows.Forms.TextBox tbCoachName;
        private System.Windows.Forms.Label lbTeams;
        public System.Windows.Forms.ComboBox cmbTeams;
        private System.Windows.Forms.Label lbAddress1;
        public System.Windows.Forms.TextBox tbAddress1;
        private System.Windows.Forms.Label lbAddress2;
        public System.Windows.Forms.TextBox tbAddress2;
        private System.Windows.Forms.Label lbCity;
        public System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label lbProvidence;
        public System.Windows.Forms.TextBox tbProvidence;
        private System.Windows.Forms.Label lbPostalCode;
        public System.Windows.Forms.TextBox tbPostalCode;
        private System.Windows.Forms.Label lbCountry;
        public System.Windows.Forms.ComboBox cmbCountry;
        private System.Windows.Forms.Label lbEmail;
        public System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lbPhoneNumber;
        public System.Windows.Forms.TextBox tbPhoneNumber;
        private System.Windows.Forms.Label lbExt;
        public System.Windows.Forms.TextBox tbExt;
        private System.Windows.Forms.Label lbFax;
        public System.Windows.Forms.TextBox tbFax;
        private System.Windows.Forms.Label lbCoachDescription;
        public System.Windows.Forms.RichTextBox rtbCoachDescription;
        public System.Windows.Forms.CheckBox cbxHeadCoach;
        public System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.Button bnCancel;
    }
}
