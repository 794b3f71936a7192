namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmAddTeam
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
            this.lblSchoolName = new System.Windows.Forms.Label();
            this.txtSchoolName = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.nudTeamNumber = new Global.TypedNumericUpDown();
            this.lblTeamNumber = new System.Windows.Forms.Label();
            this.bnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDivision = new System.Windows.Forms.ComboBox();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtProvidence = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbCanMedal = new System.Windows.Forms.CheckBox();
            this.cbCanBumpMedalWinner = new System.Windows.Forms.CheckBox();
            this.rtbNotes = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.bnCancel = new System.Windows.Forms.Button();
            this.lblTeamExists = new System.Windows.Forms.Label();
            this.bnAddCoach = new System.Windows.Forms.Button();
            this.dgvCoach = new System.Windows.Forms.DataGridView();
            this.lbCoach = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dgvStudent = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.bnAddStudent = new System.Windows.Forms.Button();
            this.tbRegion = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudTeamNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSchoolName
            // 
            this.lblSchoolName.AutoSize = true;
            this.lblSchoolName.Location = new System.Drawing.Point(480, 46);
            this.lblSchoolName.Name = "lblSchoolName";
            this.lblSchoolName.Size = new System.Drawing.Size(78, 13);
            this.lblSchoolName.TabIndex = 0;
            this.lblSchoolName.Text = "*School Name:";
            // 
            // txtSchoolName
            // 
            this.txtSchoolName.Location = new System.Drawing.Point(557, 43);
            this.txtSchoolName.MaxLength = 100;
            this.txtSchoolName.Name = "txtSchoolName";
            this.txtSchoolName.Size = new System.Drawing.Size(153, 20);
            this.txtSchoolName.TabIndex = 1;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(281, 160);
            this.txtCity.MaxLength = 50;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(143, 20);
            this.txtCity.TabIndex = 4;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(278, 142);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(27, 13);
            this.lblCity.TabIndex = 4;
            this.lblCity.Text = "City:";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(365, 113);
            this.txtAddress2.MaxLength = 100;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(279, 20);
            this.txtAddress2.TabIndex = 3;
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(278, 116);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(57, 13);
            this.lblAddress2.TabIndex = 6;
            this.lblAddress2.Text = "Address 2:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(365, 87);
            this.txtAddress1.MaxLength = 100;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(279, 20);
            this.txtAddress1.TabIndex = 2;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(278, 90);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(57, 13);
            this.lblAddress1.TabIndex = 8;
            this.lblAddress1.Text = "Address 1:";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new System.Drawing.Point(485, 160);
            this.txtZipCode.MaxLength = 10;
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(86, 20);
            this.txtZipCode.TabIndex = 6;
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.Location = new System.Drawing.Point(482, 142);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(25, 13);
            this.lblZip.TabIndex = 12;
            this.lblZip.Text = "Zip:";
            // 
            // nudTeamNumber
            // 
            this.nudTeamNumber.Location = new System.Drawing.Point(365, 43);
            this.nudTeamNumber.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudTeamNumber.Name = "nudTeamNumber";
            this.nudTeamNumber.Size = new System.Drawing.Size(77, 20);
            this.nudTeamNumber.TabIndex = 0;
            this.nudTeamNumber.Validating += new System.ComponentModel.CancelEventHandler(this.nudTeamNumber_Validating);
            // 
            // lblTeamNumber
            // 
            this.lblTeamNumber.AutoSize = true;
            this.lblTeamNumber.Location = new System.Drawing.Point(278, 46);
            this.lblTeamNumber.Name = "lblTeamNumber";
            this.lblTeamNumber.Size = new System.Drawing.Size(81, 13);
            this.lblTeamNumber.TabIndex = 15;
            this.lblTeamNumber.Text = "*Team Number:";
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(752, 649);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(120, 31);
            this.bnAdd.TabIndex = 18;
            this.bnAdd.Text = "Add";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(429, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Division:";
            // 
            // cmbDivision
            // 
            this.cmbDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDivision.FormattingEnabled = true;
            this.cmbDivision.Location = new System.Drawing.Point(433, 199);
            this.cmbDivision.Name = "cmbDivision";
            this.cmbDivision.Size = new System.Drawing.Size(121, 21);
            this.cmbDivision.TabIndex = 9;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(589, 199);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(121, 21);
            this.cmbCategory.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(586, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Category:";
            // 
            // cmbCountry
            // 
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(576, 160);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(134, 21);
            this.cmbCountry.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(573, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Country:";
            // 
            // txtProvidence
            // 
            this.txtProvidence.Location = new System.Drawing.Point(427, 160);
            this.txtProvidence.MaxLength = 2;
            this.txtProvidence.Name = "txtProvidence";
            this.txtProvidence.Size = new System.Drawing.Size(49, 20);
            this.txtProvidence.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(424, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "State:";
            // 
            // cbCanMedal
            // 
            this.cbCanMedal.AutoSize = true;
            this.cbCanMedal.Checked = true;
            this.cbCanMedal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCanMedal.Location = new System.Drawing.Point(667, 95);
            this.cbCanMedal.Name = "cbCanMedal";
            this.cbCanMedal.Size = new System.Drawing.Size(182, 17);
            this.cbCanMedal.TabIndex = 12;
            this.cbCanMedal.Text = "Can Medal? (Default is Checked)";
            this.cbCanMedal.UseVisualStyleBackColor = true;
            // 
            // cbCanBumpMedalWinner
            // 
            this.cbCanBumpMedalWinner.AutoSize = true;
            this.cbCanBumpMedalWinner.Checked = true;
            this.cbCanBumpMedalWinner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCanBumpMedalWinner.Location = new System.Drawing.Point(667, 73);
            this.cbCanBumpMedalWinner.Name = "cbCanBumpMedalWinner";
            this.cbCanBumpMedalWinner.Size = new System.Drawing.Size(248, 17);
            this.cbCanBumpMedalWinner.TabIndex = 11;
            this.cbCanBumpMedalWinner.Text = "Can Bump medal Winner? (Default is Checked)";
            this.cbCanBumpMedalWinner.UseVisualStyleBackColor = true;
            // 
            // rtbNotes
            // 
            this.rtbNotes.Location = new System.Drawing.Point(10, 239);
            this.rtbNotes.MaxLength = 2000;
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.Size = new System.Drawing.Size(988, 33);
            this.rtbNotes.TabIndex = 13;
            this.rtbNotes.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 223);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "Notes:";
            // 
            // bnCancel
            // 
            this.bnCancel.CausesValidation = false;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(878, 649);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(120, 31);
            this.bnCancel.TabIndex = 19;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // lblTeamExists
            // 
            this.lblTeamExists.AutoSize = true;
            this.lblTeamExists.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTeamExists.ForeColor = System.Drawing.Color.Red;
            this.lblTeamExists.Location = new System.Drawing.Point(365, 68);
            this.lblTeamExists.Name = "lblTeamExists";
            this.lblTeamExists.Size = new System.Drawing.Size(41, 13);
            this.lblTeamExists.TabIndex = 99;
            this.lblTeamExists.Text = "label1";
            // 
            // bnAddCoach
            // 
            this.bnAddCoach.Location = new System.Drawing.Point(921, 279);
            this.bnAddCoach.Name = "bnAddCoach";
            this.bnAddCoach.Size = new System.Drawing.Size(77, 28);
            this.bnAddCoach.TabIndex = 14;
            this.bnAddCoach.Text = "Add Coach";
            this.bnAddCoach.UseVisualStyleBackColor = true;
            this.bnAddCoach.Click += new System.EventHandler(this.bnCoachMaintenance_Click);
            // 
            // dgvCoach
            // 
            this.dgvCoach.AllowUserToAddRows = false;
            this.dgvCoach.AllowUserToDeleteRows = false;
            this.dgvCoach.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCoach.Location = new System.Drawing.Point(10, 313);
            this.dgvCoach.Name = "dgvCoach";
            this.dgvCoach.Size = new System.Drawing.Size(988, 112);
            this.dgvCoach.TabIndex = 15;
            this.dgvCoach.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCoach_CellContentClick);
            // 
            // lbCoach
            // 
            this.lbCoach.AutoSize = true;
            this.lbCoach.Location = new System.Drawing.Point(7, 297);
            this.lbCoach.Name = "lbCoach";
            this.lbCoach.Size = new System.Drawing.Size(41, 13);
            this.lbCoach.TabIndex = 147;
            this.lbCoach.Text = "Coach:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 449);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 149;
            this.label6.Text = "Students:";
            // 
            // dgvStudent
            // 
            this.dgvStudent.AllowUserToAddRows = false;
            this.dgvStudent.AllowUserToDeleteRows = false;
            this.dgvStudent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStudent.Location = new System.Drawing.Point(10, 465);
            this.dgvStudent.Name = "dgvStudent";
            this.dgvStudent.Size = new System.Drawing.Size(988, 175);
            this.dgvStudent.TabIndex = 17;
            this.dgvStudent.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStudent_CellContentClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(423, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(161, 20);
            this.label7.TabIndex = 150;
            this.label7.Text = "Team Maintenance";
            // 
            // bnAddStudent
            // 
            this.bnAddStudent.Location = new System.Drawing.Point(921, 431);
            this.bnAddStudent.Name = "bnAddStudent";
            this.bnAddStudent.Size = new System.Drawing.Size(77, 28);
            this.bnAddStudent.TabIndex = 16;
            this.bnAddStudent.Text = "Add Student";
            this.bnAddStudent.UseVisualStyleBackColor = true;
            this.bnAddStudent.Click += new System.EventHandler(this.bnAddStudent_Click);
            // 
            // tbRegion
            // 
            this.tbRegion.Location = new System.Drawing.Point(281, 199);
            this.tbRegion.MaxLength = 100;
            this.tbRegion.Name = "tbRegion";
            this.tbRegion.Size = new System.Drawing.Size(135, 20);
            this.tbRegion.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(278, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 152;
            this.label8.Text = "Region:";
            // 
            // frmAddTeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1010, 683);
            this.Controls.Add(this.tbRegion);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bnAddStudent);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgvStudent);
            this.Controls.Add(this.lbCoach);
            this.Controls.Add(this.dgvCoach);
            this.Controls.Add(this.bnAddCoach);
            this.Controls.Add(this.lblTeamExists);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rtbNotes);
            this.Controls.Add(this.cbCanBumpMedalWinner);
            this.Controls.Add(this.cbCanMedal);
            this.Controls.Add(this.txtProvidence);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbDivision);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.lblTeamNumber);
            this.Controls.Add(this.nudTeamNumber);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.lblAddress1);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.lblAddress2);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtSchoolName);
            this.Controls.Add(this.lblSchoolName);
            this.Name = "frmAddTeam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Team";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddTeam_FormClosing);
            this.Load += new System.EventHandler(this.frmAddTeam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTeamNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSchoolName;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblTeamNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtSchoolName;
        public System.Windows.Forms.TextBox txtAddress1;
        public System.Windows.Forms.TextBox txtAddress2;
        public System.Windows.Forms.TextBox txtCity;
        public System.Windows.Forms.TextBox txtZipCode;
        public System.Windows.Forms.ComboBox cmbDivision;
        public System.Windows.Forms.ComboBox cmbCategory;
        public System.Windows.Forms.ComboBox cmbCountry;
        public System.Windows.Forms.TextBox txtProvidence;
        public System.Windows.Forms.CheckBox cbCanMedal;
        public System.Windows.Forms.CheckBox cbCanBumpMedalWinner;
        public System.Windows.Forms.RichTextBox rtbNotes;
        public System.Windows.Forms.Button bnAdd;
        public System.Windows.Forms.NumericUpDown nudTeamNumber;
        public System.Windows.Forms.Button bnCancel;
        public System.Windows.Forms.Label lblTeamExists;
        public System.Windows.Forms.DataGridView dgvCoach;
        private System.Windows.Forms.Label lbCoach;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DataGridView dgvStudent;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox tbRegion;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.Button bnAddCoach;
        public System.Windows.Forms.Button bnAddStudent;
    }
}
