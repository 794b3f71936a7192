/*
 * Imports a comma-separated text file into one of eight record types, chosen with a set of
 * checkboxes that act as a single choice. Browse puts a file path in tbFile. Upload reads that
 * file line by line, splits each line on commas, checks some row types through clsFunctions, sets
 * a matching upload flag on clsVariables, and then hands the row to the upload routine for the
 * chosen type. Each "example" link builds sample text for one file layout and shows it in a modal
 * frmExample. CheckboxReset keeps the choice to one box using boolCheckCheckBox as a guard, and
 * ValuesReset runs after a finished upload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using winPRIRATORScannerDesktopApplication.Global;

namespace winPRIRATORScannerDesktopApplication.Forms.ImportChangesForms
{
    public partial class frmImportChanges : Form
    {
        IBusinessLayer businessLayer = new BuinessLayer();
        clsLogging cls = new clsLogging();
        public frmImportChanges()
        {
            InitializeComponent();           
        }

        #region Form Methods
        private void frmImportChanges_Load(object sender, EventArgs e)
        {
            // The form is maximized on every load.
            this.WindowState = FormWindowState.Maximized;
        }
        private void frmImportChanges_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This is the re-entry guard for CheckboxReset. It is false only while that method is
        /// changing the boxes itself.
        /// </summary>
        bool boolCheckCheckBox = true;
        /// <summary>
        /// Fills tbFile with the chosen path. Upload reads that path later.
        /// </summary>
        private void bnBrowse_Click(object sender, EventArgs e)
        {
            // No filter is set, so the dialog accepts a file of any type or extension.
            OpenFileDialog dlg = new OpenFileDialog();
            DialogResult result = dlg.ShowDialog();
            // If the dialog is cancelled, any path already in tbFile stays as it was.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.tbFile.Text = dlg.FileName.ToString();
            }
        }

        /// <summary>
        /// Reads the file in tbFile and sends each non-blank line, split into fields, to the upload
        /// routine for the checked type. The first row that fails a check stops the whole run with
        /// that message. Errors thrown anywhere in the read or the upload calls are caught below
        /// and logged.
        /// </summary>
        private void bnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path returns without a message. tbFile is read-only, so only Browse
                // fills it.
                if (this.tbFile.Text.Length == 0)
                    return;
                // The existence test runs only after the empty check, so a blank path never
                // reaches File.Exists.
                if (File.Exists(this.tbFile.Text) == false)
                {
                    MessageBox.Show("Select a valid file to upload.  Selected file does not exist.");
                    return;
                }

                // The wait cursor stays on while the file is read and is set back just before the
                // finished message.
                Cursor.Current = Cursors.WaitCursor;

                // These global flags are cleared before each file so nothing from an earlier
                // upload is still set when ImportExistsCheck runs.
                clsVariables.boolUpload_Student = false;
                clsVariables.boolUpload_Teams = false;
                clsVariables.boolUpload_Coaches = false;
                clsVariables.boolUpload_StudentAnswers = false;
                clsVariables.boolUpload_Tests = false;
                clsVariables.boolUpload_AnswerKey = false;
                // The read loop ends early once this flag turns true, so it has to be cleared
                // before reading starts.
                clsVariables.boolUpload_StopDownload = false;

                // The row number passed to the verify calls is the local j, not this field. This
                // field is only set to 1 here.
                clsVariables.intUpload_Line = 1;
                // The using block closes the reader on every path out, including a return from
                // inside the loop and a thrown exception.
                using (StreamReader readFile = new StreamReader(this.tbFile.Text))
                {
                    string line;
                    string[] row = null;
                    int j = 1;
                    // An empty result from a verify call means the row passed. Any other text is
                    // the message shown to the user.
                    string strVerify = "";
                    // The stop flag is tested after ReadLine, so one more line is read from the
                    // file before the loop sees the flag.
                    while ((line = readFile.ReadLine()) != null &&
                        clsVariables.boolUpload_StopDownload == false)
                    {
                        // Blank lines are skipped but still counted by j.
                        if (line != "")
                        {
                            // This is a plain split with no quote handling, so a field holding a
                            // comma becomes two fields. Spaces around a value are kept, as in "
                            // DOE".
                            row = line.Split(',');

                            // CheckboxReset keeps at most one box checked, so only one branch runs
                            // for each row. The branches are tested in this order.
                            if (cbTeams.Checked)
                            {
                                // The verify call gets the split row and its line number j, so its
                                // message can point at the exact line.
                                strVerify = clsFunctions.strVerifyTeamData(row, j);
                                if (strVerify != "")
                                {
                                    // Returning here skips the finished message and ValuesReset.
                                    // Rows before this one have already been passed to
                                    // Team_Upload.
                                    MessageBox.Show(strVerify, "Import Team Issue");
                                    return;
                                }

                                // ImportExistsCheck gets the same arguments for every upload type.
                                // The global flag set just before it is the only thing that
                                // differs between those calls.
                                clsVariables.boolUpload_Teams = true;
                                // Every upload call here except Tests_Upload passes 0 as its
                                // second argument.
                                clsFunctions.ImportExistsCheck(row, 0);
                                clsFunctions.Team_Upload(row, 0);
                                
                            }
                            else if (cbCoach.Checked)
                            {
                                // Coach rows follow the same steps as team rows: verify, set the
                                // coach flag, run the check, then upload.
                                strVerify = clsFunctions.strVerifyCoachData(row, j);
                                if (strVerify != "")
                                {
                                    MessageBox.Show(strVerify, "Import Coach Issue");
                                    return;
                                }
                                clsVariables.boolUpload_Coaches = true;
                                clsFunctions.ImportExistsCheck(row, 0);
                                clsFunctions.Coach_Upload(row, 0);
                                
                            }
                            else if (cbStudentAnswers.Checked)
                            {
                                // Student-answer rows are verified with the line number, like
                                // teams and coaches.
                                strVerify = clsFunctions.strVerifyStudentAnswerData(row, j);
                                if (strVerify != "")
                                {
                                    MessageBox.Show(strVerify, "Import Student Answer Issue");
                                    return;
                                }

                                // Objective answers set no flag and skip ImportExistsCheck.
                                clsFunctions.StudentAnswers_Upload(row, 0);

                                
                            }
                            else if (cbStudent.Checked)
                            {
                                // Student rows follow the same verify, flag, check and upload
                                // order as teams and coaches.
                                strVerify = clsFunctions.strVerifyStudentData(row, j);
                                if (strVerify != "")
                                {
                                    MessageBox.Show(strVerify, "Import Student Answer Issue");
                                    return;
                                }
                                clsVariables.boolUpload_Student = true;
                                clsFunctions.ImportExistsCheck(row, 0);
                                clsFunctions.Student_Upload(row, 0);

                            }
                            else if (cbTests.Checked)
                            {
                                // One row feeds two steps, first the test and then its answer key.
                                // Tests_Upload is the only call that gets the contest ID instead
                                // of 0.
                                clsVariables.boolUpload_Tests = true;
                                clsFunctions.ImportExistsCheck(row, 0);
                                // The contest ID comes from clsVariables.intContestID as it stands
                                // at the time of each row.
                                clsFunctions.Tests_Upload(row, clsVariables.intContestID);
                                // This is cleared before the answer-key flag is set, so within
                                // this pass the check after it does not see the test flag.
                                clsVariables.boolUpload_Tests = false;

                                // The answer-key flag is set here and is not cleared inside the
                                // loop. It is reset only at the start of the next upload.
                                clsVariables.boolUpload_AnswerKey = true;
                                clsFunctions.ImportExistsCheck(row, 0);
                                clsFunctions.TestAnswerKey_Upload(row, 0);
                            }
                            else if (cbEssay.Checked)
                            {
                                // Essay, interview and speech rows are passed on without any
                                // verification here.
                                clsFunctions.AnswerEssay_Upload(row, 0);
                            }
                            else if (cbInterview.Checked)
                            {
                                // Interview rows are passed to AnswerInterview_Upload unchanged.
                                clsFunctions.AnswerInterview_Upload(row, 0);
                            }
                            else if (cbSpeech.Checked)
                            {
                                // Speech rows are passed to AnswerSpeech_Upload unchanged.
                                clsFunctions.AnswerSpeech_Upload(row, 0);
                            }
                            else
                            {
                                // This returns here, so the message appears once and the upload
                                // stops when no type is checked.
                                MessageBox.Show("You must select an upload type in one of the checkboxes on the right. ");
                                return;
                            }
                        }
                        // The counter goes up for blank lines too. It is not reached when a branch
                        // above returns.
                        j = j + 1;
                    }

                }

                Cursor.Current = Cursors.Default;

                // The message has only an OK button. ValuesReset runs after it is dismissed with
                // OK.
                var Dcontinue = MessageBox.Show("Upload has finished.", "Upload finished", MessageBoxButtons.OK);
                if (Dcontinue == DialogResult.OK)
                {
                    ValuesReset();                        
                }

                
            }
            catch (Exception Ex)
            {
                // The log gets the method signature from reflection and the stack trace. The user
                // sees only a general message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error uploading data.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error uploading data.  Contact support.", "Error Uploading Data", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region Events        
        /// <summary>
        /// Shows the team file layout: twelve columns, the last two optional, and three sample
        /// rows.
        /// </summary>
        private void llExampleTeams_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // strUSA is a prefix put in front of each sample team number.
            string strUSA = "";
            

            frmExample exp = new frmExample();
            
            // With three-digit team numbers the example shows 001, 002 and 003; otherwise it shows
            // 01, 02 and 03.
            if (clsVariables.boolThreeDigitTeams)
                strUSA = "0";
            else
                strUSA = "";

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // This is one header row of twelve comma-separated names. The sample rows below each
            // have twelve fields.
            strExample += "Number,School Name,Address1,Address2,City,State,Zip Code,Division,Category,Region,Can Score(Optional),Can Bump Medal Winner(Optional)";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "***The Default Value of 'Can Score' and 'Can Bump Medal Winner' is True and International is False";
            strExample += System.Environment.NewLine;
            strExample += "***If Can Bump Medal Winner is set to False for all teams, all students will be awarded 1st place."; 
            strExample += System.Environment.NewLine;
            strExample += "***Can Bump Medal Winner should be set to False if you do not want the students on that team to take a medal from a team that is set to True";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // The empty fourth field is Address2, left blank in every sample row.
            strExample += strUSA + "01,THS,123 N. Main,,Memphis,TN,72063,MEDIUM,MEDIUM,Texas,True,True";
            strExample += System.Environment.NewLine;
            strExample += strUSA + "02,Pine Ridge,456 Oak Street,,Monte,NC,73580,MEDIUM,MEDIUM,New York,True,True";
            strExample += System.Environment.NewLine;
            strExample += strUSA + "03,Oakmont,789 Elm Road,,Carrollton,TX,78007,MEDIUM,MEDIUM,Minnesota,True,True";
            exp.lbMessage.Text = strExample;

            // ShowDialog blocks until the example window closes.
            DialogResult dr = exp.ShowDialog();

            Cursor.Current = Cursors.Default;

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                Cursor.Current = Cursors.Default;
            }

            
        }

        /// <summary>
        /// Shows the coach file layout: eight columns keyed by team number.
        /// </summary>
        private void llExampleCoach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            strExample += "Team #,First Name,Last Name,Email,Phone,Extension,Fax,Website";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // Extension is blank in every sample row, which shows as two commas in a row between
            // Phone and Fax.
            strExample += "01,Alex,Carter,CarterA@district.example,5550100101,,5550100201,www.district.example";
            strExample += System.Environment.NewLine;
            strExample += "02,Maria,Lopez,LopezM@district.example,5550100102,,5550100202,www.district.example";
            strExample += System.Environment.NewLine;
            strExample += "03,Sam,Reed,ReedS@schools.example,5550100103,,5550100203,www.district.example";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Shows the student file layout. Its sample numbers follow the team-digit setting.
        /// </summary>
        private void llExampleStudent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUSA = "";
            string strUSA2 = "";
            frmExample exp = new frmExample();

            // Each student number starts with the team number and is four digits long either way.
            // With three-digit teams it is "111" + "1" = 1111. With two-digit teams it is "11" +
            // "0" + "1" = 1101.
            if (clsVariables.boolThreeDigitTeams)
                strUSA = "111";//the team number is the first three digits
            else
            {
                strUSA = "11"; //the team number is the first two digits
                strUSA2 = "0";

            }

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // The header text ends with a comma and continues on the next line, so the two lines
            // together name eighteen columns. Each sample row has eighteen fields.
            strExample += "Student Number,Team Number,First Name,Last Name,Speech Room,Speech Time,Interview Room,Interview Time,Testing Room,Test Seat,";
            strExample += System.Environment.NewLine;
            strExample += "Essay Room,HSV,Grade,Transcript,Permission,Code of Conduct,Activity Form, Pronunciation (Optional)";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // The Team Number field is strUSA alone: 111 with three-digit teams or 11 otherwise.
            // It matches the first digits of the student number.
            strExample += strUSA+strUSA2+"1," + strUSA + ",Joe,Doe,Sp-A,17:00:00,Int-A,17:30:00,RD-A,1,EA1,1,12,False,False,False,False, DOE";
            strExample += System.Environment.NewLine;
            strExample += strUSA + strUSA2+"2," + strUSA + ",Jane,Doe,Sp-B,17:00:00,Int-B,17:30:00,RD-C,8,EA1,1,12,False,False,False,False,JA-NE";
            strExample += System.Environment.NewLine;
            strExample += strUSA + strUSA2 + "3," + strUSA + ",John,Doe,Sp-C,17:00:00,Int-C,17:30:00,OR-B,7,EA1,1,12,False,False,False,False,Jon";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Shows the answer-key layout: five descriptive columns, then fifty answer columns q1 to
        /// q50.
        /// </summary>
        private void llExampleTestAnswerKeys_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // The header ends with a comma and carries on into q24 on the next line. Together they
            // make one row of 55 names.
            strExample += "EventName,EventNumber,TotalQuestions,PointsPerQuestion,TotalPoints,q1,q2,q3,q4,q5,q6,q7,q8,q9,q10,q11,q12,q13,q14,q15,q16,q17,q18,q19,q20,q21,q22,q23,";
            strExample += System.Environment.NewLine;
            strExample += "q24,q25,q26,q27,q28,q29,q30,q31,q32,q33,q34,q35,q36,q37,q38,q39,q40,q41,q42,q43,q44,q45,q46,q47,q48,q49,q50";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // TotalPoints is TotalQuestions times PointsPerQuestion, here 50 × 20 = 1000.
            strExample += "1 - Lang & Lit,1,50,20,1000,A,B,D,B,C,B,C,D,E,E,E,C,C,D,A,D,A,B,E,B,A,D,B,B,C,D,D,B,A,E,C,E,D,A,E,A,B,E,D,B,A,C,C,D,E,C,B,A,D,B";
            strExample += System.Environment.NewLine;
            // The space after "Music" stays in that field because the split does not trim.
            strExample += "2 - Music ,2,50,20,1000,E,A,E,D,B,C,D,C,A,C,C,B,C,D,E,E,C,A,E,B,E,B,A,D,B,A,D,C,D,D,A,A,E,C,B,A,B,B,C,B,E,D,B,B,C,A,E,D,A,E";
            strExample += System.Environment.NewLine;
            strExample += "3 - Science,3,50,20,1000,E,C,A,D,E,E,A,E,B,C,B,C,B,E,C,E,D,B,A,D,A,A,B,C,A,DE,C,D,B,D,D,B,A,E,D,C,A,E,D,E,D,A,A,C,D,B,E,D,B,C";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Shows the objective-answer layout: a T tag, the combined ID field, then fifty answers.
        /// </summary>
        private void llExampleObjectiveAnswers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // StudentID and TestID share one field, separated by a space, as in "1001 06 ".
            strExample += "T,StudentID TestID,q1,q2,q3,q4,q5,q6,q7,q8,q9,q10,q11,q12,q13,q14,q15,q16,q17,q18,q19,q20,q21,q22,q23,q24,";
            strExample += System.Environment.NewLine;
            strExample += "q25,q26,q27,q28,q29,q30,q31,q32,q33,q34,q35,q36,q37,q38,q39,q40,q41,q42,q43,q44,q45,q46,q47,q48,q49,q50";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // Each sample row begins with the T tag from the header.
            strExample += "T,1001 06 ,A,C,A,A,A,E,A,B,C,B,E,B,B,C,D,C,B,C,C,B,D,C,C,A,D,A,D,D,A,B,D,A,D,C,C,D,B,B,A,B,C,E,D,B,E,E,E,D,E,E";
            strExample += System.Environment.NewLine;
            strExample += "T,1002 02 ,A,C,B,A,A,C,E,A,D,B,C,E,B,D,E,C,B,A,B,A,D,E,D,B,C,C,B,D,A,B,E,D,C,C,E,B,D,E,E,B,B,D,A,A,C,C,C,C,D,E";
            strExample += System.Environment.NewLine;
            // The twelfth answer field in this row is a single space, not an answer letter.
            strExample += "T,1003 01 ,B,A,A,B,C,E,D,D,B,D,C, ,E,B,D,D,D,A,B,B,A,A,C,E,D,D,A,E,B,E,E,B,B,E,C,E,D,C,B,A,E,D,B,D,C,C,E,C,A,A";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Shows the speech score layout, where rows begin with S.
        /// </summary>
        private void llExampleSpeechAnswers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // Speech rows have eleven score columns after Judge. Interview rows have ten.
            strExample += "S,StudentID,filler,Judge,q1,q2,q3,q4,q5,q6,q7,q8,q9,q10,q11";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // The filler field holds three spaces, and the judge number follows it.
            strExample += "S,0101,   ,1,06,06,04,08,08,06,07,08,07,03,000";
            strExample += System.Environment.NewLine;
            strExample += "S,0102,   ,3,08,07,08,08,09,08,08,07,06,06,001";
            strExample += System.Environment.NewLine;
            strExample += "S,0103,   ,2,07,06,07,06,06,07,08,05,04,04,002";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        private void llExampleInterviewAnswers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            strExample += "I,StudentID,filler,Judge,q1,q2,q3,q4,q5,q6,q7,q8,q9,q10";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // The filler field is three spaces here, the same as in the speech samples.
            strExample += "I,0101,   ,1,09,09,09,10,09,09,09,09,09,08";
            strExample += System.Environment.NewLine;
            strExample += "I,0102,   ,2,09,10,09,09,10,10,09,09,09,09";
            strExample += System.Environment.NewLine;
            strExample += "I,0103,   ,3,10,10,09,10,09,09,10,10,10,10";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Shows the essay score layout, where rows begin with E.
        /// </summary>
        private void llExampleEssayAnswers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmExample exp = new frmExample();

            string strExample = "Header";
            strExample += System.Environment.NewLine;
            // Ten scores follow the judge number, then two trailing filler columns.
            strExample += "E,StudentID,filler,Judge Number,Score1,Score2,Score3,Score4,Score5,Score6,Score7,Score8,Score9,Score10,Filler,Filler";
            strExample += System.Environment.NewLine;
            strExample += System.Environment.NewLine;
            strExample += "Example of text file";
            strExample += System.Environment.NewLine;
            // The filler after the student ID is empty here, which shows as two commas in a row.
            // It is not spaces as in the speech and interview samples.
            strExample += "E,1001,,1,4,4,4,4,1,2,3,4,2,1,0,0";
            strExample += System.Environment.NewLine;
            strExample += "E,1002,,1,4,3,3,3,3,4,4,2,3,3,0,0";
            strExample += System.Environment.NewLine;
            strExample += "E,1003,,3,2,4,3,4,2,1,2,3,4,2,0,0";
            exp.lbMessage.Text = strExample;

            DialogResult dr = exp.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {

            }
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Called only after the finished message is dismissed with OK. The error path and the
        /// early returns in Upload leave the path and the boxes as they were.
        /// </summary>
        private void ValuesReset()
        {
            // Setting Checked can raise CheckedChanged and so run CheckboxReset, with this box as
            // the sender.
            this.cbTeams.Checked = false;
            this.cbCoach.Checked = false;
            this.cbStudent.Checked = false;
            this.cbStudentAnswers.Checked = false;
            // With the path cleared, Upload returns at once until a file is browsed again.
            this.tbFile.Text = "";

            this.cbEssay.Checked = false;
            this.cbSpeech.Checked = false;
            this.cbInterview.Checked = false;
            this.cbTests.Checked = false;
        }

        /// <summary>
        /// Every upload-type checkbox runs this CheckedChanged handler, so the boxes behave like
        /// radio buttons. Setting Checked below raises CheckedChanged again, and boolCheckCheckBox
        /// stops those nested calls from re-running the reset. Clearing every box and then checking
        /// the sender means a click always leaves the clicked box checked, even when the click was
        /// meant to uncheck it.
        /// </summary>
        private void CheckboxReset(object sender, EventArgs e)
        {
            // Nested CheckedChanged events raised by the assignments below find the guard false
            // and do nothing.
            if (boolCheckCheckBox == true)
            {
                boolCheckCheckBox = false;
                // The cast assumes only CheckBox controls are wired to this handler.
                CheckBox cb = (CheckBox)sender;
                cbTeams.Checked = false;
                cbCoach.Checked = false;
                cbStudent.Checked = false;
                cbTests.Checked = false;
                cbStudentAnswers.Checked = false;
                cbSpeech.Checked = false;
                cbInterview.Checked = false;
                cbEssay.Checked = false;
                // The match is on each control's Name string. Renaming a box in the designer
                // without changing its case here means clicking it leaves every box unchecked.
                switch (cb.Name)
                {
                    case "cbTeams":
                        cbTeams.Checked = true;
                        break;
                    case "cbCoach":
                        cbCoach.Checked = true;
                        break;
                    case "cbStudent":
                        cbStudent.Checked = true;
                        break;
                    case "cbTests":
                        cbTests.Checked = true;
                        break;
                    case "cbStudentAnswers":
                        cbStudentAnswers.Checked = true;
                        break;
                    case "cbSpeech":
                        cbSpeech.Checked = true;
                        break;
                    case "cbInterview":
                        cbInterview.Checked = true;
                        break;
                    case "cbEssay":
                        cbEssay.Checked = true;
                        break;
                }
                // The guard is restored only after all the changes, so the next user click runs
                // the reset again.
                boolCheckCheckBox = true;
            }
        }
        #endregion
    }
}
