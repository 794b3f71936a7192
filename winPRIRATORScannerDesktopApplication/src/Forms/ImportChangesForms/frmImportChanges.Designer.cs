namespace winPRIRATORScannerDesktopApplication.Forms.ImportChangesForms
{
    partial class frmImportChanges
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.bnBrowse = new System.Windows.Forms.Button();
            this.bnUpload = new System.Windows.Forms.Button();
            this.cbStudentAnswers = new System.Windows.Forms.CheckBox();
            this.cbTests = new System.Windows.Forms.CheckBox();
            this.cbStudent = new System.Windows.Forms.CheckBox();
            this.cbCoach = new System.Windows.Forms.CheckBox();
            this.cbTeams = new System.Windows.Forms.CheckBox();
            this.lbSelectData = new System.Windows.Forms.Label();
            this.cbSpeech = new System.Windows.Forms.CheckBox();
            this.cbInterview = new System.Windows.Forms.CheckBox();
            this.cbEssay = new System.Windows.Forms.CheckBox();
            this.llExampleTeams = new System.Windows.Forms.LinkLabel();
            this.llExampleCoach = new System.Windows.Forms.LinkLabel();
            this.llExampleStudent = new System.Windows.Forms.LinkLabel();
            this.llExampleTestAnswerKeys = new System.Windows.Forms.LinkLabel();
            this.llExampleObjectiveAnswers = new System.Windows.Forms.LinkLabel();
            this.llExampleSpeechAnswers = new System.Windows.Forms.LinkLabel();
            this.llExampleInterviewAnswers = new System.Windows.Forms.LinkLabel();
            this.llExampleEssayAnswers = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 240);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(313, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "* Note - Missing information will be automatically added if possible";
            // 
            // tbFile
            // 
            this.tbFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbFile.Location = new System.Drawing.Point(25, 205);
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(243, 20);
            this.tbFile.TabIndex = 8;
            // 
            // bnBrowse
            // 
            this.bnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnBrowse.Location = new System.Drawing.Point(270, 204);
            this.bnBrowse.Name = "bnBrowse";
            this.bnBrowse.Size = new System.Drawing.Size(100, 23);
            this.bnBrowse.TabIndex = 9;
            this.bnBrowse.Text = "Browse";
            this.bnBrowse.UseVisualStyleBackColor = true;
            this.bnBrowse.Click += new System.EventHandler(this.bnBrowse_Click);
            // 
            // bnUpload
            // 
            this.bnUpload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnUpload.Location = new System.Drawing.Point(376, 204);
            this.bnUpload.Name = "bnUpload";
            this.bnUpload.Size = new System.Drawing.Size(100, 23);
            this.bnUpload.TabIndex = 10;
            this.bnUpload.Text = "Upload";
            this.bnUpload.UseVisualStyleBackColor = true;
            this.bnUpload.Click += new System.EventHandler(this.bnUpload_Click);
            // 
            // cbStudentAnswers
            // 
            this.cbStudentAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStudentAnswers.AutoSize = true;
            this.cbStudentAnswers.Location = new System.Drawing.Point(29, 119);
            this.cbStudentAnswers.Name = "cbStudentAnswers";
            this.cbStudentAnswers.Size = new System.Drawing.Size(250, 17);
            this.cbStudentAnswers.TabIndex = 4;
            this.cbStudentAnswers.Text = "Objective Answers (Objectiv.txt or Objectiv.csv)";
            this.cbStudentAnswers.UseVisualStyleBackColor = true;
            this.cbStudentAnswers.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbTests
            // 
            this.cbTests.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTests.AutoSize = true;
            this.cbTests.Location = new System.Drawing.Point(29, 98);
            this.cbTests.Name = "cbTests";
            this.cbTests.Size = new System.Drawing.Size(283, 17);
            this.cbTests.TabIndex = 3;
            this.cbTests.Text = "Test / Answer Keys (AnswerKey.txt or AnswerKey.csv)";
            this.cbTests.UseVisualStyleBackColor = true;
            this.cbTests.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbStudent
            // 
            this.cbStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStudent.AutoSize = true;
            this.cbStudent.Location = new System.Drawing.Point(29, 77);
            this.cbStudent.Name = "cbStudent";
            this.cbStudent.Size = new System.Drawing.Size(261, 17);
            this.cbStudent.TabIndex = 2;
            this.cbStudent.Text = "Student (StudentRooms.txt or StudentRooms.csv)";
            this.cbStudent.UseVisualStyleBackColor = true;
            this.cbStudent.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbCoach
            // 
            this.cbCoach.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbCoach.AutoSize = true;
            this.cbCoach.Location = new System.Drawing.Point(29, 56);
            this.cbCoach.Name = "cbCoach";
            this.cbCoach.Size = new System.Drawing.Size(235, 17);
            this.cbCoach.TabIndex = 1;
            this.cbCoach.Text = "Coach (CoachImport.txt or CoachImport.csv)";
            this.cbCoach.UseVisualStyleBackColor = true;
            this.cbCoach.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbTeams
            // 
            this.cbTeams.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTeams.AutoSize = true;
            this.cbTeams.Location = new System.Drawing.Point(29, 35);
            this.cbTeams.Name = "cbTeams";
            this.cbTeams.Size = new System.Drawing.Size(274, 17);
            this.cbTeams.TabIndex = 0;
            this.cbTeams.Text = "Teams (TeamImportData.txt or TeamImportData.csv)";
            this.cbTeams.UseVisualStyleBackColor = true;
            this.cbTeams.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // lbSelectData
            // 
            this.lbSelectData.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSelectData.AutoSize = true;
            this.lbSelectData.Location = new System.Drawing.Point(26, 9);
            this.lbSelectData.Name = "lbSelectData";
            this.lbSelectData.Size = new System.Drawing.Size(111, 13);
            this.lbSelectData.TabIndex = 44;
            this.lbSelectData.Text = "Select data to upload:";
            // 
            // cbSpeech
            // 
            this.cbSpeech.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbSpeech.AutoSize = true;
            this.cbSpeech.Location = new System.Drawing.Point(29, 140);
            this.cbSpeech.Name = "cbSpeech";
            this.cbSpeech.Size = new System.Drawing.Size(238, 17);
            this.cbSpeech.TabIndex = 5;
            this.cbSpeech.Text = "Speech Answers (Speech.txt or Speech.csv)";
            this.cbSpeech.UseVisualStyleBackColor = true;
            this.cbSpeech.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbInterview
            // 
            this.cbInterview.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbInterview.AutoSize = true;
            this.cbInterview.Location = new System.Drawing.Point(29, 161);
            this.cbInterview.Name = "cbInterview";
            this.cbInterview.Size = new System.Drawing.Size(244, 17);
            this.cbInterview.TabIndex = 6;
            this.cbInterview.Text = "Interview Answers (Intrview.txt or Intrview.csv)";
            this.cbInterview.UseVisualStyleBackColor = true;
            this.cbInterview.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // cbEssay
            // 
            this.cbEssay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbEssay.AutoSize = true;
            this.cbEssay.Location = new System.Drawing.Point(29, 182);
            this.cbEssay.Name = "cbEssay";
            this.cbEssay.Size = new System.Drawing.Size(279, 17);
            this.cbEssay.TabIndex = 7;
            this.cbEssay.Text = "Essay or Essay New Answers (Essay.txt or Essay.csv)";
            this.cbEssay.UseVisualStyleBackColor = true;
            this.cbEssay.CheckedChanged += new System.EventHandler(this.CheckboxReset);
            // 
            // llExampleTeams
            // 
            this.llExampleTeams.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleTeams.AutoSize = true;
            this.llExampleTeams.Location = new System.Drawing.Point(312, 35);
            this.llExampleTeams.Name = "llExampleTeams";
            this.llExampleTeams.Size = new System.Drawing.Size(46, 13);
            this.llExampleTeams.TabIndex = 60;
            this.llExampleTeams.TabStop = true;
            this.llExampleTeams.Text = "example";
            this.llExampleTeams.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleTeams.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleTeams_LinkClicked);
            // 
            // llExampleCoach
            // 
            this.llExampleCoach.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleCoach.AutoSize = true;
            this.llExampleCoach.Location = new System.Drawing.Point(312, 56);
            this.llExampleCoach.Name = "llExampleCoach";
            this.llExampleCoach.Size = new System.Drawing.Size(46, 13);
            this.llExampleCoach.TabIndex = 61;
            this.llExampleCoach.TabStop = true;
            this.llExampleCoach.Text = "example";
            this.llExampleCoach.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleCoach.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleCoach_LinkClicked);
            // 
            // llExampleStudent
            // 
            this.llExampleStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleStudent.AutoSize = true;
            this.llExampleStudent.Location = new System.Drawing.Point(312, 77);
            this.llExampleStudent.Name = "llExampleStudent";
            this.llExampleStudent.Size = new System.Drawing.Size(46, 13);
            this.llExampleStudent.TabIndex = 62;
            this.llExampleStudent.TabStop = true;
            this.llExampleStudent.Text = "example";
            this.llExampleStudent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleStudent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleStudent_LinkClicked);
            // 
            // llExampleTestAnswerKeys
            // 
            this.llExampleTestAnswerKeys.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleTestAnswerKeys.AutoSize = true;
            this.llExampleTestAnswerKeys.Location = new System.Drawing.Point(312, 98);
            this.llExampleTestAnswerKeys.Name = "llExampleTestAnswerKeys";
            this.llExampleTestAnswerKeys.Size = new System.Drawing.Size(46, 13);
            this.llExampleTestAnswerKeys.TabIndex = 63;
            this.llExampleTestAnswerKeys.TabStop = true;
            this.llExampleTestAnswerKeys.Text = "example";
            this.llExampleTestAnswerKeys.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleTestAnswerKeys.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleTestAnswerKeys_LinkClicked);
            // 
            // llExampleObjectiveAnswers
            // 
            this.llExampleObjectiveAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleObjectiveAnswers.AutoSize = true;
            this.llExampleObjectiveAnswers.Location = new System.Drawing.Point(312, 119);
            this.llExampleObjectiveAnswers.Name = "llExampleObjectiveAnswers";
            this.llExampleObjectiveAnswers.Size = new System.Drawing.Size(46, 13);
            this.llExampleObjectiveAnswers.TabIndex = 64;
            this.llExampleObjectiveAnswers.TabStop = true;
            this.llExampleObjectiveAnswers.Text = "example";
            this.llExampleObjectiveAnswers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleObjectiveAnswers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleObjectiveAnswers_LinkClicked);
            // 
            // llExampleSpeechAnswers
            // 
            this.llExampleSpeechAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleSpeechAnswers.AutoSize = true;
            this.llExampleSpeechAnswers.Location = new System.Drawing.Point(312, 140);
            this.llExampleSpeechAnswers.Name = "llExampleSpeechAnswers";
            this.llExampleSpeechAnswers.Size = new System.Drawing.Size(46, 13);
            this.llExampleSpeechAnswers.TabIndex = 65;
            this.llExampleSpeechAnswers.TabStop = true;
            this.llExampleSpeechAnswers.Text = "example";
            this.llExampleSpeechAnswers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleSpeechAnswers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleSpeechAnswers_LinkClicked);
            // 
            // llExampleInterviewAnswers
            // 
            this.llExampleInterviewAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleInterviewAnswers.AutoSize = true;
            this.llExampleInterviewAnswers.Location = new System.Drawing.Point(312, 161);
            this.llExampleInterviewAnswers.Name = "llExampleInterviewAnswers";
            this.llExampleInterviewAnswers.Size = new System.Drawing.Size(46, 13);
            this.llExampleInterviewAnswers.TabIndex = 66;
            this.llExampleInterviewAnswers.TabStop = true;
            this.llExampleInterviewAnswers.Text = "example";
            this.llExampleInterviewAnswers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleInterviewAnswers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleInterviewAnswers_LinkClicked);
            // 
            // llExampleEssayAnswers
            // 
            this.llExampleEssayAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.llExampleEssayAnswers.AutoSize = true;
            this.llExampleEssayAnswers.Location = new System.Drawing.Point(312, 182);
            this.llExampleEssayAnswers.Name = "llExampleEssayAnswers";
            this.llExampleEssayAnswers.Size = new System.Drawing.Size(46, 13);
            this.llExampleEssayAnswers.TabIndex = 67;
            this.llExampleEssayAnswers.TabStop = true;
            this.llExampleEssayAnswers.Text = "example";
            this.llExampleEssayAnswers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llExampleEssayAnswers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExampleEssayAnswers_LinkClicked);
            // 
            // frmImportChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 285);
            this.Controls.Add(this.llExampleEssayAnswers);
            this.Controls.Add(this.llExampleInterviewAnswers);
            this.Controls.Add(this.llExampleSpeechAnswers);
            this.Controls.Add(this.llExampleObjectiveAnswers);
            this.Controls.Add(this.llExampleTestAnswerKeys);
            this.Controls.Add(this.llExampleStudent);
            this.Controls.Add(this.llExampleCoach);
            this.Controls.Add(this.llExampleTeams);
            this.Controls.Add(this.cbEssay);
            this.Controls.Add(this.cbInterview);
            this.Controls.Add(this.cbSpeech);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.bnBrowse);
            this.Controls.Add(this.bnUpload);
            this.Controls.Add(this.cbStudentAnswers);
            this.Controls.Add(this.cbTests);
            this.Controls.Add(this.cbStudent);
            this.Controls.Add(this.cbCoach);
            this.Controls.Add(this.cbTeams);
            this.Controls.Add(this.lbSelectData);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Name = "frmImportChanges";
            this.Text = "Import Changes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportChanges_FormClosing);
            this.Load += new System.EventHandler(this.frmImportChanges_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.Button bnBrowse;
        private System.Windows.Forms.Button bnUpload;
        public System.Windows.Forms.CheckBox cbStudentAnswers;
        public System.Windows.Forms.CheckBox cbTests;
        public System.Windows.Forms.CheckBox cbStudent;
        public System.Windows.Forms.CheckBox cbCoach;
        public System.Windows.Forms.CheckBox cbTeams;
        private System.Windows.Forms.Label lbSelectData;
        public System.Windows.Forms.CheckBox cbSpeech;
        public System.Windows.Forms.CheckBox cbInterview;
        public System.Windows.Forms.CheckBox cbEssay;
        private System.Windows.Forms.LinkLabel llExampleTeams;
        private System.Windows.Forms.LinkLabel llExampleCoach;
        private System.Windows.Forms.LinkLabel llExampleStudent;
        private System.Windows.Forms.LinkLabel llExampleTestAnswerKeys;
        private System.Windows.Forms.LinkLabel llExampleObjectiveAnswers;
        private System.Windows.Forms.LinkLabel llExampleSpeechAnswers;
        private System.Windows.Forms.LinkLabel llExampleInterviewAnswers;
        private System.Windows.Forms.LinkLabel llExampleEssayAnswers;
    }
}
