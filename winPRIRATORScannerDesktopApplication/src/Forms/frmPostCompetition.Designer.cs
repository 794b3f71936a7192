namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmPostCompetition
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
            this.lbReports = new System.Windows.Forms.Label();
            this.pnTeamReports = new System.Windows.Forms.Panel();
            this.bnExport_TeamReports = new System.Windows.Forms.Button();
            this.bnPrint_TeamReports = new System.Windows.Forms.Button();
            this.lbTeamReports = new System.Windows.Forms.Label();
            this.cbxTeamReports = new System.Windows.Forms.ComboBox();
            this.pnIndividualRanking = new System.Windows.Forms.Panel();
            this.bnExport_IndividualRanking = new System.Windows.Forms.Button();
            this.cbIndividualRanking = new System.Windows.Forms.ComboBox();
            this.bnPrint_IndividualRanking = new System.Windows.Forms.Button();
            this.lbIndividualRanking = new System.Windows.Forms.Label();
            this.pnTeamComprehensive = new System.Windows.Forms.Panel();
            this.bnExport_TeamComprehensive = new System.Windows.Forms.Button();
            this.cbTeamComprehensive = new System.Windows.Forms.ComboBox();
            this.lbTeamComprehensive = new System.Windows.Forms.Label();
            this.bnPrint_TeamComprehensive = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbBanquet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnBuildBanquet = new System.Windows.Forms.Button();
            this.nudNumberOfPlaces = new Global.TypedNumericUpDown();
            this.lbPlaces = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bnExportToHolding = new System.Windows.Forms.Button();
            this.cbHolding = new System.Windows.Forms.CheckBox();
            this.pnTeamReports.SuspendLayout();
            this.pnIndividualRanking.SuspendLayout();
            this.pnTeamComprehensive.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPlaces)).BeginInit();
            this.SuspendLayout();
            // 
            // lbReports
            // 
            this.lbReports.AutoSize = true;
            this.lbReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReports.Location = new System.Drawing.Point(15, 30);
            this.lbReports.Name = "lbReports";
            this.lbReports.Size = new System.Drawing.Size(73, 20);
            this.lbReports.TabIndex = 2;
            this.lbReports.Text = "Reports";
            // 
            // pnTeamReports
            // 
            this.pnTeamReports.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnTeamReports.Controls.Add(this.bnExport_TeamReports);
            this.pnTeamReports.Controls.Add(this.bnPrint_TeamReports);
            this.pnTeamReports.Controls.Add(this.lbTeamReports);
            this.pnTeamReports.Controls.Add(this.cbxTeamReports);
            this.pnTeamReports.Location = new System.Drawing.Point(18, 63);
            this.pnTeamReports.Name = "pnTeamReports";
            this.pnTeamReports.Size = new System.Drawing.Size(460, 91);
            this.pnTeamReports.TabIndex = 34;
            // 
            // bnExport_TeamReports
            // 
            this.bnExport_TeamReports.Location = new System.Drawing.Point(104, 50);
            this.bnExport_TeamReports.Name = "bnExport_TeamReports";
            this.bnExport_TeamReports.Size = new System.Drawing.Size(111, 27);
            this.bnExport_TeamReports.TabIndex = 7;
            this.bnExport_TeamReports.Text = "Export By Team";
            this.bnExport_TeamReports.UseVisualStyleBackColor = true;
            this.bnExport_TeamReports.Click += new System.EventHandler(this.bnExport_TeamReports_Click);
            // 
            // bnPrint_TeamReports
            // 
            this.bnPrint_TeamReports.Location = new System.Drawing.Point(16, 50);
            this.bnPrint_TeamReports.Name = "bnPrint_TeamReports";
            this.bnPrint_TeamReports.Size = new System.Drawing.Size(76, 27);
            this.bnPrint_TeamReports.TabIndex = 4;
            this.bnPrint_TeamReports.Text = "Print";
            this.bnPrint_TeamReports.UseVisualStyleBackColor = true;
            this.bnPrint_TeamReports.Click += new System.EventHandler(this.bnPrint_TeamReports_Click);
            // 
            // lbTeamReports
            // 
            this.lbTeamReports.AutoSize = true;
            this.lbTeamReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTeamReports.Location = new System.Drawing.Point(16, 7);
            this.lbTeamReports.Name = "lbTeamReports";
            this.lbTeamReports.Size = new System.Drawing.Size(86, 13);
            this.lbTeamReports.TabIndex = 6;
            this.lbTeamReports.Text = "Team Reports";
            // 
            // cbxTeamReports
            // 
            this.cbxTeamReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTeamReports.FormattingEnabled = true;
            this.cbxTeamReports.Items.AddRange(new object[] {
            "Overall Team Scores",
            "Overall Team Scores By Division",
            "Overall Team Scores By Category",
            "Overall Team Scores (Objective Only)"});
            this.cbxTeamReports.Location = new System.Drawing.Point(19, 23);
            this.cbxTeamReports.Name = "cbxTeamReports";
            this.cbxTeamReports.Size = new System.Drawing.Size(385, 21);
            this.cbxTeamReports.TabIndex = 0;
            // 
            // pnIndividualRanking
            // 
            this.pnIndividualRanking.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnIndividualRanking.Controls.Add(this.bnExport_IndividualRanking);
            this.pnIndividualRanking.Controls.Add(this.cbIndividualRanking);
            this.pnIndividualRanking.Controls.Add(this.bnPrint_IndividualRanking);
            this.pnIndividualRanking.Controls.Add(this.lbIndividualRanking);
            this.pnIndividualRanking.Location = new System.Drawing.Point(18, 170);
            this.pnIndividualRanking.Name = "pnIndividualRanking";
            this.pnIndividualRanking.Size = new System.Drawing.Size(460, 89);
            this.pnIndividualRanking.TabIndex = 35;
            // 
            // bnExport_IndividualRanking
            // 
            this.bnExport_IndividualRanking.Location = new System.Drawing.Point(104, 50);
            this.bnExport_IndividualRanking.Name = "bnExport_IndividualRanking";
            this.bnExport_IndividualRanking.Size = new System.Drawing.Size(111, 27);
            this.bnExport_IndividualRanking.TabIndex = 42;
            this.bnExport_IndividualRanking.Text = "Export By Individual";
            this.bnExport_IndividualRanking.UseVisualStyleBackColor = true;
            this.bnExport_IndividualRanking.Click += new System.EventHandler(this.bnExport_IndividualRanking_Click);
            // 
            // cbIndividualRanking
            // 
            this.cbIndividualRanking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIndividualRanking.FormattingEnabled = true;
            this.cbIndividualRanking.Items.AddRange(new object[] {
            "Ranking of All Students Competing",
            "Top Scores for Decathlon",
            "Top Scores for Decathlon By Category",
            "Top Scores for Decathlon By Division",
            "Top Scores for Decathlon By Division Individual Comp",
            "Top Scorer By Team",
            "Top Scores By Event",
            "Top Scores By Event By Category",
            "Top Scores By Event By Division",
            "Top Scores By Event By Division Individual Comp"});
            this.cbIndividualRanking.Location = new System.Drawing.Point(19, 23);
            this.cbIndividualRanking.Name = "cbIndividualRanking";
            this.cbIndividualRanking.Size = new System.Drawing.Size(385, 21);
            this.cbIndividualRanking.TabIndex = 5;
            // 
            // bnPrint_IndividualRanking
            // 
            this.bnPrint_IndividualRanking.Location = new System.Drawing.Point(16, 50);
            this.bnPrint_IndividualRanking.Name = "bnPrint_IndividualRanking";
            this.bnPrint_IndividualRanking.Size = new System.Drawing.Size(76, 27);
            this.bnPrint_IndividualRanking.TabIndex = 11;
            this.bnPrint_IndividualRanking.Text = "Print";
            this.bnPrint_IndividualRanking.UseVisualStyleBackColor = true;
            this.bnPrint_IndividualRanking.Click += new System.EventHandler(this.bnPrint_IndividualRanking_Click);
            // 
            // lbIndividualRanking
            // 
            this.lbIndividualRanking.AutoSize = true;
            this.lbIndividualRanking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbIndividualRanking.Location = new System.Drawing.Point(17, 7);
            this.lbIndividualRanking.Name = "lbIndividualRanking";
            this.lbIndividualRanking.Size = new System.Drawing.Size(113, 13);
            this.lbIndividualRanking.TabIndex = 29;
            this.lbIndividualRanking.Text = "Individual Ranking";
            // 
            // pnTeamComprehensive
            // 
            this.pnTeamComprehensive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnTeamComprehensive.Controls.Add(this.bnExport_TeamComprehensive);
            this.pnTeamComprehensive.Controls.Add(this.cbTeamComprehensive);
            this.pnTeamComprehensive.Controls.Add(this.lbTeamComprehensive);
            this.pnTeamComprehensive.Controls.Add(this.bnPrint_TeamComprehensive);
            this.pnTeamComprehensive.Location = new System.Drawing.Point(17, 279);
            this.pnTeamComprehensive.Name = "pnTeamComprehensive";
            this.pnTeamComprehensive.Size = new System.Drawing.Size(460, 91);
            this.pnTeamComprehensive.TabIndex = 36;
            // 
            // bnExport_TeamComprehensive
            // 
            this.bnExport_TeamComprehensive.Location = new System.Drawing.Point(105, 50);
            this.bnExport_TeamComprehensive.Name = "bnExport_TeamComprehensive";
            this.bnExport_TeamComprehensive.Size = new System.Drawing.Size(111, 27);
            this.bnExport_TeamComprehensive.TabIndex = 41;
            this.bnExport_TeamComprehensive.Text = "Export By Team";
            this.bnExport_TeamComprehensive.UseVisualStyleBackColor = true;
            this.bnExport_TeamComprehensive.Click += new System.EventHandler(this.bnExport_TeamComprehensive_Click);
            // 
            // cbTeamComprehensive
            // 
            this.cbTeamComprehensive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTeamComprehensive.FormattingEnabled = true;
            this.cbTeamComprehensive.Items.AddRange(new object[] {
            "Team Competition Status Update",
            "Team Report with Individual Rankings",
            "Team Report with Individual Rankings By Division",
            "Comprehensive Final Team Report",
            "Comprehensive Final Team Report By Division",
            "Comprehensive Final Team Report By Division Individual",
            "Comprehensive Final Team Report By Division Individual No Names",
            "Comprehensive Final Team Report By Category"});
            this.cbTeamComprehensive.Location = new System.Drawing.Point(20, 23);
            this.cbTeamComprehensive.Name = "cbTeamComprehensive";
            this.cbTeamComprehensive.Size = new System.Drawing.Size(385, 21);
            this.cbTeamComprehensive.TabIndex = 12;
            // 
            // lbTeamComprehensive
            // 
            this.lbTeamComprehensive.AutoSize = true;
            this.lbTeamComprehensive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTeamComprehensive.Location = new System.Drawing.Point(18, 7);
            this.lbTeamComprehensive.Name = "lbTeamComprehensive";
            this.lbTeamComprehensive.Size = new System.Drawing.Size(128, 13);
            this.lbTeamComprehensive.TabIndex = 40;
            this.lbTeamComprehensive.Text = "Team Comprehensive";
            // 
            // bnPrint_TeamComprehensive
            // 
            this.bnPrint_TeamComprehensive.Location = new System.Drawing.Point(20, 50);
            this.bnPrint_TeamComprehensive.Name = "bnPrint_TeamComprehensive";
            this.bnPrint_TeamComprehensive.Size = new System.Drawing.Size(76, 27);
            this.bnPrint_TeamComprehensive.TabIndex = 17;
            this.bnPrint_TeamComprehensive.Text = "Print";
            this.bnPrint_TeamComprehensive.UseVisualStyleBackColor = true;
            this.bnPrint_TeamComprehensive.Click += new System.EventHandler(this.bnPrint_TeamComprehensive_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbBanquet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bnBuildBanquet);
            this.panel1.Location = new System.Drawing.Point(17, 389);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 91);
            this.panel1.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(102, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(286, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "Powerpoint is sorted by test.  Script is set up by bookmarks.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(102, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(308, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "**NOTE** Script and Powerpoint might not be in the same order.";
            // 
            // cbBanquet
            // 
            this.cbBanquet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBanquet.FormattingEnabled = true;
            this.cbBanquet.Items.AddRange(new object[] {
            "Create PowerPoint File (Powerpoint is required)",
            "Create Banquet Script"});
            this.cbBanquet.Location = new System.Drawing.Point(20, 23);
            this.cbBanquet.Name = "cbBanquet";
            this.cbBanquet.Size = new System.Drawing.Size(385, 21);
            this.cbBanquet.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Banquet";
            // 
            // bnBuildBanquet
            // 
            this.bnBuildBanquet.Location = new System.Drawing.Point(20, 50);
            this.bnBuildBanquet.Name = "bnBuildBanquet";
            this.bnBuildBanquet.Size = new System.Drawing.Size(76, 27);
            this.bnBuildBanquet.TabIndex = 17;
            this.bnBuildBanquet.Text = "Build";
            this.bnBuildBanquet.UseVisualStyleBackColor = true;
            this.bnBuildBanquet.Click += new System.EventHandler(this.bnBuildBanquet_Click);
            // 
            // nudNumberOfPlaces
            // 
            this.nudNumberOfPlaces.Location = new System.Drawing.Point(429, 486);
            this.nudNumberOfPlaces.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudNumberOfPlaces.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfPlaces.Name = "nudNumberOfPlaces";
            this.nudNumberOfPlaces.Size = new System.Drawing.Size(48, 20);
            this.nudNumberOfPlaces.TabIndex = 30;
            this.nudNumberOfPlaces.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lbPlaces
            // 
            this.lbPlaces.AutoSize = true;
            this.lbPlaces.Location = new System.Drawing.Point(342, 488);
            this.lbPlaces.Name = "lbPlaces";
            this.lbPlaces.Size = new System.Drawing.Size(81, 13);
            this.lbPlaces.TabIndex = 38;
            this.lbPlaces.Text = "Places to Show";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 526);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(422, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "If Essay scores have been modified, make sure you find divergent before running reports";
            // 
            // bnExportToHolding
            // 
            this.bnExportToHolding.Location = new System.Drawing.Point(123, 12);
            this.bnExportToHolding.Name = "bnExportToHolding";
            this.bnExportToHolding.Size = new System.Drawing.Size(318, 41);
            this.bnExportToHolding.TabIndex = 41;
            this.bnExportToHolding.Text = "Export to Holding (Depending on size and computer, this can take up to 1 hour)";
            this.bnExportToHolding.UseVisualStyleBackColor = true;
            this.bnExportToHolding.Visible = false;
            this.bnExportToHolding.Click += new System.EventHandler(this.bnExportToHolding_Click);
            // 
            // cbHolding
            // 
            this.cbHolding.AutoSize = true;
            this.cbHolding.Location = new System.Drawing.Point(448, 30);
            this.cbHolding.Name = "cbHolding";
            this.cbHolding.Size = new System.Drawing.Size(15, 14);
            this.cbHolding.TabIndex = 42;
            this.cbHolding.UseVisualStyleBackColor = true;
            this.cbHolding.Visible = false;
            // 
            // frmPostCompetition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(495, 584);
            this.Controls.Add(this.cbHolding);
            this.Controls.Add(this.bnExportToHolding);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbPlaces);
            this.Controls.Add(this.nudNumberOfPlaces);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnTeamComprehensive);
            this.Controls.Add(this.pnIndividualRanking);
            this.Controls.Add(this.pnTeamReports);
            this.Controls.Add(this.lbReports);
            this.Name = "frmPostCompetition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Post-Competition Reports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPostCompetition_FormClosing);
            this.Load += new System.EventHandler(this.frmPostCompetition_Load);
            this.pnTeamReports.ResumeLayout(false);
            this.pnTeamReports.PerformLayout();
            this.pnIndividualRanking.ResumeLayout(false);
            this.pnIndividualRanking.PerformLayout();
            this.pnTeamComprehensive.ResumeLayout(false);
            this.pnTeamComprehensive.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPlaces)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbReports;
        private System.Windows.Forms.Panel pnTeamReports;
        private System.Windows.Forms.Button bnPrint_TeamReports;
        private System.Windows.Forms.Label lbTeamReports;
        private System.Windows.Forms.ComboBox cbxTeamReports;
        private System.Windows.Forms.Panel pnIndividualRanking;
        private System.Windows.Forms.ComboBox cbIndividualRanking;
        private System.Windows.Forms.Button bnPrint_IndividualRanking;
        private System.Windows.Forms.Label lbIndividualRanking;
        private System.Windows.Forms.Panel pnTeamComprehensive;
        private System.Windows.Forms.ComboBox cbTeamComprehensive;
        private System.Windows.Forms.Label lbTeamComprehensive;
        private System.Windows.Forms.Button bnPrint_TeamComprehensive;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbBanquet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnBuildBanquet;
        private System.Windows.Forms.NumericUpDown nudNumberOfPlaces;
        private System.Windows.Forms.Label lbPlaces;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bnExport_TeamReports;
        private System.Windows.Forms.Button bnExport_TeamComprehensive;
        private System.Windows.Forms.Button bnExport_IndividualRanking;
        private System.Windows.Forms.Button bnExportToHolding;
        private System.Windows.Forms.CheckBox cbHolding;
    }
}
