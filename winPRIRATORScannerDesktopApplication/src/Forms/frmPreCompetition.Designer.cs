namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmPreCompetition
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
            this.cbxReports = new System.Windows.Forms.ComboBox();
            this.lbStartingTeam = new System.Windows.Forms.Label();
            this.lbEndingTeam = new System.Windows.Forms.Label();
            this.tbStartingTeamNumber = new System.Windows.Forms.TextBox();
            this.tbEndingTeamNumber = new System.Windows.Forms.TextBox();
            this.lbPrintToPrinter = new System.Windows.Forms.Label();
            this.lbPrintToScreen = new System.Windows.Forms.Label();
            this.cblPrintToPrinter = new System.Windows.Forms.CheckedListBox();
            this.cblPrintToScreen = new System.Windows.Forms.CheckedListBox();
            this.bnPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(141, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Reports";
            // 
            // cbxReports
            // 
            this.cbxReports.FormattingEnabled = true;
            this.cbxReports.Items.AddRange(new object[] {
            "Cheating Policy",
            "Coach Badge",
            "Interview Roster",
            "Objective Roster",
            "Registration",
            "Registration/Cheating",
            "Speech Roster",
            "Speech Timing Log",
            "Student Badge - Black",
            "Student Badge - Blue",
            "Student Badge - Green",
            "Student Badge - Orange",
            "Student Badge - Purple",
            "Student Badge - Red",
            "Student Badge - Yellow",
            "Student Check In - Speech",
            "Student Check In - Speech V2",
            "Team Check In - Speech",
            "Team Check In - Speech - By Division",
            "Team Contact Information",
            "Team List",
            "Team Testing Itineraries By Rank",
            "Team Testing Itineraries By Student Number"});
            this.cbxReports.Location = new System.Drawing.Point(144, 133);
            this.cbxReports.Name = "cbxReports";
            this.cbxReports.Size = new System.Drawing.Size(226, 21);
            this.cbxReports.TabIndex = 0;
            // 
            // lbStartingTeam
            // 
            this.lbStartingTeam.AutoSize = true;
            this.lbStartingTeam.Location = new System.Drawing.Point(327, 65);
            this.lbStartingTeam.Name = "lbStartingTeam";
            this.lbStartingTeam.Size = new System.Drawing.Size(113, 13);
            this.lbStartingTeam.TabIndex = 2;
            this.lbStartingTeam.Text = "Starting Team Number";
            this.lbStartingTeam.Visible = false;
            // 
            // lbEndingTeam
            // 
            this.lbEndingTeam.AutoSize = true;
            this.lbEndingTeam.Location = new System.Drawing.Point(327, 86);
            this.lbEndingTeam.Name = "lbEndingTeam";
            this.lbEndingTeam.Size = new System.Drawing.Size(110, 13);
            this.lbEndingTeam.TabIndex = 3;
            this.lbEndingTeam.Text = "Ending Team Number";
            this.lbEndingTeam.Visible = false;
            // 
            // tbStartingTeamNumber
            // 
            this.tbStartingTeamNumber.Location = new System.Drawing.Point(452, 61);
            this.tbStartingTeamNumber.Name = "tbStartingTeamNumber";
            this.tbStartingTeamNumber.Size = new System.Drawing.Size(82, 20);
            this.tbStartingTeamNumber.TabIndex = 1;
            this.tbStartingTeamNumber.Visible = false;
            // 
            // tbEndingTeamNumber
            // 
            this.tbEndingTeamNumber.Location = new System.Drawing.Point(452, 84);
            this.tbEndingTeamNumber.Name = "tbEndingTeamNumber";
            this.tbEndingTeamNumber.Size = new System.Drawing.Size(82, 20);
            this.tbEndingTeamNumber.TabIndex = 2;
            this.tbEndingTeamNumber.Visible = false;
            // 
            // lbPrintToPrinter
            // 
            this.lbPrintToPrinter.AutoSize = true;
            this.lbPrintToPrinter.Location = new System.Drawing.Point(52, 200);
            this.lbPrintToPrinter.Name = "lbPrintToPrinter";
            this.lbPrintToPrinter.Size = new System.Drawing.Size(77, 13);
            this.lbPrintToPrinter.TabIndex = 6;
            this.lbPrintToPrinter.Text = "Print To Printer";
            this.lbPrintToPrinter.Visible = false;
            // 
            // lbPrintToScreen
            // 
            this.lbPrintToScreen.AutoSize = true;
            this.lbPrintToScreen.Location = new System.Drawing.Point(52, 225);
            this.lbPrintToScreen.Name = "lbPrintToScreen";
            this.lbPrintToScreen.Size = new System.Drawing.Size(81, 13);
            this.lbPrintToScreen.TabIndex = 7;
            this.lbPrintToScreen.Text = "Print To Screen";
            this.lbPrintToScreen.Visible = false;
            // 
            // cblPrintToPrinter
            // 
            this.cblPrintToPrinter.FormattingEnabled = true;
            this.cblPrintToPrinter.Location = new System.Drawing.Point(140, 200);
            this.cblPrintToPrinter.Name = "cblPrintToPrinter";
            this.cblPrintToPrinter.Size = new System.Drawing.Size(108, 19);
            this.cblPrintToPrinter.TabIndex = 3;
            this.cblPrintToPrinter.Visible = false;
            // 
            // cblPrintToScreen
            // 
            this.cblPrintToScreen.FormattingEnabled = true;
            this.cblPrintToScreen.Location = new System.Drawing.Point(140, 225);
            this.cblPrintToScreen.Name = "cblPrintToScreen";
            this.cblPrintToScreen.Size = new System.Drawing.Size(108, 19);
            this.cblPrintToScreen.TabIndex = 4;
            this.cblPrintToScreen.Visible = false;
            // 
            // bnPrint
            // 
            this.bnPrint.Location = new System.Drawing.Point(294, 160);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(76, 27);
            this.bnPrint.TabIndex = 5;
            this.bnPrint.Text = "Print";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // frmPreCompetition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 328);
            this.Controls.Add(this.bnPrint);
            this.Controls.Add(this.cblPrintToScreen);
            this.Controls.Add(this.cblPrintToPrinter);
            this.Controls.Add(this.lbPrintToScreen);
            this.Controls.Add(this.lbPrintToPrinter);
            this.Controls.Add(this.tbEndingTeamNumber);
            this.Controls.Add(this.tbStartingTeamNumber);
            this.Controls.Add(this.lbEndingTeam);
            this.Controls.Add(this.lbStartingTeam);
            this.Controls.Add(this.cbxReports);
            this.Controls.Add(this.label1);
            this.Name = "frmPreCompetition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pre-Competition Reports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPreCompetition_FormClosing);
            this.Load += new System.EventHandler(this.frmPreCompetition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxReports;
        private System.Windows.Forms.Label lbStartingTeam;
        private System.Windows.Forms.Label lbEndingTeam;
        private System.Windows.Forms.TextBox tbStartingTeamNumber;
        private System.Windows.Forms.TextBox tbEndingTeamNumber;
        private System.Windows.Forms.Label lbPrintToPrinter;
        private System.Windows.Forms.Label lbPrintToScreen;
        private System.Windows.Forms.CheckedListBox cblPrintToPrinter;
        private System.Windows.Forms.CheckedListBox cblPrintToScreen;
        private System.Windows.Forms.Button bnPrint;
    }
}
