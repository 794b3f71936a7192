/*
 * Lets a user view and edit the per-question answers of one student's test, using one of four
 * answer stores chosen by the lower-cased test type: objective, essay (also "essay new"), speech
 * or interview. The owner must call fnAnswers_Load after construction. It keeps the identifiers in
 * hidden text boxes, creates blank answer rows when the caller passes a zero record count, then
 * binds the grid to the active rows in question order and builds its columns in code. Save All
 * writes every grid row back by its hidden AnswerID, and the per-row Update button writes only the
 * current row after a confirmation. Each handler logs any exception with its stack trace and shows
 * a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using clsPRIRATORScannerBLL.Classes;

namespace winPRIRATORScannerDesktopApplication.Forms.DivergentMissingScoresForms
{
    public partial class frmEditAnswers : Form
    {
        /// <summary>
        /// Every read and write goes through this business layer, and the grid's data comes only
        /// from its GetAll* methods.
        /// </summary>
        IBusinessLayer businessLayer = new BuinessLayer();
        clsLogging cls = new clsLogging();
        /// <summary>
        /// Supplies strConvertNullToString, which turns grid cell values into strings before they
        /// are parsed or saved.
        /// </summary>
        clsFunctions fnc = new clsFunctions();

        public frmEditAnswers()
        {
            InitializeComponent();
        }

        private void frmEditAnswers_Load(object sender, EventArgs e)
        {
            try
            {}
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error Answer Load.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on answer  load. Contact support.", "Error on Answer  Load", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Releases the form's references to the business layer and helper objects once the form is
        /// closing.
        /// </summary>
        private void frmEditAnswers_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the Test page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the Test page. Contact support.", "Error disposing Test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the grid for one student, test and judge. The test name selects the answer store.
        /// intRecordCount is taken as given and is not checked against the database: when it is
        /// zero, one new row per question is added before binding. For example, a 3-question essay
        /// test with count 0 adds questions 1, 2 and 3 for that judge, each with answer "0".
        /// Because the columns are rebuilt at the end, this must run before the user can click Save
        /// All or Update.
        /// </summary>
        public void fnAnswers_Load(int intStudentID, int intTestID, string strTestName, int intJudgeNumber, int intRecordCount)
        {
            try
            {
                // The hidden text boxes are the form's only state, and the save and update
                // handlers read the identifiers back from them with Convert.ToInt32.
                tbStudentID.Text = intStudentID.ToString().ToLower();
                tbTestID.Text = intTestID.ToString().ToLower();
                tbJudgeNumber.Text = intJudgeNumber.ToString().ToLower();
                // Only this lower-casing changes anything: both switches compare with lower-case
                // literals, so "Essay" and "ESSAY" both pick the essay branch. A null test name
                // throws here, and the catch below handles it.
                tbTestTypeName.Text = strTestName.ToLower();


                // Removes the designer's two columns so that only the columns built below appear,
                // and so that a second call does not add duplicate columns.
                dgvAnswers.Columns.Clear();
                BindingSource bindingSource1 = new BindingSource();

                // A test type outside the listed cases falls to default, so the binding source
                // gets no data and the grid shows only its headers.
                switch (tbTestTypeName.Text.ToString())
                {
                    case "objective":
                        // Blank rows are added only when the caller reports that none exist, so a
                        // nonzero count never adds rows, even if some questions have no record.
                        if(intRecordCount == 0)
                        {
                            // NumberOfQuestions goes through Convert.ToInt32 below, so the loop
                            // runs from 1 to that count inclusive. A count of 0 adds nothing.
                            var intCount = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                            for (int i = 1; i < Convert.ToInt32(intCount) + 1; i++)
                            {
                                tblAnswer record = new tblAnswer();
                                {
                                    record.Active = true;
                                    // Objective answers start as an empty string, while the essay,
                                    // speech and interview rows start as "0".
                                    record.Answer = "";
                                    record.CreatedDate = DateTime.Now;
                                    record.ModifiedBy = clsVariables.strUsername;
                                    record.ModifiedDate = DateTime.Now;
                                    record.QuestionNumber = i;
                                    record.TestID = intTestID;
                                    record.StudentID = intStudentID;
                                    record.EntityState = EntityState.Added;
                                };
                                businessLayer.AddAnswer(record);
                            }
                        }
                        // Keeps only the active rows for this student and test, ordered by
                        // question number. Objective answers have no judge, so there is no judge
                        // filter here. ToList gives the grid a fixed list to bind to.
                        bindingSource1.DataSource = businessLayer.GetAllAnswers().Where(x => x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.Active.Equals(true)).OrderBy(x => x.QuestionNumber).ToList();

                        break;

                    case "essay":
                    case "essay new":
                        if (intRecordCount == 0)
                        {
                            var intCount = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                            for (int i = 1; i < Convert.ToInt32(intCount) + 1; i++)
                            {
                                tblAnswerEssay record = new tblAnswerEssay();
                                {
                                    record.Active = true;
                                    record.Answer = "0";
                                    // Each essay row carries the judge number, so every judge has
                                    // a separate set of answers for the same student and test.
                                    record.JudgeNumber = intJudgeNumber;
                                    record.CreatedDate = DateTime.Now;
                                    record.ModifiedBy = clsVariables.strUsername;
                                    record.ModifiedDate = DateTime.Now;
                                    record.QuestionNumber = i;
                                    record.TestID = intTestID;
                                    record.StudentID = intStudentID;
                                    record.EntityState = EntityState.Added;
                                };
                                businessLayer.AddAnswerEssay(record);
                            }
                        }
                        // Unlike the objective case, this also filters on the judge, so the grid
                        // shows only the set belonging to intJudgeNumber.
                        bindingSource1.DataSource = businessLayer.GetAllAnswersEssay().Where(x => x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber) && x.Active.Equals(true)).OrderBy(x => x.QuestionNumber).ToList();
                        break;
                        
                    case "speech":
                        if (intRecordCount == 0)
                        {
                            var intCount = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                            for (int i = 1; i < Convert.ToInt32(intCount) + 1; i++)
                            {
                                tblAnswerSpeech record = new tblAnswerSpeech();
                                {
                                    record.Active = true;
                                    record.Answer = "0";
                                    record.JudgeNumber = intJudgeNumber;
                                    record.CreatedDate = DateTime.Now;
                                    record.ModifiedBy = clsVariables.strUsername;
                                    record.ModifiedDate = DateTime.Now;
                                    record.QuestionNumber = i;
                                    record.TestID = intTestID;
                                    record.StudentID = intStudentID;
                                    record.EntityState = EntityState.Added;
                                };
                                businessLayer.AddAnswerSpeech(record);
                            }
                        }
                        bindingSource1.DataSource = businessLayer.GetAllAnswersSpeech().Where(x => x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber) && x.Active.Equals(true)).OrderBy(x => x.QuestionNumber).ToList();
                        break;

                    case "interview":
                        if (intRecordCount == 0)
                        {
                            var intCount = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                            for (int i = 1; i < Convert.ToInt32(intCount) + 1; i++)
                            {
                                tblAnswerInterview record = new tblAnswerInterview();
                                {
                                    record.Active = true;
                                    record.Answer = "0";
                                    record.JudgeNumber = intJudgeNumber;
                                    record.CreatedDate = DateTime.Now;
                                    record.ModifiedBy = clsVariables.strUsername;
                                    record.ModifiedDate = DateTime.Now;
                                    record.QuestionNumber = i;
                                    record.TestID = intTestID;
                                    record.StudentID = intStudentID;
                                    record.EntityState = EntityState.Added;
                                };
                                businessLayer.AddAnswerInterview(record);
                            }
                        }
                        bindingSource1.DataSource = businessLayer.GetAllAnswersInterview().Where(x => x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber) && x.Active.Equals(true)).OrderBy(x => x.QuestionNumber).ToList();
                        break;

                    default:
                        break;
                }

                // With automatic column generation off, only the four columns added below appear,
                // not one column per property of the bound entity.
                dgvAnswers.AutoGenerateColumns = false;
                dgvAnswers.DataSource = bindingSource1;

                // The question number is shown read-only, so the user can change only the answer
                // text.
                DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
                {
                    column1.DataPropertyName = "QuestionNumber";
                    column1.Name = "QuestionNumber";
                    column1.HeaderText = "Question Number";
                    column1.ReadOnly = true;
                };
                dgvAnswers.Columns.Add(column1);

                // This hidden column holds the key that Save All and Update read through
                // Cells["AnswerID"] to find each record. Renaming or removing it breaks both
                // lookups.
                DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
                {
                    column4.DataPropertyName = "AnswerID";
                    column4.Name = "AnswerID";
                    column4.Visible = false;
                };
                dgvAnswers.Columns.Add(column4);


                // This is the only editable column, and its cell value is what both save paths
                // write into the record's Answer.
                DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
                {
                    column2.DataPropertyName = "Answer";
                    column2.Name = "Answer";
                    column2.HeaderText = "Answer";
                };
                dgvAnswers.Columns.Add(column2);

                // dgvAnswers_CellContentClick matches on the header text "Update", so changing
                // that header stops the buttons from doing anything.
                DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
                {
                    buttonColumn.HeaderText = "Update";
                    buttonColumn.Text = "Update";
                    buttonColumn.UseColumnTextForButtonValue = true;
                };
                dgvAnswers.Columns.Add(buttonColumn);


            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading grid view.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading grid view.  Contact support.", "Error Loading grid view", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closes the form. If an Update has set bnCancel.DialogResult to OK, a modal form closes
        /// with that result instead.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error closing.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error closing.  Contact support.", "Error closing", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Saves every grid row after a single Yes/No confirmation. It builds a filtered query from
        /// the hidden identifiers, then for each row it finds the record by AnswerID, copies in the
        /// cell's answer with the user name and time, and passes the record to the matching Update
        /// method.
        /// </summary>
        private void bnSave_Answers_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to update all answers?  Click on Yes to continue.",
                        "Update All Answers", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    // The form stays open when the user says No.
                    DialogResult = DialogResult.None;
                    return;
                }

                // HourGlass is created in a using block, so it is disposed when the switch ends,
                // including when an exception reaches the catch.
                using (new HourGlass())
                {
                    switch (tbTestTypeName.Text.ToString())
                    {
                        case "objective":
                            // The query is not turned into a list, so each row's lookup below
                            // enumerates the filtered sequence again. GetAllAnswers itself is
                            // called only once.
                            var answers = businessLayer.GetAllAnswers().Where(x => x.StudentID.Equals(Convert.ToInt32(tbStudentID.Text)) && x.TestID.Equals(Convert.ToInt32(tbTestID.Text)) && x.Active.Equals(true));

                            foreach (DataGridViewRow dgvRow in dgvAnswers.Rows)
                            {
                                // A null cell becomes a string before parsing, and a value that is
                                // not a number makes Convert.ToInt32 throw. The catch then reports
                                // it, and rows already saved stay saved.
                                int intAnswerID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value));

                                // SingleOrDefault throws if two records in the filtered set share
                                // this AnswerID.
                                tblAnswer answerRecord = answers.Where(x => x.AnswerID.Equals(intAnswerID)).SingleOrDefault();
                                {
                                    // Objective answers are stored in upper case, so a typed "b"
                                    // is saved as "B". The other three types save the text exactly
                                    // as typed.
                                    answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value).ToUpper();
                                    answerRecord.ModifiedBy = clsVariables.strUsername;
                                    answerRecord.ModifiedDate = DateTime.Now;
                                    answerRecord.EntityState = EntityState.Modified;
                                }
                                businessLayer.UpdateAnswer(answerRecord);
                            }
                            // The message appears once, after all rows have been written.
                            MessageBox.Show("Your objective answers were updated");
                            break;

                        case "essay":
                        case "essay new":
                            // Also limited to the judge in the hidden box, so rows belonging to
                            // other judges for the same test are never matched.
                            var answersE = businessLayer.GetAllAnswersEssay().Where(x => x.StudentID.Equals(Convert.ToInt32(tbStudentID.Text)) && x.TestID.Equals(Convert.ToInt32(tbTestID.Text)) && x.JudgeNumber.Equals(Convert.ToInt32(tbJudgeNumber.Text)) && x.Active.Equals(true));

                            foreach (DataGridViewRow dgvRow in dgvAnswers.Rows)
                            {
                                int intAnswerID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value));

                                tblAnswerEssay answerRecord = answersE.Where(x => x.AnswerID.Equals(intAnswerID)).SingleOrDefault();
                                {
                                    answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                    answerRecord.ModifiedBy = clsVariables.strUsername;
                                    answerRecord.ModifiedDate = DateTime.Now;
                                    answerRecord.EntityState = EntityState.Modified;
                                };
                                businessLayer.UpdateAnswerEssay(answerRecord);
                            }
                            MessageBox.Show("Your essay answers were updated");
                            break;

                        case "speech":
                            // Uses the same pattern as the essay case, with speech records and
                            // UpdateAnswerSpeech.
                            var answersSp = businessLayer.GetAllAnswersSpeech().Where(x => x.StudentID.Equals(Convert.ToInt32(tbStudentID.Text)) && x.TestID.Equals(Convert.ToInt32(tbTestID.Text)) && x.JudgeNumber.Equals(Convert.ToInt32(tbJudgeNumber.Text)) && x.Active.Equals(true));
                            foreach (DataGridViewRow dgvRow in dgvAnswers.Rows)
                            {
                                int intAnswerID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value));

                                tblAnswerSpeech answerRecord = answersSp.Where(x => x.AnswerID.Equals(intAnswerID)).SingleOrDefault();
                                {
                                    answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                    answerRecord.ModifiedBy = clsVariables.strUsername;
                                    answerRecord.ModifiedDate = DateTime.Now;
                                    answerRecord.EntityState = EntityState.Modified;
                                };
                                businessLayer.UpdateAnswerSpeech(answerRecord);
                            }
                            MessageBox.Show("Your speech answers were updated");
                            break;

                        case "interview":
                            // Uses the same pattern as the essay case, with interview records and
                            // UpdateAnswerInterview.
                            var answersI = businessLayer.GetAllAnswersInterview().Where(x => x.StudentID.Equals(Convert.ToInt32(tbStudentID.Text)) && x.TestID.Equals(Convert.ToInt32(tbTestID.Text)) && x.JudgeNumber.Equals(Convert.ToInt32(tbJudgeNumber.Text)) && x.Active.Equals(true));
                            foreach (DataGridViewRow dgvRow in dgvAnswers.Rows)
                            {
                                int intAnswerID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value));

                                tblAnswerInterview answerRecord = answersI.Where(x => x.AnswerID.Equals(intAnswerID)).SingleOrDefault();
                                {
                                    answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                    answerRecord.ModifiedBy = clsVariables.strUsername;
                                    answerRecord.ModifiedDate = DateTime.Now;
                                    answerRecord.EntityState = EntityState.Modified;
                                };
                                businessLayer.UpdateAnswerInterview(answerRecord);
                            }
                            MessageBox.Show("Your interview answers were updated");
                            break;

                        default:
                            break;
                    }
                }

                DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an Error saving answers.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving answers.  Contact support.", "Error Loading Saving Answers", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Saves only dgvAnswers.CurrentRow after an OK/Cancel prompt. Unlike Save All, it looks up
        /// the record by AnswerID alone, without filtering on student, test or judge, so it relies
        /// on that ID being unique within the table.
        /// </summary>
        private void bnAnswerUpdate_Click()
        {
            try
            {
                // Uses the grid's current row, not the row index from the click event arguments.
                DataGridViewRow dgvRow = dgvAnswers.CurrentRow;

                switch (tbTestTypeName.Text.ToString())
                {
                    case "objective":

                        // The prompt shows the answer as typed, so "c" appears in the message, but
                        // the objective branch saves it as "C".
                        DialogResult result1 = MessageBox.Show("Are you sure you want to update the answer to question  " + fnc.strConvertNullToString(dgvRow.Cells["QuestionNumber"].Value) + " to " + fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value), "", MessageBoxButtons.OKCancel);

                        if (result1 == System.Windows.Forms.DialogResult.OK)
                        {
                            // The whole answer table is searched for a single AnswerID, and
                            // SingleOrDefault throws if that ID occurs more than once.
                            tblAnswer answerRecord = businessLayer.GetAllAnswers().Where(x => x.AnswerID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value)))).SingleOrDefault();
                            {
                                answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value).ToUpper();
                                answerRecord.ModifiedBy = clsVariables.strUsername;
                                answerRecord.ModifiedDate = DateTime.Now;
                                answerRecord.EntityState = EntityState.Modified;
                            };
                            businessLayer.UpdateAnswer(answerRecord);
                            // When the form is shown modally, a later click on Cancel then closes
                            // it with DialogResult OK, so the owner can tell that at least one
                            // answer was saved.
                            bnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        break;

                    case "essay":
                    case "essay new":
                        DialogResult result = MessageBox.Show("Are you sure you want to update the answer to question  " + fnc.strConvertNullToString(dgvRow.Cells["QuestionNumber"].Value) + " to " + fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value), "", MessageBoxButtons.OKCancel);

                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            tblAnswerEssay answerRecord = businessLayer.GetAllAnswersEssay().Where(x => x.AnswerID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value)))).SingleOrDefault();
                            {
                                // Unlike the objective case, essay answers are saved exactly as
                                // entered, for example "7" for a score.
                                answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                answerRecord.ModifiedBy = clsVariables.strUsername;
                                answerRecord.ModifiedDate = DateTime.Now;
                                answerRecord.EntityState = EntityState.Modified;
                            };
                            businessLayer.UpdateAnswerEssay(answerRecord);
                            bnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        break;

                    case "speech":
                        DialogResult result2 = MessageBox.Show("Are you sure you want to update the answer to question  " + fnc.strConvertNullToString(dgvRow.Cells["QuestionNumber"].Value) + " to " + fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value), "", MessageBoxButtons.OKCancel);

                        if (result2 == System.Windows.Forms.DialogResult.OK)
                        {
                            // Uses the same lookup and save as the essay case, against the speech
                            // answers.
                            tblAnswerSpeech answerRecord = businessLayer.GetAllAnswersSpeech().Where(x => x.AnswerID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value)))).SingleOrDefault();
                            {
                                answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                answerRecord.ModifiedBy = clsVariables.strUsername;
                                answerRecord.ModifiedDate = DateTime.Now;
                                answerRecord.EntityState = EntityState.Modified;
                            };
                            businessLayer.UpdateAnswerSpeech(answerRecord);
                            bnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        break;

                    case "interview":
                        DialogResult result3 = MessageBox.Show("Are you sure you want to update the answer to question  " + fnc.strConvertNullToString(dgvRow.Cells["QuestionNumber"].Value) + " to " + fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value), "", MessageBoxButtons.OKCancel);

                        if (result3 == System.Windows.Forms.DialogResult.OK)
                        {
                            // Uses the same lookup and save as the essay case, against the
                            // interview answers.
                            tblAnswerInterview answerRecord = businessLayer.GetAllAnswersInterview().Where(x => x.AnswerID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["AnswerID"].Value)))).SingleOrDefault();
                            {
                                answerRecord.Answer = fnc.strConvertNullToString(dgvRow.Cells["Answer"].Value);
                                answerRecord.ModifiedBy = clsVariables.strUsername;
                                answerRecord.ModifiedDate = DateTime.Now;
                                answerRecord.EntityState = EntityState.Modified;
                            };
                            businessLayer.UpdateAnswerInterview(answerRecord);
                            bnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        break;

                    default:
                        break;
                }




            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error updating answers.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error updating answers.  Contact support.", "Error Updating Answers", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Sends clicks on button cells to bnAnswerUpdate_Click. Clicks in any other column do
        /// nothing, because only the "Update" header is matched.
        /// </summary>
        private void dgvAnswers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView senderGrid = (DataGridView)sender;
                // The column is identified by its header text rather than by index, because the
                // columns are rebuilt in code each time fnAnswers_Load runs.
                string strHeaderText = senderGrid.Columns[e.ColumnIndex].HeaderText;

                switch (strHeaderText)
                {
                    case "Update":
                        bnAnswerUpdate_Click();
                        break;
                }


            }
            catch (Exception ex)
            {
                // Exceptions inside bnAnswerUpdate_Click are caught there, so this catch handles
                // only failures in reading the clicked column.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on the grid view click event.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on the grid view click event.  Contact support.", "Error on Gridview", MessageBoxButtons.OK);
            }
        }
    }
}
