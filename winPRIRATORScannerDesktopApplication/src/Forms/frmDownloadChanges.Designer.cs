namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmDownloadChanges
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbxContest = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lbUserName = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbSelectData = new System.Windows.Forms.Label();
            this.cbContest = new System.Windows.Forms.CheckBox();
            this.cbTeam = new System.Windows.Forms.CheckBox();
            this.cbCoach = new System.Windows.Forms.CheckBox();
            this.cbStudent = new System.Windows.Forms.CheckBox();
            this.cbRoom = new System.Windows.Forms.CheckBox();
            this.cbTests = new System.Windows.Forms.CheckBox();
            this.cbAnswerKey = new System.Windows.Forms.CheckBox();
            this.cbScores = new System.Windows.Forms.CheckBox();
            this.btSubmit = new System.Windows.Forms.Button();
            this.cbCredentials = new System.Windows.Forms.CheckBox();
            this.tbCompletedList = new System.Windows.Forms.TextBox();
            this.bnClose = new System.Windows.Forms.Button();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Contest to Download for:  ";
            // 
            // cbxContest
            // 
            this.cbxContest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxContest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxContest.FormattingEnabled = true;
            this.cbxContest.Location = new System.Drawing.Point(166, 97);
            this.cbxContest.Name = "cbxContest";
            this.cbxContest.Size = new System.Drawing.Size(417, 21);
            this.cbxContest.TabIndex = 3;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefresh.Location = new System.Drawing.Point(249, 64);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(177, 22);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh Contest List from Online";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lbUserName
            // 
            this.lbUserName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbUserName.AutoSize = true;
            this.lbUserName.Location = new System.Drawing.Point(28, 48);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(64, 13);
            this.lbUserName.TabIndex = 3;
            this.lbUserName.Text = "Username:  ";
            // 
            // lbPassword
            // 
            this.lbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(28, 69);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(62, 13);
            this.lbPassword.TabIndex = 4;
            this.lbPassword.Text = "Password:  ";
            // 
            // tbUserName
            // 
            this.tbUserName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbUserName.Location = new System.Drawing.Point(94, 45);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(138, 20);
            this.tbUserName.TabIndex = 0;
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbPassword.Location = new System.Drawing.Point(94, 66);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(138, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // lbSelectData
            // 
            this.lbSelectData.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSelectData.AutoSize = true;
            this.lbSelectData.Location = new System.Drawing.Point(32, 130);
            this.lbSelectData.Name = "lbSelectData";
            this.lbSelectData.Size = new System.Drawing.Size(127, 13);
            this.lbSelectData.TabIndex = 7;
            this.lbSelectData.Text = "Select data to Download:";
            // 
            // cbContest
            // 
            this.cbContest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbContest.AutoSize = true;
            this.cbContest.Location = new System.Drawing.Point(35, 191);
            this.cbContest.Name = "cbContest";
            this.cbContest.Size = new System.Drawing.Size(62, 17);
            this.cbContest.TabIndex = 5;
            this.cbContest.Text = "Contest";
            this.cbContest.UseVisualStyleBackColor = true;
            // 
            // cbTeam
            // 
            this.cbTeam.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTeam.AutoSize = true;
            this.cbTeam.Location = new System.Drawing.Point(35, 211);
            this.cbTeam.Name = "cbTeam";
            this.cbTeam.Size = new System.Drawing.Size(53, 17);
            this.cbTeam.TabIndex = 6;
            this.cbTeam.Text = "Team";
            this.cbTeam.UseVisualStyleBackColor = true;
            // 
            // cbCoach
            // 
            this.cbCoach.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbCoach.AutoSize = true;
            this.cbCoach.Location = new System.Drawing.Point(35, 231);
            this.cbCoach.Name = "cbCoach";
            this.cbCoach.Size = new System.Drawing.Size(57, 17);
            this.cbCoach.TabIndex = 7;
            this.cbCoach.Text = "Coach";
            this.cbCoach.UseVisualStyleBackColor = true;
            // 
            // cbStudent
            // 
            this.cbStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStudent.AutoSize = true;
            this.cbStudent.Location = new System.Drawing.Point(35, 271);
            this.cbStudent.Name = "cbStudent";
            this.cbStudent.Size = new System.Drawing.Size(63, 17);
            this.cbStudent.TabIndex = 8;
            this.cbStudent.Text = "Student";
            this.cbStudent.UseVisualStyleBackColor = true;
            // 
            // cbRoom
            // 
            this.cbRoom.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbRoom.AutoSize = true;
            this.cbRoom.Location = new System.Drawing.Point(35, 251);
            this.cbRoom.Name = "cbRoom";
            this.cbRoom.Size = new System.Drawing.Size(54, 17);
            this.cbRoom.TabIndex = 9;
            this.cbRoom.Text = "Room";
            this.cbRoom.UseVisualStyleBackColor = true;
            // 
            // cbTests
            // 
            this.cbTests.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTests.AutoSize = true;
            this.cbTests.Location = new System.Drawing.Point(35, 291);
            this.cbTests.Name = "cbTests";
            this.cbTests.Size = new System.Drawing.Size(52, 17);
            this.cbTests.TabIndex = 10;
            this.cbTests.Text = "Tests";
            this.cbTests.UseVisualStyleBackColor = true;
            // 
            // cbAnswerKey
            // 
            this.cbAnswerKey.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbAnswerKey.AutoSize = true;
            this.cbAnswerKey.Location = new System.Drawing.Point(35, 311);
            this.cbAnswerKey.Name = "cbAnswerKey";
            this.cbAnswerKey.Size = new System.Drawing.Size(82, 17);
            this.cbAnswerKey.TabIndex = 11;
            this.cbAnswerKey.Text = "Answer Key";
            this.cbAnswerKey.UseVisualStyleBackColor = true;
            // 
            // cbScores
            // 
            this.cbScores.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbScores.AutoSize = true;
            this.cbScores.Location = new System.Drawing.Point(35, 331);
            this.cbScores.Name = "cbScores";
            this.cbScores.Size = new System.Drawing.Size(59, 17);
            this.cbScores.TabIndex = 12;
            this.cbScores.Text = "Scores";
            this.cbScores.UseVisualStyleBackColor = true;
            // 
            // btSubmit
            // 
            this.btSubmit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btSubmit.Location = new System.Drawing.Point(35, 372);
            this.btSubmit.Name = "btSubmit";
            this.btSubmit.Size = new System.Drawing.Size(124, 24);
            this.btSubmit.TabIndex = 13;
            this.btSubmit.Text = "Import From Cloud";
            this.btSubmit.UseVisualStyleBackColor = true;
            this.btSubmit.Click += new System.EventHandler(this.btSubmit_Click);
            // 
            // cbCredentials
            // 
            this.cbCredentials.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbCredentials.AutoSize = true;
            this.cbCredentials.Location = new System.Drawing.Point(35, 171);
            this.cbCredentials.Name = "cbCredentials";
            this.cbCredentials.Size = new System.Drawing.Size(78, 17);
            this.cbCredentials.TabIndex = 4;
            this.cbCredentials.Text = "Credentials";
            this.cbCredentials.UseVisualStyleBackColor = true;
            // 
            // tbCompletedList
            // 
            this.tbCompletedList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.tbCompletedList.Location = new System.Drawing.Point(168, 130);
            this.tbCompletedList.Multiline = true;
            this.tbCompletedList.Name = "tbCompletedList";
            this.tbCompletedList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCompletedList.Size = new System.Drawing.Size(417, 295);
            this.tbCompletedList.TabIndex = 15;
            // 
            // bnClose
            // 
            this.bnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnClose.Location = new System.Drawing.Point(35, 402);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(124, 24);
            this.bnClose.TabIndex = 16;
            this.bnClose.Text = "Close";
            this.bnClose.UseVisualStyleBackColor = true;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(35, 150);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(117, 17);
            this.cbSelectAll.TabIndex = 81;
            this.cbSelectAll.Text = "Select/Deselect All";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.selectDeselect);
            // 
            // frmDownloadChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 437);
            this.Controls.Add(this.cbSelectAll);
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.tbCompletedList);
            this.Controls.Add(this.cbCredentials);
            this.Controls.Add(this.btSubmit);
            this.Controls.Add(this.cbScores);
            this.Controls.Add(this.cbAnswerKey);
            this.Controls.Add(this.cbTests);
            this.Controls.Add(this.cbRoom);
            this.Controls.Add(this.cbStudent);
            this.Controls.Add(this.cbCoach);
            this.Controls.Add(this.cbTeam);
            this.Controls.Add(this.cbContest);
            this.Controls.Add(this.lbSelectData);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lbUserName);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.cbxContest);
            this.Controls.Add(this.label1);
            this.Name = "frmDownloadChanges";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Download";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownloadChanges_FormClosing);
            this.Load += new System.EventHandler(this.frmDownloadChanges_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxContest;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbSelectData;
        private System.Windows.Forms.CheckBox cbContest;
        private System.Windows.Forms.CheckBox cbTeam;
        private System.Windows.Forms.CheckBox cbCoach;
        private System.Windows.Forms.CheckBox cbStudent;
        private System.Windows.Forms.CheckBox cbRoom;
        private System.Windows.Forms.CheckBox cbTests;
        private System.Windows.Forms.CheckBox cbAnswerKey;
        private System.Windows.Forms.CheckBox cbScores;
        private System.Windows.Forms.Button btSubmit;
        private System.Windows.Forms.CheckBox cbCredentials;
        private System.Windows.Forms.TextBox tbCompletedList;
        private System.Windows.Forms.Button bnClose;
        public System.Windows.Forms.CheckBox cbSelectAll;
    }
}
