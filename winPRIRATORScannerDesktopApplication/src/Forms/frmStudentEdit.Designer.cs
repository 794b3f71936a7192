using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmStudentEdit
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.lbTime2 = new System.Windows.Forms.Label();
            this.lbRoom2 = new System.Windows.Forms.Label();
            this.bnSave = new System.Windows.Forms.Button();
            this.lbEssay2 = new System.Windows.Forms.Label();
            this.lbTesting2 = new System.Windows.Forms.Label();
            this.lbSpeech2 = new System.Windows.Forms.Label();
            this.lbInterview2 = new System.Windows.Forms.Label();
            this.lbGrade2 = new System.Windows.Forms.Label();
            this.lbDivision2 = new System.Windows.Forms.Label();
            this.tbStudentNumber = new System.Windows.Forms.TextBox();
            this.lbStudentID2 = new System.Windows.Forms.Label();
            this.lbTeamID2 = new System.Windows.Forms.Label();
            this.lbSuperQuizRound = new System.Windows.Forms.Label();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.cbxTranscript = new System.Windows.Forms.CheckBox();
            this.cbxConductCode = new System.Windows.Forms.CheckBox();
            this.cbxPermission = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbPronunciation = new System.Windows.Forms.Label();
            this.tbPronunciation2 = new System.Windows.Forms.TextBox();
            this.tbLastName2 = new System.Windows.Forms.TextBox();
            this.tbFirstName2 = new System.Windows.Forms.TextBox();
            this.lbLastName2 = new System.Windows.Forms.Label();
            this.lbFirstName2 = new System.Windows.Forms.Label();
            this.cmbClass = new System.Windows.Forms.ComboBox();
            this.cbCanMedal = new System.Windows.Forms.CheckBox();
            this.cbxCountScore = new System.Windows.Forms.CheckBox();
            this.lblDivision = new System.Windows.Forms.Label();
            this.tbTeamName = new System.Windows.Forms.TextBox();
            this.tbTeamNumber = new System.Windows.Forms.TextBox();
            this.cmbTeamNumber = new System.Windows.Forms.ComboBox();
            this.lblStudentExists = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSeatNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbInterviewRoom = new System.Windows.Forms.ComboBox();
            this.cbSpeechRoom = new System.Windows.Forms.ComboBox();
            this.cbTestingRoom = new System.Windows.Forms.ComboBox();
            this.cbEssay = new System.Windows.Forms.ComboBox();
            this.dpInterviewTime = new System.Windows.Forms.DateTimePicker();
            this.dpSpeechTime = new System.Windows.Forms.DateTimePicker();
            this.cbIndividual = new System.Windows.Forms.CheckBox();
            this.cbAlternate = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.nudGradeLevel = new Global.TypedNumericUpDown();
            this.nudSuperQuizRound = new Global.TypedNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudGradeLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSuperQuizRound)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTime2
            // 
            this.lbTime2.AutoSize = true;
            this.lbTime2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTime2.ForeColor = System.Drawing.Color.Black;
            this.lbTime2.Location = new System.Drawing.Point(535, 156);
            this.lbTime2.Name = "lbTime2";
            this.lbTime2.Size = new System.Drawing.Size(30, 13);
            this.lbTime2.TabIndex = 87;
            this.lbTime2.Text = "Time";
            // 
            // lbRoom2
            // 
            this.lbRoom2.AutoSize = true;
            this.lbRoom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRoom2.ForeColor = System.Drawing.Color.Black;
            this.lbRoom2.Location = new System.Drawing.Point(458, 156);
            this.lbRoom2.Name = "lbRoom2";
            this.lbRoom2.Size = new System.Drawing.Size(35, 13);
            this.lbRoom2.TabIndex = 86;
            this.lbRoom2.Text = "Room";
            // 
            // bnSave
            // 
            this.bnSave.Location = new System.Drawing.Point(445, 263);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(107, 25);
            this.bnSave.TabIndex = 22;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // lbEssay2
            // 
            this.lbEssay2.AutoSize = true;
            this.lbEssay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEssay2.ForeColor = System.Drawing.Color.Black;
            this.lbEssay2.Location = new System.Drawing.Point(359, 232);
            this.lbEssay2.Name = "lbEssay2";
            this.lbEssay2.Size = new System.Drawing.Size(35, 13);
            this.lbEssay2.TabIndex = 78;
            this.lbEssay2.Text = "Essay";
            // 
            // lbTesting2
            // 
            this.lbTesting2.AutoSize = true;
            this.lbTesting2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTesting2.ForeColor = System.Drawing.Color.Black;
            this.lbTesting2.Location = new System.Drawing.Point(359, 213);
            this.lbTesting2.Name = "lbTesting2";
            this.lbTesting2.Size = new System.Drawing.Size(42, 13);
            this.lbTesting2.TabIndex = 77;
            this.lbTesting2.Text = "Testing";
            // 
            // lbSpeech2
            // 
            this.lbSpeech2.AutoSize = true;
            this.lbSpeech2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSpeech2.ForeColor = System.Drawing.Color.Black;
            this.lbSpeech2.Location = new System.Drawing.Point(359, 194);
            this.lbSpeech2.Name = "lbSpeech2";
            this.lbSpeech2.Size = new System.Drawing.Size(44, 13);
            this.lbSpeech2.TabIndex = 76;
            this.lbSpeech2.Text = "Speech";
            // 
            // lbInterview2
            // 
            this.lbInterview2.AutoSize = true;
            this.lbInterview2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInterview2.ForeColor = System.Drawing.Color.Black;
            this.lbInterview2.Location = new System.Drawing.Point(359, 175);
            this.lbInterview2.Name = "lbInterview2";
            this.lbInterview2.Size = new System.Drawing.Size(50, 13);
            this.lbInterview2.TabIndex = 75;
            this.lbInterview2.Text = "Interview";
            // 
            // lbGrade2
            // 
            this.lbGrade2.AutoSize = true;
            this.lbGrade2.Location = new System.Drawing.Point(359, 100);
            this.lbGrade2.Name = "lbGrade2";
            this.lbGrade2.Size = new System.Drawing.Size(32, 13);
            this.lbGrade2.TabIndex = 72;
            this.lbGrade2.Text = "HSV:";
            // 
            // lbDivision2
            // 
            this.lbDivision2.AutoSize = true;
            this.lbDivision2.ForeColor = System.Drawing.Color.Black;
            this.lbDivision2.Location = new System.Drawing.Point(359, 74);
            this.lbDivision2.Name = "lbDivision2";
            this.lbDivision2.Size = new System.Drawing.Size(74, 13);
            this.lbDivision2.TabIndex = 71;
            this.lbDivision2.Text = "Team Division";
            // 
            // tbStudentNumber
            // 
            this.tbStudentNumber.Location = new System.Drawing.Point(110, 48);
            this.tbStudentNumber.MaxLength = 10;
            this.tbStudentNumber.Name = "tbStudentNumber";
            this.tbStudentNumber.Size = new System.Drawing.Size(79, 20);
            this.tbStudentNumber.TabIndex = 0;
            this.tbStudentNumber.Validating += new System.ComponentModel.CancelEventHandler(this.tbStudentNumber_Validating);
            // 
            // lbStudentID2
            // 
            this.lbStudentID2.AutoSize = true;
            this.lbStudentID2.Location = new System.Drawing.Point(17, 51);
            this.lbStudentID2.Name = "lbStudentID2";
            this.lbStudentID2.Size = new System.Drawing.Size(88, 13);
            this.lbStudentID2.TabIndex = 67;
            this.lbStudentID2.Text = "*Student Number";
            // 
            // lbTeamID2
            // 
            this.lbTeamID2.AutoSize = true;
            this.lbTeamID2.Location = new System.Drawing.Point(360, 51);
            this.lbTeamID2.Name = "lbTeamID2";
            this.lbTeamID2.Size = new System.Drawing.Size(34, 13);
            this.lbTeamID2.TabIndex = 65;
            this.lbTeamID2.Text = "Team";
            // 
            // lbSuperQuizRound
            // 
            this.lbSuperQuizRound.AutoSize = true;
            this.lbSuperQuizRound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSuperQuizRound.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSuperQuizRound.Location = new System.Drawing.Point(359, 130);
            this.lbSuperQuizRound.Name = "lbSuperQuizRound";
            this.lbSuperQuizRound.Size = new System.Drawing.Size(94, 13);
            this.lbSuperQuizRound.TabIndex = 64;
            this.lbSuperQuizRound.Text = "Super Quiz Round";
            // 
            // cbActive
            // 
            this.cbActive.AutoSize = true;
            this.cbActive.Location = new System.Drawing.Point(133, 271);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(56, 17);
            this.cbActive.TabIndex = 11;
            this.cbActive.Text = "Active";
            this.cbActive.UseVisualStyleBackColor = true;
            // 
            // cbxTranscript
            // 
            this.cbxTranscript.AutoSize = true;
            this.cbxTranscript.Location = new System.Drawing.Point(133, 248);
            this.cbxTranscript.Name = "cbxTranscript";
            this.cbxTranscript.Size = new System.Drawing.Size(73, 17);
            this.cbxTranscript.TabIndex = 10;
            this.cbxTranscript.Text = "Transcript";
            this.cbxTranscript.UseVisualStyleBackColor = true;
            // 
            // cbxConductCode
            // 
            this.cbxConductCode.AutoSize = true;
            this.cbxConductCode.Location = new System.Drawing.Point(133, 225);
            this.cbxConductCode.Name = "cbxConductCode";
            this.cbxConductCode.Size = new System.Drawing.Size(94, 17);
            this.cbxConductCode.TabIndex = 9;
            this.cbxConductCode.Text = "Conduct Code";
            this.cbxConductCode.UseVisualStyleBackColor = true;
            // 
            // cbxPermission
            // 
            this.cbxPermission.AutoSize = true;
            this.cbxPermission.Location = new System.Drawing.Point(133, 202);
            this.cbxPermission.Name = "cbxPermission";
            this.cbxPermission.Size = new System.Drawing.Size(76, 17);
            this.cbxPermission.TabIndex = 8;
            this.cbxPermission.Text = "Permission";
            this.cbxPermission.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(130, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 59;
            this.label4.Text = "Forms Received?";
            // 
            // lbPronunciation
            // 
            this.lbPronunciation.AutoSize = true;
            this.lbPronunciation.Location = new System.Drawing.Point(17, 130);
            this.lbPronunciation.Name = "lbPronunciation";
            this.lbPronunciation.Size = new System.Drawing.Size(72, 13);
            this.lbPronunciation.TabIndex = 58;
            this.lbPronunciation.Text = "Pronunciation";
            // 
            // tbPronunciation2
            // 
            this.tbPronunciation2.Location = new System.Drawing.Point(110, 126);
            this.tbPronunciation2.MaxLength = 100;
            this.tbPronunciation2.Name = "tbPronunciation2";
            this.tbPronunciation2.Size = new System.Drawing.Size(180, 20);
            this.tbPronunciation2.TabIndex = 2;
            // 
            // tbLastName2
            // 
            this.tbLastName2.Location = new System.Drawing.Point(110, 100);
            this.tbLastName2.MaxLength = 50;
            this.tbLastName2.Name = "tbLastName2";
            this.tbLastName2.Size = new System.Drawing.Size(180, 20);
            this.tbLastName2.TabIndex = 1;
            // 
            // tbFirstName2
            // 
            this.tbFirstName2.Location = new System.Drawing.Point(110, 74);
            this.tbFirstName2.MaxLength = 50;
            this.tbFirstName2.Name = "tbFirstName2";
            this.tbFirstName2.Size = new System.Drawing.Size(180, 20);
            this.tbFirstName2.TabIndex = 0;
            // 
            // lbLastName2
            // 
            this.lbLastName2.AutoSize = true;
            this.lbLastName2.Location = new System.Drawing.Point(17, 104);
            this.lbLastName2.Name = "lbLastName2";
            this.lbLastName2.Size = new System.Drawing.Size(62, 13);
            this.lbLastName2.TabIndex = 53;
            this.lbLastName2.Text = "*Last Name";
            // 
            // lbFirstName2
            // 
            this.lbFirstName2.AutoSize = true;
            this.lbFirstName2.Location = new System.Drawing.Point(17, 77);
            this.lbFirstName2.Name = "lbFirstName2";
            this.lbFirstName2.Size = new System.Drawing.Size(61, 13);
            this.lbFirstName2.TabIndex = 52;
            this.lbFirstName2.Text = "*First Name";
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.FormattingEnabled = true;
            this.cmbClass.Location = new System.Drawing.Point(456, 97);
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(143, 21);
            this.cmbClass.TabIndex = 13;
            // 
            // cbCanMedal
            // 
            this.cbCanMedal.AutoSize = true;
            this.cbCanMedal.Location = new System.Drawing.Point(20, 202);
            this.cbCanMedal.Name = "cbCanMedal";
            this.cbCanMedal.Size = new System.Drawing.Size(77, 17);
            this.cbCanMedal.TabIndex = 4;
            this.cbCanMedal.Text = "Can Medal";
            this.cbCanMedal.UseVisualStyleBackColor = true;
            // 
            // cbxCountScore
            // 
            this.cbxCountScore.AutoSize = true;
            this.cbxCountScore.Location = new System.Drawing.Point(20, 224);
            this.cbxCountScore.Name = "cbxCountScore";
            this.cbxCountScore.Size = new System.Drawing.Size(85, 17);
            this.cbxCountScore.TabIndex = 5;
            this.cbxCountScore.Text = "Count Score";
            this.cbxCountScore.UseVisualStyleBackColor = true;
            // 
            // lblDivision
            // 
            this.lblDivision.AutoSize = true;
            this.lblDivision.ForeColor = System.Drawing.Color.Black;
            this.lblDivision.Location = new System.Drawing.Point(453, 74);
            this.lblDivision.Name = "lblDivision";
            this.lblDivision.Size = new System.Drawing.Size(44, 13);
            this.lblDivision.TabIndex = 94;
            this.lblDivision.Text = "Division";
            // 
            // tbTeamName
            // 
            this.tbTeamName.Location = new System.Drawing.Point(506, 46);
            this.tbTeamName.Name = "tbTeamName";
            this.tbTeamName.ReadOnly = true;
            this.tbTeamName.Size = new System.Drawing.Size(169, 20);
            this.tbTeamName.TabIndex = 95;
            this.tbTeamName.TabStop = false;
            // 
            // tbTeamNumber
            // 
            this.tbTeamNumber.Location = new System.Drawing.Point(457, 45);
            this.tbTeamNumber.Name = "tbTeamNumber";
            this.tbTeamNumber.ReadOnly = true;
            this.tbTeamNumber.Size = new System.Drawing.Size(44, 20);
            this.tbTeamNumber.TabIndex = 96;
            // 
            // cmbTeamNumber
            // 
            this.cmbTeamNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeamNumber.Enabled = false;
            this.cmbTeamNumber.FormattingEnabled = true;
            this.cmbTeamNumber.Location = new System.Drawing.Point(457, 45);
            this.cmbTeamNumber.Name = "cmbTeamNumber";
            this.cmbTeamNumber.Size = new System.Drawing.Size(44, 21);
            this.cmbTeamNumber.TabIndex = 12;
            this.cmbTeamNumber.SelectedIndexChanged += new System.EventHandler(this.cmbTeamNumber_SelectedIndexChanged);
            // 
            // lblStudentExists
            // 
            this.lblStudentExists.AutoSize = true;
            this.lblStudentExists.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStudentExists.ForeColor = System.Drawing.Color.Red;
            this.lblStudentExists.Location = new System.Drawing.Point(197, 51);
            this.lblStudentExists.Name = "lblStudentExists";
            this.lblStudentExists.Size = new System.Drawing.Size(41, 13);
            this.lblStudentExists.TabIndex = 98;
            this.lblStudentExists.Text = "label1";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(562, 263);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 25);
            this.button1.TabIndex = 23;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(250, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 24);
            this.label2.TabIndex = 142;
            this.label2.Text = "Modify/Add Student";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 143;
            this.label1.Text = "Scoring?";
            // 
            // tbSeatNumber
            // 
            this.tbSeatNumber.Location = new System.Drawing.Point(627, 210);
            this.tbSeatNumber.Name = "tbSeatNumber";
            this.tbSeatNumber.Size = new System.Drawing.Size(36, 20);
            this.tbSeatNumber.TabIndex = 20;
            this.tbSeatNumber.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(535, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 145;
            this.label3.Text = "Seat Number";
            // 
            // cbInterviewRoom
            // 
            this.cbInterviewRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterviewRoom.FormattingEnabled = true;
            this.cbInterviewRoom.Location = new System.Drawing.Point(421, 170);
            this.cbInterviewRoom.Name = "cbInterviewRoom";
            this.cbInterviewRoom.Size = new System.Drawing.Size(107, 21);
            this.cbInterviewRoom.TabIndex = 15;
            // 
            // cbSpeechRoom
            // 
            this.cbSpeechRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpeechRoom.FormattingEnabled = true;
            this.cbSpeechRoom.Location = new System.Drawing.Point(421, 190);
            this.cbSpeechRoom.Name = "cbSpeechRoom";
            this.cbSpeechRoom.Size = new System.Drawing.Size(107, 21);
            this.cbSpeechRoom.TabIndex = 17;
            // 
            // cbTestingRoom
            // 
            this.cbTestingRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTestingRoom.FormattingEnabled = true;
            this.cbTestingRoom.Location = new System.Drawing.Point(421, 210);
            this.cbTestingRoom.Name = "cbTestingRoom";
            this.cbTestingRoom.Size = new System.Drawing.Size(107, 21);
            this.cbTestingRoom.TabIndex = 19;
            // 
            // cbEssay
            // 
            this.cbEssay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEssay.FormattingEnabled = true;
            this.cbEssay.Location = new System.Drawing.Point(421, 230);
            this.cbEssay.Name = "cbEssay";
            this.cbEssay.Size = new System.Drawing.Size(107, 21);
            this.cbEssay.TabIndex = 21;
            // 
            // dpInterviewTime
            // 
            this.dpInterviewTime.CustomFormat = "hh:mm tt";
            this.dpInterviewTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpInterviewTime.Location = new System.Drawing.Point(538, 172);
            this.dpInterviewTime.Name = "dpInterviewTime";
            this.dpInterviewTime.ShowUpDown = true;
            this.dpInterviewTime.Size = new System.Drawing.Size(89, 20);
            this.dpInterviewTime.TabIndex = 16;
            // 
            // dpSpeechTime
            // 
            this.dpSpeechTime.CustomFormat = "hh:mm tt";
            this.dpSpeechTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpSpeechTime.Location = new System.Drawing.Point(538, 191);
            this.dpSpeechTime.Name = "dpSpeechTime";
            this.dpSpeechTime.ShowUpDown = true;
            this.dpSpeechTime.Size = new System.Drawing.Size(89, 20);
            this.dpSpeechTime.TabIndex = 18;
            // 
            // cbIndividual
            // 
            this.cbIndividual.AutoSize = true;
            this.cbIndividual.Location = new System.Drawing.Point(20, 270);
            this.cbIndividual.Name = "cbIndividual";
            this.cbIndividual.Size = new System.Drawing.Size(71, 17);
            this.cbIndividual.TabIndex = 7;
            this.cbIndividual.Text = "Individual";
            this.cbIndividual.UseVisualStyleBackColor = true;
            // 
            // cbAlternate
            // 
            this.cbAlternate.AutoSize = true;
            this.cbAlternate.Location = new System.Drawing.Point(20, 248);
            this.cbAlternate.Name = "cbAlternate";
            this.cbAlternate.Size = new System.Drawing.Size(68, 17);
            this.cbAlternate.TabIndex = 6;
            this.cbAlternate.Text = "Alternate";
            this.cbAlternate.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 147;
            this.label5.Text = "Grade Level";
            // 
            // nudGradeLevel
            // 
            this.nudGradeLevel.Location = new System.Drawing.Point(110, 152);
            this.nudGradeLevel.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudGradeLevel.Minimum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.nudGradeLevel.Name = "nudGradeLevel";
            this.nudGradeLevel.Size = new System.Drawing.Size(64, 20);
            this.nudGradeLevel.TabIndex = 3;
            this.nudGradeLevel.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // nudSuperQuizRound
            // 
            this.nudSuperQuizRound.Location = new System.Drawing.Point(457, 126);
            this.nudSuperQuizRound.Name = "nudSuperQuizRound";
            this.nudSuperQuizRound.Size = new System.Drawing.Size(64, 20);
            this.nudSuperQuizRound.TabIndex = 14;
            this.nudSuperQuizRound.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmStudentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(697, 302);
            this.Controls.Add(this.nudSuperQuizRound);
            this.Controls.Add(this.nudGradeLevel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbIndividual);
            this.Controls.Add(this.cbAlternate);
            this.Controls.Add(this.dpSpeechTime);
            this.Controls.Add(this.dpInterviewTime);
            this.Controls.Add(this.cbEssay);
            this.Controls.Add(this.cbTestingRoom);
            this.Controls.Add(this.cbSpeechRoom);
            this.Controls.Add(this.cbInterviewRoom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbSeatNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblStudentExists);
            this.Controls.Add(this.cmbTeamNumber);
            this.Controls.Add(this.tbTeamNumber);
            this.Controls.Add(this.tbTeamName);
            this.Controls.Add(this.lblDivision);
            this.Controls.Add(this.cbxCountScore);
            this.Controls.Add(this.cbCanMedal);
            this.Controls.Add(this.cmbClass);
            this.Controls.Add(this.lbTime2);
            this.Controls.Add(this.lbRoom2);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.lbEssay2);
            this.Controls.Add(this.lbTesting2);
            this.Controls.Add(this.lbSpeech2);
            this.Controls.Add(this.lbInterview2);
            this.Controls.Add(this.lbGrade2);
            this.Controls.Add(this.lbDivision2);
            this.Controls.Add(this.tbStudentNumber);
            this.Controls.Add(this.lbStudentID2);
            this.Controls.Add(this.lbTeamID2);
            this.Controls.Add(this.lbSuperQuizRound);
            this.Controls.Add(this.cbActive);
            this.Controls.Add(this.cbxTranscript);
            this.Controls.Add(this.cbxConductCode);
            this.Controls.Add(this.cbxPermission);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbPronunciation);
            this.Controls.Add(this.tbPronunciation2);
            this.Controls.Add(this.tbLastName2);
            this.Controls.Add(this.tbFirstName2);
            this.Controls.Add(this.lbLastName2);
            this.Controls.Add(this.lbFirstName2);
            this.Name = "frmStudentEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Student";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStudentEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmStudentEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudGradeLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSuperQuizRound)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Label lbTime2;
        private Label lbRoom2;
        public Button bnSave;
        private Label lbEssay2;
        private Label lbTesting2;
        private Label lbSpeech2;
        private Label lbInterview2;
        private Label lbGrade2;
        private Label lbDivision2;
        public TextBox tbFirstName2;
        public TextBox tbLastName2;
        public TextBox tbPronunciation2;
        public TextBox tbStudentNumber;
        private Label lbStudentID2;
        private Label lbTeamID2;
        private Label lbSuperQuizRound;
        public CheckBox cbActive;
        public CheckBox cbxTranscript;
        public CheckBox cbxConductCode;
        public CheckBox cbxPermission;
        private Label label4;
        private Label lbPronunciation;
        private Label lbLastName2;
        private Label lbFirstName2;
        public ComboBox cmbClass;
        public CheckBox cbCanMedal;
        public CheckBox cbxCountScore;
        public Label lblDivision;
        public TextBox tbTeamName;
        public TextBox tbTeamNumber;
        public ComboBox cmbTeamNumber;
        public Label lblStudentExists;
        public Button button1;
        private Label label2;
        private Label label1;
        public TextBox tbSeatNumber;
        private Label label3;
        private ComboBox cbInterviewRoom;
        private ComboBox cbSpeechRoom;
        private ComboBox cbTestingRoom;
        private ComboBox cbEssay;
        private DateTimePicker dpInterviewTime;
        private DateTimePicker dpSpeechTime;
        public CheckBox cbIndividual;
        public CheckBox cbAlternate;
        private Label label5;
        public NumericUpDown nudGradeLevel;
        public NumericUpDown nudSuperQuizRound;
    }
}
