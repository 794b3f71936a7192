/*
 * Runs a dialog that adds a test to the current contest or edits the selected one, choosing the
 * path from clsVariables.boolTest_TestAdd and reading the contest ID, test ID and user name from
 * clsVariables. Save checks the name and that the test number is unique within the contest, then
 * writes the tblTest through IBusinessLayer. For Objective tests it keeps one answer-key row per
 * question: rows 1 to N are created on add, and rows at the top end are added or removed when the
 * count changes on edit. The form closes with OK only after a save completes; failed checks and a
 * cancelled count change set DialogResult to None instead.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmAddTests : Form
    {
        /// <summary>
        /// Created in the constructor; every read and write of tests, types, scanners and key rows
        /// in this form goes through it.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsLogging cls;
        private clsFunctions fnc;
        private tblTest test;
        #region FormStuff

        #region Events

        /// <summary>
        /// Only drops the references; none of these objects are disposed.
        /// </summary>
        private void frmAddTests_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // After these run, a second Save on the same instance would hit a null
                // businessLayer and end in Save's catch block.
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the Test page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the Test page. Contact support.", "Error disposing Test Page", MessageBoxButtons.OK);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// The collaborators are created before InitializeComponent, so they exist by the time the
        /// Load event fills the combos.
        /// </summary>
        public frmAddTests()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        /// <summary>
        /// When boolTest_TestAdd is false, this handler leaves every control as it is.
        /// </summary>
        private void frmAddTests_Load(object sender, EventArgs e)
        {
            try
            {
                // Add mode only: fills the combos, starts the multiplier at 1 and hides Answer
                // Key, because the test has no key rows until it is saved.
                if (clsVariables.boolTest_TestAdd)
                {
                    // Both combos are filled before the early return; in add mode nothing after
                    // this block runs.
                    cmbTestType_Load();
                    cmbScanner_Load();
                    // The multiplier spinner allows -1 to 1 with six decimal places, so 1 is its
                    // upper bound.
                    nudMultiplier.Value = 1;
                    bnAnswerKey.Visible = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the test page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test page.  Contact support.", "Error Loading the test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// No test ID is passed to the answer-key form here, and the form is created anew on each
        /// click.
        /// </summary>
        private void bnAnswerKey_Click(object sender, EventArgs e)
        {
            try
            {
                frmTestAnswerKey fta = new frmTestAnswerKey();
                fta.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                fta.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the answer key.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the answer key page.  Contact support.", "Error Loading the answer key Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Handles both Add and Edit. Any exception on either path is logged and shown as one
        /// generic message, and DialogResult is then left unchanged.
        /// </summary>
        private void bnSave_AddNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Names that are only whitespace are rejected, but the name is stored as typed,
                // untrimmed.
                if (tbName.Text.Trim().Length == 0)
                {
                    // Returning without setting DialogResult keeps the dialog open, because the
                    // Save button has no DialogResult of its own.
                    MessageBox.Show("Test name is required", "Missing Data");
                    return;
                }
                // Used only on the edit path.
                int qnc = 0;
                // Selects the add path. The edit path starts after this block, which always
                // returns.
                if (clsVariables.boolTest_TestAdd)
                {
                    // Test numbers must be unique within the current contest.
                    if (businessLayer.GetTestByNumberandContestID(Convert.ToInt32(nudNumber.Value), clsVariables.intContestID) != null)
                    {
                        MessageBox.Show("The test number is already in use.  Select a new test number", "Invalid Test Number", MessageBoxButtons.OK);
                        // The dialog stays open so the user can pick another number.
                        DialogResult = DialogResult.None;
                        return;
                    }
                    // This local hides the test field of the same name; only the local is passed
                    // to AddTest.
                    tblTest test = new tblTest()
                    {
                        Active = true,
                        ContestID = clsVariables.intContestID,
                        TestTypeID = Convert.ToInt32(cmbTestType.SelectedValue),
                        Name = tbName.Text,
                        TestNumber = Convert.ToInt32(nudNumber.Value),
                        NumberOfQuestions = Convert.ToInt32(nudTotalQuestions.Value),
                        TotalPoints = Convert.ToInt32(nudTotalPoints.Value),
                        ScannerID = Convert.ToInt16(cmbScanner.SelectedValue),
                        Abbreviation = tbAbbreviation.Text,
                        PointsPerQuestion = Convert.ToDecimal(nudPointsPerQuestion.Value),
                        CreatedDate = DateTime.Now,
                        ModifiedBy = clsVariables.strUsername,
                        ModifiedDate = DateTime.Now,
                        Multiplier = Convert.ToDecimal(nudMultiplier.Value),
                        EntityState = EntityState.Added
                    };
                    // The test is added before the Objective lookup below, which needs the stored
                    // row in order to read its TestID.
                    businessLayer.AddTest(test);
                    // Compares against the displayed type name, so the "Objective" type must keep
                    // exactly this name for key rows to be created.
                    if (cmbTestType.Text == "Objective")
                    {
                        // Gets the new TestID by looking the test up again by number and contest.
                        // This depends on the number being unique within the contest, which is
                        // checked above.
                        int testID = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(nudNumber.Value), clsVariables.intContestID).TestID;
                        // Adds one blank key row per question, numbered 1 to N inclusive. For 25
                        // questions that is rows 1 to 25; for zero questions no rows are added.
                        for (int i = 1; i < Convert.ToInt32(nudTotalQuestions.Value) + 1; i++)
                        {
                            // Each key row starts with an empty Answer and is tied to the new test
                            // through testID.
                            tblAnswerKey ta = new tblAnswerKey()
                            {
                                Active = true,
                                Answer = "",
                                CreatedDate = DateTime.Now,
                                ModifiedBy = clsVariables.strUsername,
                                ModifiedDate = DateTime.Now,
                                QuestionNumber = i,
                                TestID = testID,
                                EntityState = EntityState.Added
                            };
                            businessLayer.AddAnswerKey(ta);
                        }
                    }
                    // Reached for every test type once the test and any key rows are added.
                    MessageBox.Show("Your has test been added");
                    DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
                    return;
                }

                // Edit mode loads the test selected elsewhere through clsVariables.intTest_TestID.
                tblTest tt = businessLayer.GetTestByIDNoIncludes(Convert.ToInt32(clsVariables.intTest_TestID));
                // Checks uniqueness only when the number changed. Otherwise the lookup would find
                // this same test and reject it.
                if (tt.TestNumber != Convert.ToInt32(nudNumber.Value))
                {
                    // Uses the same number and contest lookup as the add path, so a number taken
                    // by another test in this contest is refused.
                    if (businessLayer.GetTestByNumberandContestID(Convert.ToInt32(nudNumber.Value), clsVariables.intContestID) != null)
                    {
                        MessageBox.Show("The test number is already in use.  Select a new test number", "Invalid Test Number", MessageBoxButtons.OK);
                        // Same as in add mode: the dialog stays open.
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
                // The contest is rewritten from the current clsVariables value rather than kept
                // from the loaded row.
                tt.ContestID = clsVariables.intContestID;
                // Sets the same ID that was used to load tt.
                tt.TestID = Convert.ToInt32(clsVariables.intTest_TestID);
                tt.TestTypeID = Convert.ToInt32(cmbTestType.SelectedValue);
                tt.Name = tbName.Text;
                // Parses the spinner's Text instead of Value; text that is not a whole number
                // makes Convert.ToInt32 throw, which ends in the catch block below.
                tt.TestNumber = Convert.ToInt32(nudNumber.Text);
                // Answer-key rows change only for Objective tests whose count changed. In every
                // other case the count is copied as-is in the else branch below.
                if (tt.NumberOfQuestions != Convert.ToInt32(nudTotalQuestions.Value) && cmbTestType.Text == "Objective")
                {
                    // Difference between the new and stored question counts. For 20 to 25 this is
                    // 5, and rows 21 to 25 are added. For 25 to 20 it is -5, and rows 25 down to
                    // 21 are removed.
                    qnc = Convert.ToInt32(nudTotalQuestions.Value) - tt.NumberOfQuestions;
                    // Only OK applies the change; Cancel goes to the else branch below.
                    if (MessageBox.Show("Changing the number of questions will update the answer key.  Are you sure you want to update the number of questions", "Update number of questions", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // qnc cannot be zero here, because the counts were checked to differ, so
                        // the else branch always means the count went down.
                        if (qnc > 0)
                        {
                            // Starts one past the stored count. From 20 to 25, i runs 21, 22, 23,
                            // 24, 25.
                            for (int i = tt.NumberOfQuestions + 1; i < Convert.ToInt32(nudTotalQuestions.Value) + 1; i++)
                            {
                                tblAnswerKey ta = new tblAnswerKey()
                                {
                                    Active = true,
                                    Answer = "",
                                    CreatedDate = DateTime.Now,
                                    ModifiedBy = clsVariables.strUsername,
                                    ModifiedDate = DateTime.Now,
                                    QuestionNumber = i,
                                    TestID = tt.TestID,
                                    EntityState = EntityState.Added
                                };
                                // Each new row is added on its own, before UpdateTest is called
                                // for the test itself.
                                businessLayer.AddAnswerKey(ta);
                            }
                            // NumberOfQuestions changes only after the user confirms, so it stays
                            // in step with the rows added or removed.
                            tt.NumberOfQuestions = Convert.ToInt32(nudTotalQuestions.Value);
                        }
                        else
                        {
                            // Removes rows from the highest question number down to one above the
                            // new count. This expects a key row to exist for each of those
                            // numbers.
                            for (int i = tt.NumberOfQuestions; i > Convert.ToInt32(nudTotalQuestions.Value); i--)
                            {
                                // From 25 to 20, this fetches rows 25, 24, 23, 22 and 21 in that
                                // order.
                                tblAnswerKey ta = businessLayer.GetAnswerKeyByTestIDandQuestion(tt.TestID, i);
                                // The row is marked Deleted before it is passed to
                                // RemoveAnswerKey.
                                ta.EntityState = EntityState.Deleted;
                                businessLayer.RemoveAnswerKey(ta);
                            }
                            tt.NumberOfQuestions = Convert.ToInt32(nudTotalQuestions.Value);
                        }
                    }
                    else
                    {
                        nudTotalQuestions.Value = tt.NumberOfQuestions;
                        // On Cancel, the spinner goes back to the stored count and the dialog
                        // stays open. UpdateTest is never reached and no answer-key rows are
                        // touched.
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
                else
                {
                    tt.NumberOfQuestions = Convert.ToInt32(nudTotalQuestions.Value);
                }
                // The remaining fields are copied from the controls on every edit, whether they
                // changed or not.
                tt.TotalPoints = Convert.ToInt32(nudTotalPoints.Value);
                tt.ScannerID = Convert.ToInt16(cmbScanner.SelectedValue);
                tt.Abbreviation = tbAbbreviation.Text;
                tt.PointsPerQuestion = Convert.ToDecimal(nudPointsPerQuestion.Value);
                tt.ModifiedBy = clsVariables.strUsername;
                tt.ModifiedDate = DateTime.Now;
                tt.Multiplier = Convert.ToDecimal(nudMultiplier.Value);
                // Marked Modified, matching the Added and Deleted states set on new and removed
                // rows.
                tt.EntityState = EntityState.Modified;
                // Runs after any answer-key rows were added or removed above.
                businessLayer.UpdateTest(tt);
                MessageBox.Show("Your has test been updated");
                DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not ex.Message, and the user sees the
                // loading-page text on both the add and edit paths.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error modifying.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test page.  Contact support.", "Error Loading the test Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Public, so it can also be called from outside the form. If no test types come back, the
        /// combo stays empty, SelectedValue is null, and Convert.ToInt32 turns that null into 0
        /// when saving.
        /// </summary>
        public void cmbTestType_Load()
        {
            try
            {
                // The list is sorted in memory; the business layer's order is not used.
                IList<tblTestType> sts = businessLayer.GetAllTestTypes();
                BindingSource bs = new BindingSource();
                // Test types are listed by name. ValueMember and DisplayMember are set before
                // DataSource so the binding uses them from the start.
                bs.DataSource = (from x in sts orderby x.Name select x).ToList();
                cmbTestType.ValueMember = "TestTypeID";
                cmbTestType.DisplayMember = "Name";
                cmbTestType.DataSource = bs;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the test types.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test types.  Contact support.", "Error Loading the test types", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Binds scanners the same way as test types, shown by ScannerModel with ScannerID as the
        /// value. Save converts that value with Convert.ToInt16, so an empty list also ends up as
        /// ID 0.
        /// </summary>
        public void cmbScanner_Load()
        {
            try
            {
                IList<tblScanner> sc = businessLayer.GetAllScanners();
                BindingSource bs = new BindingSource();
                // Sorted by model name so the drop-down reads in alphabetical order.
                bs.DataSource = (from x in sc
                                orderby x.ScannerModel
                                select x).ToList();
                cmbScanner.ValueMember = "ScannerID";
                cmbScanner.DisplayMember = "ScannerModel";
                cmbScanner.DataSource = bs;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the scanner types.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the scanner types.  Contact support.", "Error Loading the Scanner Types", MessageBoxButtons.OK);
            }
        }

        #endregion Methods

        #region UIDesigner

        /// <summary>
        /// Designer-made controls. The ones declared public can be read and set by code outside
        /// this form.
        /// </summary>
        private System.Windows.Forms.Label lbPointsPerQuestion;
        private Label lbTotalPoints;
        private Label lbTotalQuestions;
        private Label lbAbbreviation;
        private Label lbNumber;
        private Label lbName;
        /// <summary>
        /// Holds every input and button on the form.
        /// </summary>
        public GroupBox gbAddEdit;
        public TextBox tbAbbreviation;
        public TextBox tbName;
        public Button bnSave_AddNew;
        /// <summary>
        /// Hidden in add mode by the Load handler.
        /// </summary>
        public Button bnAnswerKey;
        private Label label1;
        /// <summary>
        /// DropDownList style, so the user can pick only a bound type and cannot type free text;
        /// the Objective check compares this combo's Text.
        /// </summary>
        public ComboBox cmbTestType;
        private Label label2;
        public ComboBox cmbScanner;
        /// <summary>
        /// Carries DialogResult.Cancel, so clicking it closes the modal dialog without running any
        /// save code.
        /// </summary>
        public Button bnCancel;
        /// <summary>
        /// Allows 0 to 10000 with eight decimal places; Save stores it as a decimal.
        /// </summary>
        public NumericUpDown nudPointsPerQuestion;
        /// <summary>
        /// Allows 0 to 1000, and Save converts it to int.
        /// </summary>
        public NumericUpDown nudTotalPoints;
        /// <summary>
        /// Allows 0 to 1000. Its value sets how many answer-key rows an Objective test has, and the
        /// edit path resets it to the stored count on Cancel.
        /// </summary>
        public NumericUpDown nudTotalQuestions;
        /// <summary>
        /// Allows 0 to 999, so 0 is a valid test number and is checked for uniqueness like any
        /// other.
        /// </summary>
        public NumericUpDown nudNumber;
        public Label lbAddEditTest;
        private Label lbMultiplier;
        /// <summary>
        /// Created as Global.TypedNumericUpDown but declared as NumericUpDown, so only the base
        /// NumericUpDown members are used here.
        /// </summary>
        public NumericUpDown nudMultiplier;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the components container only when disposing is true and the container exists,
        /// then always hands off to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls, sets the spinner ranges and tab order 0 to 11, and wires
        /// Load and FormClosing. The spinners are wrapped in BeginInit/EndInit so their Minimum,
        /// Maximum and DecimalPlaces are all applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnSave_AddNew = new System.Windows.Forms.Button();
            this.bnAnswerKey = new System.Windows.Forms.Button();
            this.tbAbbreviation = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbPointsPerQuestion = new System.Windows.Forms.Label();
            this.lbTotalPoints = new System.Windows.Forms.Label();
            this.lbTotalQuestions = new System.Windows.Forms.Label();
            this.lbAbbreviation = new System.Windows.Forms.Label();
            this.lbNumber = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.gbAddEdit = new System.Windows.Forms.GroupBox();
            this.nudMultiplier = new Global.TypedNumericUpDown();
            this.lbMultiplier = new System.Windows.Forms.Label();
            this.lbAddEditTest = new System.Windows.Forms.Label();
            this.nudPointsPerQuestion = new Global.TypedNumericUpDown();
            this.nudTotalPoints = new Global.TypedNumericUpDown();
            this.nudTotalQuestions = new Global.TypedNumericUpDown();
            this.nudNumber = new Global.TypedNumericUpDown();
            this.bnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbScanner = new System.Windows.Forms.ComboBox();
            this.cmbTestType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbAddEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPointsPerQuestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalQuestions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // bnSave_AddNew
            // 
            this.bnSave_AddNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnSave_AddNew.Location = new System.Drawing.Point(143, 254);
            this.bnSave_AddNew.Name = "bnSave_AddNew";
            this.bnSave_AddNew.Size = new System.Drawing.Size(106, 40);
            this.bnSave_AddNew.TabIndex = 10;
            this.bnSave_AddNew.Text = "Add";
            this.bnSave_AddNew.UseVisualStyleBackColor = true;
            this.bnSave_AddNew.Click += new System.EventHandler(this.bnSave_AddNew_Click);
            // 
            // bnAnswerKey
            // 
            this.bnAnswerKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnAnswerKey.Location = new System.Drawing.Point(31, 254);
            this.bnAnswerKey.Name = "bnAnswerKey";
            this.bnAnswerKey.Size = new System.Drawing.Size(106, 40);
            this.bnAnswerKey.TabIndex = 9;
            this.bnAnswerKey.Text = "Answer Key";
            this.bnAnswerKey.UseVisualStyleBackColor = true;
            this.bnAnswerKey.Click += new System.EventHandler(this.bnAnswerKey_Click);
            // 
            // tbAbbreviation
            // 
            this.tbAbbreviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAbbreviation.Location = new System.Drawing.Point(146, 130);
            this.tbAbbreviation.MaxLength = 50;
            this.tbAbbreviation.Name = "tbAbbreviation";
            this.tbAbbreviation.Size = new System.Drawing.Size(215, 20);
            this.tbAbbreviation.TabIndex = 4;
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbName.Location = new System.Drawing.Point(146, 36);
            this.tbName.MaxLength = 50;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(215, 20);
            this.tbName.TabIndex = 0;
            // 
            // lbPointsPerQuestion
            // 
            this.lbPointsPerQuestion.AutoSize = true;
            this.lbPointsPerQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPointsPerQuestion.Location = new System.Drawing.Point(31, 202);
            this.lbPointsPerQuestion.Name = "lbPointsPerQuestion";
            this.lbPointsPerQuestion.Size = new System.Drawing.Size(100, 13);
            this.lbPointsPerQuestion.TabIndex = 6;
            this.lbPointsPerQuestion.Text = "Points Per Question";
            // 
            // lbTotalPoints
            // 
            this.lbTotalPoints.AutoSize = true;
            this.lbTotalPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalPoints.Location = new System.Drawing.Point(31, 179);
            this.lbTotalPoints.Name = "lbTotalPoints";
            this.lbTotalPoints.Size = new System.Drawing.Size(63, 13);
            this.lbTotalPoints.TabIndex = 5;
            this.lbTotalPoints.Text = "Total Points";
            // 
            // lbTotalQuestions
            // 
            this.lbTotalQuestions.AutoSize = true;
            this.lbTotalQuestions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalQuestions.Location = new System.Drawing.Point(31, 156);
            this.lbTotalQuestions.Name = "lbTotalQuestions";
            this.lbTotalQuestions.Size = new System.Drawing.Size(81, 13);
            this.lbTotalQuestions.TabIndex = 4;
            this.lbTotalQuestions.Text = "Total Questions";
            // 
            // lbAbbreviation
            // 
            this.lbAbbreviation.AutoSize = true;
            this.lbAbbreviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAbbreviation.Location = new System.Drawing.Point(31, 133);
            this.lbAbbreviation.Name = "lbAbbreviation";
            this.lbAbbreviation.Size = new System.Drawing.Size(66, 13);
            this.lbAbbreviation.TabIndex = 3;
            this.lbAbbreviation.Text = "Abbreviation";
            // 
            // lbNumber
            // 
            this.lbNumber.AutoSize = true;
            this.lbNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNumber.Location = new System.Drawing.Point(31, 62);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(48, 13);
            this.lbNumber.TabIndex = 2;
            this.lbNumber.Text = "*Number";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbName.Location = new System.Drawing.Point(31, 39);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(35, 13);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "Name";
            // 
            // gbAddEdit
            // 
            this.gbAddEdit.Controls.Add(this.nudMultiplier);
            this.gbAddEdit.Controls.Add(this.lbMultiplier);
            this.gbAddEdit.Controls.Add(this.lbAddEditTest);
            this.gbAddEdit.Controls.Add(this.nudPointsPerQuestion);
            this.gbAddEdit.Controls.Add(this.nudTotalPoints);
            this.gbAddEdit.Controls.Add(this.nudTotalQuestions);
            this.gbAddEdit.Controls.Add(this.nudNumber);
            this.gbAddEdit.Controls.Add(this.bnCancel);
            this.gbAddEdit.Controls.Add(this.label2);
            this.gbAddEdit.Controls.Add(this.cmbScanner);
            this.gbAddEdit.Controls.Add(this.cmbTestType);
            this.gbAddEdit.Controls.Add(this.label1);
            this.gbAddEdit.Controls.Add(this.bnSave_AddNew);
            this.gbAddEdit.Controls.Add(this.bnAnswerKey);
            this.gbAddEdit.Controls.Add(this.tbAbbreviation);
            this.gbAddEdit.Controls.Add(this.tbName);
            this.gbAddEdit.Controls.Add(this.lbPointsPerQuestion);
            this.gbAddEdit.Controls.Add(this.lbTotalPoints);
            this.gbAddEdit.Controls.Add(this.lbTotalQuestions);
            this.gbAddEdit.Controls.Add(this.lbAbbreviation);
            this.gbAddEdit.Controls.Add(this.lbNumber);
            this.gbAddEdit.Controls.Add(this.lbName);
            this.gbAddEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAddEdit.Location = new System.Drawing.Point(12, 12);
            this.gbAddEdit.Name = "gbAddEdit";
            this.gbAddEdit.Size = new System.Drawing.Size(432, 312);
            this.gbAddEdit.TabIndex = 2;
            this.gbAddEdit.TabStop = false;
            this.gbAddEdit.Text = " ";
            // 
            // nudMultiplier
            // 
            this.nudMultiplier.DecimalPlaces = 6;
            this.nudMultiplier.Location = new System.Drawing.Point(146, 222);
            this.nudMultiplier.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMultiplier.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudMultiplier.Name = "nudMultiplier";
            this.nudMultiplier.Size = new System.Drawing.Size(215, 20);
            this.nudMultiplier.TabIndex = 8;
            // 
            // lbMultiplier
            // 
            this.lbMultiplier.AutoSize = true;
            this.lbMultiplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMultiplier.Location = new System.Drawing.Point(31, 229);
            this.lbMultiplier.Name = "lbMultiplier";
            this.lbMultiplier.Size = new System.Drawing.Size(48, 13);
            this.lbMultiplier.TabIndex = 148;
            this.lbMultiplier.Text = "Multiplier";
            // 
            // lbAddEditTest
            // 
            this.lbAddEditTest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbAddEditTest.AutoSize = true;
            this.lbAddEditTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAddEditTest.Location = new System.Drawing.Point(61, -3);
            this.lbAddEditTest.Name = "lbAddEditTest";
            this.lbAddEditTest.Size = new System.Drawing.Size(136, 24);
            this.lbAddEditTest.TabIndex = 147;
            this.lbAddEditTest.Text = "Add/Edit Test";
            this.lbAddEditTest.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nudPointsPerQuestion
            // 
            this.nudPointsPerQuestion.DecimalPlaces = 8;
            this.nudPointsPerQuestion.Location = new System.Drawing.Point(146, 200);
            this.nudPointsPerQuestion.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPointsPerQuestion.Name = "nudPointsPerQuestion";
            this.nudPointsPerQuestion.Size = new System.Drawing.Size(215, 20);
            this.nudPointsPerQuestion.TabIndex = 7;
            // 
            // nudTotalPoints
            // 
            this.nudTotalPoints.Location = new System.Drawing.Point(146, 177);
            this.nudTotalPoints.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTotalPoints.Name = "nudTotalPoints";
            this.nudTotalPoints.Size = new System.Drawing.Size(215, 20);
            this.nudTotalPoints.TabIndex = 6;
            // 
            // nudTotalQuestions
            // 
            this.nudTotalQuestions.Location = new System.Drawing.Point(146, 154);
            this.nudTotalQuestions.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTotalQuestions.Name = "nudTotalQuestions";
            this.nudTotalQuestions.Size = new System.Drawing.Size(215, 20);
            this.nudTotalQuestions.TabIndex = 5;
            // 
            // nudNumber
            // 
            this.nudNumber.Location = new System.Drawing.Point(146, 60);
            this.nudNumber.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudNumber.Name = "nudNumber";
            this.nudNumber.Size = new System.Drawing.Size(215, 20);
            this.nudNumber.TabIndex = 1;
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.Location = new System.Drawing.Point(255, 254);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(106, 40);
            this.bnCancel.TabIndex = 11;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(31, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Scanner";
            // 
            // cmbScanner
            // 
            this.cmbScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanner.FormattingEnabled = true;
            this.cmbScanner.Location = new System.Drawing.Point(146, 106);
            this.cmbScanner.Name = "cmbScanner";
            this.cmbScanner.Size = new System.Drawing.Size(215, 21);
            this.cmbScanner.TabIndex = 3;
            // 
            // cmbTestType
            // 
            this.cmbTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTestType.FormattingEnabled = true;
            this.cmbTestType.Location = new System.Drawing.Point(146, 82);
            this.cmbTestType.Name = "cmbTestType";
            this.cmbTestType.Size = new System.Drawing.Size(215, 21);
            this.cmbTestType.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(31, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Test Type";
            // 
            // frmAddTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(456, 338);
            this.Controls.Add(this.gbAddEdit);
            this.Name = "frmAddTests";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddTests_FormClosing);
            this.Load += new System.EventHandler(this.frmAddTests_Load);
            this.gbAddEdit.ResumeLayout(false);
            this.gbAddEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPointsPerQuestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalQuestions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion FormStuff
    }
}
