namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmEditScoresandAnswers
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
            this.tbcAnswerScores = new System.Windows.Forms.TabControl();
            this.tabScores = new System.Windows.Forms.TabPage();
            this.dgvScores = new System.Windows.Forms.DataGridView();
            this.tabAnswers = new System.Windows.Forms.TabPage();
            this.dgvAnswersInterview = new System.Windows.Forms.DataGridView();
            this.dgvAnswersEssay = new System.Windows.Forms.DataGridView();
            this.dgvAnswersSpeech = new System.Windows.Forms.DataGridView();
            this.dgvAnswersObjective = new System.Windows.Forms.DataGridView();
            this.dgvAnswers = new System.Windows.Forms.DataGridView();
            this.cmbTests = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStudent = new System.Windows.Forms.Label();
            this.cmbStudent = new System.Windows.Forms.ComboBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dgvTestSelector = new System.Windows.Forms.DataGridView();
            this.lblEssay = new System.Windows.Forms.Label();
            this.lblSpeech = new System.Windows.Forms.Label();
            this.lblInterview = new System.Windows.Forms.Label();
            this.lblObjective = new System.Windows.Forms.Label();
            this.tbcAnswerScores.SuspendLayout();
            this.tabScores.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScores)).BeginInit();
            this.tabAnswers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersInterview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersEssay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersSpeech)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersObjective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcAnswerScores
            // 
            this.tbcAnswerScores.Controls.Add(this.tabScores);
            this.tbcAnswerScores.Controls.Add(this.tabAnswers);
            this.tbcAnswerScores.Location = new System.Drawing.Point(12, 99);
            this.tbcAnswerScores.Name = "tbcAnswerScores";
            this.tbcAnswerScores.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbcAnswerScores.SelectedIndex = 0;
            this.tbcAnswerScores.Size = new System.Drawing.Size(906, 528);
            this.tbcAnswerScores.TabIndex = 3;
            // 
            // tabScores
            // 
            this.tabScores.Controls.Add(this.dgvScores);
            this.tabScores.Location = new System.Drawing.Point(4, 22);
            this.tabScores.Name = "tabScores";
            this.tabScores.Padding = new System.Windows.Forms.Padding(3);
            this.tabScores.Size = new System.Drawing.Size(898, 502);
            this.tabScores.TabIndex = 0;
            this.tabScores.Text = "Scores";
            this.tabScores.UseVisualStyleBackColor = true;
            // 
            // dgvScores
            // 
            this.dgvScores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScores.Location = new System.Drawing.Point(0, 3);
            this.dgvScores.Name = "dgvScores";
            this.dgvScores.Size = new System.Drawing.Size(895, 499);
            this.dgvScores.TabIndex = 2;
            this.dgvScores.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvScores_CellContentClick_1);
            // 
            // tabAnswers
            // 
            this.tabAnswers.Controls.Add(this.dgvAnswersInterview);
            this.tabAnswers.Controls.Add(this.dgvAnswersEssay);
            this.tabAnswers.Controls.Add(this.dgvAnswersSpeech);
            this.tabAnswers.Controls.Add(this.dgvAnswersObjective);
            this.tabAnswers.Controls.Add(this.dgvAnswers);
            this.tabAnswers.Location = new System.Drawing.Point(4, 22);
            this.tabAnswers.Name = "tabAnswers";
            this.tabAnswers.Padding = new System.Windows.Forms.Padding(3);
            this.tabAnswers.Size = new System.Drawing.Size(898, 502);
            this.tabAnswers.TabIndex = 1;
            this.tabAnswers.Text = "Answers";
            this.tabAnswers.UseVisualStyleBackColor = true;
            // 
            // dgvAnswersInterview
            // 
            this.dgvAnswersInterview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswersInterview.Location = new System.Drawing.Point(6, 385);
            this.dgvAnswersInterview.Name = "dgvAnswersInterview";
            this.dgvAnswersInterview.Size = new System.Drawing.Size(889, 111);
            this.dgvAnswersInterview.TabIndex = 11;
            this.dgvAnswersInterview.Visible = false;
            this.dgvAnswersInterview.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswersInterview_CellContentClick);
            // 
            // dgvAnswersEssay
            // 
            this.dgvAnswersEssay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswersEssay.Location = new System.Drawing.Point(6, 261);
            this.dgvAnswersEssay.Name = "dgvAnswersEssay";
            this.dgvAnswersEssay.Size = new System.Drawing.Size(886, 108);
            this.dgvAnswersEssay.TabIndex = 10;
            this.dgvAnswersEssay.Visible = false;
            this.dgvAnswersEssay.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswersEssay_CellContentClick);
            // 
            // dgvAnswersSpeech
            // 
            this.dgvAnswersSpeech.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswersSpeech.Location = new System.Drawing.Point(6, 134);
            this.dgvAnswersSpeech.Name = "dgvAnswersSpeech";
            this.dgvAnswersSpeech.Size = new System.Drawing.Size(889, 112);
            this.dgvAnswersSpeech.TabIndex = 9;
            this.dgvAnswersSpeech.Visible = false;
            this.dgvAnswersSpeech.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswersSpeech_CellContentClick);
            // 
            // dgvAnswersObjective
            // 
            this.dgvAnswersObjective.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswersObjective.Location = new System.Drawing.Point(6, 6);
            this.dgvAnswersObjective.Name = "dgvAnswersObjective";
            this.dgvAnswersObjective.Size = new System.Drawing.Size(889, 105);
            this.dgvAnswersObjective.TabIndex = 7;
            this.dgvAnswersObjective.Visible = false;
            this.dgvAnswersObjective.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswersObjective_CellContentClick);
            // 
            // dgvAnswers
            // 
            this.dgvAnswers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswers.Location = new System.Drawing.Point(3, 3);
            this.dgvAnswers.Name = "dgvAnswers";
            this.dgvAnswers.Size = new System.Drawing.Size(895, 499);
            this.dgvAnswers.TabIndex = 1;
            this.dgvAnswers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswers_CellContentClick);
            // 
            // cmbTests
            // 
            this.cmbTests.FormattingEnabled = true;
            this.cmbTests.Location = new System.Drawing.Point(141, 51);
            this.cmbTests.Name = "cmbTests";
            this.cmbTests.Size = new System.Drawing.Size(121, 21);
            this.cmbTests.TabIndex = 0;
            this.cmbTests.SelectedIndexChanged += new System.EventHandler(this.cmbTests_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Test";
            // 
            // lblStudent
            // 
            this.lblStudent.AutoSize = true;
            this.lblStudent.Location = new System.Drawing.Point(285, 59);
            this.lblStudent.Name = "lblStudent";
            this.lblStudent.Size = new System.Drawing.Size(44, 13);
            this.lblStudent.TabIndex = 4;
            this.lblStudent.Text = "Student";
            // 
            // cmbStudent
            // 
            this.cmbStudent.FormattingEnabled = true;
            this.cmbStudent.Location = new System.Drawing.Point(335, 51);
            this.cmbStudent.Name = "cmbStudent";
            this.cmbStudent.Size = new System.Drawing.Size(141, 21);
            this.cmbStudent.TabIndex = 1;
            this.cmbStudent.SelectedIndexChanged += new System.EventHandler(this.cmbStudent_SelectedIndexChanged);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(866, 12);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(33, 18);
            this.dataGridView2.TabIndex = 6;
            this.dataGridView2.Visible = false;
            // 
            // dgvTestSelector
            // 
            this.dgvTestSelector.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTestSelector.Location = new System.Drawing.Point(780, 12);
            this.dgvTestSelector.Name = "dgvTestSelector";
            this.dgvTestSelector.Size = new System.Drawing.Size(33, 18);
            this.dgvTestSelector.TabIndex = 7;
            this.dgvTestSelector.Visible = false;
            // 
            // lblEssay
            // 
            this.lblEssay.AutoSize = true;
            this.lblEssay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEssay.Location = new System.Drawing.Point(594, 59);
            this.lblEssay.Name = "lblEssay";
            this.lblEssay.Size = new System.Drawing.Size(51, 17);
            this.lblEssay.TabIndex = 9;
            this.lblEssay.Text = "Essay";
            this.lblEssay.Visible = false;
            // 
            // lblSpeech
            // 
            this.lblSpeech.AutoSize = true;
            this.lblSpeech.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeech.Location = new System.Drawing.Point(628, 59);
            this.lblSpeech.Name = "lblSpeech";
            this.lblSpeech.Size = new System.Drawing.Size(62, 17);
            this.lblSpeech.TabIndex = 10;
            this.lblSpeech.Text = "Speech";
            this.lblSpeech.Visible = false;
            // 
            // lblInterview
            // 
            this.lblInterview.AutoSize = true;
            this.lblInterview.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterview.Location = new System.Drawing.Point(678, 59);
            this.lblInterview.Name = "lblInterview";
            this.lblInterview.Size = new System.Drawing.Size(72, 17);
            this.lblInterview.TabIndex = 12;
            this.lblInterview.Text = "Interview";
            this.lblInterview.Visible = false;
            // 
            // lblObjective
            // 
            this.lblObjective.AutoSize = true;
            this.lblObjective.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjective.Location = new System.Drawing.Point(543, 59);
            this.lblObjective.Name = "lblObjective";
            this.lblObjective.Size = new System.Drawing.Size(76, 17);
            this.lblObjective.TabIndex = 13;
            this.lblObjective.Text = "Objective";
            this.lblObjective.Visible = false;
            // 
            // frmEditScoresandAnswers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(942, 655);
            this.Controls.Add(this.lblObjective);
            this.Controls.Add(this.lblInterview);
            this.Controls.Add(this.lblEssay);
            this.Controls.Add(this.lblSpeech);
            this.Controls.Add(this.dgvTestSelector);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.lblStudent);
            this.Controls.Add(this.cmbStudent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTests);
            this.Controls.Add(this.tbcAnswerScores);
            this.Name = "frmEditScoresandAnswers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Raw Scores";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditRawScores_FormClosing);
            this.Load += new System.EventHandler(this.frmEditRawScores_Load);
            this.tbcAnswerScores.ResumeLayout(false);
            this.tabScores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScores)).EndInit();
            this.tabAnswers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersInterview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersEssay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersSpeech)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswersObjective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tbcAnswerScores;
        private System.Windows.Forms.TabPage tabScores;
        private System.Windows.Forms.TabPage tabAnswers;
        private System.Windows.Forms.DataGridView dgvScores;
        private System.Windows.Forms.DataGridView dgvAnswers;
        private System.Windows.Forms.ComboBox cmbTests;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStudent;
        private System.Windows.Forms.ComboBox cmbStudent;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridView dgvAnswersInterview;
        private System.Windows.Forms.DataGridView dgvAnswersEssay;
        private System.Windows.Forms.DataGridView dgvAnswersSpeech;
        private System.Windows.Forms.DataGridView dgvAnswersObjective;
        private System.Windows.Forms.DataGridView dgvTestSelector;
        private System.Windows.Forms.Label lblEssay;
        private System.Windows.Forms.Label lblSpeech;
        private System.Windows.Forms.Label lblInterview;
        private System.Windows.Forms.Label lblObjective;
    }
}
