/*
 * Lets the user browse one contest's answers and scores on two tabs, filtered by a test combo box
 * and a student combo box, and opens a frmViewScores dialog for any row whose View button is
 * clicked. Load fills a hidden test-selector grid, binds both combo boxes and builds the Answers
 * and Scores grids; after that, every change in either combo box rebuilds both grids by clearing
 * their columns and adding them again for the new data. A selected index of -1 in either combo box
 * stands for all tests or all students, and each Databind method branches on that and on the
 * lower-cased test type name it gets from the business layer. With no test selected, four per-type
 * answer grids stand in for the single answers grid, and dgvAnswers_Databind and GridShowNoShow
 * decide which of them are visible. Every method works through the business layer created in the
 * constructor and scopes its queries by clsVariables.intContestID.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using System.Data;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;


namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmEditScoresandAnswers : Form
    {
        /// <summary>
        /// Every data call in the form goes through this one instance. The constructor creates it
        /// and FormClosing sets it to null, so any handler that ran after closing would find it
        /// null.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsLogging cls;
        /// <summary>
        /// Used only in the View handlers, to turn grid cell values into strings before
        /// Convert.ToInt32 reads the student, test and judge numbers.
        /// </summary>
        private clsFunctions fnc;

        /// <summary>
        /// Creates the shared helpers before InitializeComponent wires up the designer event
        /// handlers that use them.
        /// </summary>
        public frmEditScoresandAnswers()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        private void frmEditRawScores_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs first because dgvScores_Databind reads dgvTestSelector's rows by index
                // whenever no test is selected. If the selector grid were still empty at that
                // point, the per-test score columns would not be built.
                TestSelector_Databind();
                // Binding the tests and selecting index 0 can raise cmbTests_SelectedIndexChanged,
                // which rebuilds both grids. At that moment cmbStudent has no data source yet, so
                // its SelectedIndex reads -1 and the grids show all students.
                cmbTests_Databind();
                cmbStudent_Databind();

                // Rebuilds both grids again once both combo boxes are bound, so the grids match
                // the current test and student whether or not the binding events above already
                // fired.
                dgvAnswers_Databind();
                dgvScores_Databind();

                // The form must be maximized before Resize_Everything runs, because that method
                // sizes the controls from this.Height and this.Width and so needs the final window
                // size.
                this.WindowState = FormWindowState.Maximized;
                Resize_Everything();
            } //try
            catch (Exception Ex)
            {
                // Only the stack trace goes to the log; the user just sees a generic message. Any
                // exception thrown by the Databind calls above, which have no catch of their own,
                // ends up here.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading Edit Raw Scores page.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the Edit Raw Scores page.  Contact support.", "Error Loading Edit Raw Scores Page", MessageBoxButtons.OK);
            } //catch
        } //frmEditRawScores_Load

        /// <summary>
        /// Stretches the tab control, its pages and the large grids to fit the maximized form, then
        /// enlarges and stacks the four per-type answer grids on the Answers tab. It is called only
        /// from Load, so the fixed height added below is applied once.
        /// </summary>
        private void Resize_Everything()
        {
            try
            {
                // The tab control keeps a 100-pixel margin on each dimension. For a form 1000 by
                // 800 it becomes 900 by 700, and both tab pages, dgvAnswers and dgvScores are then
                // set to that same size.
                tbcAnswerScores.Height = this.Height - 100;
                tbcAnswerScores.Width = this.Width - 100;

                tabAnswers.Width = tbcAnswerScores.Width;
                tabAnswers.Height = tbcAnswerScores.Height;

                tabScores.Width = tbcAnswerScores.Width;
                tabScores.Height = tbcAnswerScores.Height;

                dgvAnswers.Height = tabAnswers.Height;
                dgvAnswers.Width = tabAnswers.Width;

                dgvScores.Height = tabScores.Height;
                dgvScores.Width = tabScores.Width;

                // Only the width of the per-type grids follows the tab page. Their heights keep
                // the designer values plus the increment below, because the four grids share the
                // page.
                dgvAnswersObjective.Width = tabAnswers.Width;
                dgvAnswersEssay.Width = tabAnswers.Width;
                dgvAnswersInterview.Width = tabAnswers.Width;
                dgvAnswersSpeech.Width = tabAnswers.Width;

                // Each per-type grid grows by 75 pixels over its designer height: objective 105 to
                // 180, essay 108 to 183, interview 111 to 186 and speech 112 to 187.
                var tableHeight = 75;
                dgvAnswersObjective.Height = dgvAnswersObjective.Height + tableHeight;
                dgvAnswersEssay.Height = dgvAnswersEssay.Height + tableHeight;
                dgvAnswersInterview.Height = dgvAnswersInterview.Height + tableHeight;
                dgvAnswersSpeech.Height = dgvAnswersSpeech.Height + tableHeight;

                // The labels are children of the form and the grids are children of tabAnswers, so
                // these points are measured from different origins. With the heights above, the
                // essay grid spans y 218 to 401, interview 440 to 626 and speech 660 to 847. The
                // objective grid keeps its designer position at y 6 and reaches y 186.
                lblEssay.Location = new Point(5, 175);
                dgvAnswersEssay.Location = new Point(5, 218);
                lblInterview.Location = new Point(5, 400);
                dgvAnswersInterview.Location = new Point(5, 440);
                lblSpeech.Location = new Point(5, 610);
                dgvAnswersSpeech.Location = new Point(5, 660);
            }//try
            catch (Exception Ex)
            {
                // A failure here is logged and reported, but Load carries on, so the form still
                // opens with the designer layout.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading student page.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.", "Error Loading student Page", MessageBoxButtons.OK);
            } //catch
        }

        //release references when the form closes
        private void frmEditRawScores_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Drops the form's references on closing. Nothing else is disposed here, and the
                // logging calls in this file use the static clsLogging.WriteLog, not this
                // instance.
                cls = null;
                businessLayer = null;
                fnc = null;
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the Edit Raw Scores page.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error disposing the Raw Scores page. Contact support.", "Error disposing Edit Raw Scores Page", MessageBoxButtons.OK);
            } //catch
        } //frmEditRawScores_FormClosing

        private void cmbStudent_Databind()
        {
            try
            {
                // Loads every student in the current contest. The same list backs the combo box,
                // and each selected StudentID filters the grids in memory.
                var students = businessLayer.GetAllStudentsByContest(clsVariables.intContestID);
                BindingSource bindSource = new BindingSource();
                // Sorts by "First Last", so two students with the same first name are ordered by
                // last name, while the list still shows only the first name, as set by
                // DisplayMember.
                bindSource.DataSource = students.OrderBy(x => x.FirstName + " " + x.LastName).ToList();

                // ValueMember is set before DataSource so that any SelectedIndexChanged raised
                // while binding already sees SelectedValue as the integer StudentID. The grid code
                // casts it with (int), and the cast would fail if SelectedValue were the whole
                // student object.
                cmbStudent.ValueMember = "StudentID";
                cmbStudent.DisplayMember = "FirstName";
                cmbStudent.DataSource = bindSource;
                // Index -1 is the "all students" state that every Databind method checks. The text
                // "All" is only what the box displays; it is not an item in the list.
                cmbStudent.SelectedIndex = -1;
                cmbStudent.Text = "All";
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading grid view.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the grid view.  Contact support.", "Error Loading Grid View", MessageBoxButtons.OK);
            } //catch
        } //cmbStudent_Databind.

        private void cmbTests_Databind()
        {
            try
            {
                // Tests are ordered by TestNumber, and that order is the one shown in the
                // drop-down.
                var tests = businessLayer.GetTestByContestID(clsVariables.intContestID);
                BindingSource bindSource = new BindingSource();
                bindSource.DataSource = tests.OrderBy(x => x.TestNumber).ToList();

                // As with the student box, ValueMember is set before DataSource so that
                // SelectedValue is the TestID when the first selection event fires.
                cmbTests.ValueMember = "TestID";
                cmbTests.DisplayMember = "Name";
                cmbTests.DataSource = bindSource;
                // Picks the first test, so the form opens showing a single test rather than the
                // all-tests view. If the contest has no tests, setting index 0 on an empty list
                // throws, and the catch below reports it.
                cmbTests.SelectedIndex = 0;
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the Test Combo Box.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the test list.  Contact support.", "Error Loading test list", MessageBoxButtons.OK);
            } //catch
        } //cmbTest_Databind

        /*** Objective ***/
        private void dgvAnswersObjective_Databind() //Objective
        {
            // Rebuilds the objective answer grid used in the all-tests view, for all students or
            // for the selected one. The speech, interview and essay versions below follow the same
            // steps with their own queries and type ID.
            try
            {
                dgvAnswersObjective.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvAnswersObjective.Columns.Clear();

                BindingSource bindSource = new BindingSource();

                // SelectedIndex -1 binds every row returned for the contest. Otherwise the full
                // list is still fetched, and only the selected student's rows are kept.
                if (cmbStudent.SelectedIndex == -1)
                {
                    bindSource.DataSource = businessLayer.GetAllAnswersByTestTypeID(clsVariables.intContestID);
                }//if
                else if (Convert.ToInt32(cmbStudent.SelectedIndex) != -1)
                {
                    // SelectedValue is unboxed with (int), which relies on ValueMember being
                    // StudentID. Rows are matched by StudentID equality, so a student with no rows
                    // leaves the grid empty but keeps its columns.
                    var student = businessLayer.GetAllAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                    bindSource.DataSource = student;
                }//else if
                 

                // With AutoGenerateColumns off, only the columns added below are shown. Each one
                // picks its value from the bound row property named in DataPropertyName.
                dgvAnswersObjective.AutoGenerateColumns = false;
                dgvAnswersObjective.DataSource = bindSource; //bind source to dgv
                dgvAnswersObjective.ReadOnly = true;
                dgvAnswersObjective.Visible = true;
                dgvAnswersObjective.AllowUserToAddRows = false;
                dgvAnswersObjective.AllowUserToDeleteRows = false;

                //add test name
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Test";
                dataGridViewColumn.DataPropertyName = "TestName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestName";
                dgvAnswersObjective.Columns.Add(dataGridViewColumn);

                // In this grid the TestID column is left visible, while the other three per-type
                // grids hide theirs. bnAnswersView_Click and Add_Label read it by the name
                // "TestID" to find the test behind the clicked row.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestID";
                dgvAnswersObjective.Columns.Add(dataGridViewColumn);

                //add student number
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvAnswersObjective.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvAnswersObjective.Columns.Add(dataGridViewColumn);

                // StudentID is hidden but must be present under this exact name, because the View
                // handlers and Add_Label look the cell up by name.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentID";
                dataGridViewColumn.Visible = false;
                dgvAnswersObjective.Columns.Add(dataGridViewColumn);

                //add question columns 1 - x based on number of questions for specified test
                var numQuestions = businessLayer.GetTestByContestID(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(6)).Max(w => w.NumberOfQuestions);
                for (var i = 1; i <= numQuestions; i++)
                {
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "Question" + i;
                    // All question columns share the Name "Question", so a lookup by that name
                    // reaches only the first one. Their headers are the numbers 1, 2, 3 and so on,
                    // which never match the "View" case in the click handlers.
                    dataGridViewColumn.Name = "Question";
                    dataGridViewColumn.HeaderText = i.ToString();
                    dataGridViewColumn.Width = 35;
                    dgvAnswersObjective.Columns.Add(dataGridViewColumn);
                }//for

                //add view button
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                // The button column has no Name. The CellContentClick handlers recognise it only
                // by its header text "View", so that text must stay unchanged.
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvAnswersObjective.Columns.Add(dgvbHistory);
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer objective.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the answer objective.  Contact support.", "Error Loading Answer Objective", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersObjective_Databind
        


        /*** Speech ***/
        private void dgvAnswersSpeech_Databind()
        {
            // Rebuilds the speech answer grid in the same way as the objective grid. Unlike that
            // grid, it hides TestID and adds a JudgeNumber column, which bnAnswersView_Click needs
            // for speech rows.
            try
            {
                dgvAnswersSpeech.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvAnswersSpeech.Columns.Clear();

                BindingSource bindSource = new BindingSource();

                if (cmbStudent.SelectedIndex == -1)
                {
                    bindSource.DataSource = businessLayer.GetAllSpeechAnswersByTestTypeID(clsVariables.intContestID);
                }//if
                else if (cmbStudent.SelectedIndex != -1)
                {
                    // Filters the full speech answer list in memory to the selected student's
                    // rows. Each remaining row is one student and judge pair, identified by the
                    // JudgeNumber column below.
                    var student = businessLayer.GetAllSpeechAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                    bindSource.DataSource = student;
                }//else if


                dgvAnswersSpeech.AutoGenerateColumns = false;
                dgvAnswersSpeech.DataSource = bindSource; //bind source to dgv
                dgvAnswersSpeech.ReadOnly = true;
                dgvAnswersSpeech.Visible = true;
                dgvAnswersSpeech.AllowUserToAddRows = false;
                dgvAnswersSpeech.AllowUserToDeleteRows = false;

                //add test name
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Test";
                dataGridViewColumn.DataPropertyName = "TestName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestName";
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                //add student number
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentID";
                dataGridViewColumn.Visible = false;
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                // TestID is hidden here but still read by name in bnAnswersView_Click to work out
                // the test type of the clicked row.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestID";
                dataGridViewColumn.Visible = false;
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                // JudgeNumber stays visible so that rows from different judges for the same
                // student can be told apart. Its value is passed on to the view dialog.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "JudgeNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "JudgeNumber";
                dgvAnswersSpeech.Columns.Add(dataGridViewColumn);

                //add question columns 1 - x based on number of questions for specified test
                var numQuestions = businessLayer.GetTestByContestID(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(7)).Max(w => w.NumberOfQuestions);
                for (var i = 1; i <= numQuestions; i++)
                {
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "Question" + i;
                    dataGridViewColumn.Name = "Question";
                    dataGridViewColumn.HeaderText = i.ToString();
                    dataGridViewColumn.Width = 35;
                    dgvAnswersSpeech.Columns.Add(dataGridViewColumn);
                }//for

                //add view button
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvAnswersSpeech.Columns.Add(dgvbHistory);
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer speech.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading answer speech.  Contact support.", "Error Loading Answer Speech", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersSpeech_Databind()


        /*** Interview ***/
        private void dgvAnswersInterview_Databind()
        {
            // Rebuilds the interview answer grid with the same column layout as the speech grid,
            // including the hidden StudentID and TestID columns and the visible JudgeNumber
            // column.
            try
            {
                dgvAnswersInterview.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvAnswersInterview.Columns.Clear();

                BindingSource bindSource = new BindingSource();

                if (cmbStudent.SelectedIndex == -1)
                {
                    bindSource.DataSource = businessLayer.GetAllInterviewAnswersByTestTypeID(clsVariables.intContestID);
                }//if
                else if (cmbStudent.SelectedIndex != -1)
                {
                    // Keeps only the selected student's interview rows, compared by StudentID, out
                    // of the full list for the contest.
                    var student = businessLayer.GetAllInterviewAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                    bindSource.DataSource = student;
                }//else if


                dgvAnswersInterview.AutoGenerateColumns = false;
                dgvAnswersInterview.DataSource = bindSource; //bind source to dgv
                dgvAnswersInterview.ReadOnly = true;
                dgvAnswersInterview.Visible = true;
                dgvAnswersInterview.AllowUserToAddRows = false;
                dgvAnswersInterview.AllowUserToDeleteRows = false;

                //add test name
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Test";
                dataGridViewColumn.DataPropertyName = "TestName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestName";
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                //add student number
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentID";
                dataGridViewColumn.Visible = false;
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestID";
                dataGridViewColumn.Visible = false;
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "JudgeNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "JudgeNumber";
                dgvAnswersInterview.Columns.Add(dataGridViewColumn);

                //add question columns 1 - x based on number of questions for specified test
                var numQuestions = businessLayer.GetTestByContestID(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(8)).Max(w => w.NumberOfQuestions);
                for (var i = 1; i <= numQuestions; i++)
                {
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "Question" + i;
                    dataGridViewColumn.Name = "Question";
                    dataGridViewColumn.HeaderText = i.ToString();
                    dataGridViewColumn.Width = 35;
                    dgvAnswersInterview.Columns.Add(dataGridViewColumn);
                }//for

                //add view button
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvAnswersInterview.Columns.Add(dgvbHistory);
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer interview.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading answer interview.  Contact support.", "Error Loading Answer Interview", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersInterview_Databind
        

        /*** Essay ***/
        private void dgvAnswersEssay_Databind()
        {
            // Rebuilds the essay answer grid with the same layout as the speech and interview
            // grids. Errors here are logged under a generic "student page" message.
            try 
            {
                dgvAnswersEssay.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvAnswersEssay.Columns.Clear();

                BindingSource bindSource = new BindingSource();

                if (cmbStudent.SelectedIndex == -1)
                {
                    bindSource.DataSource = businessLayer.GetAllEssayAnswersByTestTypeID(clsVariables.intContestID);
                }//if
                else if (cmbStudent.SelectedIndex != -1)
                {
                    // Keeps only the selected student's essay rows, compared by StudentID, out of
                    // the full list for the contest.
                    var student = businessLayer.GetAllEssayAnswersByTestTypeID(clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                    bindSource.DataSource = student;
                }//else if


                dgvAnswersEssay.AutoGenerateColumns = false;
                dgvAnswersEssay.DataSource = bindSource; //bind source to dgv
                dgvAnswersEssay.ReadOnly = true;
                dgvAnswersEssay.Visible = true;
                dgvAnswersEssay.AllowUserToAddRows = false;
                dgvAnswersEssay.AllowUserToDeleteRows = false;

                //add test name
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Test";
                dataGridViewColumn.DataPropertyName = "TestName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestName";
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                //add student number
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentID";
                dataGridViewColumn.Visible = false;
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestID";
                dataGridViewColumn.Visible = false;
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "JudgeNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "JudgeNumber";
                dgvAnswersEssay.Columns.Add(dataGridViewColumn);

                //add question columns 1 - x based on number of questions for specified test
                var numQuestions = businessLayer.GetTestByContestID(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(10)).Max(w => w.NumberOfQuestions);
                for (var i = 1; i <= numQuestions; i++)
                {
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "Question" + i;
                    dataGridViewColumn.Name = "Question";
                    dataGridViewColumn.HeaderText = i.ToString();
                    dataGridViewColumn.Width = 35;
                    dgvAnswersEssay.Columns.Add(dataGridViewColumn);
                }//for

                //add view button
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvAnswersEssay.Columns.Add(dgvbHistory);
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading student page.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.", "Error Loading student Page", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersEssay_Databind
        

        /// <summary>
        /// Hides only the four per-type grids. Showing dgvAnswers is left to the caller.
        /// </summary>
        private void Hide_IndividualTestGrids()
        {
            dgvAnswersObjective.Visible = false;
            dgvAnswersEssay.Visible = false;
            dgvAnswersInterview.Visible = false;
            dgvAnswersSpeech.Visible = false;
        } //Hide_IndividualTestGrids

        //Answers
        private void dgvAnswers_Databind()
        {
            // Rebuilds the Answers tab. With no test selected it fills the four per-type grids and
            // hides dgvAnswers. With a test selected it fills dgvAnswers from that test's
            // type-specific query. This method has no catch, so exceptions go to the caller.
            dgvAnswers.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
            dgvAnswers.Columns.Clear();
            dgvAnswers.AllowUserToAddRows = false;
            dgvAnswers.AllowUserToDeleteRows = false;

            if (cmbTests.SelectedIndex == -1)
            {
                // Each per-type Databind call makes its own grid visible, so no extra visibility
                // step is needed in this branch.
                dgvAnswersObjective_Databind();
                dgvAnswersSpeech_Databind();
                dgvAnswersInterview_Databind();
                dgvAnswersEssay_Databind();

                dgvAnswers.Visible = false;
            } //if
            else  //test is selected
            {
                dgvAnswers.Visible = true;
                // The per-type grids sit on the same tab page as dgvAnswers, so they are hidden to
                // keep them from overlapping the single grid.
                Hide_IndividualTestGrids();

                // The four type checks below are separate ifs, and at most one of them can match a
                // given type name. If the name is none of the four, answers never gets a
                // DataSource, and the grid shows its columns with no rows.
                var answers = new BindingSource();
                
                //only objective tests have mirrors
                if (businessLayer.GetTestByID((int)cmbTests.SelectedValue).tblTestType.Name.ToLower() == "objective")
                {
                    //All Students
                    if (cmbStudent.SelectedIndex == -1)
                    {
                        // With all students selected, every answer row for the chosen test in this
                        // contest is bound.
                        answers.DataSource = businessLayer.GetAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID);
                    }//if
                    else //a student is selected in combo box
                    {
                        // Fetches the whole test's answers and keeps only the rows whose StudentID
                        // equals the selected student's ID.
                        var student = businessLayer.GetAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                        answers.DataSource = student;
                    }//else 
                } //if

                // Each check reads the test type in its own way: through tblTestType here, through
                // GetTestTypeByID for interview and essay, and through TestTypeName for speech.
                // All four compare the lower-cased name.
                if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "interview")
                {
                    //All Students
                    if (cmbStudent.SelectedIndex == -1)
                    {
                        answers.DataSource = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID);
                    }//if
                    else //a student is selected in combo box
                    {
                        var student = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                        answers.DataSource = student;
                    }//else 
                }//if

                if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "essay")
                {
                    //All Students
                    if (cmbStudent.SelectedIndex == -1)
                    {
                        answers.DataSource = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID);
                    }//if
                    else //a student is selected in combo box
                    {
                        var student = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                        answers.DataSource = student;
                    }//else 
                }//if

                // For speech tests, the same all-or-one-student choice is made using the speech
                // answer query.
                if (businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeName.ToLower() == "speech")
                {
                    //All Students
                    if (cmbStudent.SelectedIndex == -1)
                    {
                        answers.DataSource = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID);
                    }//if
                    else //a student is selected in combo box
                    {
                        var student = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(cmbTests.SelectedValue), clsVariables.intContestID).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                        answers.DataSource = student;
                    }//else 
                }

                // AutoGenerateColumns is switched off before binding, so only the columns added
                // below appear. These include the hidden StudentID and TestID, which the View
                // handler reads by name.
                dgvAnswers.AutoGenerateColumns = false;
                dgvAnswers.DataSource = answers; //bind source to dgv
                dgvAnswers.ReadOnly = true;

                //add student number
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvAnswers.Columns.Add(dataGridViewColumn);

                // The hidden StudentID and TestID columns are what bnAnswersView_Click and
                // Add_Label use to identify the student and test behind the clicked row.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentID";
                dataGridViewColumn.Visible = false;
                dgvAnswers.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "TestID";
                dataGridViewColumn.Visible = false;
                dgvAnswers.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvAnswers.Columns.Add(dataGridViewColumn);

                // bnAnswersView_Click reads JudgeNumber by name for essay, speech and interview tests.
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "JudgeNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "JudgeNumber";
                dgvAnswers.Columns.Add(dataGridViewColumn);

                //add question columns 1 - x based on number of questions for specified test
                for (int i = 1; i <= businessLayer.GetTestByID((int)cmbTests.SelectedValue).NumberOfQuestions; i++)
                {
                    // The loop condition calls GetTestByID on every pass. A test with 25 questions
                    // produces columns Question1 through Question25, and the business layer is
                    // queried 26 times.
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "Question" + i;
                    dataGridViewColumn.Name = "Question";
                    dataGridViewColumn.HeaderText = i.ToString();
                    dataGridViewColumn.Width = 35;
                    dgvAnswers.Columns.Add(dataGridViewColumn);
                }//for


                //add view button
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                // As in the per-type grids, this unnamed button column is found only through its
                // header text "View".
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvAnswers.Columns.Add(dgvbHistory);
            } //else
        } //dgvAnswers_Databind

        //Test Selector
         private void TestSelector_Databind()
        {
            // Fills the hidden dgvTestSelector grid. It works as a lookup table: column 0 holds
            // the TestTypeID and column 1 the test name, in the order returned for the contest. It
            // is called only from Load, so its columns are added once.
            var testselectors = new BindingSource();
            testselectors.DataSource = businessLayer.GetTestSelectorByContestID(clsVariables.intContestID);

            // This grid is never shown. Its rows only supply type IDs and headers for the
            // all-tests score columns, which dgvScores_Databind reads by row index.
            dgvTestSelector.AutoGenerateColumns = false;
            dgvTestSelector.DataSource = testselectors; //bind source to dgv

            //add dgv TestTypeID
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
            // Must remain the first column, because dgvScores_Databind reads the type ID as
            // Cells[0].
            dataGridViewColumn.HeaderText = "TestTypeID";
            dataGridViewColumn.DataPropertyName = "TestTypeID";
            dataGridViewColumn.Name = "TestTypeID";
            dgvTestSelector.Columns.Add(dataGridViewColumn);

            //add dgv TestName
            dataGridViewColumn = new DataGridViewTextBoxColumn();
            // Must remain the second column: Cells[1] supplies the header text of each score
            // column.
            dataGridViewColumn.HeaderText = "TestName";
            dataGridViewColumn.DataPropertyName = "Name";
            dataGridViewColumn.Name = "TestName";
            dgvTestSelector.Columns.Add(dataGridViewColumn);
        }

        //Scores
         private void dgvScores_Databind()
         {
             // Rebuilds the Scores tab. With no test selected it shows one score column per test,
             // bound to Score1 to Score21. With a test selected it shows a single score column
             // chosen by the test's type. Columns are always cleared first, so a type that matches
             // no branch leaves the grid with no columns.
             var scores = new BindingSource();
            dgvScores.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
            dgvScores.Columns.Clear();
            if (cmbTests.SelectedIndex == -1)
            {
                if (cmbStudent.SelectedIndex == -1)
                {
                    // With all tests and all students, every score row for the contest is bound.
                    scores.DataSource = businessLayer.GetAllTestScoresByContestID(clsVariables.intContestID);
                }//if
                else if (cmbStudent.SelectedIndex != -1)
                {
                    // The property is spelled Studentid here, unlike StudentID in the answer rows.
                    // The filter keeps one student's rows from the contest-wide list.
                    var student = businessLayer.GetAllTestScoresByContestID(clsVariables.intContestID).Where(x => x.Studentid.Equals((int)cmbStudent.SelectedValue)).ToList();
                    scores.DataSource = student;
                }//else

                dgvScores.AutoGenerateColumns = false;
                dgvScores.DataSource = scores; //bind source to dgv
                dgvScores.ReadOnly = true;

                //add student number
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Student Number";
                dataGridViewColumn.DataPropertyName = "StudentNumber";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentNumber";
                dgvScores.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "StudentID";
                dataGridViewColumn.Visible = false;
                dataGridViewColumn.Name = "StudentID";
                dgvScores.Columns.Add(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "TestID";
                dataGridViewColumn.Visible = false;
                dataGridViewColumn.Name = "TestID";
                dgvScores.Columns.Add(dataGridViewColumn);

                //add student first & last name
                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.HeaderText = "Name";
                dataGridViewColumn.DataPropertyName = "StudentName";
                dataGridViewColumn.ReadOnly = true;
                dataGridViewColumn.Name = "StudentName";
                dgvScores.Columns.Add(dataGridViewColumn);

                // g counts the tail positions 19 to 21 that have already been handled. It shifts
                // the source row forward by one for each of them.
                int g = 0;
                // Position i binds to the row property Score+i and normally takes its header from
                // selector row i-1. A column is added there only if that row's test type name is
                // "objective". Positions 19 to 21 that reach the else branch take their headers
                // from the rows near the end of the selector grid.
                for (int i = 1; i <= 21; i++)
                {
                    // Only positions below RowCount read row i-1, so the last selector row is
                    // never read here. With RowCount 10, positions 1 to 9 read rows 0 to 8, and
                    // positions 10 to 21 fall to the else branch.
                    if (i < dgvTestSelector.RowCount)  
                    {
                        // Each position costs one GetTestTypeByID call. The type name is compared
                        // in lower case, so a row of any other type skips its Score column
                        // entirely.
                        if (businessLayer.GetTestTypeByID((int)dgvTestSelector.Rows[i - 1].Cells[0].Value).Name.ToLower() == "objective")
                        {
                            if (dgvTestSelector.Rows[i - 1].Cells[0].Value != null)
                            {
                                dataGridViewColumn = new DataGridViewTextBoxColumn();
                                dataGridViewColumn.HeaderText = dgvTestSelector.Rows[i - 1].Cells[1].Value.ToString();
                                // Name Test+i and property Score+i keep the position number. With
                                // rows 0 and 2 objective, for example, the grid gets Test1 bound
                                // to Score1 and Test3 bound to Score3, and no Test2.
                                dataGridViewColumn.DataPropertyName = "Score" + i;
                                dataGridViewColumn.ReadOnly = true;
                                dataGridViewColumn.Name = "Test" + i;
                                dgvScores.Columns.Add(dataGridViewColumn);
                            }
                        }
                    }
                    else
                    {
                        // With RowCount below 4 there are fewer than three tests, and the
                        // positions whose row would come before the first get no column.
                        if (i >= 19 && dgvTestSelector.RowCount - 4 + g < 0)
                        {
                            // Example with RowCount 2: position 19 gives row index -2, so it is
                            // skipped and g becomes 1. Position 20 gives -1 and g becomes 2.
                            // Position 21 gives 0, so Score21 gets a column headed by row 0.
                            g = g + 1;
                        }
                        else if (i >= 19)
                        {
                            dataGridViewColumn = new DataGridViewTextBoxColumn();
                            // Positions from RowCount onwards fall here, and of those only 19 to
                            // 21 get a column. With RowCount 10, g runs 0, 1, 2, so the headers
                            // come from rows 6, 7 and 8 while the columns bind to Score19, Score20
                            // and Score21. With RowCount 20, position 19 is handled above and only
                            // 20 and 21 land here, headed from rows 16 and 17.
                            dataGridViewColumn.HeaderText = dgvTestSelector.Rows[dgvTestSelector.RowCount - 4 + g].Cells[1].Value.ToString();
                            dataGridViewColumn.DataPropertyName = "Score" + i;
                            dataGridViewColumn.ReadOnly = true;
                            dataGridViewColumn.Name = "Test" + i;
                            dgvScores.Columns.Add(dataGridViewColumn);
                            g = g + 1;
                        }
                    }
                }//for

                // This button column is named "View" as well as headed "View", but
                // dgvScores_CellContentClick_1 matches it by header text only.
                DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                dgvbHistory.HeaderText = "View";
                dgvbHistory.Text = "View";
                dgvbHistory.Name = "View";
                dgvbHistory.UseColumnTextForButtonValue = true;
                dgvScores.Columns.Add(dgvbHistory);
            }//if
            else //test combobox had a selected value  (Not All)
            {
                // From here on only the chosen test is shown. The type is read through
                // TestTypeName for objective and speech, and through GetTestTypeByID for interview
                // and essay.
                if (businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeName.ToLower() == "objective")
                {

                    dgvScores.Columns.Clear();

                    if (cmbStudent.SelectedIndex == -1)
                    {
                        // With SelectedIndex -1, SelectedValue is null and Convert.ToInt32(null)
                        // returns 0. So the "all students" case sends student 0 to the query.
                        scores.DataSource = businessLayer.GetObjectiveScoresByTestandStudent(Convert.ToInt32(cmbTests.SelectedValue), Convert.ToInt32(cmbStudent.SelectedValue));
                    }//if
                    else if (cmbStudent.SelectedIndex != -1)
                    {
                        // When a student is selected, the query already receives that student's
                        // ID, and the Where clause keeps only rows with that StudentID.
                        var student = businessLayer.GetObjectiveScoresByTestandStudent(Convert.ToInt32(cmbTests.SelectedValue), Convert.ToInt32(cmbStudent.SelectedValue)).Where(x => x.StudentID.Equals((int)cmbStudent.SelectedValue)).ToList();
                        scores.DataSource = student;
                    }//else

                    // ReadOnly is set only in the all-tests branch above. The single-test branches
                    // leave the grid's ReadOnly as it was, but each visible column they add is
                    // marked read-only itself.
                    dgvScores.AutoGenerateColumns = false;
                    dgvScores.DataSource = scores; //bind source to dgv


                    //add student number
                    DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Student Number";
                    dataGridViewColumn.DataPropertyName = "StudentNumber";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentNumber";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "StudentID";
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Name = "StudentID";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add student first & last name
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Name";
                    dataGridViewColumn.DataPropertyName = "StudentName";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentName";
                    dgvScores.Columns.Add(dataGridViewColumn);



                    //add score
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Score";
                    dataGridViewColumn.DataPropertyName = "Score";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "Score";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add view button
                    DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                    dgvbHistory.HeaderText = "View";
                    dgvbHistory.Text = "View";
                    dgvbHistory.Name = "View";
                    dgvbHistory.UseColumnTextForButtonValue = true;
                    dgvScores.Columns.Add(dgvbHistory);

                }
                else if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "interview")
                {
                    // Interview scores do not filter again afterwards. The student argument is the
                    // selected StudentID, or 0 when the box is at -1, as traced above.
                    scores.DataSource = businessLayer.GetInterviewScoresByTestandStudent(Convert.ToInt32(cmbTests.SelectedValue), Convert.ToInt32(cmbStudent.SelectedValue), clsVariables.intContestID);

                    dgvScores.AutoGenerateColumns = false;
                    dgvScores.DataSource = scores; //bind source to dgv

                    //add student number
                    DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Student Number";
                    dataGridViewColumn.DataPropertyName = "StudentNumber";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentNumber";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "StudentID";
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Name = "StudentID";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    // This adds a second hidden column with the same name, StudentID. A lookup of
                    // row.Cells["StudentID"] returns the first one, and both are bound to the same
                    // property.
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "StudentID";
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Name = "StudentID";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add student first & last name
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Name";
                    dataGridViewColumn.DataPropertyName = "StudentName";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentName";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add Score
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    // The one score column is headed with the test's name and bound to AvgScore.
                    // It is named "Score", unlike the Test+i names used in the all-tests view.
                    dataGridViewColumn.HeaderText = businessLayer.GetTestByID(Convert.ToInt32(cmbTests.SelectedValue)).Name;
                    dataGridViewColumn.DataPropertyName = "AvgScore";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "Score";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add view button
                    DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                    dgvbHistory.HeaderText = "View";
                    dgvbHistory.Text = "View";
                    dgvbHistory.Name = "View";
                    dgvbHistory.UseColumnTextForButtonValue = true;
                    dgvScores.Columns.Add(dgvbHistory);

                }

                else if (businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeName.ToLower() == "speech")
                {
                    // Speech follows the interview layout, with a single StudentID column and the
                    // AvgScore column headed by the test name.
                    dgvScores.Columns.Clear();

                    // Passes the selected StudentID, or 0 for all students, together with the
                    // contest ID. No in-memory filter is applied afterwards.
                    scores.DataSource = businessLayer.GetSpeechScoresByTestandStudent(Convert.ToInt32(cmbTests.SelectedValue), Convert.ToInt32(cmbStudent.SelectedValue), clsVariables.intContestID);

                    dgvScores.AutoGenerateColumns = false;
                    dgvScores.DataSource = scores; //bind source to dgv

                    //add student number
                    DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Student Number";
                    dataGridViewColumn.DataPropertyName = "StudentNumber";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentNumber";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "StudentID";
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Name = "StudentID";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add student first & last name
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Name";
                    dataGridViewColumn.DataPropertyName = "StudentName";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentName";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //test score
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = businessLayer.GetTestByID(Convert.ToInt32(cmbTests.SelectedValue)).Name;
                    dataGridViewColumn.DataPropertyName = "AvgScore";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "Score";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    // test score button
                    DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                    dgvbHistory.HeaderText = "View";
                    dgvbHistory.Text = "View";
                    dgvbHistory.Name = "View";
                    dgvbHistory.UseColumnTextForButtonValue = true;
                    dgvScores.Columns.Add(dgvbHistory);
                }

                else if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "essay")
                {
                    dgvScores.Columns.Clear();

                    // Essay scores follow the same steps as speech: student 0 for all students,
                    // and one AvgScore column headed by the test name.
                    scores.DataSource = businessLayer.GetEssayScoresByTestandStudent(Convert.ToInt32(cmbTests.SelectedValue), Convert.ToInt32(cmbStudent.SelectedValue), clsVariables.intContestID);

                    dgvScores.AutoGenerateColumns = false;
                    dgvScores.DataSource = scores; //bind source to dgv

                    //add student number
                    DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Student Number";
                    dataGridViewColumn.DataPropertyName = "StudentNumber";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentNumber";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.DataPropertyName = "StudentID";
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Name = "StudentID";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //add student first & last name
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = "Name";
                    dataGridViewColumn.DataPropertyName = "StudentName";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "StudentName";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    //test score
                    dataGridViewColumn = new DataGridViewTextBoxColumn();
                    dataGridViewColumn.HeaderText = businessLayer.GetTestByID(Convert.ToInt32(cmbTests.SelectedValue)).Name;
                    dataGridViewColumn.DataPropertyName = "AvgScore";
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewColumn.Name = "Score";
                    dgvScores.Columns.Add(dataGridViewColumn);

                    // test score button
                    DataGridViewButtonColumn dgvbHistory = new DataGridViewButtonColumn();
                    dgvbHistory.HeaderText = "View";
                    dgvbHistory.Text = "View";
                    dgvbHistory.Name = "View";
                    dgvbHistory.UseColumnTextForButtonValue = true;
                    dgvScores.Columns.Add(dgvbHistory);
                }
            }//else
         } //dgvScores_Databind

        /// <summary>
        /// A test change rebuilds both tabs. Answers are rebuilt first, and the scores depend only
        /// on the combo boxes and dgvTestSelector.
        /// </summary>
        private void cmbTests_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvAnswers_Databind();
            dgvScores_Databind();
        }

        /// <summary>
        /// A student change rebuilds both grids with the same filters, because every Databind
        /// method reads cmbStudent itself.
        /// </summary>
        private void cmbStudent_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvAnswers_Databind();
            dgvScores_Databind();
        }

        private void dgvScores_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
          
        }

        private void dgvScores_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // The switch matches the clicked column's header text, not its type or Name. Any
            // column headed "View" opens the score dialog, and other cells do nothing.
            string headerText = dgvScores.Columns[e.ColumnIndex].HeaderText;

            switch (headerText)
            {
                case "View":
                    bnScoreView_Click(sender);
                    break;
            }
        }

        private void dgvAnswers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // This handler has no catch of its own, but bnAnswersView_Click catches and logs its
            // own errors.
            string headerText = dgvAnswers.Columns[e.ColumnIndex].HeaderText;
            switch (headerText)
            {
                case "View":
                    bnAnswersView_Click(sender);
                    break;

            }
        }

        /// <summary>
        /// Adds a caption to the dialog naming the student and test of the grid's current row. It
        /// expects the grid to have cells named StudentID and TestID. It is called only from
        /// bnAnswersView_Click, and every answer grid adds both of those columns.
        /// </summary>
        private void Add_Label(Object sender, Object sender2) 
        {
            var dgv = (DataGridView)sender;
            // CurrentRow is the row the user clicked, because the click made it current before the
            // content-click event.
            var row = dgv.CurrentRow;
            var visualProfile = (frmViewScores)sender2;
            var newTextBox = new Label()
            {
                Location = new Point(20, 10),
                AutoSize = true,
                Font = new Font("Times New Roman", 15)
                
            };
            // The student is fetched twice, once for the first name and once for the last name.
            // The test name comes from the row's TestID. The caption is placed at (20, 10), above
            // the grids that the caller puts at y 40.
            newTextBox.Text =
                "Student: "
            + businessLayer.GetStudentByID(Convert.ToInt32(row.Cells["StudentID"].Value)).FirstName
            + " "
            + businessLayer.GetStudentByID(Convert.ToInt32(row.Cells["StudentID"].Value)).LastName
            + "   Test: "
            + businessLayer.GetTestByID(Convert.ToInt32(row.Cells["TestID"].Value)).Name;
            
            // The label is added straight to the dialog's Controls collection, so it shows above
            // whichever view grid the caller made visible.
            visualProfile.Controls.Add(newTextBox);


        
        }  //add_label

        /**** View button Answers tab ****/
        private void bnAnswersView_Click(object sender)
        {
            // Opens frmViewScores for the clicked answer row, showing only the view grid that
            // matches the row's test type. When the dialog closes, whatever its result, the form
            // rebuilds all of its grids and resets their visibility.
            try
            {
                var ViewScoresPage = new frmViewScores();
                var testType = new BindingSource();

                // sender is the answer grid that raised the click, so the dialog gets the same
                // grid, and the row is read from that grid rather than from dgvAnswers.
                var dgv = (DataGridView)sender;
                var row = dgv.CurrentRow;

                // Each view grid in the dialog is tagged "Answer". bnScoreView_Click uses the tag
                // "Scores" for the same grids, which lets the dialog tell the two callers apart.
                ViewScoresPage.dgvEssayView.Tag = "Answer";
                ViewScoresPage.dgvSpeechView.Tag = "Answer";
                ViewScoresPage.dgvInterviewView.Tag = "Answer";
                ViewScoresPage.dgvObjectiveView.Tag = "Answer";
                ViewScoresPage.dgvViewTest.Tag = "Answer"; //don't show this one

                // The selector and the combined test view are not used when viewing answers, so
                // both are hidden.
                ViewScoresPage.dgvTestSelector.Visible = false;
                ViewScoresPage.dgvViewTest.Visible = false;

                //get test type for test containg answers
                if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID(Convert.ToInt32(row.Cells["TestID"].Value)).TestTypeID).Name.ToLower() == "speech")
                {
                    // For speech rows, the test ID passed on is looked up by the type name
                    // "Speech" and the contest, not taken from the row. JudgeNumber picks the
                    // single judge's sheet.
                    ViewScoresPage.dgvObjectiveView.Visible = false;
                    ViewScoresPage.dgvInterviewView.Visible = false;
                    ViewScoresPage.dgvEssayView.Visible = false;
                    ViewScoresPage.dgvSpeechView.Visible = true;

                    //get data
                    ViewScoresPage.dgvSpeechView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Speech").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["JudgeNumber"].Value)),
                         dgv);

                    // The chosen grid is placed at (20, 40) so that it sits below the label
                    // Add_Label puts at (20, 10).
                    ViewScoresPage.dgvSpeechView.Location = new Point(20, 40);
                }
                else if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID(Convert.ToInt32(row.Cells["TestID"].Value)).TestTypeID).Name.ToLower() == "essay")
                {
                    // Essay rows take the same path as speech rows: the test is found by type name
                    // and contest, and the row supplies the student and judge.
                    ViewScoresPage.dgvObjectiveView.Visible = false;
                    ViewScoresPage.dgvInterviewView.Visible = false;
                    ViewScoresPage.dgvEssayView.Visible = true;
                    ViewScoresPage.dgvSpeechView.Visible = false;

                    //get data
                    ViewScoresPage.dgvEssayView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Essay").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["JudgeNumber"].Value)),
                        dgv);

                    ViewScoresPage.dgvEssayView.Location = new Point(20, 40);
                }
                else if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID(Convert.ToInt32(row.Cells["TestID"].Value)).TestTypeID).Name.ToLower() == "interview")
                {
                    // Interview rows also take their test ID from the "Interview" type lookup and
                    // pass the row's JudgeNumber.
                    ViewScoresPage.dgvObjectiveView.Visible = false;
                    ViewScoresPage.dgvInterviewView.Visible = true;
                    ViewScoresPage.dgvEssayView.Visible = false;
                    ViewScoresPage.dgvSpeechView.Visible = false;

                    //get data
                    ViewScoresPage.dgvInterviewView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Interview").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["JudgeNumber"].Value)),
                        dgv);

                    ViewScoresPage.dgvInterviewView.Location = new Point(20, 40);
                }
                else
                {
                    // Any type not matched above, including objective, ends up here. This is the
                    // only branch that uses the row's own TestID, and it reads no JudgeNumber,
                    // which the objective grid does not have.
                    ViewScoresPage.dgvObjectiveView.Visible = true;
                    ViewScoresPage.dgvInterviewView.Visible = false;
                    ViewScoresPage.dgvEssayView.Visible = false;
                    ViewScoresPage.dgvSpeechView.Visible = false;
                    ViewScoresPage.dgvObjectiveView_Databind(Convert.ToInt32(fnc.strConvertNullToString(row.Cells["TestID"].Value)), Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)), dgv);
                    ViewScoresPage.dgvObjectiveView.Location = new Point(20, 40);
                }


                Add_Label(dgv, ViewScoresPage);
                // A fixed 1000 by 300 size is set, so the dialog does not depend on the answer
                // grid's size.
                ViewScoresPage.Size = new Size(1000,300);

                // The rebuild below runs after the modal dialog closes, whatever DialogResult it
                // returns, unlike bnScoreView_Click, which rebuilds only on OK.
                ViewScoresPage.ShowDialog();

                dgvScores_Databind();
                dgvAnswers_Databind();

                // These three calls make their grids visible again unconditionally, even when a
                // single test is selected, and dgvAnswersObjective is not rebound here.
                // GridShowNoShow runs afterwards to restore the visibility that matches cmbTests.
                dgvAnswersEssay_Databind();
                dgvAnswersInterview_Databind();
                dgvAnswersSpeech_Databind();

                // It must run last, so that the Visible values set by the Databind calls above are
                // overridden according to the current test selection.
                GridShowNoShow();
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error answer view click.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error answer view click.  Contact support.", "Error Answer View Click", MessageBoxButtons.OK);
            } //catch
        } //bnAnswersView_Click

        //Determine which optional answer grids are visible
        private void GridShowNoShow()
        {
            // Only the test combo box decides visibility. No test selected shows the four per-type
            // grids; a selected test shows dgvAnswers alone. The student selection has no effect
            // here.
            try
            {
                //all test selected by default
                if (cmbTests.SelectedIndex == -1)
                {
                    dgvAnswers.Visible = false;

                    dgvAnswersEssay.Visible = true;
                    dgvAnswersSpeech.Visible = true;
                    dgvAnswersObjective.Visible = true;
                    dgvAnswersInterview.Visible = true;
                }//if
                else
                {
                    dgvAnswers.Visible = true;
                    dgvAnswersEssay.Visible = false;
                    dgvAnswersSpeech.Visible = false;
                    dgvAnswersObjective.Visible = false;
                    dgvAnswersInterview.Visible = false;
                }//else
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on grid view.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error on grid view.  Contact support.", "Error on Grid View", MessageBoxButtons.OK);
            } //catch
        } //GridShowNoShow

        /**** View button Scores tab ****/
        private void bnScoreView_Click(object sender)
        {
            // Opens frmViewScores for the clicked score row. With no test selected it fills all
            // four view grids for that student. With a test selected it sets a type flag and fills
            // the dialog's combined test view. The grids are rebuilt only if the dialog returns
            // OK.
            try
            {
                var ViewScoresPage = new frmViewScores();

                var dgv = (DataGridView)sender;
                // The row is taken from dgvScores directly, while sender (dgv) is passed on to the
                // dialog's Databind calls.
                var row = dgvScores.CurrentRow;

                var testType = new BindingSource();

                // dgvObjectiveView gets no "Scores" tag here, although the other three view grids
                // and dgvViewTest do.
                ViewScoresPage.dgvEssayView.Tag = "Scores";
                ViewScoresPage.dgvSpeechView.Tag = "Scores";
                ViewScoresPage.dgvInterviewView.Tag = "Scores";
                ViewScoresPage.dgvViewTest.Tag = "Scores"; //don't show this one

                //ALL test selected by default
                if (cmbTests.SelectedIndex == -1)
                {
                    // The dialog's own test selector is filled first, so it is ready before the
                    // per-type view grids are bound below.
                    ViewScoresPage.dgvTestSelector_Databind();  //needed for individual tests.  Not used for ALL

                    // Test ID -1 asks the objective view for the student's results across tests,
                    // matching the all-tests scores row.
                    ViewScoresPage.dgvObjectiveView_Databind(-1,
                                                            Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                                                            dgv);

                    ViewScoresPage.dgvEssayView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Essay").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        0,  // JUDGENUMBER - ALL ESSAY JUDGES
                        dgv);

                    // Called after the objective and essay views are bound and before interview
                    // and speech, so any mirror values are loaded once the objective view has its
                    // data.
                    ViewScoresPage.ObjectiveMirrorValues_Databind(); //get mirror values 

                    ViewScoresPage.dgvInterviewView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Interview").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        0,  // JUDGENUMBER - ALL INTERVIEW JUDGES
                        dgv);


                    ViewScoresPage.dgvSpeechView_Databind(
                        businessLayer.GetTestIDByTestTypeIDandContestID(businessLayer.GetTestTypeByName("Speech").TestTypeID, clsVariables.intContestID).TestID,
                        Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)),
                        0,  // JUDGENUMBER - ALL SPEECH JUDGES
                        dgv);


                    //make data table visible here!
                    ViewScoresPage.dgvObjectiveView.Visible = true;
                    // All four view grids are shown together for the all-tests case. The combined
                    // test view stays hidden because it is only used for a single selected test.
                    ViewScoresPage.dgvEssayView.Visible = true;
                    ViewScoresPage.dgvInterviewView.Visible = true;
                    ViewScoresPage.dgvSpeechView.Visible = true;

                    ViewScoresPage.dgvViewTest.Visible = false;

                }//if
                else //test combobox had a selected value  (Not All)
                {

                    // Exactly one of the shared clsVariables edit flags is set, chosen by the
                    // test's type name, with objective as the fallback. None of these flags is
                    // cleared in this form.
                    if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "essay")
                    {
                        clsVariables.boolEditScore_EssayView = true;
                    }//if
                    else if (businessLayer.GetTestTypeByID(businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeID).Name.ToLower() == "interview")
                    {
                        clsVariables.boolEditScore_InterviewView = true;
                    }//if
                    else if (businessLayer.GetTestByID((int)cmbTests.SelectedValue).TestTypeName.ToLower() == "speech")
                    {
                        clsVariables.boolEditScore_SpeechView = true;
                    }//if
                    else
                    {
                        clsVariables.boolEditScore_ObjectiveView = true;
                    }//else

                    // The chosen test's ID and the row's StudentID go to the dialog's single
                    // combined view, together with the calling grid.
                    ViewScoresPage.dgvViewTest_Databind((int)cmbTests.SelectedValue, Convert.ToInt32(fnc.strConvertNullToString(row.Cells["StudentID"].Value)), dgv);
                }//else

                // Both grids are rebuilt only when the dialog returns OK. Any other result leaves
                // the current rows and columns as they were.
                DialogResult result = ViewScoresPage.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dgvScores_Databind();
                    dgvAnswers_Databind();
                }
            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading score view  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the score view  Contact support.", "Error Loading Score View", MessageBoxButtons.OK);
            } //catch
        } //bnScoreView_Click

        private void dgvAnswersObjective_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The per-type answer grids all use the same pattern: only the column headed
                // "View" opens the answer dialog, and other cells do nothing.
                string headerText = dgvAnswersObjective.Columns[e.ColumnIndex].HeaderText;

                switch (headerText)
                {
                    case "View":
                        bnAnswersView_Click(sender);
                        break;
                }//switch

            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error answer objective.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the answer objective.  Contact support.", "Error Loading answer objective", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersObjective_CellContentClick

        private void dgvAnswersSpeech_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The clicked speech grid is passed as sender, so bnAnswersView_Click reads the
                // row and cells from this grid.
                string headerText = dgvAnswersSpeech.Columns[e.ColumnIndex].HeaderText;

                switch (headerText)
                {
                    case "View":
                        bnAnswersView_Click(sender);
                        break;
                }//switch

            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer speech.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the answer speech.  Contact support.", "Error Loading Answer Speech", MessageBoxButtons.OK);
            } //catch
        } //dgvAnswersSpeech_CellContentClick

        private void dgvAnswersEssay_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same header check as the other answer grids. The essay grid supplies the
                // StudentID, TestID and JudgeNumber cells that the answer dialog reads.
                string headerText = dgvAnswersEssay.Columns[e.ColumnIndex].HeaderText;

                switch (headerText)
                {
                    case "View":
                        bnAnswersView_Click(sender);
                        break;
                }//switch

            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error answer essay.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading the answer essay .  Contact support.", "Error Loading Answer Essay ", MessageBoxButtons.OK);
            } //catch
        }

        private void dgvAnswersInterview_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same header check. Clicking View on an interview row sends that row's student
                // and judge to the interview view.
                string headerText = dgvAnswersInterview.Columns[e.ColumnIndex].HeaderText;

                switch (headerText)
                {
                    case "View":
                        bnAnswersView_Click(sender);
                        break;
                }//switch

            }//try
            catch (Exception Ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading answer interview.  Error = " + Ex.StackTrace);
                MessageBox.Show("There was an error loading answer interview..  Contact support.", "Error Loading Answer Interview.", MessageBoxButtons.OK);
            } //catch
        }
    }
}
