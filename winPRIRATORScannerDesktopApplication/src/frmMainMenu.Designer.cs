namespace winPRIRATORScannerDesktopApplication
{
    partial class frmMainMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainMenu));
            this.bnApperson = new System.Windows.Forms.Button();
            this.bnContestInformation = new System.Windows.Forms.Button();
            this.bnScanForms = new System.Windows.Forms.Button();
            this.bnTeams = new System.Windows.Forms.Button();
            this.bnStudent = new System.Windows.Forms.Button();
            this.bnTests = new System.Windows.Forms.Button();
            this.bnRooms = new System.Windows.Forms.Button();
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.tmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.changeContestIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiUploadChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDownloadChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiResetContest = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiContest = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiTeam = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiStudent = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiTests = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRoom = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiImport = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiScoring = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiStartScanning = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPreslugPrintForms = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDivergent = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiClearAllScores = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiReports = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPreCompetition = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPostCompetition = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.bnUploadData = new System.Windows.Forms.Button();
            this.bnReviewAllScores = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.msMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnApperson
            // 
            this.bnApperson.Location = new System.Drawing.Point(0, 270);
            this.bnApperson.Name = "bnApperson";
            this.bnApperson.Size = new System.Drawing.Size(123, 23);
            this.bnApperson.TabIndex = 7;
            this.bnApperson.Text = "Line up test forms ...";
            this.bnApperson.UseVisualStyleBackColor = true;
            this.bnApperson.Visible = false;
            this.bnApperson.Click += new System.EventHandler(this.bnApperson_Click);
            // 
            // bnContestInformation
            // 
            this.bnContestInformation.Location = new System.Drawing.Point(0, 105);
            this.bnContestInformation.Name = "bnContestInformation";
            this.bnContestInformation.Size = new System.Drawing.Size(123, 23);
            this.bnContestInformation.TabIndex = 2;
            this.bnContestInformation.Text = "Contest Information";
            this.bnContestInformation.UseVisualStyleBackColor = true;
            this.bnContestInformation.Visible = false;
            this.bnContestInformation.Click += new System.EventHandler(this.bnContestInformation_Click);
            // 
            // bnScanForms
            // 
            this.bnScanForms.Location = new System.Drawing.Point(0, 74);
            this.bnScanForms.Name = "bnScanForms";
            this.bnScanForms.Size = new System.Drawing.Size(123, 23);
            this.bnScanForms.TabIndex = 1;
            this.bnScanForms.Text = "Scan Forms";
            this.bnScanForms.UseVisualStyleBackColor = true;
            this.bnScanForms.Visible = false;
            this.bnScanForms.Click += new System.EventHandler(this.bnScanForms_Click);
            // 
            // bnTeams
            // 
            this.bnTeams.Location = new System.Drawing.Point(0, 139);
            this.bnTeams.Name = "bnTeams";
            this.bnTeams.Size = new System.Drawing.Size(123, 23);
            this.bnTeams.TabIndex = 3;
            this.bnTeams.Text = "Teams";
            this.bnTeams.UseVisualStyleBackColor = true;
            this.bnTeams.Visible = false;
            this.bnTeams.Click += new System.EventHandler(this.bnTeams_Click);
            // 
            // bnStudent
            // 
            this.bnStudent.Location = new System.Drawing.Point(0, 173);
            this.bnStudent.Name = "bnStudent";
            this.bnStudent.Size = new System.Drawing.Size(123, 23);
            this.bnStudent.TabIndex = 4;
            this.bnStudent.Text = "Students";
            this.bnStudent.UseVisualStyleBackColor = true;
            this.bnStudent.Visible = false;
            this.bnStudent.Click += new System.EventHandler(this.bnStudent_Click);
            // 
            // bnTests
            // 
            this.bnTests.Location = new System.Drawing.Point(0, 207);
            this.bnTests.Name = "bnTests";
            this.bnTests.Size = new System.Drawing.Size(123, 23);
            this.bnTests.TabIndex = 5;
            this.bnTests.Text = "Tests";
            this.bnTests.UseVisualStyleBackColor = true;
            this.bnTests.Visible = false;
            this.bnTests.Click += new System.EventHandler(this.bnTests_Click);
            // 
            // bnRooms
            // 
            this.bnRooms.Location = new System.Drawing.Point(0, 241);
            this.bnRooms.Name = "bnRooms";
            this.bnRooms.Size = new System.Drawing.Size(123, 23);
            this.bnRooms.TabIndex = 6;
            this.bnRooms.Text = "Rooms";
            this.bnRooms.UseVisualStyleBackColor = true;
            this.bnRooms.Visible = false;
            this.bnRooms.Click += new System.EventHandler(this.bnRooms_Click);
            // 
            // msMenu
            // 
            this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiFile,
            this.tmiSetup,
            this.tmiScoring,
            this.tmiReports,
            this.tmiHelp});
            this.msMenu.Location = new System.Drawing.Point(0, 0);
            this.msMenu.Name = "msMenu";
            this.msMenu.Size = new System.Drawing.Size(712, 24);
            this.msMenu.TabIndex = 8;
            this.msMenu.Text = "menuStrip1";
            // 
            // tmiFile
            // 
            this.tmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeContestIDToolStripMenuItem,
            this.tmiUploadChanges,
            this.tmiDownloadChanges,
            this.tmiResetContest,
            this.exitToolStripMenuItem});
            this.tmiFile.Name = "tmiFile";
            this.tmiFile.Size = new System.Drawing.Size(37, 20);
            this.tmiFile.Text = "File";
            // 
            // changeContestIDToolStripMenuItem
            // 
            this.changeContestIDToolStripMenuItem.Name = "changeContestIDToolStripMenuItem";
            this.changeContestIDToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.changeContestIDToolStripMenuItem.Text = "Change Contest ID";
            this.changeContestIDToolStripMenuItem.Click += new System.EventHandler(this.changeContestIDToolStripMenuItem_Click);
            // 
            // tmiUploadChanges
            // 
            this.tmiUploadChanges.Name = "tmiUploadChanges";
            this.tmiUploadChanges.Size = new System.Drawing.Size(243, 22);
            this.tmiUploadChanges.Text = "Upload Changes To Cloud";
            this.tmiUploadChanges.Click += new System.EventHandler(this.tmiUploadChanges_Click);
            // 
            // tmiDownloadChanges
            // 
            this.tmiDownloadChanges.Name = "tmiDownloadChanges";
            this.tmiDownloadChanges.Size = new System.Drawing.Size(243, 22);
            this.tmiDownloadChanges.Text = "Download Changes From Cloud";
            this.tmiDownloadChanges.Click += new System.EventHandler(this.tmiDownloadChanges_Click);
            // 
            // tmiResetContest
            // 
            this.tmiResetContest.Name = "tmiResetContest";
            this.tmiResetContest.Size = new System.Drawing.Size(243, 22);
            this.tmiResetContest.Text = "Reset Contest";
            this.tmiResetContest.Click += new System.EventHandler(this.tmiResetContest_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tmiSetup
            // 
            this.tmiSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiContest,
            this.tmiTeam,
            this.tmiStudent,
            this.tmiTests,
            this.tmiRoom,
            this.tmiImport,
            this.tmiDownload});
            this.tmiSetup.Name = "tmiSetup";
            this.tmiSetup.Size = new System.Drawing.Size(49, 20);
            this.tmiSetup.Text = "Setup";
            // 
            // tmiContest
            // 
            this.tmiContest.Name = "tmiContest";
            this.tmiContest.Size = new System.Drawing.Size(115, 22);
            this.tmiContest.Text = "Contest";
            this.tmiContest.Click += new System.EventHandler(this.tmiContest_Click);
            // 
            // tmiTeam
            // 
            this.tmiTeam.Name = "tmiTeam";
            this.tmiTeam.Size = new System.Drawing.Size(115, 22);
            this.tmiTeam.Text = "Team";
            this.tmiTeam.Click += new System.EventHandler(this.tmiTeam_Click);
            // 
            // tmiStudent
            // 
            this.tmiStudent.Name = "tmiStudent";
            this.tmiStudent.Size = new System.Drawing.Size(115, 22);
            this.tmiStudent.Text = "Student";
            this.tmiStudent.Click += new System.EventHandler(this.tmiStudent_Click);
            // 
            // tmiTests
            // 
            this.tmiTests.Name = "tmiTests";
            this.tmiTests.Size = new System.Drawing.Size(115, 22);
            this.tmiTests.Text = "Test";
            this.tmiTests.Click += new System.EventHandler(this.tmiTests_Click);
            // 
            // tmiRoom
            // 
            this.tmiRoom.Name = "tmiRoom";
            this.tmiRoom.Size = new System.Drawing.Size(115, 22);
            this.tmiRoom.Text = "Room";
            this.tmiRoom.Click += new System.EventHandler(this.tmiRoom_Click);
            // 
            // tmiImport
            // 
            this.tmiImport.Name = "tmiImport";
            this.tmiImport.Size = new System.Drawing.Size(115, 22);
            this.tmiImport.Text = "Import";
            this.tmiImport.Click += new System.EventHandler(this.tmiImport_Click);
            // 
            // tmiDownload
            // 
            this.tmiDownload.Name = "tmiDownload";
            this.tmiDownload.Size = new System.Drawing.Size(115, 22);
            this.tmiDownload.Text = "Export";
            this.tmiDownload.Click += new System.EventHandler(this.tmiDownload_Click);
            // 
            // tmiScoring
            // 
            this.tmiScoring.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiStartScanning,
            this.tmiPreslugPrintForms,
            this.tmiDivergent,
            this.tmiClearAllScores});
            this.tmiScoring.Name = "tmiScoring";
            this.tmiScoring.Size = new System.Drawing.Size(59, 20);
            this.tmiScoring.Text = "Scoring";
            // 
            // tmiStartScanning
            // 
            this.tmiStartScanning.Name = "tmiStartScanning";
            this.tmiStartScanning.Size = new System.Drawing.Size(180, 22);
            this.tmiStartScanning.Text = "Start Scanning";
            this.tmiStartScanning.Click += new System.EventHandler(this.tmiStartScanning_Click);
            // 
            // tmiPreslugPrintForms
            // 
            this.tmiPreslugPrintForms.Name = "tmiPreslugPrintForms";
            this.tmiPreslugPrintForms.Size = new System.Drawing.Size(180, 22);
            this.tmiPreslugPrintForms.Text = "Preslug/Print Forms";
            this.tmiPreslugPrintForms.Click += new System.EventHandler(this.tmiPreslugPrintForms_Click);
            // 
            // tmiDivergent
            // 
            this.tmiDivergent.Name = "tmiDivergent";
            this.tmiDivergent.Size = new System.Drawing.Size(180, 22);
            this.tmiDivergent.Text = "Scores Maintenance";
            this.tmiDivergent.Click += new System.EventHandler(this.tmiDivergent_Click);
            // 
            // tmiClearAllScores
            // 
            this.tmiClearAllScores.Name = "tmiClearAllScores";
            this.tmiClearAllScores.Size = new System.Drawing.Size(180, 22);
            this.tmiClearAllScores.Text = "Clear All Scores";
            this.tmiClearAllScores.Click += new System.EventHandler(this.tmiClearAllScores_Click);
            // 
            // tmiReports
            // 
            this.tmiReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiPreCompetition,
            this.tmiPostCompetition,
            this.tmiStatistics});
            this.tmiReports.Name = "tmiReports";
            this.tmiReports.Size = new System.Drawing.Size(59, 20);
            this.tmiReports.Text = "Reports";
            // 
            // tmiPreCompetition
            // 
            this.tmiPreCompetition.Name = "tmiPreCompetition";
            this.tmiPreCompetition.Size = new System.Drawing.Size(169, 22);
            this.tmiPreCompetition.Text = "Pre-Competition";
            this.tmiPreCompetition.Click += new System.EventHandler(this.tmiPreCompetition_Click);
            // 
            // tmiPostCompetition
            // 
            this.tmiPostCompetition.Name = "tmiPostCompetition";
            this.tmiPostCompetition.Size = new System.Drawing.Size(169, 22);
            this.tmiPostCompetition.Text = "Post-Competition";
            this.tmiPostCompetition.Click += new System.EventHandler(this.tmiPostCompetition_Click);
            // 
            // tmiStatistics
            // 
            this.tmiStatistics.Name = "tmiStatistics";
            this.tmiStatistics.Size = new System.Drawing.Size(169, 22);
            this.tmiStatistics.Text = "Statistics";
            this.tmiStatistics.Visible = false;
            this.tmiStatistics.Click += new System.EventHandler(this.tmiStatistics_Click);
            // 
            // tmiHelp
            // 
            this.tmiHelp.Enabled = false;
            this.tmiHelp.Name = "tmiHelp";
            this.tmiHelp.Size = new System.Drawing.Size(44, 20);
            this.tmiHelp.Text = "Help";
            // 
            // bnUploadData
            // 
            this.bnUploadData.Location = new System.Drawing.Point(0, 36);
            this.bnUploadData.Name = "bnUploadData";
            this.bnUploadData.Size = new System.Drawing.Size(123, 23);
            this.bnUploadData.TabIndex = 0;
            this.bnUploadData.Text = "Upload Data";
            this.bnUploadData.UseVisualStyleBackColor = true;
            this.bnUploadData.Visible = false;
            this.bnUploadData.Click += new System.EventHandler(this.bnUploadData_Click);
            // 
            // bnReviewAllScores
            // 
            this.bnReviewAllScores.Location = new System.Drawing.Point(0, 310);
            this.bnReviewAllScores.Name = "bnReviewAllScores";
            this.bnReviewAllScores.Size = new System.Drawing.Size(123, 23);
            this.bnReviewAllScores.TabIndex = 8;
            this.bnReviewAllScores.Text = "Review All Scores";
            this.bnReviewAllScores.UseVisualStyleBackColor = true;
            this.bnReviewAllScores.Click += new System.EventHandler(this.bnReviewAllScores_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 344);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(123, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Scan Essay Forms";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 378);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.bnReviewAllScores);
            this.Controls.Add(this.bnUploadData);
            this.Controls.Add(this.bnRooms);
            this.Controls.Add(this.bnTests);
            this.Controls.Add(this.bnStudent);
            this.Controls.Add(this.bnTeams);
            this.Controls.Add(this.bnScanForms);
            this.Controls.Add(this.bnContestInformation);
            this.Controls.Add(this.bnApperson);
            this.Controls.Add(this.msMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.msMenu;
            this.Name = "frmMainMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Main Menu";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainMenu_FormClosing);
            this.Load += new System.EventHandler(this.frmMainMenu_Load);
            this.msMenu.ResumeLayout(false);
            this.msMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bnApperson;
        private System.Windows.Forms.Button bnContestInformation;
        private System.Windows.Forms.Button bnScanForms;
        private System.Windows.Forms.Button bnTeams;
        private System.Windows.Forms.Button bnStudent;
        private System.Windows.Forms.Button bnTests;
        private System.Windows.Forms.Button bnRooms;
        private System.Windows.Forms.MenuStrip msMenu;
        private System.Windows.Forms.ToolStripMenuItem tmiFile;
        private System.Windows.Forms.ToolStripMenuItem tmiUploadChanges;
        private System.Windows.Forms.ToolStripMenuItem tmiDownloadChanges;
        private System.Windows.Forms.ToolStripMenuItem tmiSetup;
        private System.Windows.Forms.ToolStripMenuItem tmiContest;
        private System.Windows.Forms.ToolStripMenuItem tmiTeam;
        private System.Windows.Forms.ToolStripMenuItem tmiStudent;
        private System.Windows.Forms.ToolStripMenuItem tmiTests;
        private System.Windows.Forms.ToolStripMenuItem tmiRoom;
        private System.Windows.Forms.ToolStripMenuItem tmiImport;
        private System.Windows.Forms.ToolStripMenuItem tmiDownload;
        private System.Windows.Forms.ToolStripMenuItem tmiScoring;
        private System.Windows.Forms.ToolStripMenuItem tmiStartScanning;
        private System.Windows.Forms.ToolStripMenuItem tmiPreslugPrintForms;
        private System.Windows.Forms.ToolStripMenuItem tmiDivergent;
        private System.Windows.Forms.ToolStripMenuItem tmiClearAllScores;
        private System.Windows.Forms.ToolStripMenuItem tmiReports;
        private System.Windows.Forms.ToolStripMenuItem tmiPreCompetition;
        private System.Windows.Forms.ToolStripMenuItem tmiPostCompetition;
        private System.Windows.Forms.ToolStripMenuItem tmiStatistics;
        private System.Windows.Forms.ToolStripMenuItem tmiHelp;
        private System.Windows.Forms.Button bnUploadData;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeContestIDToolStripMenuItem;
        private System.Windows.Forms.Button bnReviewAllScores;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem tmiResetContest;
    }
}
