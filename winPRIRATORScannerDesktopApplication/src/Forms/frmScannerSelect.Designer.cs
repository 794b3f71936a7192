namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmScannerSelect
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
            this.lbTest = new System.Windows.Forms.Label();
            this.cmbTest = new System.Windows.Forms.ComboBox();
            this.lbScanner = new System.Windows.Forms.Label();
            this.cmbScanner = new System.Windows.Forms.ComboBox();
            this.lbJudgeNumber = new System.Windows.Forms.Label();
            this.nudJudgeNumber = new Global.TypedNumericUpDown();
            this.lbThreshold = new System.Windows.Forms.Label();
            this.nudThreshold = new Global.TypedNumericUpDown();
            this.lbDifference = new System.Windows.Forms.Label();
            this.nudDifference = new Global.TypedNumericUpDown();
            this.lbDelay = new System.Windows.Forms.Label();
            this.nudDelay = new Global.TypedNumericUpDown();
            this.bnStart = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudJudgeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDifference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTest
            // 
            this.lbTest.AutoSize = true;
            this.lbTest.Location = new System.Drawing.Point(20, 23);
            this.lbTest.Name = "lbTest";
            this.lbTest.Size = new System.Drawing.Size(28, 13);
            this.lbTest.Text = "Test";
            // 
            // cmbTest
            // 
            this.cmbTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTest.FormattingEnabled = true;
            this.cmbTest.Location = new System.Drawing.Point(130, 20);
            this.cmbTest.Name = "cmbTest";
            this.cmbTest.Size = new System.Drawing.Size(200, 21);
            this.cmbTest.TabIndex = 0;
            this.cmbTest.SelectedIndexChanged += new System.EventHandler(this.cmbTest_SelectedIndexChanged);
            // 
            // lbScanner
            // 
            this.lbScanner.AutoSize = true;
            this.lbScanner.Location = new System.Drawing.Point(20, 50);
            this.lbScanner.Name = "lbScanner";
            this.lbScanner.Size = new System.Drawing.Size(47, 13);
            this.lbScanner.Text = "Scanner";
            // 
            // cmbScanner
            // 
            this.cmbScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanner.FormattingEnabled = true;
            this.cmbScanner.Location = new System.Drawing.Point(130, 47);
            this.cmbScanner.Name = "cmbScanner";
            this.cmbScanner.Size = new System.Drawing.Size(200, 21);
            this.cmbScanner.TabIndex = 1;
            // 
            // lbJudgeNumber
            // 
            this.lbJudgeNumber.AutoSize = true;
            this.lbJudgeNumber.Location = new System.Drawing.Point(20, 77);
            this.lbJudgeNumber.Name = "lbJudgeNumber";
            this.lbJudgeNumber.Size = new System.Drawing.Size(76, 13);
            this.lbJudgeNumber.Text = "Judge Number";
            // 
            // nudJudgeNumber
            // 
            this.nudJudgeNumber.Location = new System.Drawing.Point(130, 75);
            this.nudJudgeNumber.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudJudgeNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudJudgeNumber.Name = "nudJudgeNumber";
            this.nudJudgeNumber.Size = new System.Drawing.Size(80, 20);
            this.nudJudgeNumber.TabIndex = 2;
            this.nudJudgeNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbThreshold
            // 
            this.lbThreshold.AutoSize = true;
            this.lbThreshold.Location = new System.Drawing.Point(20, 103);
            this.lbThreshold.Name = "lbThreshold";
            this.lbThreshold.Size = new System.Drawing.Size(54, 13);
            this.lbThreshold.Text = "Threshold";
            // 
            // nudThreshold
            // 
            this.nudThreshold.Location = new System.Drawing.Point(130, 101);
            this.nudThreshold.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.Size = new System.Drawing.Size(80, 20);
            this.nudThreshold.TabIndex = 3;
            this.nudThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lbDifference
            // 
            this.lbDifference.AutoSize = true;
            this.lbDifference.Location = new System.Drawing.Point(20, 129);
            this.lbDifference.Name = "lbDifference";
            this.lbDifference.Size = new System.Drawing.Size(56, 13);
            this.lbDifference.Text = "Difference";
            // 
            // nudDifference
            // 
            this.nudDifference.Location = new System.Drawing.Point(130, 127);
            this.nudDifference.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDifference.Name = "nudDifference";
            this.nudDifference.Size = new System.Drawing.Size(80, 20);
            this.nudDifference.TabIndex = 4;
            this.nudDifference.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lbDelay
            // 
            this.lbDelay.AutoSize = true;
            this.lbDelay.Location = new System.Drawing.Point(20, 155);
            this.lbDelay.Name = "lbDelay";
            this.lbDelay.Size = new System.Drawing.Size(56, 13);
            this.lbDelay.Text = "Delay (ms)";
            // 
            // nudDelay
            // 
            this.nudDelay.Location = new System.Drawing.Point(130, 153);
            this.nudDelay.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudDelay.Name = "nudDelay";
            this.nudDelay.Size = new System.Drawing.Size(80, 20);
            this.nudDelay.TabIndex = 5;
            this.nudDelay.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            // 
            // bnStart
            // 
            this.bnStart.Location = new System.Drawing.Point(130, 188);
            this.bnStart.Name = "bnStart";
            this.bnStart.Size = new System.Drawing.Size(95, 28);
            this.bnStart.TabIndex = 6;
            this.bnStart.Text = "Start";
            this.bnStart.UseVisualStyleBackColor = true;
            this.bnStart.Click += new System.EventHandler(this.bnStart_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(235, 188);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(95, 28);
            this.bnCancel.TabIndex = 7;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmScannerSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(354, 232);
            this.Controls.Add(this.lbTest);
            this.Controls.Add(this.cmbTest);
            this.Controls.Add(this.lbScanner);
            this.Controls.Add(this.cmbScanner);
            this.Controls.Add(this.lbJudgeNumber);
            this.Controls.Add(this.nudJudgeNumber);
            this.Controls.Add(this.lbThreshold);
            this.Controls.Add(this.nudThreshold);
            this.Controls.Add(this.lbDifference);
            this.Controls.Add(this.nudDifference);
            this.Controls.Add(this.lbDelay);
            this.Controls.Add(this.nudDelay);
            this.Controls.Add(this.bnStart);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScannerSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Start Scanning";
            this.Load += new System.EventHandler(this.frmScannerSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudJudgeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDifference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTest;
        public System.Windows.Forms.ComboBox cmbTest;
        private System.Windows.Forms.Label lbScanner;
        public System.Windows.Forms.ComboBox cmbScanner;
        private System.Windows.Forms.Label lbJudgeNumber;
        public System.Windows.Forms.NumericUpDown nudJudgeNumber;
        private System.Windows.Forms.Label lbThreshold;
        public System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.Label lbDifference;
        public System.Windows.Forms.NumericUpDown nudDifference;
        private System.Windows.Forms.Label lbDelay;
        public System.Windows.Forms.NumericUpDown nudDelay;
        private System.Windows.Forms.Button bnStart;
        private System.Windows.Forms.Button bnCancel;
    }
}
