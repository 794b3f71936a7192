/*
 * Lets a user view and edit one student's contest results in five grids: a score summary per test,
 * and per-question answers for objective, essay, speech and interview tests. The public Databind
 * methods are not called by this form's own handlers, so the caller drives them; each rebuilds one
 * grid's columns and loads its data from the business layer. The name of the calling grid picks
 * the layout: "dgvScores" gives score columns, and any other name gives one column per question.
 * The objective score layout reads tests by cell position from the hidden selector grid, so
 * dgvTestSelector_Databind has to run first. ObjectiveMirrorValues_Databind then copies the
 * original scores into hidden columns, which bnUpdate_Click compares against to write only the
 * scores that changed.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmViewScores : Form
    {
        #region "Constructors"
        /// <summary>
        /// Creates the business layer and the helper before InitializeComponent. Every binding
        /// method and button handler below reads these two fields, so they are already set when any
        /// handler wired during InitializeComponent first fires.
        /// </summary>
        public frmViewScores()
        {
            this.businessLayer = new BuinessLayer();
            this.fnc = new clsFunctions();
            InitializeComponent();
        }
        #endregion
        #region "Datamembers"
        /// <summary>
        /// Every read and write in this form goes through this one business layer instance. This
        /// covers score lists, tests, test types, overrides, answers and deletions.
        /// </summary>
        private IBusinessLayer businessLayer;
        clsLogging cls = new clsLogging();
        /// <summary>
        /// Helper whose strConvertNullToString turns grid cell values and header texts into
        /// strings. Those strings are compared with "" or passed to Convert.ToInt32 and
        /// Convert.ToDecimal.
        /// </summary>
        clsFunctions fnc;
        #endregion
        #region "events"
        private void frmViewScoresByJudge_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds dgvObjectiveView for one student. The grid passed as sender decides the layout.
        /// For "dgvScores" it builds one editable score column per objective test in the contest.
        /// For any other grid it builds one column per question of TestID.
        /// </summary>
        public void dgvObjectiveView_Databind(int TestID, int StudentID, object sender)
        {
            BindingSource bs = new BindingSource();

            // Clearing first lets the method be called again for another student or test. Without
            // it, every column would be added a second time, and the Test<id> and Question<n>
            // column names looked up later would repeat.
            dgvObjectiveView.Columns.Clear();

            DataGridView dg = sender as DataGridView;

            // The caller's grid name is the only switch between the score layout and the answer
            // layout. Renaming that grid elsewhere changes which branch runs here.
            if (dg.Name == "dgvScores")
            {
                // Loads every test-score record for the current contest and keeps only those for
                // this student. TestID is not used in this branch because the columns below cover
                // all objective tests at once.
                bs.DataSource = businessLayer.GetAllTestScoresByContestID(clsVariables.intContestID)
                    .Where(x => x.Studentid.Equals(StudentID)).ToList();

                // With automatic columns off, only the columns added below are shown. This is what
                // lets the per-test columns bind to properties named Score1, Score2 and so on
                // without showing every other property of the record.
                dgvObjectiveView.AutoGenerateColumns = false;
                dgvObjectiveView.DataSource = bs;
                dgvObjectiveView.AllowUserToAddRows = false;
                dgvObjectiveView.AllowUserToDeleteRows = false;

                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Student Number";
                col.DataPropertyName = "StudentNumber";
                col.ReadOnly = true;
                col.Name = "StudentNumber";
                this.dgvObjectiveView.Columns.Add(col);

                // StudentID is kept as a hidden column because bnUpdate_Click reads
                // dgr.Cells["StudentID"] to know whose override to create or update.
                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "StudentID";
                col.Visible = false;
                col.Name = "StudentID";
                this.dgvObjectiveView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Name";
                col.DataPropertyName = "StudentName";
                col.ReadOnly = true;
                col.Name = "StudentName";
                this.dgvObjectiveView.Columns.Add(col);
                // i walks the selector's rows by 1-based position, from 1 up to a fixed limit of
                // 21. The loop therefore examines at most 21 tests, and a selector row past that
                // position never gets a column.
                int i = 1;

                while (i <= 21)
                {
                    // Row i-1 is read only while i is below RowCount, so the last row of the
                    // selector grid is never examined. For example, with RowCount 5, rows 0 to 3
                    // are checked.
                    if (i < this.dgvTestSelector.RowCount)
                    {
                        // Cell 0 of the selector row holds TestTypeID, because
                        // dgvTestSelector_Databind adds that column first. The test type's name is
                        // compared case-insensitively, so only objective tests get a score column
                        // here.
                        if (businessLayer.GetTestTypeByID((int)dgvTestSelector.Rows[i - 1].Cells[0].Value).Name.ToLower() == "objective")
                        {
                            if (dgvTestSelector.Rows[i - 1].Cells[0].Value != null)
                            {
                                col = new DataGridViewTextBoxColumn();
                                // Cell 1 holds the test name, which becomes the visible header.
                                // Cell 2 holds the TestID, which is used in the column name below.
                                col.HeaderText = dgvTestSelector.Rows[i - 1].Cells[1].Value.ToString();
                                // The binding uses the selector position, not the test ID. If the
                                // third selector row is an objective test with TestID 42, i is 3,
                                // so the column binds to Score3 of the score record.
                                col.DataPropertyName = "Score" + i.ToString();
                                col.ReadOnly = false;
                                // The column name carries the test ID, for example "Test42".
                                // ObjectiveMirrorValues_Databind and bnUpdate_Click find these
                                // columns by the "Test" prefix, and bnUpdate_Click strips the
                                // prefix to get 42 back.
                                col.Name = "Test" + dgvTestSelector.Rows[i - 1].Cells[2].Value.ToString();
                                this.dgvObjectiveView.Columns.Add(col);
                            }
                        }
                    }
                    i += 1;
                }

                // These header texts are what dgvObjectiveView_CellContentClick switches on.
                // "Update" and "Delete" must stay exactly as written for the clicks to reach
                // bnUpdate_Click and bnDelete_Click.
                DataGridViewButtonColumn bt = new DataGridViewButtonColumn();
                bt.HeaderText = "Update";
                bt.Text = "Update";
                bt.Name = "Update";
                bt.UseColumnTextForButtonValue = true;
                this.dgvObjectiveView.Columns.Add(bt);

                bt = new DataGridViewButtonColumn();
                bt.HeaderText = "Delete";
                bt.Text = "Delete";
                bt.Name = "Delete";
                bt.UseColumnTextForButtonValue = true;
                this.dgvObjectiveView.Columns.Add(bt);
            }
            else
            {
                // Answer layout: loads all objective answer records for the contest. It keeps only
                // those whose StudentID and TestID both match the arguments, combining the two
                // tests with the non-short-circuit &.
                bs.DataSource = businessLayer.GetAllAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID)).ToList();

                dgvObjectiveView.AutoGenerateColumns = false;
                dgvObjectiveView.DataSource = bs;
                dgvObjectiveView.Visible = true;
                dgvObjectiveView.AllowUserToAddRows = false;
                dgvObjectiveView.AllowUserToDeleteRows = false;

                // TestName, TestID, StudentNumber, StudentID and StudentName are read-only. Only
                // the question columns added below can be edited. TestID and StudentID are hidden
                // but needed because bnUpdate_Click reads them from the current row.
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Test";
                col.DataPropertyName = "TestName";
                col.ReadOnly = true;
                col.Name = "TestName";
                this.dgvObjectiveView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "TestID";
                col.ReadOnly = true;
                col.Name = "TestID";
                col.Visible = false;
                col.Visible = false;
                this.dgvObjectiveView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Student Number";
                col.DataPropertyName = "StudentNumber";
                col.ReadOnly = true;
                col.Name = "StudentNumber";
                this.dgvObjectiveView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "StudentID";
                col.ReadOnly = true;
                col.Name = "StudentID";
                col.Visible = false;
                this.dgvObjectiveView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Name";
                col.DataPropertyName = "StudentName";
                col.ReadOnly = true;
                col.Name = "StudentName";
                this.dgvObjectiveView.Columns.Add(col);


                int intKey = 1;

                // The number of question columns comes from the test record. If the test has 10
                // questions, columns Question1 through Question10 are added. If it has 0, no
                // question columns are added.
                var intNumberOfQuestions = businessLayer.GetTestByID(TestID).NumberOfQuestions;

                while (intKey <= intNumberOfQuestions)

                {
                    col = new DataGridViewTextBoxColumn();
                    // Each question column is both named and bound as "Question" plus its number.
                    // bnUpdate_Click reads dgr.Cells["Question" + n] by that same name when it
                    // writes answers back.
                    col.DataPropertyName = "Question" + intKey.ToString();
                    col.Name = "Question" + intKey.ToString();
                    col.HeaderText = intKey.ToString();
                    col.Width = 35;
                    this.dgvObjectiveView.Columns.Add(col);
                    intKey += 1;
                }
                // BUTTON COLUMNS
                DataGridViewButtonColumn colbtn = new DataGridViewButtonColumn();
                // The button columns in this branch get no Name. The click handler matches them
                // only by HeaderText.
                colbtn.HeaderText = "Update";
                colbtn.Text = "Update";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvObjectiveView.Columns.Add(colbtn);

                colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Delete";
                colbtn.Text = "Delete";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvObjectiveView.Columns.Add(colbtn);
            }
        }

        /// <summary>
        /// Snapshots the first row's per-test scores into hidden columns. bnUpdate_Click can later
        /// tell which scores the user edited. It must run after dgvObjectiveView_Databind has built
        /// the score layout and the grid has at least one row, since it reads Rows[0].
        /// </summary>
        public void ObjectiveMirrorValues_Databind()
        {
            // The array is sized to the full column count, which is always enough. Only the
            // matching columns are written, packed from index 0, and the slots left over stay
            // null.
            string[] strOriginalScores = new string[dgvObjectiveView.Columns.Count];
            int i = 0;
            foreach (DataGridViewColumn dr in dgvObjectiveView.Columns)
            {
                // Selects the per-test score columns named "Test<id>" and leaves out the hidden
                // "TestID" column, which has the same prefix. Both tests are evaluated because &
                // does not short-circuit.
                if (dr.Name.StartsWith("Test") & dr.Name != "TestID")
                {
                    strOriginalScores[i] = dr.Name;
                    i += 1;
                }
            }

            // Null entries are the unused slots at the end of the array and are skipped.
            foreach (var st in strOriginalScores)
            {
                if (st != null)
                {
                    DataGridViewTextBoxColumn colSt = new DataGridViewTextBoxColumn();
                    // The original score is stored as the header text of a hidden column, not in a
                    // cell. For example, if Test42 shows 85 in the first row, column HiddenTest42
                    // gets header text "85".
                    colSt.HeaderText = fnc.strConvertNullToString(dgvObjectiveView.Rows[0].Cells[st.ToString()].Value).ToString();
                    colSt.Visible = true;
                    // The "Hidden" prefix pairs each snapshot with its source column.
                    // bnUpdate_Click looks up Columns["Hidden" + name] for every Test<id> column,
                    // so both names have to stay in step.
                    colSt.Name = "Hidden" + st.ToString();
                    colSt.Visible = false;
                    this.dgvObjectiveView.Columns.Add(colSt);
                }
            }
        }

        /// <summary>
        /// Essay version of the two layouts. "dgvScores" shows one averaged score per test for the
        /// student. Any other sender shows one judge's per-question answers for the test.
        /// </summary>
        public void dgvEssayView_Databind(int TestID, int StudentID, int JudgeNumber, object sender)
        {
            BindingSource bs = new BindingSource();

            dgvEssayView.Columns.Clear();

            DataGridView dg = sender as DataGridView;

            if (dg.Name == "dgvScores")
            {
                // The score list is fetched already filtered by test, student and contest. Nothing
                // further is filtered here.
                bs.DataSource = businessLayer.GetEssayScoresByTestandStudent(TestID, StudentID, clsVariables.intContestID);

                dgvEssayView.AutoGenerateColumns = false;
                dgvEssayView.DataSource = bs;

                DataGridViewTextBoxColumn colStudent = new DataGridViewTextBoxColumn();

                colStudent.HeaderText = "Student";
                colStudent.DataPropertyName = "StudentName";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentName";
                this.dgvEssayView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "StudentID";
                colStudent.Visible = false;
                colStudent.Name = "StudentID";
                this.dgvEssayView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "TestID";
                colStudent.Visible = false;
                colStudent.Name = "TestID";
                this.dgvEssayView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Test";
                colStudent.DataPropertyName = "TestName";
                colStudent.ReadOnly = true;
                colStudent.Name = "TestName";
                this.dgvEssayView.Columns.Add(colStudent);

                // The editable score column is bound to AvgScore but named "Score". bnUpdate_Click
                // reads the value by the name "Score", so the name matters more than the binding.
                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Score";
                colStudent.DataPropertyName = "AvgScore";
                colStudent.ReadOnly = false;
                colStudent.Name = "Score";
                this.dgvEssayView.Columns.Add(colStudent);

                // The header texts "Update" and "Delete" route clicks through
                // dgvEssayView_CellContentClick.
                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Update";
                btn.Text = "Update";
                btn.UseColumnTextForButtonValue = true;
                this.dgvEssayView.Columns.Add(btn);

                btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Delete";
                btn.Text = "Delete";
                btn.UseColumnTextForButtonValue = true;
                this.dgvEssayView.Columns.Add(btn);
            }
            else
            {
                // The answer list is narrowed to one student, one test and one judge. The result
                // shows only the rows that judge entered for that student.
                bs.DataSource = businessLayer.GetAllEssayAnswersByTestTypeID(clsVariables.intContestID)
                                .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID) & x.JudgeNumber.Equals(JudgeNumber)).ToList();

                dgvEssayView.AutoGenerateColumns = false;
                dgvEssayView.DataSource = bs;
                dgvEssayView.Visible = true;
                dgvEssayView.AllowUserToAddRows = false;
                dgvEssayView.AllowUserToDeleteRows = false;

                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Test";
                col.DataPropertyName = "TestName";
                col.ReadOnly = true;
                col.Name = "TestName";
                this.dgvEssayView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "TestID";
                col.ReadOnly = true;
                col.Name = "TestID";
                col.Visible = false;
                col.Visible = false;
                this.dgvEssayView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Student Number";
                col.DataPropertyName = "StudentNumber";
                col.ReadOnly = true;
                col.Name = "StudentNumber";
                this.dgvEssayView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "StudentID";
                col.ReadOnly = true;
                col.Name = "StudentID";
                col.Visible = false;
                this.dgvEssayView.Columns.Add(col);

                // JudgeNumber is shown and read-only. bnUpdate_Click uses it to fetch each essay
                // answer by judge, and bnDelete_Click passes it when clearing answers, so this
                // column must stay in the grid.
                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Judge";
                col.DataPropertyName = "JudgeNumber";
                col.ReadOnly = true;
                col.Name = "JudgeNumber";
                this.dgvEssayView.Columns.Add(col);


                col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Name";
                col.DataPropertyName = "StudentName";
                col.ReadOnly = true;
                col.Name = "StudentName";
                this.dgvEssayView.Columns.Add(col);


                int i = 1;

                // Question columns are sized from the test record, as in the objective layout. For
                // a test with 5 questions, Question1 to Question5 are added, each 35 pixels wide.
                var int_NumberOfQuestions = businessLayer.GetTestByID(TestID).NumberOfQuestions;

                while (i <= int_NumberOfQuestions)

                {
                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "Question" + i.ToString();
                    col.Name = "Question" + i.ToString();
                    col.HeaderText = i.ToString();
                    col.Width = 35;
                    this.dgvEssayView.Columns.Add(col);
                    i += 1;
                }

                // BUTTON COLUMNS
                DataGridViewButtonColumn colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Update";
                colbtn.Text = "Update";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvEssayView.Columns.Add(colbtn);

                colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Delete";
                colbtn.Text = "Delete";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvEssayView.Columns.Add(colbtn);
            }
        }

        /// <summary>
        /// Interview version of the same two layouts. It follows the essay method, with the
        /// interview score and answer queries from the business layer.
        /// </summary>
        public void dgvInterviewView_Databind(int TestID, int StudentID, int JudgeNumber, object sender)
        {
            BindingSource bs = new BindingSource();

            dgvInterviewView.Columns.Clear();

            DataGridView dg = sender as DataGridView;

            if (dg.Name == "dgvScores")
            {
                // Scores come back already limited to this test, student and contest. The Score
                // column below is bound to AvgScore and named "Score" for bnUpdate_Click.
                bs.DataSource = businessLayer.GetInterviewScoresByTestandStudent(TestID, StudentID, clsVariables.intContestID);

                dgvInterviewView.AutoGenerateColumns = false;
                dgvInterviewView.DataSource = bs;

                DataGridViewTextBoxColumn colStudent = new DataGridViewTextBoxColumn();

                colStudent.HeaderText = "Student";
                colStudent.DataPropertyName = "StudentName";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentName";
                this.dgvInterviewView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Test";
                colStudent.DataPropertyName = "TestName";
                colStudent.ReadOnly = true;
                colStudent.Name = "TestName";
                this.dgvInterviewView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "StudentID";
                colStudent.Visible = false;
                colStudent.Name = "StudentID";
                this.dgvInterviewView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "TestID";
                colStudent.Visible = false;
                colStudent.Name = "TestID";
                this.dgvInterviewView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Score";
                colStudent.DataPropertyName = "AvgScore";
                colStudent.ReadOnly = false;
                colStudent.Name = "Score";
                this.dgvInterviewView.Columns.Add(colStudent);

                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Update";
                btn.Text = "Update";
                btn.UseColumnTextForButtonValue = true;
                this.dgvInterviewView.Columns.Add(btn);

                btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Delete";
                btn.Text = "Delete";
                btn.UseColumnTextForButtonValue = true;
                this.dgvInterviewView.Columns.Add(btn);
            }
            else
            {
                // Keeps only the answers entered by the given judge for this student and test.
                bs.DataSource = businessLayer.GetAllInterviewAnswersByTestTypeID(clsVariables.intContestID)
                                .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID) & x.JudgeNumber.Equals(JudgeNumber)).ToList();

                dgvInterviewView.AutoGenerateColumns = false;
                dgvInterviewView.DataSource = bs;
                dgvInterviewView.Visible = true;
                dgvInterviewView.AllowUserToAddRows = false;
                dgvInterviewView.AllowUserToDeleteRows = false;

                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Test";
                col.DataPropertyName = "TestName";
                col.ReadOnly = true;
                col.Name = "TestName";
                this.dgvInterviewView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "TestID";
                col.ReadOnly = true;
                col.Name = "TestID";
                col.Visible = false;
                this.dgvInterviewView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Student Number";
                col.DataPropertyName = "StudentNumber";
                col.ReadOnly = true;
                col.Name = "StudentNumber";
                this.dgvInterviewView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "StudentID";
                col.ReadOnly = true;
                col.Name = "StudentID";
                col.Visible = false;
                this.dgvInterviewView.Columns.Add(col);

                // JudgeNumber is needed by bnUpdate_Click to fetch each interview answer and by
                // bnDelete_Click to scope the deletion.
                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Judge";
                col.DataPropertyName = "JudgeNumber";
                col.ReadOnly = true;
                col.Name = "JudgeNumber";
                this.dgvInterviewView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Name";
                col.DataPropertyName = "StudentName";
                col.ReadOnly = true;
                col.Name = "StudentName";
                this.dgvInterviewView.Columns.Add(col);


                int i = 1;

                // One editable column per question, named Question1 to QuestionN to match the
                // lookups in bnUpdate_Click.
                var int_NumberOfQuestions = businessLayer.GetTestByID(TestID).NumberOfQuestions;

                while (i <= int_NumberOfQuestions)

                {
                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "Question" + i.ToString();
                    col.Name = "Question" + i.ToString();
                    col.HeaderText = i.ToString();
                    col.Width = 35;
                    this.dgvInterviewView.Columns.Add(col);
                    i += 1;
                }

                // BUTTON COLUMNS
                DataGridViewButtonColumn colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Update";
                colbtn.Text = "Update";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvInterviewView.Columns.Add(colbtn);

                colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Delete";
                colbtn.Text = "Delete";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvInterviewView.Columns.Add(colbtn);
            }
        }

        /// <summary>
        /// Speech version of the same two layouts, built on the speech score and answer queries.
        /// </summary>
        public void dgvSpeechView_Databind(int TestID, int StudentID, int JudgeNumber, object sender)
        {
            BindingSource bs = new BindingSource();

            dgvSpeechView.Columns.Clear();

            DataGridView dg = sender as DataGridView;

            if (dg.Name == "dgvScores")
            {
                // The score list is already filtered by test, student and contest, so it is bound
                // as returned.
                bs.DataSource = businessLayer.GetSpeechScoresByTestandStudent(TestID, StudentID, clsVariables.intContestID);

                dgvSpeechView.AutoGenerateColumns = false;
                dgvSpeechView.DataSource = bs;

                DataGridViewTextBoxColumn colStudent = new DataGridViewTextBoxColumn();

                colStudent.HeaderText = "Student";
                colStudent.DataPropertyName = "StudentName";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentName";
                this.dgvSpeechView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Test";
                colStudent.DataPropertyName = "TestName";
                colStudent.ReadOnly = true;
                colStudent.Name = "TestName";
                this.dgvSpeechView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "StudentID";
                colStudent.Visible = false;
                colStudent.Name = "StudentID";
                this.dgvSpeechView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "TestID";
                colStudent.Visible = false;
                colStudent.Name = "TestID";
                this.dgvSpeechView.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Score";
                colStudent.DataPropertyName = "AvgScore";
                colStudent.ReadOnly = false;
                colStudent.Name = "Score";
                this.dgvSpeechView.Columns.Add(colStudent);

                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Update";
                btn.Text = "Update";
                btn.UseColumnTextForButtonValue = true;
                this.dgvSpeechView.Columns.Add(btn);

                btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Delete";
                btn.Text = "Delete";
                btn.UseColumnTextForButtonValue = true;
                this.dgvSpeechView.Columns.Add(btn);
            }
            else
            {
                // Narrows all speech answers in the contest to the given student, test and judge.
                bs.DataSource = businessLayer.GetAllSpeechAnswersByTestTypeID(clsVariables.intContestID)
                    .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID) & x.JudgeNumber.Equals(JudgeNumber)).ToList();
                dgvSpeechView.AutoGenerateColumns = false;
                dgvSpeechView.DataSource = bs;
                dgvSpeechView.Visible = true;
                dgvSpeechView.AllowUserToAddRows = false;
                dgvSpeechView.AllowUserToDeleteRows = false;

                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Test";
                col.DataPropertyName = "TestName";
                col.ReadOnly = true;
                col.Name = "TestName";
                this.dgvSpeechView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "TestID";
                col.ReadOnly = true;
                col.Name = "TestID";
                this.dgvSpeechView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Student Number";
                col.DataPropertyName = "StudentNumber";
                col.ReadOnly = true;
                col.Name = "StudentNumber";
                this.dgvSpeechView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "StudentID";
                col.ReadOnly = true;
                col.Name = "StudentID";
                col.Visible = false;
                this.dgvSpeechView.Columns.Add(col);

                // JudgeNumber is read by bnUpdate_Click and bnDelete_Click for speech rows, as in
                // the other judged layouts.
                col = new DataGridViewTextBoxColumn();
                col.HeaderText = "Judge";
                col.DataPropertyName = "JudgeNumber";
                col.ReadOnly = true;
                col.Name = "JudgeNumber";
                this.dgvSpeechView.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();

                col.HeaderText = "Name";
                col.DataPropertyName = "StudentName";
                col.ReadOnly = true;
                col.Name = "StudentName";
                this.dgvSpeechView.Columns.Add(col);


                int i = 1;

                // The question count of the test sets how many Question<n> columns are built.
                var int_NumberOfQuestions = businessLayer.GetTestByID(TestID).NumberOfQuestions;

                while (i <= int_NumberOfQuestions)

                {
                    col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = "Question" + i.ToString();
                    col.Name = "Question" + i.ToString();
                    col.HeaderText = i.ToString();
                    col.Width = 35;
                    this.dgvSpeechView.Columns.Add(col);
                    i += 1;
                }

                // BUTTON COLUMNS
                DataGridViewButtonColumn colbtn = new DataGridViewButtonColumn();
                // In this layout the first button column is headed "View".
                // dgvSpeechView_CellContentClick dispatches only "Update" and "Delete", so clicks
                // on this column reach its default case. Only the Delete column leads to a
                // handler.
                colbtn.HeaderText = "View";
                colbtn.Text = "View";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvSpeechView.Columns.Add(colbtn);

                colbtn = new DataGridViewButtonColumn();
                colbtn.HeaderText = "Delete";
                colbtn.Text = "Delete";
                colbtn.UseColumnTextForButtonValue = true;
                this.dgvSpeechView.Columns.Add(colbtn);
            }
        }

        /// <summary>
        /// Rebuilds the shared dgvViewTest grid. The test type is taken from the
        /// clsVariables.boolEditScore_* flags, not from the test, so those flags must be set before
        /// this is called.
        /// </summary>
        public void dgvViewTest_Databind(int TestID, int StudentID, object sender)
        {
            dgvViewTest.Columns.Clear();

            DataGridView dg = sender as DataGridView;

            BindingSource bs = new BindingSource();

            if (dg.Name == "dgvScores")
            {
                // The objective grid sits at the same position as dgvViewTest. Hiding all four
                // typed grids keeps only this summary visible in the "dgvScores" layout.
                dgvObjectiveView.Visible = false;
                dgvEssayView.Visible = false;
                dgvInterviewView.Visible = false;
                dgvSpeechView.Visible = false;
                dgvViewTest.Visible = true;

                DataGridViewTextBoxColumn colStudent = new DataGridViewTextBoxColumn();

                // The flags are checked in a fixed order: essay, then interview, then speech, then
                // objective. If more than one flag is set, the first match wins, and if none is
                // set, objective scores are used.
                if (clsVariables.boolEditScore_EssayView)
                {
                    bs.DataSource = businessLayer.GetEssayScoreByJudge(TestID, StudentID);
                }
                else if (clsVariables.boolEditScore_InterviewView)
                {
                    bs.DataSource = businessLayer.GetInterviewScoreByJudge(TestID, StudentID);
                }
                else if (clsVariables.boolEditScore_SpeechView)
                {
                    bs.DataSource = businessLayer.GetSpeechScoreByJudge(TestID, StudentID);
                }
                else
                {
                    bs.DataSource = businessLayer.GetObjectiveScoresByTestandStudent(TestID, StudentID);
                }

                dgvViewTest.AutoGenerateColumns = false;
                dgvViewTest.DataSource = bs;

                dgvViewTest.AllowUserToAddRows = false;
                dgvViewTest.AllowUserToDeleteRows = false;

                colStudent.HeaderText = "Student";
                colStudent.DataPropertyName = "StudentName";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentName";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "StudentID";
                colStudent.Visible = false;
                colStudent.Name = "StudentID";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Test";
                colStudent.DataPropertyName = "TestName";
                colStudent.ReadOnly = true;
                colStudent.Name = "TestName";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "TestID";
                colStudent.Visible = false;
                colStudent.Name = "TestID";
                this.dgvViewTest.Columns.Add(colStudent);

                // Objective scores have no judge, so the JudgeNumber column is added only when the
                // objective flag is off. bnDelete_Click checks whether this column exists and
                // passes 0 when it does not.
                if (!clsVariables.boolEditScore_ObjectiveView)
                {
                    colStudent = new DataGridViewTextBoxColumn();
                    colStudent.HeaderText = "JudgeNumber";
                    colStudent.DataPropertyName = "JudgeNumber";
                    colStudent.ReadOnly = true;
                    colStudent.Name = "JudgeNumber";
                    this.dgvViewTest.Columns.Add(colStudent);
                }

                // The editable score cell is named "Score". This is the name bnUpdate_Click reads
                // for non-objective grids.
                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Score";
                colStudent.DataPropertyName = "Score";
                colStudent.ReadOnly = false;
                colStudent.Name = "Score";
                this.dgvViewTest.Columns.Add(colStudent);

                // Update and Delete clicks on these columns are routed by
                // dgvViewScores_CellContentClick using these header texts.
                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Update";
                btn.Text = "Update";
                btn.UseColumnTextForButtonValue = true;
                this.dgvViewTest.Columns.Add(btn);

                btn = new DataGridViewButtonColumn();
                btn.HeaderText = "Delete";
                btn.Text = "Delete";
                btn.UseColumnTextForButtonValue = true;
                this.dgvViewTest.Columns.Add(btn);
            }
            else

            {
                // The answer path checks the flags in a different order from the score path:
                // speech, then interview, then essay, then objective. With more than one flag set,
                // the two layouts can pick different test types.
                if (clsVariables.boolEditScore_SpeechView)
                {
                    bs.DataSource = businessLayer.GetAllSpeechAnswersByTestTypeID(clsVariables.intContestID)
                        .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID)).ToList();
                }
                else
                if (clsVariables.boolEditScore_InterviewView)
                {
                    bs.DataSource = businessLayer.GetAllInterviewAnswersByTestTypeID(clsVariables.intContestID)
                        .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID)).ToList();
                }
                else
                if (clsVariables.boolEditScore_EssayView)
                {
                    bs.DataSource = businessLayer.GetAllEssayAnswersByTestTypeID(clsVariables.intContestID)
                        .Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID)).ToList();
                }
                else
                {
                    bs.DataSource = businessLayer.GetAllAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals(StudentID) & x.TestID.Equals(TestID)).ToList();
                }

                // The same leading columns as the typed answer layouts: test, hidden TestID,
                // student number, hidden StudentID and student name.
                DataGridViewTextBoxColumn colStudent = new DataGridViewTextBoxColumn();

                colStudent.HeaderText = "Test";
                colStudent.DataPropertyName = "TestName";
                colStudent.ReadOnly = true;
                colStudent.Name = "TestName";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "TestID";
                colStudent.Visible = false;
                colStudent.Name = "TestID";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.HeaderText = "Student Number";
                colStudent.DataPropertyName = "StudentNumber";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentNumber";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();
                colStudent.DataPropertyName = "StudentID";
                colStudent.Visible = false;
                colStudent.Name = "StudentID";
                this.dgvViewTest.Columns.Add(colStudent);

                colStudent = new DataGridViewTextBoxColumn();

                colStudent.HeaderText = "Name";
                colStudent.DataPropertyName = "StudentName";
                colStudent.ReadOnly = true;
                colStudent.Name = "StudentName";
                this.dgvViewTest.Columns.Add(colStudent);


                int intKey = 1;

                // One narrow column is added for each question of the test, bound to Question1
                // through QuestionN.
                var intNumberOfQuestions = businessLayer.GetTestByID(TestID).NumberOfQuestions;

                while (intKey <= intNumberOfQuestions)

                {
                    colStudent = new DataGridViewTextBoxColumn();
                    colStudent.DataPropertyName = "Question" + intKey.ToString();
                    // Every question column in this grid gets the same Name, "Question". Only its
                    // binding and header carry the question number.
                    colStudent.Name = "Question";
                    colStudent.HeaderText = intKey.ToString();
                    colStudent.Width = 35;
                    this.dgvViewTest.Columns.Add(colStudent);
                    intKey += 1;
                }

                // BUTTON COLUMNS
                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                // This layout gets only a "View" button column. dgvViewScores_CellContentClick
                // reaches neither Update nor Delete from it.
                btn.HeaderText = "View";
                btn.Text = "View";
                btn.UseColumnTextForButtonValue = true;
                this.dgvViewTest.Columns.Add(btn);
            }
        }

        /// <summary>
        /// Saves the current row of the grid passed in. A grid whose Tag is "Scores" writes score
        /// overrides. Any other grid writes the row's per-question answers back. The row's cells
        /// are found by column name, so the Databind methods must have built the matching columns.
        /// </summary>
        private void bnUpdate_Click(object sender)
        {
            DataGridView dg = sender as DataGridView;

            // The edit applies to the grid's current row, which is the row holding the clicked
            // button.
            DataGridViewRow dgr = dg.CurrentRow;

            // Tag selects score overriding versus answer editing, independently of the Name checks
            // used by the Databind methods.
            if (dg.Tag == "Scores")
            {
                DialogResult result = MessageBox.Show("Are you sure you want to update this test score?", "", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // Non-objective score grids have one Score cell per row, so they produce at
                    // most one override. The objective grid has one column per test and is handled
                    // in the loop below.
                    if (dg.Name != "dgvObjectiveView")
                    {
                        // Looks up an existing override for this test and student. Whether it
                        // exists decides between creating a new record and updating the existing
                        // one.
                        var stuTestOverride = businessLayer.GetTestOverrideByTestIDandStudentID(Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["TestID"].Value)), Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["StudentID"].Value)));

                        // No override yet, so a new active record is built from the row's TestID,
                        // StudentID and Score cells and stamped with the current user.
                        if (stuTestOverride == null)
                        {
                            tblStudentTestOverride _override = new tblStudentTestOverride();
                            _override.Active = true;
                            _override.TestID = Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["TestID"].Value));
                            _override.StudentID = Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["StudentID"].Value));
                            decimal sc;
                            sc = 0;
                            // An empty score cell is saved as 0 instead of being converted. For
                            // example, a blank Score produces an override with Score 0, while
                            // "7.5" produces 7.5.
                            if (fnc.strConvertNullToString(dgr.Cells["Score"].Value) == "")
                            {
                                sc = 0;
                            }
                            else
                            {
                                sc = Convert.ToDecimal(fnc.strConvertNullToString(dgr.Cells["Score"].Value));
                            }
                            _override.Score = sc;
                            _override.CreatedDate = DateTime.Now;
                            _override.ModifiedBy = clsVariables.strUsername;
                            _override.ModifiedDate = DateTime.Now;
                            // The entity is marked Created before AddtblStudentTestOverride
                            // receives it.
                            _override.EntityState = EntityState.Created;
                            businessLayer.AddtblStudentTestOverride(_override);
                        }
                        else
                        {
                            // The existing override is fetched again by the same keys. Its test,
                            // student and score are then overwritten with the row's values, and it
                            // is marked Updated for UpdatetblStudentTestOverride.
                            var _override = businessLayer.GetTestOverrideByTestIDandStudentID(Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["TestID"].Value)), Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["StudentID"].Value)));
                            _override.TestID = Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["TestID"].Value));
                            _override.StudentID = Convert.ToInt32(fnc.strConvertNullToString(dgr.Cells["StudentID"].Value));
                            _override.Score = Convert.ToDecimal(fnc.strConvertNullToString(dgr.Cells["Score"].Value));
                            _override.ModifiedBy = clsVariables.strUsername;
                            _override.ModifiedDate = DateTime.Now;
                            _override.EntityState = EntityState.Updated;
                            businessLayer.UpdatetblStudentTestOverride(_override);
                        }
                    }
                    else
                    {
                        //get objective overrides from current row. compare against columns where name=test*
                        //update any that have score changes. else don't touch it.
                        foreach (DataGridViewColumn dr in dgvObjectiveView.Columns)
                        {
                            // The student is the same for every column. It comes from the hidden
                            // StudentID cell of the current row.
                            var temp = Convert.ToInt32(dgr.Cells["StudentID"].Value);
                            // Visits only the per-test columns named Test<id>, skipping TestID, so
                            // each objective test in the row is checked on its own.
                            if (dr.Name.StartsWith("Test") & dr.Name != "TestID")
                            {
                                // Recovers the test ID from the column name. For example, "Test42"
                                // becomes "42" and then 42.
                                Int32 colTestID = Convert.ToInt32(dr.Name.Replace("Test", ""));
                                decimal colScore;
                                colScore = 0.0M;
                                decimal colHiddenScore;
                                colHiddenScore = 0.0M;
                                // A blank score cell counts as 0 so that it can be compared with
                                // the snapshot.
                                if (fnc.strConvertNullToString(dgr.Cells[dr.Name].Value) == "")
                                {
                                    colScore = 0.0M;
                                }
                                else {
                                    colScore = Convert.ToDecimal(fnc.strConvertNullToString(dgr.Cells[dr.Name].Value));
                                }

                                // Reads the original value saved in the HiddenTest<id> header by
                                // ObjectiveMirrorValues_Databind. A blank snapshot also counts as
                                // 0, so a blank cell over a blank snapshot writes nothing.
                                if (fnc.strConvertNullToString(dgvObjectiveView.Columns["Hidden" + dr.Name].HeaderText) == "")
                                {
                                    colHiddenScore = 0.0M;
                                } else
                                {                                    
                                    colHiddenScore = Convert.ToDecimal(dgvObjectiveView.Columns["Hidden" + dr.Name].HeaderText);
                                }

                                // Only edited scores are written. If the snapshot was 85 and the
                                // cell now holds 90, an override with 90 is saved. If the cell
                                // still holds 85, that test is left untouched.
                                if (colScore != colHiddenScore)
                                {
                                    // Whether an override already exists for this test and student
                                    // decides between creating and updating, as in the
                                    // single-score path above.
                                    var oneScoreOverride = businessLayer.GetTestOverrideByTestIDandStudentID(Convert.ToInt32(fnc.strConvertNullToString(colTestID)), Convert.ToInt32(fnc.strConvertNullToString(temp)));
                                    if (oneScoreOverride == null)
                                    {
                                        tblStudentTestOverride _override = new tblStudentTestOverride();
                                        _override.Active = true;
                                        _override.TestID = Convert.ToInt32(fnc.strConvertNullToString(colTestID));
                                        _override.StudentID = Convert.ToInt32(fnc.strConvertNullToString(temp));
                                        _override.Score = colScore;
                                        _override.CreatedDate = DateTime.Now;
                                        _override.ModifiedBy = clsVariables.strUsername;
                                        _override.ModifiedDate = DateTime.Now;
                                        _override.EntityState = EntityState.Created;
                                        businessLayer.AddtblStudentTestOverride(_override);
                                    }
                                    else
                                    {
                                        // Refetches the override by test and student, then
                                        // overwrites its score with the edited value and marks it
                                        // Updated.
                                        var _override = businessLayer.GetTestOverrideByTestIDandStudentID(colTestID, temp);
                                        _override.TestID = colTestID;
                                        _override.StudentID = temp;
                                        _override.Score = colScore;
                                        _override.ModifiedBy = clsVariables.strUsername;
                                        _override.ModifiedDate = DateTime.Now;
                                        _override.EntityState = EntityState.Updated;
                                        businessLayer.UpdatetblStudentTestOverride(_override);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Answer path: walks question numbers from 1 to the test's question count and
                // saves each Question<n> cell into the matching stored answer.
                int intKey = 1;

                // The question count is read through GetTestQuestionNumbers, using the TestID from
                // the row's hidden cell.
                var intNumberOfQuestions = businessLayer.GetTestQuestionNumbers(Convert.ToInt32(dgr.Cells["TestID"].Value)).NumberOfQuestions;

                // The test type name decides which answer table is updated. It is resolved from
                // the test's TestTypeID and compared in lower case below.
                var strTestType = businessLayer.GetTestTypeByID(businessLayer.GetTestByID(Convert.ToInt32(dgr.Cells["TestID"].Value)).TestTypeID).Name;

                while (intKey <= intNumberOfQuestions)
                {
                    // Objective answers are keyed by student, test and question only. The judged
                    // types below also need the row's JudgeNumber cell.
                    if (strTestType.ToLower() == "objective")
                    {
                        var _tblAnswer = businessLayer.GetByStudentandTestandQuestion(Convert.ToInt32(dgr.Cells["StudentID"].Value), Convert.ToInt32(dgr.Cells["TestID"].Value), intKey);
                        // The cell text replaces the stored answer, and the record is stamped with
                        // the current user and time and marked Updated.
                        _tblAnswer.Answer = fnc.strConvertNullToString(dgr.Cells["Question" + intKey.ToString()].Value);
                        _tblAnswer.ModifiedBy = clsVariables.strUsername;
                        _tblAnswer.ModifiedDate = DateTime.Now;
                        _tblAnswer.EntityState = EntityState.Updated;
                        businessLayer.UpdateAnswer(_tblAnswer);
                    }
                    else if (strTestType.ToLower() == "essay" || strTestType.ToLower() == "essay new")
                    {
                        // "essay" and "essay new" share the essay answer table. Each answer is
                        // fetched by student, test, judge and question number.
                        var _tblAnswer = businessLayer.GetAnsEssayByStudentandTestandQuestionandJudge(Convert.ToInt32(dgr.Cells["StudentID"].Value), Convert.ToInt32(dgr.Cells["TestID"].Value), Convert.ToInt32(dgr.Cells["JudgeNumber"].Value), intKey);
                        _tblAnswer.Answer = fnc.strConvertNullToString(dgr.Cells["Question" + intKey.ToString()].Value);
                        _tblAnswer.ModifiedBy = clsVariables.strUsername;
                        _tblAnswer.ModifiedDate = DateTime.Now;
                        _tblAnswer.EntityState = EntityState.Updated;
                        businessLayer.UpdateAnswerEssay(_tblAnswer);
                    }
                    else if (strTestType.ToLower() == "speech")
                    {
                        // Speech answers are fetched by student, test, judge and question, and are
                        // saved with the edited cell text.
                        var _tblAnswer = businessLayer.GetAnsSpeechByStudentandTestandQuestionandJudge(Convert.ToInt32(dgr.Cells["StudentID"].Value), Convert.ToInt32(dgr.Cells["TestID"].Value), Convert.ToInt32(dgr.Cells["JudgeNumber"].Value), intKey);
                        _tblAnswer.Answer = fnc.strConvertNullToString(dgr.Cells["Question" + intKey.ToString()].Value);
                        _tblAnswer.ModifiedBy = clsVariables.strUsername;
                        _tblAnswer.ModifiedDate = DateTime.Now;
                        _tblAnswer.EntityState = EntityState.Updated;
                        businessLayer.UpdateAnswerSpeech(_tblAnswer);
                    }
                    else if (strTestType.ToLower() == "interview")
                    {
                        // Interview answers follow the same pattern, keyed by student, test, judge
                        // and question.
                        var _tblAnswer = businessLayer.GetAnsInterviewByStudentandTestandQuestionandJudge(Convert.ToInt32(dgr.Cells["StudentID"].Value), Convert.ToInt32(dgr.Cells["TestID"].Value), Convert.ToInt32(dgr.Cells["JudgeNumber"].Value), intKey);
                        _tblAnswer.Answer = fnc.strConvertNullToString(dgr.Cells["Question" + intKey.ToString()].Value);
                        _tblAnswer.ModifiedBy = clsVariables.strUsername;
                        _tblAnswer.ModifiedDate = DateTime.Now;
                        _tblAnswer.EntityState = EntityState.Updated;
                        businessLayer.UpdateAnswerInterview(_tblAnswer);
                    }

                    // A type name that matches none of the four branches changes nothing for that
                    // question, and the loop still runs to the end.
                    intKey += 1;
                }
            }
            // Runs after whichever branch above was taken.
            MessageBox.Show("Your score has been updated");
        }

        /// <summary>
        /// Deletes after an OK/Cancel prompt. It uses the current row's hidden StudentID and TestID
        /// cells, and the JudgeNumber column when the grid has one.
        /// </summary>
        private void bnDelete_Click(object sender)
        {
            string strMessage = "Are you sure you want to delete this test";

            DataGridView dg = sender as DataGridView;

            DataGridViewRow dgr = dg.CurrentRow;

            // Only OK continues. Cancel or closing the box leaves the data unchanged and shows no
            // message.
            DialogResult result = MessageBox.Show(strMessage, "", MessageBoxButtons.OKCancel);

            if (result == DialogResult.OK)
            {
                // This removes every answer for this student, test and judge at once, using the
                // row's hidden StudentID and TestID cells and its JudgeNumber cell; objective rows
                // have no judge and pass 0.
                businessLayer.CleanStudentTestAnswers(Convert.ToInt32(dgr.Cells["StudentID"].Value), Convert.ToInt32(dgr.Cells["TestID"].Value), Convert.ToInt32(dg.Columns.Contains("JudgeNumber") ? dgr.Cells["JudgeNumber"].Value : 0));
                // Shown only after CleanStudentTestAnswers has returned.
                MessageBox.Show("Your test has been deleted. ");
            }
        }
        #endregion

        #region "event-handlers"
        /// <summary>
        /// Wired to dgvViewTest. It chooses the action from the header text of the clicked column,
        /// so header texts act as the command names.
        /// </summary>
        private void dgvViewScores_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = sender as DataGridView;

            // Clicks on ordinary text columns give their header, such as "Score" or "Student",
            // which falls through to the default case.
            var ster = dgvViewTest.Columns[e.ColumnIndex].HeaderText;
            switch (ster)
            {
                // "Update" passes the grid itself to bnUpdate_Click, which reads its Tag, Name and
                // current row.
                case "Update":
                    bnUpdate_Click(dg);
                    // Perform Edit Button Functions
                    break;
                case "Delete":
                    bnDelete_Click(dg);
                    // Perform Delete Button Functions
                    break;

                // Any header other than "Update" or "Delete", including "View", does nothing.
                default:
                    break;
            }
        }
        #endregion

        #region "c & C"
        /// <summary>
        /// Loads the contest's tests into the hidden selector grid. dgvObjectiveView_Databind reads
        /// it by cell position, so this must run first and the column order must not change.
        /// </summary>
        public void dgvTestSelector_Databind()
        {
            BindingSource bs = new BindingSource();

            bs.DataSource = businessLayer.GetTestSelectorByContestID(clsVariables.intContestID);

            dgvTestSelector.AutoGenerateColumns = false;
            dgvTestSelector.DataSource = bs;
            // The selector only holds data for other methods and is never shown.
            dgvTestSelector.Visible = false;

            // Column 0 is TestTypeID, read as Cells[0] to check whether a test is objective.
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "TestTypeID";
            col.Name = "TestTypeID";
            this.dgvTestSelector.Columns.Add(col);

            // Column 1 is bound to the test's Name but named TestName, and is read as Cells[1] for
            // the score column header.
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Name";
            col.Name = "TestName";
            this.dgvTestSelector.Columns.Add(col);

            // Column 2 is TestID, read as Cells[2] to build each "Test<id>" column name.
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "TestID";
            col.Name = "TestID";
            this.dgvTestSelector.Columns.Add(col);
        }

        /// <summary>
        /// Routes Update and Delete clicks in the objective grid by header text. Passing the sender
        /// lets bnUpdate_Click take the objective branch, which loops over each test column.
        /// </summary>
        private void dgvObjectiveView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = sender as DataGridView;

            var ster = dgvObjectiveView.Columns[e.ColumnIndex].HeaderText;
            switch (ster)
            {
                case "Update":
                    bnUpdate_Click(dg);
                    // Perform Edit Button Functions
                    break;
                case "Delete":
                    bnDelete_Click(dg);
                    // Perform Delete Button Functions
                    break;

                default:
                    break;
            }
        }

        private void dgvEssayView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the essay grid field directly instead of the sender. Both refer to the same
            // grid because this handler is wired only to dgvEssayView.
            DataGridView dg = dgvEssayView;

            var ster = dgvEssayView.Columns[e.ColumnIndex].HeaderText;
            switch (ster)
            {
                case "Update":
                    bnUpdate_Click(dg);
                    // Perform Edit Button Functions
                    break;
                case "Delete":
                    bnDelete_Click(dg);
                    // Perform Delete Button Functions
                    break;

                default:
                    break;
            }
        }

        private void dgvSpeechView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Speech clicks are routed by header text, so the "View" column of the answer layout
            // reaches only the default case.
            DataGridView dg = dgvSpeechView;

            var ster = dgvSpeechView.Columns[e.ColumnIndex].HeaderText;
            switch (ster)
            {
                case "Update":
                    bnUpdate_Click(dg);
                    // Perform Edit Button Functions
                    break;
                case "Delete":
                    bnDelete_Click(dg);
                    // Perform Delete Button Functions
                    break;

                default:
                    break;
            }
        }

        private void dgvInterviewView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Interview clicks are routed the same way, with the interview grid passed on to the
            // shared button handlers.
            DataGridView dg = dgvInterviewView;

            var ster = dgvInterviewView.Columns[e.ColumnIndex].HeaderText;
            switch (ster)
            {
                case "Update":
                    bnUpdate_Click(dg);
                    // Perform Edit Button Functions
                    break;
                case "Delete":
                    bnDelete_Click(dg);
                    // Perform Delete Button Functions
                    break;

                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The "Done" button closes the form. Nothing is saved here, since Update and Delete save
        /// through their own handlers.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
