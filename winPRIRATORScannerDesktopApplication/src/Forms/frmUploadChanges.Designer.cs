namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmUploadChanges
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

        private void InitializeComponent()
        {
            this.tbCompletedList = new System.Windows.Forms.TextBox();
            this.btSubmit = new System.Windows.Forms.Button();
            this.cbScores = new System.Windows.Forms.CheckBox();
            this.cbAnswerKey = new System.Windows.Forms.CheckBox();
            this.cbTests = new System.Windows.Forms.CheckBox();
            this.cbRoom = new System.Windows.Forms.CheckBox();
            this.cbStudent = new System.Windows.Forms.CheckBox();
            this.cbCoach = new System.Windows.Forms.CheckBox();
            this.cbTeam = new System.Windows.Forms.CheckBox();
            this.cbContest = new System.Windows.Forms.CheckBox();
            this.lbSelectData = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbObjective = new System.Windows.Forms.CheckBox();
            this.cbSpeech = new System.Windows.Forms.CheckBox();
            this.cbInterview = new System.Windows.Forms.CheckBox();
            this.cbEssay = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bnFindDivergent = new System.Windows.Forms.Button();
            this.cbObjective1 = new System.Windows.Forms.CheckBox();
            this.cbObjective2 = new System.Windows.Forms.CheckBox();
            this.cbObjective3 = new System.Windows.Forms.CheckBox();
            this.cbObjective4 = new System.Windows.Forms.CheckBox();
            this.cbObjective5 = new System.Windows.Forms.CheckBox();
            this.cbObjective6 = new System.Windows.Forms.CheckBox();
            this.cbObjective7 = new System.Windows.Forms.CheckBox();
            this.cbObjective8 = new System.Windows.Forms.CheckBox();
            this.cbObjective9 = new System.Windows.Forms.CheckBox();
            this.cbObjective10 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbCompletedList
            // 
            this.tbCompletedList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tbCompletedList.Location = new System.Drawing.Point(261, 46);
            this.tbCompletedList.Multiline = true;
            this.tbCompletedList.Name = "tbCompletedList";
            this.tbCompletedList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCompletedList.Size = new System.Drawing.Size(345, 527);
            this.tbCompletedList.TabIndex = 65;
            // 
            // btSubmit
            // 
            this.btSubmit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btSubmit.Location = new System.Drawing.Point(40, 489);
            this.btSubmit.Name = "btSubmit";
            this.btSubmit.Size = new System.Drawing.Size(165, 24);
            this.btSubmit.TabIndex = 22;
            this.btSubmit.Text = "Push Changes to Web Site";
            this.btSubmit.UseVisualStyleBackColor = true;
            this.btSubmit.Click += new System.EventHandler(this.btSubmit_Click);
            // 
            // cbScores
            // 
            this.cbScores.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbScores.AutoSize = true;
            this.cbScores.Location = new System.Drawing.Point(12, 3);
            this.cbScores.Name = "cbScores";
            this.cbScores.Size = new System.Drawing.Size(59, 17);
            this.cbScores.TabIndex = 63;
            this.cbScores.Text = "Scores";
            this.cbScores.UseVisualStyleBackColor = true;
            this.cbScores.Visible = false;
            // 
            // cbAnswerKey
            // 
            this.cbAnswerKey.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbAnswerKey.AutoSize = true;
            this.cbAnswerKey.Location = new System.Drawing.Point(56, 199);
            this.cbAnswerKey.Name = "cbAnswerKey";
            this.cbAnswerKey.Size = new System.Drawing.Size(82, 17);
            this.cbAnswerKey.TabIndex = 7;
            this.cbAnswerKey.Text = "Answer Key";
            this.cbAnswerKey.UseVisualStyleBackColor = true;
            // 
            // cbTests
            // 
            this.cbTests.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTests.AutoSize = true;
            this.cbTests.Location = new System.Drawing.Point(56, 180);
            this.cbTests.Name = "cbTests";
            this.cbTests.Size = new System.Drawing.Size(52, 17);
            this.cbTests.TabIndex = 6;
            this.cbTests.Text = "Tests";
            this.cbTests.UseVisualStyleBackColor = true;
            // 
            // cbRoom
            // 
            this.cbRoom.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbRoom.AutoSize = true;
            this.cbRoom.Location = new System.Drawing.Point(56, 142);
            this.cbRoom.Name = "cbRoom";
            this.cbRoom.Size = new System.Drawing.Size(54, 17);
            this.cbRoom.TabIndex = 4;
            this.cbRoom.Text = "Room";
            this.cbRoom.UseVisualStyleBackColor = true;
            // 
            // cbStudent
            // 
            this.cbStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStudent.AutoSize = true;
            this.cbStudent.Location = new System.Drawing.Point(56, 161);
            this.cbStudent.Name = "cbStudent";
            this.cbStudent.Size = new System.Drawing.Size(63, 17);
            this.cbStudent.TabIndex = 5;
            this.cbStudent.Text = "Student";
            this.cbStudent.UseVisualStyleBackColor = true;
            // 
            // cbCoach
            // 
            this.cbCoach.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbCoach.AutoSize = true;
            this.cbCoach.Location = new System.Drawing.Point(56, 123);
            this.cbCoach.Name = "cbCoach";
            this.cbCoach.Size = new System.Drawing.Size(57, 17);
            this.cbCoach.TabIndex = 3;
            this.cbCoach.Text = "Coach";
            this.cbCoach.UseVisualStyleBackColor = true;
            // 
            // cbTeam
            // 
            this.cbTeam.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTeam.AutoSize = true;
            this.cbTeam.Location = new System.Drawing.Point(56, 104);
            this.cbTeam.Name = "cbTeam";
            this.cbTeam.Size = new System.Drawing.Size(53, 17);
            this.cbTeam.TabIndex = 2;
            this.cbTeam.Text = "Team";
            this.cbTeam.UseVisualStyleBackColor = true;
            // 
            // cbContest
            // 
            this.cbContest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbContest.AutoSize = true;
            this.cbContest.Location = new System.Drawing.Point(56, 85);
            this.cbContest.Name = "cbContest";
            this.cbContest.Size = new System.Drawing.Size(62, 17);
            this.cbContest.TabIndex = 1;
            this.cbContest.Text = "Contest";
            this.cbContest.UseVisualStyleBackColor = true;
            // 
            // lbSelectData
            // 
            this.lbSelectData.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSelectData.AutoSize = true;
            this.lbSelectData.Location = new System.Drawing.Point(53, 46);
            this.lbSelectData.Name = "lbSelectData";
            this.lbSelectData.Size = new System.Drawing.Size(113, 13);
            this.lbSelectData.TabIndex = 57;
            this.lbSelectData.Text = "Select data to Upload:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(53, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 13);
            this.label1.TabIndex = 66;
            this.label1.Text = "When uploading the data, the current data will over-ride the web site data";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(56, 66);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(117, 17);
            this.cbSelectAll.TabIndex = 0;
            this.cbSelectAll.Text = "Select/Deselect All";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.selectDeselect);
            // 
            // cbObjective
            // 
            this.cbObjective.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective.AutoSize = true;
            this.cbObjective.Location = new System.Drawing.Point(56, 218);
            this.cbObjective.Name = "cbObjective";
            this.cbObjective.Size = new System.Drawing.Size(121, 17);
            this.cbObjective.TabIndex = 8;
            this.cbObjective.Text = "All Objective Scores";
            this.cbObjective.UseVisualStyleBackColor = true;
            this.cbObjective.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbSpeech
            // 
            this.cbSpeech.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbSpeech.AutoSize = true;
            this.cbSpeech.Location = new System.Drawing.Point(56, 237);
            this.cbSpeech.Name = "cbSpeech";
            this.cbSpeech.Size = new System.Drawing.Size(63, 17);
            this.cbSpeech.TabIndex = 9;
            this.cbSpeech.Text = "Speech";
            this.cbSpeech.UseVisualStyleBackColor = true;
            // 
            // cbInterview
            // 
            this.cbInterview.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbInterview.AutoSize = true;
            this.cbInterview.Location = new System.Drawing.Point(56, 256);
            this.cbInterview.Name = "cbInterview";
            this.cbInterview.Size = new System.Drawing.Size(69, 17);
            this.cbInterview.TabIndex = 10;
            this.cbInterview.Text = "Interview";
            this.cbInterview.UseVisualStyleBackColor = true;
            // 
            // cbEssay
            // 
            this.cbEssay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbEssay.AutoSize = true;
            this.cbEssay.Location = new System.Drawing.Point(56, 275);
            this.cbEssay.Name = "cbEssay";
            this.cbEssay.Size = new System.Drawing.Size(54, 17);
            this.cbEssay.TabIndex = 11;
            this.cbEssay.Text = "Essay";
            this.cbEssay.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(41, 553);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 59);
            this.label2.TabIndex = 68;
            this.label2.Text = "***** If Essay scores have been modified, make sure you find divergent before running reports and uploading";
            // 
            // bnFindDivergent
            // 
            this.bnFindDivergent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnFindDivergent.Location = new System.Drawing.Point(40, 519);
            this.bnFindDivergent.Name = "bnFindDivergent";
            this.bnFindDivergent.Size = new System.Drawing.Size(165, 24);
            this.bnFindDivergent.TabIndex = 23;
            this.bnFindDivergent.Text = "Find Divergents";
            this.bnFindDivergent.UseVisualStyleBackColor = true;
            this.bnFindDivergent.Click += new System.EventHandler(this.bnFindDivergent_Click);
            // 
            // cbObjective1
            // 
            this.cbObjective1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective1.AutoSize = true;
            this.cbObjective1.Location = new System.Drawing.Point(56, 294);
            this.cbObjective1.Name = "cbObjective1";
            this.cbObjective1.Size = new System.Drawing.Size(77, 17);
            this.cbObjective1.TabIndex = 12;
            this.cbObjective1.Text = "Objective1";
            this.cbObjective1.UseVisualStyleBackColor = true;
            this.cbObjective1.Visible = false;
            this.cbObjective1.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective2
            // 
            this.cbObjective2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective2.AutoSize = true;
            this.cbObjective2.Location = new System.Drawing.Point(56, 313);
            this.cbObjective2.Name = "cbObjective2";
            this.cbObjective2.Size = new System.Drawing.Size(77, 17);
            this.cbObjective2.TabIndex = 13;
            this.cbObjective2.Text = "Objective2";
            this.cbObjective2.UseVisualStyleBackColor = true;
            this.cbObjective2.Visible = false;
            this.cbObjective2.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective3
            // 
            this.cbObjective3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective3.AutoSize = true;
            this.cbObjective3.Location = new System.Drawing.Point(56, 332);
            this.cbObjective3.Name = "cbObjective3";
            this.cbObjective3.Size = new System.Drawing.Size(77, 17);
            this.cbObjective3.TabIndex = 14;
            this.cbObjective3.Text = "Objective3";
            this.cbObjective3.UseVisualStyleBackColor = true;
            this.cbObjective3.Visible = false;
            this.cbObjective3.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective4
            // 
            this.cbObjective4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective4.AutoSize = true;
            this.cbObjective4.Location = new System.Drawing.Point(56, 351);
            this.cbObjective4.Name = "cbObjective4";
            this.cbObjective4.Size = new System.Drawing.Size(77, 17);
            this.cbObjective4.TabIndex = 15;
            this.cbObjective4.Text = "Objective4";
            this.cbObjective4.UseVisualStyleBackColor = true;
            this.cbObjective4.Visible = false;
            this.cbObjective4.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective5
            // 
            this.cbObjective5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective5.AutoSize = true;
            this.cbObjective5.Location = new System.Drawing.Point(56, 370);
            this.cbObjective5.Name = "cbObjective5";
            this.cbObjective5.Size = new System.Drawing.Size(77, 17);
            this.cbObjective5.TabIndex = 16;
            this.cbObjective5.Text = "Objective5";
            this.cbObjective5.UseVisualStyleBackColor = true;
            this.cbObjective5.Visible = false;
            this.cbObjective5.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective6
            // 
            this.cbObjective6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective6.AutoSize = true;
            this.cbObjective6.Location = new System.Drawing.Point(56, 389);
            this.cbObjective6.Name = "cbObjective6";
            this.cbObjective6.Size = new System.Drawing.Size(77, 17);
            this.cbObjective6.TabIndex = 17;
            this.cbObjective6.Text = "Objective6";
            this.cbObjective6.UseVisualStyleBackColor = true;
            this.cbObjective6.Visible = false;
            this.cbObjective6.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective7
            // 
            this.cbObjective7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective7.AutoSize = true;
            this.cbObjective7.Location = new System.Drawing.Point(56, 408);
            this.cbObjective7.Name = "cbObjective7";
            this.cbObjective7.Size = new System.Drawing.Size(77, 17);
            this.cbObjective7.TabIndex = 18;
            this.cbObjective7.Text = "Objective7";
            this.cbObjective7.UseVisualStyleBackColor = true;
            this.cbObjective7.Visible = false;
            this.cbObjective7.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective8
            // 
            this.cbObjective8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective8.AutoSize = true;
            this.cbObjective8.Location = new System.Drawing.Point(56, 427);
            this.cbObjective8.Name = "cbObjective8";
            this.cbObjective8.Size = new System.Drawing.Size(77, 17);
            this.cbObjective8.TabIndex = 19;
            this.cbObjective8.Text = "Objective8";
            this.cbObjective8.UseVisualStyleBackColor = true;
            this.cbObjective8.Visible = false;
            this.cbObjective8.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective9
            // 
            this.cbObjective9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective9.AutoSize = true;
            this.cbObjective9.Location = new System.Drawing.Point(56, 446);
            this.cbObjective9.Name = "cbObjective9";
            this.cbObjective9.Size = new System.Drawing.Size(77, 17);
            this.cbObjective9.TabIndex = 20;
            this.cbObjective9.Text = "Objective9";
            this.cbObjective9.UseVisualStyleBackColor = true;
            this.cbObjective9.Visible = false;
            this.cbObjective9.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // cbObjective10
            // 
            this.cbObjective10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbObjective10.AutoSize = true;
            this.cbObjective10.Location = new System.Drawing.Point(56, 465);
            this.cbObjective10.Name = "cbObjective10";
            this.cbObjective10.Size = new System.Drawing.Size(83, 17);
            this.cbObjective10.TabIndex = 21;
            this.cbObjective10.Text = "Objective10";
            this.cbObjective10.UseVisualStyleBackColor = true;
            this.cbObjective10.Visible = false;
            this.cbObjective10.CheckedChanged += new System.EventHandler(this.cbSingleCheck);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(55, 280);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 69;
            this.label3.Text = "_______________________";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(53, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(434, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "For OB Scores, you can only select All Objecive Scores or a Single Subject";
            // 
            // frmUploadChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(659, 620);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbObjective10);
            this.Controls.Add(this.cbObjective9);
            this.Controls.Add(this.cbObjective8);
            this.Controls.Add(this.cbObjective7);
            this.Controls.Add(this.cbObjective6);
            this.Controls.Add(this.cbObjective5);
            this.Controls.Add(this.cbObjective4);
            this.Controls.Add(this.cbObjective3);
            this.Controls.Add(this.cbObjective2);
            this.Controls.Add(this.cbObjective1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnFindDivergent);
            this.Controls.Add(this.cbEssay);
            this.Controls.Add(this.cbInterview);
            this.Controls.Add(this.cbSpeech);
            this.Controls.Add(this.cbObjective);
            this.Controls.Add(this.cbSelectAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCompletedList);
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
            this.Controls.Add(this.label3);
            this.Name = "frmUploadChanges";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Changes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadChanges_FormClosing);
            this.Load += new System.EventHandler(this.frmUploadChanges_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbCompletedList;
        private System.Windows.Forms.Button btSubmit;
        private System.Windows.Forms.CheckBox cbScores;
        private System.Windows.Forms.CheckBox cbAnswerKey;
        private System.Windows.Forms.CheckBox cbTests;
        private System.Windows.Forms.CheckBox cbRoom;
        private System.Windows.Forms.CheckBox cbStudent;
        private System.Windows.Forms.CheckBox cbCoach;
        private System.Windows.Forms.CheckBox cbTeam;
        private System.Windows.Forms.CheckBox cbContest;
        private System.Windows.Forms.Label lbSelectData;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.CheckBox cbObjective;
        private System.Windows.Forms.CheckBox cbSpeech;
        private System.Windows.Forms.CheckBox cbInterview;
        private System.Windows.Forms.CheckBox cbEssay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bnFindDivergent;
        private System.Windows.Forms.CheckBox cbObjective1;
        private System.Windows.Forms.CheckBox cbObjective2;
        private System.Windows.Forms.CheckBox cbObjective3;
        private System.Windows.Forms.CheckBox cbObjective4;
        private System.Windows.Forms.CheckBox cbObjective5;
        private System.Windows.Forms.CheckBox cbObjective6;
        private System.Windows.Forms.CheckBox cbObjective7;
        private System.Windows.Forms.CheckBox cbObjective8;
        private System.Windows.Forms.CheckBox cbObjective9;
        private System.Windows.Forms.CheckBox cbObjective10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
