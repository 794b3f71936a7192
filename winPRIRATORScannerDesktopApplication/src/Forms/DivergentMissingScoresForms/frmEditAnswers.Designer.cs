namespace winPRIRATORScannerDesktopApplication.Forms.DivergentMissingScoresForms
{
    partial class frmEditAnswers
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
            this.gbAnswerKey = new System.Windows.Forms.GroupBox();
            this.tbJudgeNumber = new System.Windows.Forms.TextBox();
            this.tbTestTypeName = new System.Windows.Forms.TextBox();
            this.tbTestID = new System.Windows.Forms.TextBox();
            this.tbStudentID = new System.Windows.Forms.TextBox();
            this.lbAddEditAnswers = new System.Windows.Forms.Label();
            this.dgvAnswers = new System.Windows.Forms.DataGridView();
            this.bnCancel = new System.Windows.Forms.Button();
            this.bnSave_AnswerKey = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbAnswerKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswers)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAnswerKey
            // 
            this.gbAnswerKey.Controls.Add(this.tbJudgeNumber);
            this.gbAnswerKey.Controls.Add(this.tbTestTypeName);
            this.gbAnswerKey.Controls.Add(this.tbTestID);
            this.gbAnswerKey.Controls.Add(this.tbStudentID);
            this.gbAnswerKey.Controls.Add(this.lbAddEditAnswers);
            this.gbAnswerKey.Controls.Add(this.dgvAnswers);
            this.gbAnswerKey.Controls.Add(this.bnCancel);
            this.gbAnswerKey.Controls.Add(this.bnSave_AnswerKey);
            this.gbAnswerKey.Controls.Add(this.label7);
            this.gbAnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAnswerKey.Location = new System.Drawing.Point(15, 9);
            this.gbAnswerKey.Name = "gbAnswerKey";
            this.gbAnswerKey.Size = new System.Drawing.Size(487, 486);
            this.gbAnswerKey.TabIndex = 4;
            this.gbAnswerKey.TabStop = false;
            this.gbAnswerKey.Text = "Answers";
            // 
            // tbJudgeNumber
            // 
            this.tbJudgeNumber.Location = new System.Drawing.Point(27, 392);
            this.tbJudgeNumber.Name = "tbJudgeNumber";
            this.tbJudgeNumber.Size = new System.Drawing.Size(24, 20);
            this.tbJudgeNumber.TabIndex = 152;
            this.tbJudgeNumber.Visible = false;
            // 
            // tbTestTypeName
            // 
            this.tbTestTypeName.Location = new System.Drawing.Point(66, 392);
            this.tbTestTypeName.Name = "tbTestTypeName";
            this.tbTestTypeName.Size = new System.Drawing.Size(24, 20);
            this.tbTestTypeName.TabIndex = 151;
            this.tbTestTypeName.Visible = false;
            // 
            // tbTestID
            // 
            this.tbTestID.Location = new System.Drawing.Point(66, 361);
            this.tbTestID.Name = "tbTestID";
            this.tbTestID.Size = new System.Drawing.Size(24, 20);
            this.tbTestID.TabIndex = 150;
            this.tbTestID.Visible = false;
            // 
            // tbStudentID
            // 
            this.tbStudentID.Location = new System.Drawing.Point(27, 362);
            this.tbStudentID.Name = "tbStudentID";
            this.tbStudentID.Size = new System.Drawing.Size(24, 20);
            this.tbStudentID.TabIndex = 149;
            this.tbStudentID.Visible = false;
            // 
            // lbAddEditAnswers
            // 
            this.lbAddEditAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbAddEditAnswers.AutoSize = true;
            this.lbAddEditAnswers.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAddEditAnswers.Location = new System.Drawing.Point(135, 16);
            this.lbAddEditAnswers.Name = "lbAddEditAnswers";
            this.lbAddEditAnswers.Size = new System.Drawing.Size(176, 24);
            this.lbAddEditAnswers.TabIndex = 148;
            this.lbAddEditAnswers.Text = "Add/Edit Answers";
            this.lbAddEditAnswers.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dgvAnswers
            // 
            this.dgvAnswers.AllowUserToAddRows = false;
            this.dgvAnswers.AllowUserToDeleteRows = false;
            this.dgvAnswers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.Column12});
            this.dgvAnswers.Location = new System.Drawing.Point(27, 49);
            this.dgvAnswers.Name = "dgvAnswers";
            this.dgvAnswers.Size = new System.Drawing.Size(439, 295);
            this.dgvAnswers.TabIndex = 0;
            this.dgvAnswers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswers_CellContentClick);
            // 
            // bnCancel
            // 
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.Location = new System.Drawing.Point(330, 373);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(106, 39);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // bnSave_AnswerKey
            // 
            this.bnSave_AnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnSave_AnswerKey.Location = new System.Drawing.Point(206, 373);
            this.bnSave_AnswerKey.Name = "bnSave_AnswerKey";
            this.bnSave_AnswerKey.Size = new System.Drawing.Size(106, 39);
            this.bnSave_AnswerKey.TabIndex = 1;
            this.bnSave_AnswerKey.Text = "Save All";
            this.bnSave_AnswerKey.UseVisualStyleBackColor = true;
            this.bnSave_AnswerKey.Click += new System.EventHandler(this.bnSave_Answers_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(16, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Update Answers";
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Question#";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Answer";
            this.Column12.MaxInputLength = 5;
            this.Column12.Name = "Column12";
            // 
            // frmEditAnswers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 507);
            this.Controls.Add(this.gbAnswerKey);
            this.Name = "frmEditAnswers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Scanned Answers";
            this.Load += new System.EventHandler(this.frmEditAnswers_Load);
            this.gbAnswerKey.ResumeLayout(false);
            this.gbAnswerKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswers)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbAnswerKey;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bnSave_AnswerKey;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.DataGridView dgvAnswers;
        public System.Windows.Forms.Label lbAddEditAnswers;
        private System.Windows.Forms.TextBox tbTestTypeName;
        private System.Windows.Forms.TextBox tbTestID;
        private System.Windows.Forms.TextBox tbStudentID;
        private System.Windows.Forms.TextBox tbJudgeNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
    }
}
