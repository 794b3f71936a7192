/*
 * Shows a contest's tests in a grid and opens dialogs to add, edit or soft-delete them. Settings
 * are handed to frmAddTests through static clsVariables fields, not through parameters, so those
 * fields must be set before the dialog is built. After an OK result or a delete, the grid is
 * rebuilt from the business layer. Edit and Delete read the current row's cells by the column
 * Names that AddTextColumn assigns. Every handler catches its own exceptions, logs the stack trace
 * and shows a message, so an error never reaches the caller.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    /// <summary>
    /// Lists the tests of the contest in clsVariables.intContestID. Add and Edit open frmAddTests,
    /// which takes its mode from clsVariables.boolTest_TestAdd and the test from
    /// clsVariables.intTest_TestID; Delete marks the test inactive. A locked event can only edit.
    /// </summary>
    public partial class frmTests : Form
    {
        /// <summary>
        /// Created once per form in the constructor and shared by every handler; FormClosing sets
        /// both to null.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsFunctions fnc;

        public frmTests()
        {
            businessLayer = new BuinessLayer();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        private void frmTests_Load(object sender, EventArgs e)
        {
            try
            {
                // Loads the grid before maximizing. A failure here is caught inside
                // Gridview_Values_Load, so the form still opens.
                Gridview_Values_Load();
                WindowState = FormWindowState.Maximized;

                // A locked event disables only Add. Gridview_Values_Load leaves out the Delete
                // column, so Edit remains the only action.
                if (clsVariables.boolLockEvent)
                {
                    bnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The log gets only ex.StackTrace, not ex.Message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading test page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test page.  Contact support.", "Error Loading Test Page", MessageBoxButtons.OK);
            }
        }

        private void frmTests_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
            fnc = null;
        }

        private void dgvTests_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Index -1 is the row-header column, which has no content to act on.
                if (e.ColumnIndex == -1)
                    return;

                // The button columns are told apart by their header text.
                switch (dgvTests.Columns[e.ColumnIndex].HeaderText)
                {
                    // Only the two button columns have these header texts, so clicks on text
                    // columns fall through. Both handlers read dgvTests.CurrentRow and rely on the
                    // click having made the clicked row current.
                    case "Edit":
                        bnTestEdit_Click();
                        break;
                    case "Delete":
                        bnTestDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on the test grid click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on the test grid click.  Contact support.", "Error on Test Grid", MessageBoxButtons.OK);
            }
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // frmAddTests reads these fields, so they must be set before it is constructed; an
                // ID of 0 means no existing test.
                clsVariables.boolTest_TestAdd = true;
                clsVariables.intTest_TestID = 0;

                var formEdit = new frmAddTests();
                formEdit.Text = "Add Test";

                // The grid is reloaded only on OK, so a cancelled dialog costs no database call.
                if (formEdit.ShowDialog() == DialogResult.OK)
                {
                    Gridview_Values_Load();
                }

                // A form shown with ShowDialog is hidden, not disposed, on close, so it is
                // released here.
                formEdit.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error adding a test.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error adding a test.  Contact support.", "Error Adding Test", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// frmAddTests fills its lists only in add mode, so for an edit they are bound here before
        /// the selected values are set.
        /// </summary>
        private void bnTestEdit_Click()
        {
            try
            {
                var dr = dgvTests.CurrentRow;

                clsVariables.boolTest_TestAdd = false;
                // The ID comes from the hidden TestID column, which has Visible false but still
                // holds the bound value.
                clsVariables.intTest_TestID = Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["TestID"].Value));

                var formEdit = new frmAddTests();
                formEdit.cmbTestType_Load();
                formEdit.cmbScanner_Load();
                formEdit.Text = "Edit Test";
                // The same button is relabelled for edit mode.
                formEdit.bnSave_AddNew.Text = "Save";

                formEdit.tbName.Text = fnc.strConvertNullToString(dr.Cells["Name"].Value);
                formEdit.tbAbbreviation.Text = fnc.strConvertNullToString(dr.Cells["Abbreviation"].Value);
                // Convert.ToDecimal throws on a DBNull cell, and setting Value throws when the
                // number is outside the box's Minimum to Maximum range. Either case reaches the
                // catch, so the dialog is never shown.
                formEdit.nudNumber.Value = Convert.ToDecimal(dr.Cells["TestNumber"].Value);
                formEdit.cmbTestType.SelectedValue = Convert.ToInt32(dr.Cells["TestTypeID"].Value);
                formEdit.cmbScanner.SelectedValue = Convert.ToInt32(dr.Cells["ScannerID"].Value);
                formEdit.nudTotalQuestions.Value = Convert.ToDecimal(dr.Cells["NumberOfQuestions"].Value);
                formEdit.nudTotalPoints.Value = Convert.ToDecimal(dr.Cells["TotalPoints"].Value);
                formEdit.nudPointsPerQuestion.Value = Convert.ToDecimal(dr.Cells["PointsPerQuestion"].Value);
                formEdit.nudMultiplier.Value = Convert.ToDecimal(dr.Cells["Multiplier"].Value);

                if (formEdit.ShowDialog() == DialogResult.OK)
                {
                    Gridview_Values_Load();
                }

                formEdit.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error editing the test.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error editing the test.  Contact support.", "Error Editing Test", MessageBoxButtons.OK);
            }
        }

        private void bnTestDelete_Click()
        {
            try
            {
                var dr = dgvTests.CurrentRow;

                var confirmForm = new Global.frmConfirmDelete();
                // With ?., a null cell does not throw and concatenates as nothing, so the message
                // reads "...delete test ?".
                confirmForm.lbMessage.Text = "Are you sure you want to delete test " + dr.Cells["Name"].Value?.ToString() + "?";
                confirmForm.Text = "Delete Test?";

                if (confirmForm.ShowDialog() == DialogResult.OK)
                {
                    // A soft delete: the test is kept, marked inactive and stamped.
                    tblTest test = businessLayer.GetTestByIDNoIncludes(Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["TestID"].Value)));
                    test.Active = false;
                    test.ModifiedBy = clsVariables.strUsername;
                    test.ModifiedDate = DateTime.Now;
                    test.EntityState = EntityState.Modified;
                    businessLayer.UpdateTest(test);

                    Gridview_Values_Load();
                    MessageBox.Show("Your test has been deleted.");
                }

                // The dialog is disposed whether OK or Cancel was chosen.
                confirmForm.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error deleting the test.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting the test.  Contact support.", "Error Deleting Test", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Rebuilds the grid and its columns. The column Names are the keys the edit and delete
        /// handlers read.
        /// </summary>
        public void Gridview_Values_Load()
        {
            try
            {
                if (dgvTests.RowCount > 0) dgvTests.CurrentCell = dgvTests[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvTests.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                // The button columns are cleared along with the text columns and re-added below,
                // so repeated reloads never duplicate them.
                dgvTests.Columns.Clear();

                // Sorting ascending by TestNumber gives the grid its starting order; a header
                // click can re-sort it afterwards.
                var tests = businessLayer.GetTestByContestID(clsVariables.intContestID).OrderBy(x => x.TestNumber).ToList();
                // With no tests, the grid is left without columns and the rest of the setup is
                // skipped.
                if (tests.Count == 0)
                {
                    return;
                }

                // Each DataPropertyName given to AddTextColumn must match a column name in this
                // table, or that grid column shows nothing.
                DataTable dtbl = new clsCollectionHelper().ConvertTo(tests);

                // Set before DataSource so the table's own columns are not generated; only the
                // columns added below appear.
                dgvTests.AutoGenerateColumns = false;
                dgvTests.ReadOnly = true;
                dgvTests.AllowUserToAddRows = false;
                dgvTests.DataSource = dtbl;

                // Columns appear in the order they are added, so Edit is the leftmost column and
                // Delete, when present, the rightmost.
                DataGridViewButtonColumn buttonEdit = new DataGridViewButtonColumn();
                buttonEdit.HeaderText = "Edit";
                buttonEdit.Text = "Edit";
                buttonEdit.UseColumnTextForButtonValue = true;
                dgvTests.Columns.Add(buttonEdit);

                AddTextColumn("TestNumber", "Number", true);
                AddTextColumn("Name", "Name", true);
                AddTextColumn("Abbreviation", "Abbreviation", true);
                AddTextColumn("TestTypeName", "Test Type", true);
                AddTextColumn("NumberOfQuestions", "Total Questions", true);
                AddTextColumn("TotalPoints", "Total Points", true);
                AddTextColumn("PointsPerQuestion", "Points Per Question", true);
                AddTextColumn("Multiplier", "Multiplier", true);
                // These three columns are hidden but still needed: bnTestEdit_Click reads
                // TestTypeID and ScannerID to preselect the combo boxes, and both handlers read
                // TestID.
                AddTextColumn("TestTypeID", "TestTypeID", false);
                AddTextColumn("ScannerID", "ScannerID", false);
                AddTextColumn("TestID", "TestID", false);

                // When the event is locked, no Delete column exists, so the "Delete" case in
                // dgvTests_CellContentClick can never be reached.
                if (!clsVariables.boolLockEvent)
                {
                    DataGridViewButtonColumn buttonDelete = new DataGridViewButtonColumn();
                    buttonDelete.HeaderText = "Delete";
                    buttonDelete.Text = "Delete";
                    buttonDelete.UseColumnTextForButtonValue = true;
                    dgvTests.Columns.Add(buttonDelete);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the test grid.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test grid.  Contact support.", "Error Loading Test Grid", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Name and DataPropertyName are both set to strName, so one string both binds the column
        /// to the table and serves as the key for dr.Cells[...]. Automatic sort mode lets a header
        /// click re-sort the rows, and the handlers still work afterwards because they read cells
        /// from the row itself.
        /// </summary>
        private void AddTextColumn(string strName, string strHeader, bool boolVisible)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = strHeader;
            column.DataPropertyName = strName;
            column.Name = strName;
            column.ReadOnly = true;
            column.Visible = boolVisible;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvTests.Columns.Add(column);
        }
    }
}
