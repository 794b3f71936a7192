namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmTeam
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
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbTitle = new System.Windows.Forms.Label();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnDivisions = new System.Windows.Forms.Button();
            this.dgvTeam = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeam)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(520, 20);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(108, 24);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "Team Page";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(12, 70);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(107, 30);
            this.bnAdd.TabIndex = 0;
            this.bnAdd.Text = "Add";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnDivisions
            // 
            this.bnDivisions.Location = new System.Drawing.Point(125, 70);
            this.bnDivisions.Name = "bnDivisions";
            this.bnDivisions.Size = new System.Drawing.Size(107, 30);
            this.bnDivisions.TabIndex = 3;
            this.bnDivisions.Text = "Divisions";
            this.bnDivisions.UseVisualStyleBackColor = true;
            this.bnDivisions.Click += new System.EventHandler(this.bnDivisions_Click);
            // 
            // dgvTeam
            // 
            this.dgvTeam.AllowUserToAddRows = false;
            this.dgvTeam.AllowUserToDeleteRows = false;
            this.dgvTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTeam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTeam.Location = new System.Drawing.Point(12, 106);
            this.dgvTeam.Name = "dgvTeam";
            rowsCellStyle.SelectionBackColor = System.Drawing.Color.Gray;
            this.dgvTeam.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvTeam.Size = new System.Drawing.Size(1133, 343);
            this.dgvTeam.TabIndex = 1;
            this.dgvTeam.TabStop = false;
            this.dgvTeam.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTeam_CellContentClick);
            // 
            // frmTeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1157, 461);
            this.Controls.Add(this.dgvTeam);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnDivisions);
            this.Controls.Add(this.lbTitle);
            this.Name = "frmTeam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Teams";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTeam_FormClosing);
            this.Load += new System.EventHandler(this.frmTeam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.Button bnDivisions;
        public System.Windows.Forms.DataGridView dgvTeam;
    }
}
