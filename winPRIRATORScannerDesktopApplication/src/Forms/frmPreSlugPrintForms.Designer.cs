namespace winPRIRATORScannerDesktopApplication.Forms
{
    partial class frmPreSlugPrintForms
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
            this.btPrint = new System.Windows.Forms.Button();
            this.lbHorizontalAdjustment = new System.Windows.Forms.Label();
            this.lbVerticalAdjustment = new System.Windows.Forms.Label();
            this.lbSelectScanner = new System.Windows.Forms.Label();
            this.lbSelectTestType = new System.Windows.Forms.Label();
            this.dgvTest = new System.Windows.Forms.DataGridView();
            this.bnPrintToScreenSlug = new System.Windows.Forms.Button();
            this.btPrintToPrinter = new System.Windows.Forms.Button();
            this.bnPrintToPrinterSlug = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudHorizontal = new Global.TypedNumericUpDown();
            this.nudVertical = new Global.TypedNumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cbScannerType = new System.Windows.Forms.ComboBox();
            this.cbTestType = new System.Windows.Forms.ComboBox();
            this.lbStartingRoomNumber = new System.Windows.Forms.Label();
            this.lbEndingRoomNumber = new System.Windows.Forms.Label();
            this.lbStartingStudentNumber = new System.Windows.Forms.Label();
            this.lbEndingStudentNumber = new System.Windows.Forms.Label();
            this.cbStartingRoomNumber = new System.Windows.Forms.ComboBox();
            this.cbEndingRoomNumber = new System.Windows.Forms.ComboBox();
            this.cbStartingStudentNumber = new System.Windows.Forms.ComboBox();
            this.cbEndingStudentNumber = new System.Windows.Forms.ComboBox();
            this.cbPrinterSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.clbNumberOfJudges = new System.Windows.Forms.CheckedListBox();
            this.lbJudges = new System.Windows.Forms.Label();
            this.lbMakeRooms = new System.Windows.Forms.Label();
            this.lbCreateRooms = new System.Windows.Forms.Label();
            this.bnRefreshPrinter = new System.Windows.Forms.Button();
            this.gbSorting = new System.Windows.Forms.GroupBox();
            this.rbJudge = new System.Windows.Forms.RadioButton();
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.cBNewEssay = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).BeginInit();
            this.gbSorting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btPrint.Location = new System.Drawing.Point(67, 134);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(126, 33);
            this.btPrint.TabIndex = 4;
            this.btPrint.Text = "Preslug To Screen";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrintToScreen_Click);
            // 
            // lbHorizontalAdjustment
            // 
            this.lbHorizontalAdjustment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbHorizontalAdjustment.AutoSize = true;
            this.lbHorizontalAdjustment.Location = new System.Drawing.Point(474, 62);
            this.lbHorizontalAdjustment.Name = "lbHorizontalAdjustment";
            this.lbHorizontalAdjustment.Size = new System.Drawing.Size(109, 13);
            this.lbHorizontalAdjustment.TabIndex = 2;
            this.lbHorizontalAdjustment.Text = "Horizontal Adjustment";
            // 
            // lbVerticalAdjustment
            // 
            this.lbVerticalAdjustment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbVerticalAdjustment.AutoSize = true;
            this.lbVerticalAdjustment.Location = new System.Drawing.Point(475, 88);
            this.lbVerticalAdjustment.Name = "lbVerticalAdjustment";
            this.lbVerticalAdjustment.Size = new System.Drawing.Size(97, 13);
            this.lbVerticalAdjustment.TabIndex = 3;
            this.lbVerticalAdjustment.Text = "Vertical Adjustment";
            // 
            // lbSelectScanner
            // 
            this.lbSelectScanner.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSelectScanner.AutoSize = true;
            this.lbSelectScanner.Location = new System.Drawing.Point(73, 72);
            this.lbSelectScanner.Name = "lbSelectScanner";
            this.lbSelectScanner.Size = new System.Drawing.Size(83, 13);
            this.lbSelectScanner.TabIndex = 7;
            this.lbSelectScanner.Text = "Select Scanner:";
            // 
            // lbSelectTestType
            // 
            this.lbSelectTestType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSelectTestType.AutoSize = true;
            this.lbSelectTestType.Location = new System.Drawing.Point(73, 99);
            this.lbSelectTestType.Name = "lbSelectTestType";
            this.lbSelectTestType.Size = new System.Drawing.Size(91, 13);
            this.lbSelectTestType.TabIndex = 8;
            this.lbSelectTestType.Text = "Select Test Type:";
            // 
            // dgvTest
            // 
            this.dgvTest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvTest.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvTest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTest.Location = new System.Drawing.Point(67, 185);
            this.dgvTest.Name = "dgvTest";
            this.dgvTest.Size = new System.Drawing.Size(398, 297);
            this.dgvTest.TabIndex = 6;
            // 
            // bnPrintToScreenSlug
            // 
            this.bnPrintToScreenSlug.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnPrintToScreenSlug.Location = new System.Drawing.Point(520, 238);
            this.bnPrintToScreenSlug.Name = "bnPrintToScreenSlug";
            this.bnPrintToScreenSlug.Size = new System.Drawing.Size(92, 33);
            this.bnPrintToScreenSlug.TabIndex = 7;
            this.bnPrintToScreenSlug.Text = "Print To Screen";
            this.bnPrintToScreenSlug.UseVisualStyleBackColor = true;
            this.bnPrintToScreenSlug.Click += new System.EventHandler(this.bnPrintToScreenSlug_Click);
            // 
            // btPrintToPrinter
            // 
            this.btPrintToPrinter.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btPrintToPrinter.Location = new System.Drawing.Point(199, 134);
            this.btPrintToPrinter.Name = "btPrintToPrinter";
            this.btPrintToPrinter.Size = new System.Drawing.Size(124, 33);
            this.btPrintToPrinter.TabIndex = 5;
            this.btPrintToPrinter.Text = "Preslug to Printer";
            this.btPrintToPrinter.UseVisualStyleBackColor = true;
            this.btPrintToPrinter.Click += new System.EventHandler(this.btPrintToPrinter_Click);
            // 
            // bnPrintToPrinterSlug
            // 
            this.bnPrintToPrinterSlug.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnPrintToPrinterSlug.Location = new System.Drawing.Point(629, 238);
            this.bnPrintToPrinterSlug.Name = "bnPrintToPrinterSlug";
            this.bnPrintToPrinterSlug.Size = new System.Drawing.Size(92, 33);
            this.bnPrintToPrinterSlug.TabIndex = 8;
            this.bnPrintToPrinterSlug.Text = "Print To Printer";
            this.bnPrintToPrinterSlug.UseVisualStyleBackColor = true;
            this.bnPrintToPrinterSlug.Click += new System.EventHandler(this.bnPrintToPrinterSlug_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(643, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(386, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "To move margin to the left, enter a lower number. (If 0, enter a negative number.)";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(643, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(248, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "To move margin to the right, enter a higher number.";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(643, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(210, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "To move margin up, enter a higher number.";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(643, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(368, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "To move margin down, enter a lower number. (If 0, enter a negative number.)";
            // 
            // nudHorizontal
            // 
            this.nudHorizontal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nudHorizontal.Location = new System.Drawing.Point(586, 60);
            this.nudHorizontal.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudHorizontal.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.nudHorizontal.Name = "nudHorizontal";
            this.nudHorizontal.Size = new System.Drawing.Size(51, 20);
            this.nudHorizontal.TabIndex = 32;
            // 
            // nudVertical
            // 
            this.nudVertical.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nudVertical.Location = new System.Drawing.Point(586, 88);
            this.nudVertical.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudVertical.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.nudVertical.Name = "nudVertical";
            this.nudVertical.Size = new System.Drawing.Size(51, 20);
            this.nudVertical.TabIndex = 33;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(414, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(201, 24);
            this.label6.TabIndex = 147;
            this.label6.Text = "Pre-slug/Print Forms";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbScannerType
            // 
            this.cbScannerType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbScannerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScannerType.FormattingEnabled = true;
            this.cbScannerType.Items.AddRange(new object[] {
            "Apperson",
            "Renvivik"});
            this.cbScannerType.Location = new System.Drawing.Point(166, 70);
            this.cbScannerType.Name = "cbScannerType";
            this.cbScannerType.Size = new System.Drawing.Size(215, 21);
            this.cbScannerType.TabIndex = 148;
            this.cbScannerType.SelectedIndexChanged += new System.EventHandler(this.cbScannerType_SelectedIndexChanged);
            // 
            // cbTestType
            // 
            this.cbTestType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTestType.FormattingEnabled = true;
            this.cbTestType.Location = new System.Drawing.Point(166, 97);
            this.cbTestType.Name = "cbTestType";
            this.cbTestType.Size = new System.Drawing.Size(215, 21);
            this.cbTestType.TabIndex = 149;
            this.cbTestType.SelectedIndexChanged += new System.EventHandler(this.cbTestTypeIndexChange_Click);
            // 
            // lbStartingRoomNumber
            // 
            this.lbStartingRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbStartingRoomNumber.AutoSize = true;
            this.lbStartingRoomNumber.Location = new System.Drawing.Point(517, 185);
            this.lbStartingRoomNumber.Name = "lbStartingRoomNumber";
            this.lbStartingRoomNumber.Size = new System.Drawing.Size(84, 13);
            this.lbStartingRoomNumber.TabIndex = 154;
            this.lbStartingRoomNumber.Text = "Starting Room #";
            // 
            // lbEndingRoomNumber
            // 
            this.lbEndingRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbEndingRoomNumber.AutoSize = true;
            this.lbEndingRoomNumber.Location = new System.Drawing.Point(517, 213);
            this.lbEndingRoomNumber.Name = "lbEndingRoomNumber";
            this.lbEndingRoomNumber.Size = new System.Drawing.Size(81, 13);
            this.lbEndingRoomNumber.TabIndex = 155;
            this.lbEndingRoomNumber.Text = "Ending Room #";
            // 
            // lbStartingStudentNumber
            // 
            this.lbStartingStudentNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbStartingStudentNumber.AutoSize = true;
            this.lbStartingStudentNumber.Location = new System.Drawing.Point(787, 185);
            this.lbStartingStudentNumber.Name = "lbStartingStudentNumber";
            this.lbStartingStudentNumber.Size = new System.Drawing.Size(93, 13);
            this.lbStartingStudentNumber.TabIndex = 156;
            this.lbStartingStudentNumber.Text = "Starting Student #";
            // 
            // lbEndingStudentNumber
            // 
            this.lbEndingStudentNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbEndingStudentNumber.AutoSize = true;
            this.lbEndingStudentNumber.Location = new System.Drawing.Point(790, 213);
            this.lbEndingStudentNumber.Name = "lbEndingStudentNumber";
            this.lbEndingStudentNumber.Size = new System.Drawing.Size(90, 13);
            this.lbEndingStudentNumber.TabIndex = 157;
            this.lbEndingStudentNumber.Text = "Ending Student #";
            // 
            // cbStartingRoomNumber
            // 
            this.cbStartingRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStartingRoomNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartingRoomNumber.FormattingEnabled = true;
            this.cbStartingRoomNumber.Location = new System.Drawing.Point(607, 181);
            this.cbStartingRoomNumber.Name = "cbStartingRoomNumber";
            this.cbStartingRoomNumber.Size = new System.Drawing.Size(169, 21);
            this.cbStartingRoomNumber.TabIndex = 158;
            // 
            // cbEndingRoomNumber
            // 
            this.cbEndingRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbEndingRoomNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndingRoomNumber.FormattingEnabled = true;
            this.cbEndingRoomNumber.Location = new System.Drawing.Point(607, 209);
            this.cbEndingRoomNumber.Name = "cbEndingRoomNumber";
            this.cbEndingRoomNumber.Size = new System.Drawing.Size(169, 21);
            this.cbEndingRoomNumber.TabIndex = 159;
            // 
            // cbStartingStudentNumber
            // 
            this.cbStartingStudentNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbStartingStudentNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartingStudentNumber.FormattingEnabled = true;
            this.cbStartingStudentNumber.Location = new System.Drawing.Point(886, 181);
            this.cbStartingStudentNumber.Name = "cbStartingStudentNumber";
            this.cbStartingStudentNumber.Size = new System.Drawing.Size(70, 21);
            this.cbStartingStudentNumber.TabIndex = 160;
            // 
            // cbEndingStudentNumber
            // 
            this.cbEndingStudentNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbEndingStudentNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndingStudentNumber.FormattingEnabled = true;
            this.cbEndingStudentNumber.Location = new System.Drawing.Point(886, 209);
            this.cbEndingStudentNumber.Name = "cbEndingStudentNumber";
            this.cbEndingStudentNumber.Size = new System.Drawing.Size(70, 21);
            this.cbEndingStudentNumber.TabIndex = 161;
            // 
            // cbPrinterSelect
            // 
            this.cbPrinterSelect.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbPrinterSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinterSelect.FormattingEnabled = true;
            this.cbPrinterSelect.Location = new System.Drawing.Point(166, 43);
            this.cbPrinterSelect.Name = "cbPrinterSelect";
            this.cbPrinterSelect.Size = new System.Drawing.Size(215, 21);
            this.cbPrinterSelect.TabIndex = 163;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 162;
            this.label1.Text = "Select Printer:";
            // 
            // clbNumberOfJudges
            // 
            this.clbNumberOfJudges.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.clbNumberOfJudges.CheckOnClick = true;
            this.clbNumberOfJudges.FormattingEnabled = true;
            this.clbNumberOfJudges.Location = new System.Drawing.Point(520, 338);
            this.clbNumberOfJudges.Name = "clbNumberOfJudges";
            this.clbNumberOfJudges.Size = new System.Drawing.Size(173, 64);
            this.clbNumberOfJudges.TabIndex = 164;
            this.clbNumberOfJudges.Visible = false;
            // 
            // lbJudges
            // 
            this.lbJudges.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbJudges.AutoSize = true;
            this.lbJudges.Location = new System.Drawing.Point(520, 322);
            this.lbJudges.Name = "lbJudges";
            this.lbJudges.Size = new System.Drawing.Size(41, 13);
            this.lbJudges.TabIndex = 165;
            this.lbJudges.Text = "Judges";
            this.lbJudges.Visible = false;
            // 
            // lbMakeRooms
            // 
            this.lbMakeRooms.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbMakeRooms.AutoSize = true;
            this.lbMakeRooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMakeRooms.ForeColor = System.Drawing.Color.Red;
            this.lbMakeRooms.Location = new System.Drawing.Point(520, 435);
            this.lbMakeRooms.Name = "lbMakeRooms";
            this.lbMakeRooms.Size = new System.Drawing.Size(404, 20);
            this.lbMakeRooms.TabIndex = 166;
            this.lbMakeRooms.Text = "fdsfasfsdfsdafasdfsdafsadfsda no rooms created";
            this.lbMakeRooms.Visible = false;
            // 
            // lbCreateRooms
            // 
            this.lbCreateRooms.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbCreateRooms.AutoSize = true;
            this.lbCreateRooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCreateRooms.ForeColor = System.Drawing.Color.Red;
            this.lbCreateRooms.Location = new System.Drawing.Point(520, 455);
            this.lbCreateRooms.Name = "lbCreateRooms";
            this.lbCreateRooms.Size = new System.Drawing.Size(421, 20);
            this.lbCreateRooms.TabIndex = 167;
            this.lbCreateRooms.Text = "dsfsadfasdfCreate some rooms before pre-slugging";
            this.lbCreateRooms.Visible = false;
            // 
            // bnRefreshPrinter
            // 
            this.bnRefreshPrinter.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnRefreshPrinter.Location = new System.Drawing.Point(390, 134);
            this.bnRefreshPrinter.Name = "bnRefreshPrinter";
            this.bnRefreshPrinter.Size = new System.Drawing.Size(92, 33);
            this.bnRefreshPrinter.TabIndex = 168;
            this.bnRefreshPrinter.Text = "Refresh Printer";
            this.bnRefreshPrinter.UseVisualStyleBackColor = true;
            this.bnRefreshPrinter.Click += new System.EventHandler(this.bnRefreshPrinter_Click);
            // 
            // gbSorting
            // 
            this.gbSorting.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSorting.Controls.Add(this.rbJudge);
            this.gbSorting.Controls.Add(this.rbTime);
            this.gbSorting.Location = new System.Drawing.Point(741, 238);
            this.gbSorting.Name = "gbSorting";
            this.gbSorting.Size = new System.Drawing.Size(200, 79);
            this.gbSorting.TabIndex = 171;
            this.gbSorting.TabStop = false;
            this.gbSorting.Text = "Grouping";
            this.gbSorting.Visible = false;
            // 
            // rbJudge
            // 
            this.rbJudge.AutoSize = true;
            this.rbJudge.Location = new System.Drawing.Point(13, 45);
            this.rbJudge.Name = "rbJudge";
            this.rbJudge.Size = new System.Drawing.Size(154, 17);
            this.rbJudge.TabIndex = 171;
            this.rbJudge.Text = "Print By Room/Judge/Time";
            this.rbJudge.UseVisualStyleBackColor = true;
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Checked = true;
            this.rbTime.Location = new System.Drawing.Point(13, 22);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(154, 17);
            this.rbTime.TabIndex = 170;
            this.rbTime.TabStop = true;
            this.rbTime.Text = "Print By Room/Time/Judge";
            this.rbTime.UseVisualStyleBackColor = true;
            // 
            // cBNewEssay
            // 
            this.cBNewEssay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cBNewEssay.AutoSize = true;
            this.cBNewEssay.Location = new System.Drawing.Point(520, 143);
            this.cBNewEssay.Name = "cBNewEssay";
            this.cBNewEssay.Size = new System.Drawing.Size(105, 17);
            this.cBNewEssay.TabIndex = 172;
            this.cBNewEssay.Text = "New Essay Form";
            this.cBNewEssay.UseVisualStyleBackColor = true;
            this.cBNewEssay.Visible = false;
            // 
            // frmPreSlugPrintForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1073, 585);
            this.Controls.Add(this.cBNewEssay);
            this.Controls.Add(this.gbSorting);
            this.Controls.Add(this.bnRefreshPrinter);
            this.Controls.Add(this.lbCreateRooms);
            this.Controls.Add(this.lbMakeRooms);
            this.Controls.Add(this.lbJudges);
            this.Controls.Add(this.clbNumberOfJudges);
            this.Controls.Add(this.cbPrinterSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbEndingStudentNumber);
            this.Controls.Add(this.cbStartingStudentNumber);
            this.Controls.Add(this.cbEndingRoomNumber);
            this.Controls.Add(this.cbStartingRoomNumber);
            this.Controls.Add(this.lbEndingStudentNumber);
            this.Controls.Add(this.lbStartingStudentNumber);
            this.Controls.Add(this.lbEndingRoomNumber);
            this.Controls.Add(this.lbStartingRoomNumber);
            this.Controls.Add(this.cbTestType);
            this.Controls.Add(this.cbScannerType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudVertical);
            this.Controls.Add(this.nudHorizontal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnPrintToPrinterSlug);
            this.Controls.Add(this.btPrintToPrinter);
            this.Controls.Add(this.bnPrintToScreenSlug);
            this.Controls.Add(this.dgvTest);
            this.Controls.Add(this.lbSelectTestType);
            this.Controls.Add(this.lbSelectScanner);
            this.Controls.Add(this.lbVerticalAdjustment);
            this.Controls.Add(this.lbHorizontalAdjustment);
            this.Controls.Add(this.btPrint);
            this.Name = "frmPreSlugPrintForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pre-slug/Print Forms";
            this.Load += new System.EventHandler(this.frmPreSlugPrintForms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).EndInit();
            this.gbSorting.ResumeLayout(false);
            this.gbSorting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Label lbHorizontalAdjustment;
        private System.Windows.Forms.Label lbVerticalAdjustment;
        private System.Windows.Forms.Label lbSelectScanner;
        private System.Windows.Forms.Label lbSelectTestType;
        private System.Windows.Forms.DataGridView dgvTest;
        private System.Windows.Forms.Button bnPrintToScreenSlug;
        private System.Windows.Forms.Button btPrintToPrinter;
        private System.Windows.Forms.Button bnPrintToPrinterSlug;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudHorizontal;
        private System.Windows.Forms.NumericUpDown nudVertical;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cbScannerType;
        public System.Windows.Forms.ComboBox cbTestType;
        private System.Windows.Forms.Label lbStartingRoomNumber;
        private System.Windows.Forms.Label lbEndingRoomNumber;
        private System.Windows.Forms.Label lbStartingStudentNumber;
        private System.Windows.Forms.Label lbEndingStudentNumber;
        public System.Windows.Forms.ComboBox cbStartingRoomNumber;
        public System.Windows.Forms.ComboBox cbEndingRoomNumber;
        public System.Windows.Forms.ComboBox cbStartingStudentNumber;
        public System.Windows.Forms.ComboBox cbEndingStudentNumber;
        public System.Windows.Forms.ComboBox cbPrinterSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clbNumberOfJudges;
        private System.Windows.Forms.Label lbJudges;
        private System.Windows.Forms.Label lbMakeRooms;
        private System.Windows.Forms.Label lbCreateRooms;
        private System.Windows.Forms.Button bnRefreshPrinter;
        private System.Windows.Forms.GroupBox gbSorting;
        private System.Windows.Forms.RadioButton rbJudge;
        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.CheckBox cBNewEssay;
    }
}
