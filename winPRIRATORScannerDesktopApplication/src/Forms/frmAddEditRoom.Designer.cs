namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmAddEditRoom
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
            this.lbRoomNum = new System.Windows.Forms.Label();
            this.tbRoomNum = new System.Windows.Forms.TextBox();
            this.lbRoomName = new System.Windows.Forms.Label();
            this.tbRoomName = new System.Windows.Forms.TextBox();
            this.lbRoomType = new System.Windows.Forms.Label();
            this.cmbRoomType = new System.Windows.Forms.ComboBox();
            this.lbColor = new System.Windows.Forms.Label();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.lbCapacity = new System.Windows.Forms.Label();
            this.nudCapacity = new Global.TypedNumericUpDown();
            this.lbLastSeatUsed = new System.Windows.Forms.Label();
            this.nudLastSeatUsed = new Global.TypedNumericUpDown();
            this.cbAllSeatsUsed = new System.Windows.Forms.CheckBox();
            this.lbNumberofJudges = new System.Windows.Forms.Label();
            this.lblNumberofJudges = new System.Windows.Forms.Label();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastSeatUsed)).BeginInit();
            this.SuspendLayout();
            // 
            // lbRoomNum
            // 
            this.lbRoomNum.AutoSize = true;
            this.lbRoomNum.Location = new System.Drawing.Point(20, 23);
            this.lbRoomNum.Name = "lbRoomNum";
            this.lbRoomNum.Size = new System.Drawing.Size(82, 13);
            this.lbRoomNum.Text = "*Room Number";
            // 
            // tbRoomNum
            // 
            this.tbRoomNum.Location = new System.Drawing.Point(130, 20);
            this.tbRoomNum.MaxLength = 50;
            this.tbRoomNum.Name = "tbRoomNum";
            this.tbRoomNum.Size = new System.Drawing.Size(200, 20);
            this.tbRoomNum.TabIndex = 0;
            // 
            // lbRoomName
            // 
            this.lbRoomName.AutoSize = true;
            this.lbRoomName.Location = new System.Drawing.Point(20, 49);
            this.lbRoomName.Name = "lbRoomName";
            this.lbRoomName.Size = new System.Drawing.Size(66, 13);
            this.lbRoomName.Text = "*Room Name";
            // 
            // tbRoomName
            // 
            this.tbRoomName.Location = new System.Drawing.Point(130, 46);
            this.tbRoomName.MaxLength = 50;
            this.tbRoomName.Name = "tbRoomName";
            this.tbRoomName.Size = new System.Drawing.Size(200, 20);
            this.tbRoomName.TabIndex = 1;
            // 
            // lbRoomType
            // 
            this.lbRoomType.AutoSize = true;
            this.lbRoomType.Location = new System.Drawing.Point(20, 75);
            this.lbRoomType.Name = "lbRoomType";
            this.lbRoomType.Size = new System.Drawing.Size(66, 13);
            this.lbRoomType.Text = "*Room Type";
            // 
            // cmbRoomType
            // 
            this.cmbRoomType.FormattingEnabled = true;
            this.cmbRoomType.Location = new System.Drawing.Point(130, 72);
            this.cmbRoomType.Name = "cmbRoomType";
            this.cmbRoomType.Size = new System.Drawing.Size(200, 21);
            this.cmbRoomType.TabIndex = 2;
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(20, 102);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(68, 13);
            this.lbColor.Text = "Badge Color";
            // 
            // cbColor
            // 
            this.cbColor.FormattingEnabled = true;
            this.cbColor.Items.AddRange(new object[] {
            "Red",
            "Blue",
            "Green",
            "Yellow",
            "Orange",
            "Purple",
            "White"});
            this.cbColor.Location = new System.Drawing.Point(130, 99);
            this.cbColor.MaxLength = 50;
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(200, 21);
            this.cbColor.TabIndex = 3;
            // 
            // lbCapacity
            // 
            this.lbCapacity.AutoSize = true;
            this.lbCapacity.Location = new System.Drawing.Point(20, 129);
            this.lbCapacity.Name = "lbCapacity";
            this.lbCapacity.Size = new System.Drawing.Size(48, 13);
            this.lbCapacity.Text = "Capacity";
            // 
            // nudCapacity
            // 
            this.nudCapacity.Location = new System.Drawing.Point(130, 127);
            this.nudCapacity.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudCapacity.Name = "nudCapacity";
            this.nudCapacity.Size = new System.Drawing.Size(80, 20);
            this.nudCapacity.TabIndex = 4;
            // 
            // lbLastSeatUsed
            // 
            this.lbLastSeatUsed.AutoSize = true;
            this.lbLastSeatUsed.Location = new System.Drawing.Point(20, 155);
            this.lbLastSeatUsed.Name = "lbLastSeatUsed";
            this.lbLastSeatUsed.Size = new System.Drawing.Size(80, 13);
            this.lbLastSeatUsed.Text = "Last Seat Used";
            // 
            // nudLastSeatUsed
            // 
            this.nudLastSeatUsed.Location = new System.Drawing.Point(130, 153);
            this.nudLastSeatUsed.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudLastSeatUsed.Name = "nudLastSeatUsed";
            this.nudLastSeatUsed.Size = new System.Drawing.Size(80, 20);
            this.nudLastSeatUsed.TabIndex = 5;
            // 
            // cbAllSeatsUsed
            // 
            this.cbAllSeatsUsed.AutoSize = true;
            this.cbAllSeatsUsed.Location = new System.Drawing.Point(130, 180);
            this.cbAllSeatsUsed.Name = "cbAllSeatsUsed";
            this.cbAllSeatsUsed.Size = new System.Drawing.Size(101, 17);
            this.cbAllSeatsUsed.TabIndex = 6;
            this.cbAllSeatsUsed.Text = "All Seats Used?";
            this.cbAllSeatsUsed.UseVisualStyleBackColor = true;
            // 
            // lbNumberofJudges
            // 
            this.lbNumberofJudges.AutoSize = true;
            this.lbNumberofJudges.Location = new System.Drawing.Point(20, 205);
            this.lbNumberofJudges.Name = "lbNumberofJudges";
            this.lbNumberofJudges.Size = new System.Drawing.Size(96, 13);
            this.lbNumberofJudges.Text = "Number of Judges:";
            // 
            // lblNumberofJudges
            // 
            this.lblNumberofJudges.AutoSize = true;
            this.lblNumberofJudges.Location = new System.Drawing.Point(130, 205);
            this.lblNumberofJudges.Name = "lblNumberofJudges";
            this.lblNumberofJudges.Size = new System.Drawing.Size(13, 13);
            this.lblNumberofJudges.Text = "0";
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(130, 232);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(95, 28);
            this.bnAdd.TabIndex = 7;
            this.bnAdd.Text = "Add";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(235, 232);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(95, 28);
            this.bnCancel.TabIndex = 8;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // frmAddEditRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(354, 276);
            this.Controls.Add(this.lbRoomNum);
            this.Controls.Add(this.tbRoomNum);
            this.Controls.Add(this.lbRoomName);
            this.Controls.Add(this.tbRoomName);
            this.Controls.Add(this.lbRoomType);
            this.Controls.Add(this.cmbRoomType);
            this.Controls.Add(this.lbColor);
            this.Controls.Add(this.cbColor);
            this.Controls.Add(this.lbCapacity);
            this.Controls.Add(this.nudCapacity);
            this.Controls.Add(this.lbLastSeatUsed);
            this.Controls.Add(this.nudLastSeatUsed);
            this.Controls.Add(this.cbAllSeatsUsed);
            this.Controls.Add(this.lbNumberofJudges);
            this.Controls.Add(this.lblNumberofJudges);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddEditRoom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Room";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddEditRoom_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastSeatUsed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbRoomNum;
        public System.Windows.Forms.TextBox tbRoomNum;
        private System.Windows.Forms.Label lbRoomName;
        public System.Windows.Forms.TextBox tbRoomName;
        private System.Windows.Forms.Label lbRoomType;
        public System.Windows.Forms.ComboBox cmbRoomType;
        private System.Windows.Forms.Label lbColor;
        public System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.Label lbCapacity;
        public System.Windows.Forms.NumericUpDown nudCapacity;
        private System.Windows.Forms.Label lbLastSeatUsed;
        public System.Windows.Forms.NumericUpDown nudLastSeatUsed;
        public System.Windows.Forms.CheckBox cbAllSeatsUsed;
        private System.Windows.Forms.Label lbNumberofJudges;
        public System.Windows.Forms.Label lblNumberofJudges;
        public System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.Button bnCancel;
    }
}
