/*
 * Shows every student of the contest held in clsVariables.intContestID in a grid whose columns are
 * built in code on each reload, sorted by team number and then student number, and optionally
 * filtered by the text in tbSearch. Each reload (load, Search, Show All, Enter in the search box,
 * or an OK from a dialog) runs through Gridview_Values_Load, which clears the grid and rebuilds it
 * from the business layer. Edit and Delete are button columns; a click is routed by column header
 * text to the edit dialog or to a soft delete through UpdateStudent. The edit dialog
 * frmStudentEdit gets its mode through the shared clsVariables.boolStudent_StudentAdd flag and,
 * when editing, the student's ID through clsVariables.intStudent_StudentID, so those values must
 * be set before the dialog is shown. When clsVariables.boolLockEvent is set, Add is disabled and
 * no Delete column is built.
 */
#region

using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;

#endregion

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmStudent : Form
    {
        /// <summary>
        /// Source of every student query in this form and the target of the soft delete;
        /// Gridview_Values_Load depends on it being non-null.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsLogging cls;
        /// <summary>
        /// Supplies strConvertNullToString, which the edit handler applies to grid cell values
        /// before converting them for the edit form.
        /// </summary>
        private clsFunctions fnc;

        public frmStudent()
        {
            // The helpers are created before InitializeComponent, so they already exist when the
            // Load handler wired there first fills the grid.
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        /// <summary>
        /// Fills the grid first, then applies the event lock to the Add button; the Delete column
        /// is left out by Gridview_Values_Load itself under the same lock.
        /// </summary>
        private void frmStudent_Load(object sender, EventArgs e)
        {
            try
            {
                Gridview_Values_Load();
                WindowState = FormWindowState.Maximized;

                if (clsVariables.boolLockEvent)
                {
                    bnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; the user sees a generic message and the form
                // stays open with whatever the grid holds.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "There was an error loading student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.",
                    "Error Loading student Page",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Drops the form's references to its helpers when it closes, so nothing on this instance
        /// that reads businessLayer or fnc can run after closing.
        /// </summary>
        private void frmStudent_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "There was an error disposing the Student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the Student page. Contact support.",
                    "Error disposing Student Page",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Routes a click by the clicked column's HeaderText: "Edit" and "Delete" are the header
        /// texts of the two button columns built in Gridview_Values_Load, and clicks in any other
        /// column do nothing. The handlers then read dgvStudent.CurrentRow, which clicking a cell
        /// makes current.
        /// </summary>
        private void dgvStudent_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Renaming either button column's HeaderText would make this switch skip it
                // silently.
                var columnname = dgvStudent.Columns[e.ColumnIndex].HeaderText;

                switch (columnname)
                {
                    case "Edit":
                        bnStudentEdit_Click();
                        break;
                    case "Delete":
                        bnStudentDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "There was an error loading student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.",
                    "Error Loading student Page",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills a new frmStudentEdit from the current grid row and shows it modally; the cells are
        /// looked up by the column Names set in Gridview_Values_Load, hidden ones included.
        /// </summary>
        private void bnStudentEdit_Click()
        {
            try
            {
                // Call editing form
                clsVariables.boolStudent_StudentAdd = false;
                // The add-mode flag is cleared before the form is created, so the edit form sees
                // edit mode whenever it reads the flag.
                var formEdit = new frmStudentEdit();

                var dr = dgvStudent.CurrentRow;

                // Class_Load runs before the fields are filled, so the class list is in place
                // before cmbClass.SelectedValue is set below.
                formEdit.Class_Load();

                // In edit mode the team combo is hidden and the team shows in tbTeamNumber; Add
                // does the reverse by hiding tbTeamNumber.
                formEdit.cmbTeamNumber.Visible = false;

                // Change text on win form
                formEdit.Text = "Edit Student";

                // The edit form receives the student's ID through this shared static, not a
                // property; text that is not an integer makes Convert.ToInt32 throw and lands in
                // the catch below.
                clsVariables.intStudent_StudentID = Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["StudentID"].Value));

                // Pass row data to edit page
                formEdit.tbFirstName2.Text = fnc.strConvertNullToString(dr.Cells["FirstName"].Value); 
                formEdit.tbLastName2.Text = fnc.strConvertNullToString(dr.Cells["LastName"].Value);
                formEdit.tbTeamNumber.Text = fnc.strConvertNullToString(dr.Cells["TeamNumber"].Value);
                formEdit.tbTeamName.Text = fnc.strConvertNullToString(dr.Cells["TeamName"].Value);
                formEdit.tbPronunciation2.Text = fnc.strConvertNullToString(dr.Cells["Pronunciation"].Value);
                // The grade level is passed as text to the numeric control's Text property.
                formEdit.nudGradeLevel.Text = fnc.strConvertNullToString(dr.Cells["GradeLevel"].Value);

                formEdit.lblDivision.Text = fnc.strConvertNullToString(dr.Cells["DivisionName"].Value);
                // Read from the hidden ClassID column, which exists only so the class combo can be
                // preselected by ID.
                formEdit.cmbClass.SelectedValue = Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["ClassID"].Value));

                formEdit.nudSuperQuizRound.Text = fnc.strConvertNullToString(dr.Cells["SuperQuizRound"].Value);

                formEdit.tbStudentNumber.Text = fnc.strConvertNullToString(dr.Cells["StudentNumber"].Value);
                // Convert.ToBoolean on a string accepts "True" or "False" in any case and throws a
                // FormatException on other text, which ends in the catch below.
                formEdit.cbCanMedal.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["CanMedal"].Value));
                formEdit.cbActive.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["IsActive"].Value));
                formEdit.cbxCountScore.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["CountScore"].Value));
                formEdit.cbxConductCode.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["ConductCode"].Value));
                formEdit.cbxPermission.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["Permission"].Value));
                formEdit.cbxTranscript.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dr.Cells["Transcript"].Value));
                // These two convert the raw cell value directly instead of going through
                // strConvertNullToString first.
                formEdit.cbIndividual.Checked = Convert.ToBoolean((dr.Cells["Individual"].Value));
                formEdit.cbAlternate.Checked = Convert.ToBoolean((dr.Cells["Alternate"].Value));
                // Value.ToString() needs a non-null cell value; a null value throws here and falls
                // into the catch below.
                formEdit.tbSeatNumber.Text = dr.Cells["SeatNumber"].Value.ToString();

                // The grid is rebuilt only when the dialog returns OK; a cancel leaves the rows
                // and the current position as they were.
                var dialogResult = formEdit.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    Gridview_Values_Load();
                }

                // Forms shown with ShowDialog are not disposed when they close, so the dialog is
                // disposed explicitly.
                formEdit.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "There was an error loading student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.",
                    "Error Loading student Page",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Asks for confirmation, then soft-deletes the student in the current row by fetching a
        /// fresh entity by ID and saving it back with audit fields set.
        /// </summary>
        private void bnStudentDelete_Click()
        {
            try
            {
                var dr = dgvStudent.CurrentRow;

                var confirmForm = new Global.frmConfirmDelete();
                // The null-conditional leaves an empty number in the message when the cell value
                // is null.
                confirmForm.lbMessage.Text = "Are you sure you want to delete student number " +
                                             dr.Cells["StudentNumber"].Value?.ToString() + "?";
                confirmForm.Text = "Delete Student?";

                var dialogResult = confirmForm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // The (int) unboxing cast requires the hidden StudentID cell to hold an int;
                    // any other type throws and ends in the catch below.
                    var student = businessLayer.GetStudentByIDNoInclude((int)dr.Cells["StudentID"].Value);

                    // The record is marked inactive with its state set to Deleted; what
                    // UpdateStudent does with that state is decided in the business layer.
                    student.Active = false;
                    student.ModifiedBy = clsVariables.strUsername;
                    student.ModifiedDate = DateTime.Now;
                    student.EntityState = EntityState.Deleted;
                    businessLayer.UpdateStudent(student);

                    // The grid is rebuilt before the confirmation message, so the removed
                    // student's row is already gone while the message shows.
                    Gridview_Values_Load();

                    MessageBox.Show("Your student has been deleted.");
                }
                else
                {
                    //do nothing
                }
            }
            catch (Exception)
            {
                // Unlike the other handlers, this one does not log the failure; the user sees only
                // this message.
                MessageBox.Show("There was an issue");
            }
        }

        /// <summary>
        /// Opens frmStudentEdit in add mode; the mode flag is set before ShowDialog because the
        /// dialog's Load event fires during ShowDialog.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var formEdit = new frmStudentEdit();
            // In add mode the team text box is hidden and the edit form's team combo stays
            // visible, the reverse of the edit handler.
            formEdit.tbTeamNumber.Visible = false;
            clsVariables.boolStudent_StudentAdd = true;

            var dialogResult = formEdit.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                Gridview_Values_Load();
            }

            formEdit.Dispose();
        }

        /// <summary>
        /// The search text is read inside Gridview_Values_Load, so Search just reloads with
        /// whatever tbSearch holds.
        /// </summary>
        private void bnSearch_Click(object sender, EventArgs e)
        {
            Gridview_Values_Load();
        }

        private void bnShowAll_Click(object sender, EventArgs e)
        {
            // Clearing the box first makes the reload take the unfiltered branch.
            tbSearch.Text = "";
            Gridview_Values_Load();
        }

        /// <summary>
        /// Rebuilds the grid from scratch: clears the current cell and all columns, queries the
        /// contest's students, filters them by tbSearch when it has text, sorts by team and student
        /// number, binds the result as a DataTable, then adds every column by hand in display
        /// order.
        /// </summary>
        public void Gridview_Values_Load()
        {
            try
            {
                //count the total number of records to ensure that there is something to show
                DataTable dtbl = new DataTable();
                if (dgvStudent.RowCount > 0) dgvStudent.CurrentCell = dgvStudent[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvStudent.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvStudent.Columns.Clear();

                // With no students in the contest the method returns here, leaving the grid with
                // no columns at all.
                int recordCount = businessLayer.GetAllStudentsByContest(clsVariables.intContestID).Count;

                if (recordCount == 0)
                {
                    return;
                }
                else
                {
                    // Trim is used only for this emptiness test; the filters below use the
                    // untrimmed text, so " smi" with a leading space does not match "Smith".
                    if (tbSearch.Text.Trim() == "")
                    {
                        // Unfiltered case: every student of the contest, ordered by team number
                        // and then student number.
                        var tmpresult = businessLayer.GetAllStudentsByContest(clsVariables.intContestID)
                            .OrderBy(x => x.TeamNumber)
                            .ThenBy(x => x.StudentNumber);

                        clsCollectionHelper cc = new clsCollectionHelper();
                        // The DataPropertyName of each column added below must match a column name
                        // of this table, or that grid column stays empty.
                        dtbl = cc.ConvertTo(tmpresult.ToList());
                    }
                    else
                    {
                        // Counts matches first so an empty search can show a message and return;
                        // the columns are already cleared by then, so the grid shows nothing.
                        // First name, last name, team name and student number are compared
                        // case-insensitively ("smi" matches "Smith"), but the team number test
                        // keeps the original case.
                        var numberOfRows = businessLayer.GetAllStudentsByContest(clsVariables.intContestID)
                            .Where(x => x.FirstName.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.LastName.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.tblTeam.TeamNumber.Contains(tbSearch.Text) ||
                                        x.tblTeam.Name.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.StudentNumber.ToLower().Contains(tbSearch.Text.ToLower())).Count();

                        if (numberOfRows == 0)
                        {
                            MessageBox.Show("No results found.  Please try again.",
                                "No Results Found",
                                MessageBoxButtons.OK);
                            return;
                        }

                        // Same filter as the count above, now ordered like the unfiltered branch.
                        var tmpresult = businessLayer.GetAllStudentsByContest(clsVariables.intContestID)
                            .Where(x => x.FirstName.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.LastName.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.tblTeam.TeamNumber.Contains(tbSearch.Text) ||
                                        x.tblTeam.Name.ToLower().Contains(tbSearch.Text.ToLower()) ||
                                        x.StudentNumber.ToLower().Contains(tbSearch.Text.ToLower()))
                            .OrderBy(x => x.TeamNumber)
                            .ThenBy(x => x.StudentNumber);

                        clsCollectionHelper cc = new clsCollectionHelper();
                        dtbl = cc.ConvertTo(tmpresult.ToList());
                    }

                    // With AutoGenerateColumns off, only the columns added by hand below appear,
                    // and they pick up data through DataPropertyName after the data source is set.
                    // The order of the Add calls is the display order.
                    dgvStudent.AutoGenerateColumns = false;
                    dgvStudent.AllowUserToAddRows = false;
                    dgvStudent.ReadOnly = true;
                    dgvStudent.DataSource = dtbl;

                    //update button
                    DataGridViewButtonColumn buttonUpdate = new DataGridViewButtonColumn();
                    buttonUpdate.HeaderText = @"Edit";
                    buttonUpdate.Text = @"Edit";
                    buttonUpdate.UseColumnTextForButtonValue = true;
                    dgvStudent.Columns.Add(buttonUpdate);

                    DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Team";
                    textBoxColumn.DataPropertyName = "TeamName";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn.Name = @"TeamName";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"TeamNumber";
                    textBoxColumn.DataPropertyName = "TeamNumber";
                    textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn.ReadOnly = true;
                    // Hidden, but the edit handler reads Cells["TeamNumber"] from it.
                    textBoxColumn.Visible = false;
                    textBoxColumn.Name = @"TeamNumber";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.DataPropertyName = @"DivisionName";
                    textBoxColumn.HeaderText = @"Division";
                    textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"DivisionName";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Student Number";
                    textBoxColumn.DataPropertyName = "StudentNumber";
                    textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"StudentNumber";
                    dgvStudent.Columns.Add(textBoxColumn);

                    // Hidden column kept so the edit handler can preselect the class by ID.
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.DataPropertyName = "ClassID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"ClassID";
                    textBoxColumn.Visible = false;
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"First Name";
                    textBoxColumn.DataPropertyName = @"FirstName";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"FirstName";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Last Name";
                    textBoxColumn.DataPropertyName = @"LastName";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"LastName";
                    dgvStudent.Columns.Add(textBoxColumn);

                    // Hidden copy of Pronunciation; a visible column with the same Name and data
                    // field is added further down, so a lookup by that name reads the same value
                    // from either one.
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Pronunciation";
                    textBoxColumn.DataPropertyName = @"Pronunciation";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Visible = false;
                    textBoxColumn.Name = @"Pronunciation";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Grade Level";
                    textBoxColumn.DataPropertyName = @"GradeLevel";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"GradeLevel";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"HSV";
                    // Shows ClassName under the header HSV; the column's Name is Class.
                    textBoxColumn.DataPropertyName = "ClassName";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"Class";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Super Quiz Relay Round";
                    textBoxColumn.DataPropertyName = "SuperQuizRound";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"SuperQuizRound";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Testing Room";
                    textBoxColumn.DataPropertyName = "ObjectiveRoom";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"ObjectiveRoom";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Seat Number";
                    textBoxColumn.DataPropertyName = "SeatNumber";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"SeatNumber";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Interview Room";
                    textBoxColumn.DataPropertyName = "InterviewRoom";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"InterviewRoom";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Interview Time";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.DataPropertyName = @"InterviewTime";
                    textBoxColumn.Name = "InterviewTime";
                    // Format "h:mm tt" applies when the cell holds a DateTime: 13:05 shows as
                    // "1:05 PM".
                    textBoxColumn.DefaultCellStyle.Format = "h:mm tt";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Speech Room";
                    textBoxColumn.DataPropertyName = "SpeechRoom";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"SpeechRoom";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Speech Time";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"SpeechTime";
                    textBoxColumn.DataPropertyName = @"SpeechTime";
                    textBoxColumn.DefaultCellStyle.Format = "h:mm tt";
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Essay Room";
                    textBoxColumn.DataPropertyName = @"EssayRoom";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"EssayRoom";
                    dgvStudent.Columns.Add(textBoxColumn);

                    DataGridViewCheckBoxColumn CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Permission";
                    CheckBoxColumn.DataPropertyName = @"Permission";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"Permission";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Conduct Code";
                    CheckBoxColumn.DataPropertyName = @"ConductCode";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"ConductCode";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Transcript";
                    CheckBoxColumn.DataPropertyName = @"Transcript";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"Transcript";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Individual";
                    CheckBoxColumn.DataPropertyName = @"Individual";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"Individual";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Alternate";
                    CheckBoxColumn.DataPropertyName = @"Alternate";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"Alternate";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Is Active?";
                    CheckBoxColumn.DataPropertyName = @"IsActive";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"IsActive";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Can Medal?";
                    CheckBoxColumn.DataPropertyName = @"CanMedal";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"CanMedal";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    CheckBoxColumn = new DataGridViewCheckBoxColumn();
                    CheckBoxColumn.HeaderText = @"Count Score";
                    CheckBoxColumn.DataPropertyName = @"CountScore";
                    CheckBoxColumn.ReadOnly = true;
                    CheckBoxColumn.Name = @"CountScore";
                    dgvStudent.Columns.Add(CheckBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"Pronunciation";
                    textBoxColumn.DataPropertyName = @"Pronunciation";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"Pronunciation";
                    dgvStudent.Columns.Add(textBoxColumn);

                    // These four hidden columns keep each row's room IDs in the grid without
                    // showing them.
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"";
                    textBoxColumn.DataPropertyName = "TestingRoomID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"TestingRoomID";
                    textBoxColumn.Visible = false;
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"";
                    textBoxColumn.DataPropertyName = "SpeechRoomID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"SpeechRoomID";
                    textBoxColumn.Visible = false;
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"";
                    textBoxColumn.DataPropertyName = "InterviewRoomID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"InterviewRoomID";
                    textBoxColumn.Visible = false;
                    dgvStudent.Columns.Add(textBoxColumn);

                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"";
                    textBoxColumn.DataPropertyName = "EssayRoomID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Name = @"EssayRoomID";
                    textBoxColumn.Visible = false;
                    dgvStudent.Columns.Add(textBoxColumn);

                    // Under the event lock no column has the header "Delete", so the click handler
                    // can never reach the delete path.
                    if (!clsVariables.boolLockEvent)
                    {
                        DataGridViewButtonColumn buttonDelete = new DataGridViewButtonColumn();
                        buttonDelete.HeaderText = @"Delete";
                        buttonDelete.Text = @"Delete";
                        buttonDelete.UseColumnTextForButtonValue = true;
                        dgvStudent.Columns.Add(buttonDelete);
                    }

                    // Hidden key column, added last; both the edit and delete handlers read
                    // Cells["StudentID"] from it.
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = @"StudentID";
                    textBoxColumn.DataPropertyName = "StudentID";
                    textBoxColumn.ReadOnly = true;
                    textBoxColumn.Visible = false;
                    textBoxColumn.Name = @"StudentID";
                    dgvStudent.Columns.Add(textBoxColumn);

                    // Calls the binding-complete handler by hand with null arguments, so that
                    // handler must not read sender or e.
                    dgvStudent_DataBindingComplete(null, null);

                    foreach (DataGridViewColumn clm in dgvStudent.Columns)
                    {
                        // Makes every column sortable, including the button and checkbox columns,
                        // whose default sort mode differs.
                        dgvStudent.Columns[clm.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                        // Mono's scroll bar counts a hidden column's width, so the last column (Delete) could not be reached.
                        if (!clm.Visible) clm.Width = clm.MinimumWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while rebuilding are logged with their stack trace and leave the grid
                // as far as it had been built.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "There was an error loading student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.",
                    "Error Loading student Page",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Wired to the grid's DataBindingComplete event by the designer and also called directly
        /// at the end of Gridview_Values_Load; the body does nothing.
        /// </summary>
        private void dgvStudent_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        private void tbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box reloads exactly as the Search button does.
            if (e.KeyChar == (char)Keys.Return)
            {
                Gridview_Values_Load();
            }
        }
    }
}
