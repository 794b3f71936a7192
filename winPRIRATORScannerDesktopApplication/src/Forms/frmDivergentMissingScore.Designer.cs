namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmDivergentMissingScore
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
            this.tabTests = new System.Windows.Forms.TabControl();
            this.clbScannedvsNo = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnSearch = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.clbScores = new System.Windows.Forms.CheckedListBox();
            this.bnShowAll = new System.Windows.Forms.Button();
            this.bnFindDivergent = new System.Windows.Forms.Button();
            this.clbTestList = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // tabTests
            // 
            this.tabTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTests.Location = new System.Drawing.Point(12, 81);
            this.tabTests.Name = "tabTests";
            this.tabTests.SelectedIndex = 0;
            this.tabTests.Size = new System.Drawing.Size(932, 408);
            this.tabTests.TabIndex = 6;
            // 
            // clbScannedvsNo
            // 
            this.clbScannedvsNo.FormattingEnabled = true;
            this.clbScannedvsNo.Items.AddRange(new object[] {
            "All",
            "Scanned",
            "Missing\\Divergent"});
            this.clbScannedvsNo.Location = new System.Drawing.Point(485, 12);
            this.clbScannedvsNo.Name = "clbScannedvsNo";
            this.clbScannedvsNo.Size = new System.Drawing.Size(114, 49);
            this.clbScannedvsNo.TabIndex = 4;
            this.clbScannedvsNo.SelectedIndexChanged += new System.EventHandler(this.cblScannedvsNo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 131;
            this.label1.Text = "Search";
            // 
            // bnSearch
            // 
            this.bnSearch.Location = new System.Drawing.Point(256, 12);
            this.bnSearch.Name = "bnSearch";
            this.bnSearch.Size = new System.Drawing.Size(107, 31);
            this.bnSearch.TabIndex = 1;
            this.bnSearch.Text = "Search";
            this.bnSearch.UseVisualStyleBackColor = true;
            this.bnSearch.Click += new System.EventHandler(this.bnSearch_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(70, 18);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(180, 20);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearch_KeyPress);
            // 
            // clbScores
            // 
            this.clbScores.FormattingEnabled = true;
            this.clbScores.Items.AddRange(new object[] {
            "Answer",
            "Score"});
            this.clbScores.Location = new System.Drawing.Point(605, 12);
            this.clbScores.Name = "clbScores";
            this.clbScores.Size = new System.Drawing.Size(111, 34);
            this.clbScores.TabIndex = 5;
            this.clbScores.SelectedIndexChanged += new System.EventHandler(this.cblScores_SelectedIndexChanged);
            // 
            // bnShowAll
            // 
            this.bnShowAll.Location = new System.Drawing.Point(372, 12);
            this.bnShowAll.Name = "bnShowAll";
            this.bnShowAll.Size = new System.Drawing.Size(107, 31);
            this.bnShowAll.TabIndex = 2;
            this.bnShowAll.Text = "Show All";
            this.bnShowAll.UseVisualStyleBackColor = true;
            this.bnShowAll.Click += new System.EventHandler(this.bnShowAll_Click);
            // 
            // bnFindDivergent
            // 
            this.bnFindDivergent.Location = new System.Drawing.Point(256, 44);
            this.bnFindDivergent.Name = "bnFindDivergent";
            this.bnFindDivergent.Size = new System.Drawing.Size(107, 31);
            this.bnFindDivergent.TabIndex = 3;
            this.bnFindDivergent.Text = "Find Divergents";
            this.bnFindDivergent.UseVisualStyleBackColor = true;
            this.bnFindDivergent.Click += new System.EventHandler(this.bnFindDivergent_Click);
            // 
            // clbTestList
            // 
            this.clbTestList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbTestList.CheckOnClick = true;
            this.clbTestList.FormattingEnabled = true;
            this.clbTestList.Location = new System.Drawing.Point(722, 12);
            this.clbTestList.MultiColumn = true;
            this.clbTestList.Name = "clbTestList";
            this.clbTestList.Size = new System.Drawing.Size(222, 64);
            this.clbTestList.TabIndex = 132;
            // 
            // frmDivergentMissingScore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(951, 501);
            this.Controls.Add(this.clbTestList);
            this.Controls.Add(this.bnFindDivergent);
            this.Controls.Add(this.bnShowAll);
            this.Controls.Add(this.clbScores);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnSearch);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.clbScannedvsNo);
            this.Controls.Add(this.tabTests);
            this.Name = "frmDivergentMissingScore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Missing/Divergent Scores";
            this.Load += new System.EventHandler(this.frmDivergentMissingScore_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabTests;
        private System.Windows.Forms.CheckedListBox clbScannedvsNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnSearch;
        public System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.CheckedListBox clbScores;
        private System.Windows.Forms.Button bnShowAll;
        private System.Windows.Forms.Button bnFindDivergent;
        private System.Windows.Forms.CheckedListBox clbTestList;
    }
}
