/*
 * Shows, for each checked test of the current contest, a read-only grid of students' answers or
 * scores, filtered to all students, scanned students, or students with missing or divergent
 * scoring, and lets the user edit or clear one student's answers from that grid. Load recalculates
 * divergence through the helper, sets the default filters and fills the test list; after that,
 * every filter change, search, Show All, Find Divergents, saved edit and confirmed delete ends in
 * fnGrid_Databind, which rebuilds the tabs through fnSet_Tabs and builds one grid per tab. Each
 * tab's Name carries its test ID as "tab" plus the ID, and the hidden StudentID column and the
 * JudgeNumber column carry the row keys, so the edit and delete handlers depend on those names.
 * The state shared between handlers is the three checked lists, the search box, the business layer
 * field, the helper field and clsVariables.intContestID.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms.DivergentMissingScoresForms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmDivergentMissingScore : Form
    {
        /// <summary>
        /// Variable that controls access to the business layer.
        /// </summary>
        IBusinessLayer businessLayer = new BuinessLayer();
        /// <summary>
        /// Helper that runs the divergence recalculation, both when the form loads and from the
        /// Find Divergents button; it is created in the constructor.
        /// </summary>
        clsFunctions fnc;

        /// <summary>
        /// Defaults the FNC class for access to common functions.
        /// </summary>
        public frmDivergentMissingScore()
        {
            // The helper is created before the designer builds the controls, so it already exists
            // by the time Load or the Find Divergents button calls into it.
            fnc = new clsFunctions();
            InitializeComponent();
        }

        /// <summary>
        /// Loads the current page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDivergentMissingScore_Load(object sender, EventArgs e)
        {
            // A failure in the recalculation, in setting the defaults or in the first binding is
            // logged and reported once, and the form stays open with whatever had been built
            // before the failure.
            try
            {
                //Maximize screen
                this.WindowState = FormWindowState.Maximized;

                //Find any divergent and update database
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);

                //Check only checking for incomplete test
                clbScannedvsNo.SetItemChecked(2, true);
                // Checking Answer only sets the check mark: SelectedItem of clbScores stays null,
                // and the grid code treats null the same as Answer, so the first view shows
                // answers. SetItemChecked raises ItemCheck rather than SelectedIndexChanged, so
                // neither filter handler fires here and no rebind happens until the calls below.
                clbScores.SetItemChecked(0, true);

                //Call functions to bind it all
                fnLoad_DataBind();
                // fnLoad_DataBind has to run first so clbTestList has entries, but it checks none
                // of them, so this first pass builds no tabs. Tabs appear only after the user
                // checks tests and then triggers a rebind with Search, Enter, Show All, Find
                // Divergents or one of the two filter lists; checking a test by itself does not
                // rebuild anything.
                fnGrid_Databind();
            }
            catch (Exception ex)
            {
                // Only the method signature and the exception's stack trace are written to the
                // log; the user sees a generic message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading Divergent Missing Score page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Divergent Missing Score page.  Contact support.", "Error Loading Divergent Missing Score Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Disposes of the variables.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDivergentMissingScore_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the Divergent Missing Score page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the Divergent Missing Score page. Import support.", "Error disposing Divergent Missing Score Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Function that creates a tab for each checked test.
        /// </summary>
        private void fnSet_Tabs()
        {
            try
            {
                // All tabs are discarded and rebuilt from the checked tests on every call, so
                // unchecking a test removes its tab at the next rebind, and the grids built
                // earlier go away with their pages.
                this.tabTests.TabPages.Clear();
                int i = 0;
                // Tabs follow the order of the checked items in clbTestList. Each checked name is
                // resolved to its test record within the current contest, because the list stores
                // names rather than IDs.
                foreach (string item in clbTestList.CheckedItems)
                {
                    tblTest tempTest = businessLayer.GetTestByNameandContestID(item, clsVariables.intContestID);
                    // The page key is "tab" followed by the test ID, for example "tab42" for
                    // TestID 42, and the page text is the test name. fnGrid_Databind and the edit
                    // and delete handlers strip "tab" from this key to get the ID back, so the
                    // prefix must stay in step with those Replace calls.
                    tabTests.TabPages.Add("tab" + tempTest.TestID.ToString(), item);
                    // i is the index of the page just added, because the collection was cleared
                    // before the loop and each pass adds exactly one page.
                    tabTests.TabPages[i].AutoScroll = true;
                    i++;
                }
            }
            catch (Exception ex)
            {
                string strError = "There was an error setting tabs";
                // An error stops the loop; tabs already added stay, and fnGrid_Databind goes on to
                // fill them.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strError + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strError + ".  Contact support.", "Error setting tabs", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Function that does the grid databinding which populates the tabs with the grid view.
        /// </summary>
        private void fnGrid_Databind()
        {
            // The HourGlass object is held for the whole rebuild, including every business-layer
            // call for every tab, and is disposed when the using block ends, also when an
            // exception is caught inside.
            using (HourGlass hg = new HourGlass())
            {
                // Reassigned for each tab and read again after the data branches to choose the
                // extra columns and the question headers.
                string strTestingType = "";
                // One table variable serves all tabs; each matching branch below replaces it with
                // a new table produced by clsCollectionHelper.ConvertTo from the filtered rows.
                var dt = new DataTable();
                try
                {
                    // Tabs are rebuilt first, so the loop below only sees fresh pages for the
                    // tests checked right now.
                    fnSet_Tabs();

                    //Get all of the tests based on the contest id
                    IList<tblTest> _tests = businessLayer.GetTestByContestID(clsVariables.intContestID);

                    //Fill a grid within each tab/test
                    int i = 0;
                    // One grid is built per page. Every data call takes its test ID from the page
                    // key, for example "tab42".Replace("tab", "") gives "42", which
                    // Convert.ToInt32 turns into 42.
                    foreach (TabPage tp in tabTests.TabPages)
                    {
                        // The pages were just created by fnSet_Tabs, so there is normally nothing
                        // on them to remove.
                        fnClearTabControls(tp);

                        //Create new grid view
                        DataGridView grid = new DataGridView();

                        //Set grid properties
                        grid.Name = "grid" + _tests[i].TestID.ToString();
                        // The grid goes onto the page first; Dock Fill then sizes it to the page,
                        // and read-only mode without add or delete rows leaves the Edit and Delete
                        // buttons as the only way to change data from it.
                        tp.Controls.Add(grid);
                        grid.Dock = DockStyle.Fill;
                        grid.ScrollBars = ScrollBars.Both;
                        grid.AllowUserToAddRows = false;
                        grid.AllowUserToDeleteRows = false;
                        grid.ReadOnly = true;
                        grid.Columns.Clear();
                        grid.Refresh();

                        //Create events for the grid
                        grid.CellContentClick += new DataGridViewCellEventHandler(gridStudentTest_CellContentClick);

                        //Get the test type name
                        int intTestTypeID = businessLayer.GetTestByID(Convert.ToInt32(tp.Name.Replace("tab", ""))).TestTypeID;
                        // The type name takes two lookups: the page's test gives TestTypeID, and
                        // that ID gives the type record whose Name picks the branch. Comparisons
                        // use the lower-cased name, and the essay branch uses Contains, so both
                        // "essay" and "essay new" take it.
                        strTestingType = businessLayer.GetTestTypeByID(intTestTypeID).Name;

                        //Check the testing type and build the data appropriately
                        if (strTestingType.ToLower() == "objective")
                        {
                            // In clbScannedvsNo, index 0 is All, 1 is Scanned and 2 is
                            // Missing\Divergent. The checks run in that order, so if more than one
                            // item were checked the lowest index would win; the filter handler
                            // keeps only one checked. The state is compared through its text,
                            // "Checked".
                            if (clbScannedvsNo.GetItemCheckState(0).ToString() == "Checked")
                            {
                                // An empty search box skips the text filter; otherwise rows are
                                // kept only when the search text appears in one of the student
                                // fields.
                                if (tbSearch.Text.Length == 0)
                                {
                                    // Answer view runs when Answer is selected or when nothing has
                                    // been selected yet, which is the state right after load;
                                    // selecting Score takes the else branch.
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // Every objective answer row of this test and contest,
                                        // ordered by student number, becomes the grid's table.
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        // Objective scores come from GetObjectiveScore with 0 as
                                        // its first argument, followed by the page's test ID and
                                        // the current contest, ordered by student number.
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // The name match lower-cases both sides; room number and
                                        // student number are lower-cased and tested against the
                                        // search text as typed. A row is kept if any of the three
                                        // contains the text, for example a search for "12" keeps a
                                        // student numbered "1201" or seated in room "B12".
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text))
                                            .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text))
                                                .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(1).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // For objective tests, Scanned means HasAnswers is true;
                                        // there is no judge count to check.
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true))
                                            .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true))
                                                .OrderBy(x => x.StudentNumber);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // With search text, the HasAnswers condition and the text
                                        // match are joined by AND, and these rows are not
                                        // reordered by student number.
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(2).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // For objective tests, Missing\Divergent is simply
                                        // HasAnswers false, and the rows keep the order the
                                        // business layer returns.
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        // The score view uses the same HasAnswers false filter on
                                        // the objective score rows.
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Objectives_Answers_Result> _answers = businessLayer.GetAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(false) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_Score_Objective_Result> _scores = businessLayer.GetObjectiveScore(0, Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.TestingRoomNumber.ToLower().Contains(tbSearch.Text) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                        }

                        //ESSAY
                        else if (strTestingType.ToLower().Contains("essay"))
                        {
                            // The essay branch covers every type name containing "essay". Searches
                            // in the judged branches match only student name and student number;
                            // room number is not checked.
                            if (clbScannedvsNo.GetItemCheckState(0).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // All essay answer rows for this test and contest,
                                        // unfiltered and in the order returned.
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        // .Select(x => x) passes every row through unchanged, so
                                        // this is the full score list for the test.
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID).Select(x => x);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(1).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    // For judged answers, Scanned needs answers and at least two
                                    // completed scorings; a student scored by only one judge, with
                                    // NumberOfCompletedTest 1, is left out here and appears under
                                    // Missing\Divergent instead.
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        //NumberOfCompletedTest >= 2
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        // Score rows are filtered on HasAnswers alone; the
                                        // completed-scoring count is applied only in the answer
                                        // view.
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(2).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // For judged answers, Missing\Divergent keeps exactly the
                                        // rows Scanned leaves out: no answers, or fewer than two
                                        // completed scorings. For example, HasAnswers true with
                                        // NumberOfCompletedTest 1 is kept here.
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // The text match and the missing condition are joined by
                                        // AND, so a search narrows the missing rows instead of
                                        // adding to them.
                                        IEnumerable<stp_Select_EssayAnswers_Result> _answers = businessLayer.GetEssayAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => ((x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text))) && (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        // Missing scores are those with HasAnswers false that also
                                        // match the name or number search.
                                        IEnumerable<stp_Select_EssayScores_Result> _scores = businessLayer.GetEssayScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                        }
                        //INTERVIEW
                        else if (strTestingType.ToLower() == "interview")
                        {
                            // The interview branch follows the essay branch with the interview
                            // answer and score calls: the same filters, the same two-scoring rule
                            // for Scanned and Missing\Divergent in the answer view, and the same
                            // name and number search.
                            if (clbScannedvsNo.GetItemCheckState(0).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID).Select(x => x);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(1).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // Two completed scorings are needed for an interview
                                        // student to count as scanned in the answer view.
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(2).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // An interview student with no answers, or with fewer than
                                        // two completed scorings, is listed as missing.
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_InterviewAnswers_Result> _answers = businessLayer.GetInterviewAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => ((x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text))) && (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_InterviewScores_Result> _scores = businessLayer.GetInterviewScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                        }

                        //SPEECH
                        else if (strTestingType.ToLower() == "speech")
                        {
                            // The speech branch follows the essay and interview branches with the
                            // speech answer and score calls and the same filter rules.
                            if (clbScannedvsNo.GetItemCheckState(0).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID).Select(x => x);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(1).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // Two completed scorings are needed for a speech student
                                        // to count as scanned in the answer view.
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                            .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)) && x.NumberOfCompletedTest >= 2);
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(true) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                            else if (clbScannedvsNo.GetItemCheckState(2).ToString() == "Checked")
                            {
                                if (tbSearch.Text.Length == 0)
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        // A speech student with no answers, or with fewer than two
                                        // completed scorings, is listed as missing.
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                                else
                                {
                                    if (clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null)
                                    {
                                        IEnumerable<stp_Select_SpeechAnswers_Result> _answers = businessLayer.GetSpeechAnswersByTest(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => ((x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text))) && (x.HasAnswers.Equals(false) || x.NumberOfCompletedTest < 2));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_answers.ToList());
                                    }
                                    else
                                    {
                                        IEnumerable<stp_Select_SpeechScores_Result> _scores = businessLayer.GetSpeechScore(Convert.ToInt32(tp.Name.Replace("tab", "")), clsVariables.intContestID)
                                                .Where(x => x.HasAnswers.Equals(false) && (x.StudentName.ToLower().Contains(tbSearch.Text.ToLower()) || x.StudentNumber.ToLower().Contains(tbSearch.Text)));
                                        clsCollectionHelper ch = new clsCollectionHelper();
                                        dt = ch.ConvertTo(_scores.ToList());
                                    }
                                }
                            }
                        }

                        // AutoGenerateColumns is turned off before DataSource is set, so only the
                        // columns added below appear; table fields without a column whose
                        // DataPropertyName matches them are not shown.
                        grid.AutoGenerateColumns = false;
                        grid.DataSource = dt;

                        //Add the edit button when answers are shown.
                        if ((clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null))
                        {
                            // Create the edit button for test
                            DataGridViewButtonColumn StartButton = new DataGridViewButtonColumn();
                            // The Edit button column is added first so it sits at the left.
                            // gridStudentTest_CellContentClick recognises it by its HeaderText
                            // "Edit", so that text must not change, and it only exists in the
                            // answer view.
                            StartButton.HeaderText = "Edit";
                            StartButton.Text = "Edit";
                            // With UseColumnTextForButtonValue, every row's button shows "Edit"
                            // instead of a bound value.
                            StartButton.UseColumnTextForButtonValue = true;
                            grid.Columns.Add(StartButton);
                        }

                        //Create all the columns for the grid
                        DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();

                        //Add Column StudentNumber
                        txtCol = new DataGridViewTextBoxColumn();
                        // StudentNumber is also read by column name in the edit and delete
                        // handlers to build dialog titles and the delete confirmation message.
                        txtCol.DataPropertyName = "StudentNumber";
                        txtCol.Name = "StudentNumber";
                        txtCol.HeaderText = "Number";
                        grid.Columns.Add(txtCol);

                        //Add Column StudentID
                        txtCol = new DataGridViewTextBoxColumn();
                        // Hidden but required: both the edit and the delete handler read
                        // row.Cells["StudentID"] to know which student to open or clear.
                        txtCol.DataPropertyName = "StudentID";
                        txtCol.Name = "StudentID";
                        txtCol.Visible = false;
                        grid.Columns.Add(txtCol);

                        //Add Column TestID
                        txtCol = new DataGridViewTextBoxColumn();
                        // Hidden; the edit and delete handlers take the test ID from the selected
                        // tab's key, not from this column.
                        txtCol.DataPropertyName = "TestID";
                        txtCol.Name = "TestID";
                        txtCol.Visible = false;
                        grid.Columns.Add(txtCol);

                        //Add Column StudentName
                        txtCol = new DataGridViewTextBoxColumn();
                        txtCol.DataPropertyName = "StudentName";
                        txtCol.Name = "StudentName";
                        txtCol.HeaderText = "Name";
                        grid.Columns.Add(txtCol);

                        //Add Column TeamID
                        txtCol = new DataGridViewTextBoxColumn();
                        txtCol.DataPropertyName = "TeamID";
                        txtCol.Name = "TeamID";
                        txtCol.Visible = false;
                        grid.Columns.Add(txtCol);

                        //Objective Only
                        if (strTestingType.ToLower() == "objective")
                        {
                            //Add Column TestingRoomNumber
                            txtCol = new DataGridViewTextBoxColumn();
                            // Room and seat are shown only for objective tests; their column Names
                            // differ from their data fields, so a lookup by name must use "Room
                            // Number" and "Seat Number".
                            txtCol.DataPropertyName = "TestingRoomNumber";
                            txtCol.Name = "Room Number";
                            grid.Columns.Add(txtCol);

                            //Add Column SeatNumber
                            txtCol = new DataGridViewTextBoxColumn();
                            txtCol.DataPropertyName = "SeatNumber";
                            txtCol.Name = "Seat Number";
                            grid.Columns.Add(txtCol);
                        }

                        // The answer view adds the judge columns and one column per question; the
                        // score view adds a single Score column instead.
                        if ((clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null))
                        {
                            //Add judge and divergence
                            if (strTestingType.ToLower() == "essay new" || strTestingType.ToLower() == "essay" || strTestingType.ToLower() == "speech" || strTestingType.ToLower() == "interview")
                            {
                                // JudgeNumber
                                txtCol = new DataGridViewTextBoxColumn();
                                // The edit handler uses JudgeNumber to suggest a judge, and the
                                // delete handler uses it to pick which judge's answers to clear.
                                // It is added only for these four judged type names.
                                txtCol.DataPropertyName = "JudgeNumber";
                                txtCol.Name = "JudgeNumber";
                                txtCol.HeaderText = "Judge";
                                txtCol.Width = 35;
                                grid.Columns.Add(txtCol);

                                // Divergent
                                txtCol = new DataGridViewTextBoxColumn();
                                txtCol.DataPropertyName = "Divergent";
                                txtCol.Name = "Divergent";
                                txtCol.HeaderText = "Divergent";
                                txtCol.Width = 55;
                                grid.Columns.Add(txtCol);

                                // NumberOfCompleteTest
                                txtCol = new DataGridViewTextBoxColumn();
                                // Shown as Valid Scores; this is the same count that the Scanned
                                // and Missing\Divergent answer filters compare with 2.
                                txtCol.DataPropertyName = "NumberOfCompletedTest";
                                txtCol.Name = "NumberOfCompletedTests";
                                txtCol.HeaderText = "Valid Scores";
                                txtCol.Width = 95;
                                grid.Columns.Add(txtCol);
                            }

                            //Add Columns # for the number of questions for respective test
                            for (int x = 1; x <= businessLayer.GetTestQuestionNumbers(Convert.ToInt32(tp.Name.Replace("tab", ""))).NumberOfQuestions; x++)
                            {
                                // One column per question from 1 to the test's NumberOfQuestions,
                                // which is fetched again at each loop check. Each column binds to
                                // a field named Question plus the number, for example x = 3 binds
                                // Question3, and a test with 0 questions gets no question columns.
                                // Every question column shares the Name "Question", so they can
                                // only be told apart by index or DataPropertyName.
                                txtCol = new DataGridViewTextBoxColumn();
                                txtCol.DataPropertyName = "Question" + x.ToString();
                                txtCol.Name = "Question";
                                txtCol.Width = 35;
                                // Headers fall back to the question number; essay renames the
                                // first two as sections and widens them to 55.
                                if (strTestingType.ToLower() == "essay")
                                {
                                    switch (x)
                                    {
                                        case 1:
                                            txtCol.HeaderText = "Sec A";
                                            txtCol.Width = 55;
                                            break;
                                        case 2:
                                            txtCol.HeaderText = "Sec B";
                                            txtCol.Width = 55;
                                            break;
                                        default:
                                            txtCol.HeaderText = x.ToString();
                                            break;
                                    }
                                }
                                else if (strTestingType.ToLower() == "essay new")
                                {
                                    // Essay new has ten named criteria; any question beyond 10
                                    // falls back to its number.
                                    switch (x)
                                    {
                                        case 1:
                                            txtCol.HeaderText = "Intro";
                                            break;
                                        case 2:
                                            txtCol.HeaderText = "Prompt";
                                            break;
                                        case 3:
                                            txtCol.HeaderText = "Evidence";
                                            break;
                                        case 4:
                                            txtCol.HeaderText = "Analysis";
                                            break;
                                        case 5:
                                            txtCol.HeaderText = "Cohesion";
                                            break;
                                        case 6:
                                            txtCol.HeaderText = "Organization";
                                            break;
                                        case 7:
                                            txtCol.HeaderText = "Closing";
                                            break;
                                        case 8:
                                            txtCol.HeaderText = "Word Choice";
                                            break;
                                        case 9:
                                            txtCol.HeaderText = "Spelling";
                                            break;
                                        case 10:
                                            txtCol.HeaderText = "Grammar";
                                            break;
                                        default:
                                            txtCol.HeaderText = x.ToString();
                                            break;
                                    }
                                }
                                else if (strTestingType.ToLower() == "speech")
                                {
                                    // Speech labels questions 1 to 7 as P1 to P7 and 8 to 10 as I1
                                    // to I3, and question 11 as Penalty at width 100; any later
                                    // question uses its number.
                                    switch (x)
                                    {
                                        case 1:
                                            txtCol.HeaderText = "P1";
                                            break;
                                        case 2:
                                            txtCol.HeaderText = "P2";
                                            break;
                                        case 3:
                                            txtCol.HeaderText = "P3";
                                            break;
                                        case 4:
                                            txtCol.HeaderText = "P4";
                                            break;
                                        case 5:
                                            txtCol.HeaderText = "P5";
                                            break;
                                        case 6:
                                            txtCol.HeaderText = "P6";
                                            break;
                                        case 7:
                                            txtCol.HeaderText = "P7";
                                            break;
                                        case 8:
                                            txtCol.HeaderText = "I1";
                                            break;
                                        case 9:
                                            txtCol.HeaderText = "I2";
                                            break;
                                        case 10:
                                            txtCol.HeaderText = "I3";
                                            break;
                                        case 11:
                                            txtCol.HeaderText = "Penalty";
                                            txtCol.Width = 100;
                                            break;
                                        default:
                                            txtCol.HeaderText = x.ToString();
                                            break;
                                    }
                                }
                                else if (strTestingType.ToLower() == "interview")
                                {
                                    // Interview names ten criteria at width 100 each. The header
                                    // "Answer" for question 7 is only a label; the click handler
                                    // acts only on the headers Edit and Delete.
                                    switch (x)
                                    {
                                        case 1:
                                            txtCol.HeaderText = "Voice";
                                            txtCol.Width = 100;
                                            break;
                                        case 2:
                                            txtCol.HeaderText = "Usage";
                                            txtCol.Width = 100;
                                            break;
                                        case 3:
                                            txtCol.HeaderText = "Interpersonal";
                                            txtCol.Width = 100;
                                            break;
                                        case 4:
                                            txtCol.HeaderText = "Non-verbal";
                                            txtCol.Width = 100;
                                            break;
                                        case 5:
                                            txtCol.HeaderText = "Manner";
                                            txtCol.Width = 100;
                                            break;
                                        case 6:
                                            txtCol.HeaderText = "Listen";
                                            txtCol.Width = 100;
                                            break;
                                        case 7:
                                            txtCol.HeaderText = "Answer";
                                            txtCol.Width = 100;
                                            break;
                                        case 8:
                                            txtCol.HeaderText = "Response";
                                            txtCol.Width = 100;
                                            break;
                                        case 9:
                                            txtCol.HeaderText = "Overall";
                                            txtCol.Width = 100;
                                            break;
                                        case 10:
                                            txtCol.HeaderText = "Appear";
                                            txtCol.Width = 100;
                                            break;
                                        default:
                                            txtCol.HeaderText = x.ToString();
                                            break;

                                    }
                                }
                                else
                                {
                                    // Objective and any other type show the plain question number,
                                    // for example 1, 2, 3.
                                    txtCol.HeaderText = x.ToString();
                                }

                                //Add the data to the grid.
                                grid.Columns.Add(txtCol);
                            }
                        }
                        else
                        {
                            // The score view shows one Score column formatted N1, one decimal
                            // place, so 87.46 displays as 87.5. No Edit or Delete columns are
                            // added in this view, so rows cannot be changed from it.
                            txtCol = new DataGridViewTextBoxColumn();
                            txtCol.DataPropertyName = "Score";
                            txtCol.Name = "Score";
                            txtCol.HeaderText = "Score";
                            txtCol.Width = 75;
                            txtCol.DefaultCellStyle.Format = "N1";
                            grid.Columns.Add(txtCol);
                        }

                        if ((clbScores.SelectedItem == "Answer" || clbScores.SelectedItem == null))
                        {
                            // Delete is added last so it sits at the right; the click handler
                            // matches its HeaderText "Delete".
                            DataGridViewButtonColumn endButton = new DataGridViewButtonColumn();
                            endButton.HeaderText = "Delete";
                            endButton.Text = "Delete";
                            endButton.UseColumnTextForButtonValue = true;
                            grid.Columns.Add(endButton);
                        }

                        //Autoresize for the columns.
                        grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                        // The AutoResizeColumns call above is a one-time fit to header and cell
                        // contents, so it can change the widths set on individual columns earlier.
                        grid.Refresh();

                        //Set every column to sort automatically
                        foreach (DataGridViewColumn c in grid.Columns)
                        {
                            // Each column is looked up through its Name and switched to automatic
                            // sorting, so clicking its header sorts the bound table.
                            grid.Columns[c.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                        }
                        // i advances together with the page and indexes the contest's test list
                        // used when the grid's name is set.
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on any tab stops the whole rebuild; tabs already filled keep their
                    // grids and the later tabs stay empty.
                    string strError = "There was an error binding data";
                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strError + ".  Error = " + ex.StackTrace);
                    MessageBox.Show(strError + ".  Contact support.", "Error Binding Data", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Function that clears out the tab control as well as the grid view within.
        /// </summary>
        /// <param name="tp"></param>
        private void fnClearTabControls(TabPage tp)
        {
            // Called on each page right before its new grid is added.
            foreach (Control c in tp.Controls)
            {
                tp.Controls.Remove(c);
            }
        }

        /// <summary>
        /// Loads the test names of the current contest into the test list.
        /// </summary>
        private void fnLoad_DataBind()
        {
            // The list holds test names, not IDs; fnSet_Tabs resolves each checked name back to a
            // test through GetTestByNameandContestID, and the Contains check below leaves two
            // tests with the same name in one contest as a single entry.
            IEnumerable<tblTest> _tests = businessLayer.GetTestByContestID(clsVariables.intContestID);

            foreach (tblTest item in _tests)
            {
                // Called again after each edit or delete: tests already listed keep their entry
                // and check state.
                if (!clbTestList.Items.Contains(item.Name))
                    clbTestList.Items.Add(item.Name);

            }
        }

        /// <summary>
        /// Value change event for the method changed checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cblScannedvsNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Makes the list act as a single choice: the item whose text equals the newly
                // selected item is checked and every other item is unchecked, so the filter chain
                // in fnGrid_Databind sees one checked index. SetItemChecked raises ItemCheck, not
                // SelectedIndexChanged, so this loop does not re-enter the handler.
                for (int ix = 0; ix < clbScannedvsNo.Items.Count; ++ix)
                {
                    if (clbScannedvsNo.GetItemText(clbScannedvsNo.Items[ix]) != ((CheckedListBox)sender).SelectedItem)
                        clbScannedvsNo.SetItemChecked(ix, false);
                    else
                    {
                        clbScannedvsNo.SetItemChecked(ix, true);
                    }
                }
                // Rebinds with the new filter; the search text, the Answer or Score choice and the
                // checked tests stay as they are.
                fnGrid_Databind();
            }
            catch (Exception ex)
            {
                string strError = "There was an error on selected index change";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strError + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strError + ".  Contact support.", "Error on selected index change", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Value change event for the answer/score checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cblScores_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same single-choice handling for Answer and Score. From here on SelectedItem is set,
            // so the null case in fnGrid_Databind no longer applies. There is no try/catch here;
            // fnGrid_Databind catches its own errors.
            for (int ix = 0; ix < clbScores.Items.Count; ++ix)
            {
                if (clbScores.GetItemText(clbScores.Items[ix]) != ((CheckedListBox)sender).SelectedItem)
                    clbScores.SetItemChecked(ix, false);
                else
                {
                    clbScores.SetItemChecked(ix, true);
                }
            }
            fnGrid_Databind();
        }

        /// <summary>
        /// Pressing enter for search textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by the Enter key; any other key just types
            // into the box.
            if (e.KeyChar == (char)13)
            {
                fnGrid_Databind();
            }
        }

        /// <summary>
        /// Button click for the Search button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnSearch_Click(object sender, EventArgs e)
        {
            // Rebinds using the current search text together with the current filters.
            fnGrid_Databind();
        }

        /// <summary>
        /// Button click for the show all button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnShowAll_Click(object sender, EventArgs e)
        {
            // Only the text filter is cleared; the scanned filter, the Answer or Score choice and
            // the checked tests stay.
            tbSearch.Text = "";
            fnGrid_Databind();
        }

        /// <summary>
        /// Button for find divergents button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnFindDivergent_Click(object sender, EventArgs e)
        {
            // The recalculation finishes before the message and the rebind, so the Divergent
            // column and the Missing\Divergent filter show the new results. Unlike Load, this
            // handler has no try/catch around the recalculation.
            fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            MessageBox.Show("Divergents Updated");
            fnGrid_Databind();
        }

        /// <summary>
        /// Method that starts the edit of the student test.
        /// </summary>
        /// <param name="sender">The button event.</param>
        /// <param name="e">The data grid the button is part of.</param>
        private void bnAnswerEdit_Click(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                frmEditAnswers frmEA = new frmEditAnswers();

                //Get the selected data from the grid.
                DataGridView dgvBtn = (DataGridView)sender;
                // sender is the grid that holds the button and e.RowIndex is the clicked row,
                // which gridStudentTest_CellContentClick has already checked to be non-negative.
                DataGridViewRow row = dgvBtn.Rows[e.RowIndex];

                //Variables for getting selected row details
                int intStudentID = Convert.ToInt32(row.Cells["StudentID"].Value);
                // The test ID comes from the selected tab's key, for example "tab42" gives 42;
                // that tab is the one holding the grid that was clicked.
                int intTestID = Convert.ToInt32(tabTests.SelectedTab.Name.ToString().Replace("tab", ""));

                //Variables for calling the edit form
                int intCount = 0;
                tblTest tempTest = businessLayer.GetTestByID(intTestID);
                // Here the type comes from the test's TestTypeName, lower-cased, rather than from
                // the type lookup used when the grid was built.
                string strTestingType = tempTest.TestTypeName.ToLower();
                string strAbbrev = tempTest.Abbreviation;
                int intJudgeNumber = 0;
                tempTest = null;

                //Set the header label and form label
                frmEA.lbAddEditAnswers.Text = "Add/Edit Answers ";
                frmEA.Text = "Edit Test";

                //Judged tests need a judge number
                if (strTestingType.ToLower() == "essay new" || strTestingType.ToLower() == "essay" || strTestingType.ToLower() == "speech" || strTestingType.ToLower() == "interview")
                {
                    //Select judge
                    if (row.Cells["JudgeNumber"].Value.ToString().Length == 0)
                        intJudgeNumber = Convert.ToInt32(Interaction.InputBox("Select a Judge Number?", "Enter a Judge Number", "1"));
                    else
                        intJudgeNumber = Convert.ToInt32(Interaction.InputBox("Select a Judge Number?", "Enter a Judge Number", row.Cells["JudgeNumber"].Value.ToString()));

                    //Check the type of test and count the existing answers.
                    switch (strTestingType.ToLower())
                    {
                        // By this point the judge number came from an InputBox pre-filled with the
                        // row's JudgeNumber, or "1" when the cell is empty; text that is not a
                        // whole number, including the empty string InputBox returns on Cancel,
                        // makes Convert.ToInt32 throw, and the catch at the end shows an error
                        // instead of opening the form. Each case counts the active answer records
                        // for this student, test and judge by filtering the full answer list in
                        // memory.
                        case "essay":
                        case "essay new":
                            //Check if record exists
                            intCount = businessLayer.GetAllAnswersEssay().Where(x => x.Active.Equals(true) && x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber)).Count();
                            break;
                        case "interview":
                            //Check if record exists
                            intCount = businessLayer.GetAllAnswersInterview().Where(x => x.Active.Equals(true) && x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber)).Count();
                            break;
                        case "speech":
                            //Check if record exists
                            intCount = businessLayer.GetAllAnswersSpeech().Where(x => x.Active.Equals(true) && x.StudentID.Equals(intStudentID) && x.TestID.Equals(intTestID) && x.JudgeNumber.Equals(intJudgeNumber)).Count();
                            break;
                    }

                    // Zero means no active answers exist for that judge; the user must press Yes
                    // to go on and create them, while No or Cancel returns without opening the
                    // form.
                    if (intCount == 0)
                    {
                        if (MessageBox.Show("The following student does not have any answers scanned in for the current test and judge.  If you add a test, it will default to a score of 0 (instead of missing score) until you enter in the values.  Press Yes to continue.", "New Answer Import", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    //Set all the values on the form.
                    frmEA.fnAnswers_Load(intStudentID, intTestID, strTestingType, intJudgeNumber, intCount);
                    // The title combines student number, test abbreviation and judge, for example
                    // "Answers for Student #1201 ABC Judge:2".
                    frmEA.Text = "Answers for Student #" + row.Cells["StudentNumber"].Value.ToString() + " " + strAbbrev + " Judge:" + intJudgeNumber.ToString();

                    //Open the form
                    DialogResult dr = frmEA.ShowDialog();

                    //Check if the form was saved then refresh the test list grid.
                    if (dr == DialogResult.OK)
                    {
                        // Only a DialogResult of OK triggers the refresh; the test list keeps
                        // existing entries and their check state, and fnGrid_Databind rebuilds
                        // every tab so edited values, divergence columns and filter membership
                        // update.
                        fnLoad_DataBind();
                        fnGrid_Databind();
                    }
                }
                else
                {
                    //Check if record exists
                    intCount = businessLayer.GetAnswerByStudentIDandTestID(intStudentID, intTestID).Count();
                    // Objective tests have no judge: the count covers every answer record for the
                    // student and test, and 0 is passed below as the judge number.
                    if (intCount == 0)
                    {
                        if (MessageBox.Show("The following student does not have any answers scanned in for the current test.  If you add a test, it will default to a score of 0 until you enter in the values.  Press Yes to continue.", "New Answer Import", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    //Set all the values on the form.
                    frmEA.fnAnswers_Load(intStudentID, intTestID, strTestingType, 0, intCount);
                    // The title combines student number and test abbreviation only, since there is
                    // no judge.
                    frmEA.Text = "Edit answers for Student #" + row.Cells["StudentNumber"].Value.ToString() + " " + strAbbrev;

                    //Open the form
                    DialogResult dr = frmEA.ShowDialog();

                    //Check if the form was saved then refresh the test list grid.
                    if (dr == DialogResult.OK)
                    {
                        // Same refresh as for judged tests, and again only after the edit form
                        // returns OK.
                        fnLoad_DataBind();
                        fnGrid_Databind();
                    }
                }

                //Clean up memory.
                frmEA.Dispose();

            }
            catch (Exception ex)
            {
                // Invalid judge-number input from the InputBox also ends up here.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the edit test page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the edit test page.  Contact support.", "Error Loading Edit Test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method that deletes the test that is selected on the grid view.
        /// </summary>
        /// <param name="sender">The grid button event.</param>
        /// <param name="e">The grid that the button is part of.</param>
        private void bnAnswerDelete_Click(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgvBtn = (DataGridView)sender;
                // sender is the clicked grid and e.RowIndex the row whose Delete button was
                // pressed; the router has already skipped header clicks.
                DataGridViewRow row = dgvBtn.Rows[e.RowIndex];

                //Get the student id and test id of the selected row.
                int intStudentID = Convert.ToInt32(row.Cells["StudentID"].Value);
                // Test ID from the selected tab's key, as in the edit handler.
                int intTestID = Convert.ToInt32(tabTests.SelectedTab.Name.ToString().Replace("tab", ""));

                //Show confirmation page
                winPRIRATORScannerDesktopApplication.Global.frmConfirmDelete frmCD = new Global.frmConfirmDelete();
                // Value?.ToString() lets the message be built even when the cell value is null.
                frmCD.lbMessage.Text = "Are you sure you want to delete the test for Student Number " + row.Cells["StudentNumber"].Value?.ToString() + "?";
                frmCD.Text = "Delete Student Test?";
                DialogResult _DR = frmCD.ShowDialog();
                // Any result other than OK from the confirmation dialog leaves before any data
                // changes.
                if (_DR != DialogResult.OK)
                {
                    return;
                }

                tblTest tempTest = businessLayer.GetTestByID(intTestID);
                string strTestingType = tempTest.TestTypeName.ToLower(); ;
                string strAbbrev = tempTest.Abbreviation;
                int intJudgeNumber = 0;
                tempTest = null;

                //Get the judge number for the test type
                switch (strTestingType.ToLower())
                {
                    // Judged types read the row's JudgeNumber so only that judge's scoring is
                    // cleared. Objective grids have no JudgeNumber column, which is why objective
                    // uses 0 without touching the cell, and a type name matching no case also
                    // keeps 0. Delete buttons exist only in the answer view, where the judged
                    // types have a JudgeNumber column.
                    case "essay":
                    case "essay new":
                        intJudgeNumber = Convert.ToInt32(row.Cells["JudgeNumber"].Value);
                        break;
                    case "interview":
                        intJudgeNumber = Convert.ToInt32(row.Cells["JudgeNumber"].Value);
                        break;
                    case "speech":
                        intJudgeNumber = Convert.ToInt32(row.Cells["JudgeNumber"].Value);
                        break;
                    case "objective":
                        intJudgeNumber = 0;
                        break;
                }

                //Clean the score
                businessLayer.CleanStudentTestScore(intTestID, intStudentID, intJudgeNumber);

                //Update the grids
                fnLoad_DataBind();
                // Rebinding after the clean lets the row change or leave the grid according to the
                // current filter, for example moving the student into Missing\Divergent.
                fnGrid_Databind();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error deleting the test values.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting the test values.  Contact support.", "Error Loading Edit Test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Single click handler attached to every generated grid: it ignores header and row-header
        /// clicks, reads the clicked column's HeaderText and routes Edit and Delete to their
        /// handlers with the same sender and event arguments; clicks on any other cell do nothing.
        /// </summary>
        protected void gridStudentTest_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Ignore clicks on the header row
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                //Identified that clicked on a button
                DataGridView dgvBtn = (DataGridView)sender;
                // Columns are told apart by header text because the Edit and Delete button columns
                // are added without a Name.
                string currentColumn = dgvBtn.Columns[e.ColumnIndex].HeaderText;
                switch (currentColumn)
                {
                    case "Edit":
                        //Go to the edit test
                        bnAnswerEdit_Click(sender, e);
                        break;
                    case "Delete":
                        //Go to the delete test
                        bnAnswerDelete_Click(sender, e);
                        break;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on the grid view click event.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on the grid view click event.  Contact support.", "Error on Gridview", MessageBoxButtons.OK);
            }
        }
    }
}
