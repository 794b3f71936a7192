/*
 * Adds or edits one team in the current contest and manages that team's coaches and students in
 * two grids. On load, the form binds the division, country and category lists when the shared add
 * flag is set, and applies the lock-event and three-digit-team settings. Save runs
 * `boolValidateControl` first, then inserts a new team or updates the one whose ID is held in
 * `clsVariables.intTeam_TeamID`. Coach and student edits go through child dialogs opened from the
 * grid's Edit and Delete buttons or the Add buttons, and the grid is rebuilt when a dialog returns
 * OK. Much of the shared state passes through static `clsVariables` fields, and these must be set
 * before the child forms open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using winPRIRATORScannerDesktopApplication.Global;

using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;

using clsPRIRATORScannerDomainModel.Model;

using System.Data.Entity.Validation;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmAddTeam : Form
    {
        /// <summary>
        /// Business-layer facade for every read and write on this form. It is created with the form
        /// and set to null on close, so no call can use it after `FormClosing`.
        /// </summary>
        IBusinessLayer businessLayer = new BuinessLayer();
        /// <summary>
        /// Logger instance kept for the form's lifetime and cleared on close. The logging calls in
        /// this form all go through the static `clsLogging.WriteLog`.
        /// </summary>
        clsLogging cls = new clsLogging();
        /// <summary>
        /// Shared helper for team verification and null-to-string conversion of grid cells. It is
        /// created in the constructor.
        /// </summary>
        clsFunctions fnc;

        /// <summary>
        /// Team built by `boolValidateControl` only to run `strVerifyTeam`. The save path builds or
        /// loads its own entity and does not reuse this one.
        /// </summary>
        tblTeam team;
        public frmAddTeam()
        {
            // The helper is created before `InitializeComponent`, so it already exists when any
            // wired event handler first runs.
            fnc = new clsFunctions();
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the form for add or edit mode and applies the contest-wide settings. Any
        /// failure is logged with its stack trace and reported in a message box, and the form still
        /// opens.
        /// </summary>
        private void frmAddTeam_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears the "team number in use" warning, whose designer text is placeholder
                // text.
                lblTeamExists.Text = "";
                // Only add mode binds the combo boxes here. In edit mode this handler leaves them
                // untouched, because the form's public controls are meant to be filled by whoever
                // opens it.
                if (clsVariables.boolTeam_TeamAdd)
                {
                    Division_Load();
                    Country_Load();
                    // Sets the default country selection. This works only because `Country_Load`
                    // has already bound the list with `Country` as the value member.
                    cmbCountry.SelectedValue = "US";
                    Category_Load();
                    Reset_DropDowns();
                }


                // A locked event makes the form read-only for saving. The Add, Add Coach and Add
                // Student buttons are disabled, and both grids leave out their Delete button
                // column.
                if (clsVariables.boolLockEvent)
                {
                    bnAddCoach.Enabled = false;
                    bnAddStudent.Enabled = false;
                    bnAdd.Enabled = false;
                }

                // Raises the team number limit from the designer's 99 to 999, so numbers up to
                // three digits can be entered. Save pads them to three characters.
                if (clsVariables.boolThreeDigitTeams)
                {
                    nudTeamNumber.Maximum = 999;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading Add Team page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Add Team page.  Contact support.", "Error Loading Add Team Page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Drops the form's references to the business layer, logger, validation team and helper
        /// once the form starts closing.
        /// </summary>
        private void frmAddTeam_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                this.businessLayer = null;
                this.cls = null;
                this.team = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error closing the Add Team page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error closing the Add Team page.  Contact support.", "Error Loading closing the Team Page", MessageBoxButtons.OK);
            }

        }



        /// <summary>
        /// Calls `ResetText` on each of the three combo boxes after they are bound. The Text
        /// property goes back to its default, and the bound data sources stay attached.
        /// </summary>
        private void Reset_DropDowns()
        {
            cmbDivision.ResetText();
            cmbCategory.ResetText();
            cmbCountry.ResetText();
        }

        /// <summary>
        /// Builds a team from the current control values and passes it to `fnc.strVerifyTeam`. An
        /// empty string means the team is valid and the method returns true. Any other text is
        /// shown to the user and the method returns false. Any exception, such as a null
        /// `cmbCountry.SelectedValue`, is also reported and returns false, which keeps the form
        /// open on save.
        /// </summary>
        public bool boolValidateControl()
        {
            try
            {
                team = new tblTeam();
                team.Active = true;
                team.ContestID = clsVariables.intContestID;
                // `Convert.ToInt32` turns the bound value of the selected division into its ID.
                // With nothing selected, a null value becomes 0.
                team.DivisionID = Convert.ToInt32(cmbDivision.SelectedValue);
                team.CategoryID = Convert.ToInt32(cmbCategory.SelectedValue);
                team.Name = txtSchoolName.Text;
                // Here the team number is the unpadded numeric value, for example "7" rather than
                // "07". The save path applies the padding separately.
                team.TeamNumber = nudTeamNumber.Value.ToString();
                team.Address1 = txtAddress1.Text;
                team.Address2 = txtAddress2.Text;
                team.Providence = txtProvidence.Text;
                team.City = txtCity.Text;
                team.PostalCode = txtZipCode.Text;
                team.Country = cmbCountry.SelectedValue.ToString();
                team.CanMedal = cbCanMedal.Checked;
                team.CanBumpMedalWinner = cbCanBumpMedalWinner.Checked;
                team.Notes = rtbNotes.Text;

                string retVal;
                retVal = fnc.strVerifyTeam(team);

                // The verifier signals success with an empty message. Any non-empty text is
                // treated as a list of problems to show.
                if (retVal == "")
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(retVal, "There was an issue saving the data", MessageBoxButtons.OK);
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("There was a critical error validating the data.  " + ex.StackTrace, "There was an issue saving the data", MessageBoxButtons.OK);
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error validating the data.  Error = " + ex.StackTrace);
                return false;
            }



        }

        /// <summary>
        /// Reports whether the entered team number already belongs to a different team in the
        /// current contest. A match with the team being edited, `clsVariables.intTeam_TeamID`, does
        /// not count, so re-saving an existing team passes. If the lookup throws, the number is
        /// treated as in use (true), and the validating handler then resets the field.
        /// </summary>
        public bool TeamNumberCheck()
        {

            try
            {
                string strTeamNumber;

                // Pads the number the same way save stores it, so the lookup matches stored
                // values. With three-digit teams, 7 becomes "007", 42 becomes "042" and 123 stays
                // "123". With two-digit teams, 7 becomes "07" and 42 stays "42".
                if (clsVariables.boolThreeDigitTeams && nudTeamNumber.Value <= 9)
                    strTeamNumber = "00" + nudTeamNumber.Value.ToString();
                else if (clsVariables.boolThreeDigitTeams && nudTeamNumber.Value <= 99)
                    strTeamNumber = "0" + nudTeamNumber.Value.ToString();
                else if (!clsVariables.boolThreeDigitTeams && nudTeamNumber.Value <= 09)
                    strTeamNumber = "0" + nudTeamNumber.Value.ToString();
                else
                    strTeamNumber = nudTeamNumber.Value.ToString();

                // This local `team` hides the class field of the same name. Only this lookup
                // result is compared here.
                tblTeam team = businessLayer.GetTeamByNumber(strTeamNumber, clsVariables.intContestID);

                if (team != null)
                {
                    if (team.TeamID != clsVariables.intTeam_TeamID)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {

                string retVal = "There was an error verifing the team number";
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), retVal + ".  Error = " + ex.StackTrace);
                MessageBox.Show(retVal + ".  Contact support.", "Error Verifing the Team Number", MessageBoxButtons.OK);
                return true;
            }
        }





        #region ***** DataBind Controls *****

        /// <summary>
        /// Binds `cmbDivision` to the current contest's divisions, sorted by name. `DivisionID` is
        /// the value that save reads through `SelectedValue`.
        /// </summary>
        public void Division_Load()
        {
            try
            {
                IList<tblDivision> divisions = businessLayer.GetDivisionByContestID(clsVariables.intContestID);
                BindingSource bindingSource = new BindingSource();

                // Sorting and materialising to a list gives the `BindingSource` a fixed, ordered
                // snapshot, so the combo order does not depend on the business layer's order.
                bindingSource.DataSource = divisions.OrderBy(x => x.Name).ToList();

                // `ValueMember` and `DisplayMember` are set before `DataSource`, so the combo box
                // picks up both member names when it binds.
                cmbDivision.ValueMember = "DivisionID";
                cmbDivision.DisplayMember = "Name";
                cmbDivision.DataSource = bindingSource;



            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading division list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading division list.  Contact support.", "Error Loading Division list", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Binds `cmbCountry` to all countries, sorted by full name. The value member is the
        /// `Country` property, and the load handler and coach form select entries with it, for
        /// example "US".
        /// </summary>
        public void Country_Load()
        {
            try
            {
                IList<tblCountry> countries = businessLayer.GetAllCountrys();
                BindingSource bindingSource = new BindingSource();

                bindingSource.DataSource = countries.OrderBy(x => x.FullName).ToList();

                cmbCountry.ValueMember = "Country";
                cmbCountry.DisplayMember = "FullName";
                cmbCountry.DataSource = bindingSource;

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading country list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading country list.  Contact support.", "Error Loading Country list", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Binds `cmbCategory` to the current contest's categories, sorted by name. The selected
        /// `CategoryID` is what gets saved on the team.
        /// </summary>
        public void Category_Load()
        {
            try
            {
                IList<tblCategory> categories = businessLayer.GetCategoryByContestID(clsVariables.intContestID);
                BindingSource bindingSource = new BindingSource();

                bindingSource.DataSource = categories.OrderBy(x => x.Name).ToList();

                cmbCategory.ValueMember = "CategoryID";
                cmbCategory.DisplayMember = "Name";
                cmbCategory.DataSource = bindingSource;

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading category list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading category list.  Contact support.", "Error Loading Category list", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Rebuilds the coach grid from scratch for the team in `clsVariables.intCoach_TeamID`, not
        /// `intTeam_TeamID`. Callers must set that field first; `bnCoachMaintenance_Click` does so.
        /// Columns are defined by hand, and their `Name` values are the keys `bnCoachEdit_Click`
        /// and `bnCoachDelete_Click` use to read cells, so renaming a column breaks those handlers.
        /// </summary>
        public void dgvCoach_Databind()
        {
            try
            {
                if (dgvCoach.RowCount > 0) dgvCoach.CurrentCell = dgvCoach[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvCoach.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                // Clearing all columns before re-adding them lets this method run again after
                // every edit or delete without duplicating columns.
                dgvCoach.Columns.Clear();

                #region dtbls

                //class DataTable
                DataTable dtbl;

                var coaches = businessLayer.GetCoachByTeam(clsVariables.intCoach_TeamID);
                var helper = new clsCollectionHelper();
                // Converts the coach list into a `DataTable` so the grid binds to columns matched
                // by `DataPropertyName`.
                dtbl = helper.ConvertTo(coaches.ToList());
                #endregion

                // With auto-generation off, only the columns added below appear. A data property
                // without a matching column is not shown.
                dgvCoach.AutoGenerateColumns = false;

                dgvCoach.DataSource = dtbl;

                dgvCoach.ReadOnly = true;
                dgvCoach.AllowUserToDeleteRows = false;
                dgvCoach.AllowUserToAddRows = false;

                

                // The Edit button column is added first, so it sits at index 0. That is the cell
                // made current before the columns are cleared. The click handler recognises it by
                // its header text "Edit", not by its index.
                DataGridViewButtonColumn btnEdit = new DataGridViewButtonColumn();
                btnEdit.HeaderText = "Edit";
                btnEdit.Text = "Edit";
                btnEdit.UseColumnTextForButtonValue = true;
                dgvCoach.Columns.Add(btnEdit);

                DataGridViewTextBoxColumn column;
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Number";
                column.DataPropertyName = "CoachNumber";
                column.ReadOnly = true;
                column.Name = "CoachNumber";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Name";
                column.DataPropertyName = "Name";
                column.ReadOnly = true;
                column.Name = "CoachName";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Team";
                column.DataPropertyName = "TeamName";
                column.ReadOnly = true;
                column.Name = "TeamName";
                dgvCoach.Columns.Add(column);

                // The hidden TeamID column is bound only so the edit form can preselect the
                // coach's team.
                column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "TeamID";
                column.ReadOnly = true;
                column.Visible = false;
                column.Name = "TeamID";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Address1";
                column.DataPropertyName = "Address1";
                column.ReadOnly = true;
                column.Name = "Address1";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Address2";
                column.DataPropertyName = "Address2";
                column.ReadOnly = true;
                column.Name = "Address2";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "City";
                column.DataPropertyName = "City";
                column.ReadOnly = true;
                column.Name = "City";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "State";
                column.DataPropertyName = "Providence";
                column.ReadOnly = true;
                column.Name = "Providence";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Zip";
                column.DataPropertyName = "PostalCode";
                column.ReadOnly = true;
                column.Name = "PostalCode";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Country";
                column.DataPropertyName = "Country";
                column.ReadOnly = true;
                column.Name = "Country";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Description";
                column.DataPropertyName = "CoachDescription";
                column.ReadOnly = true;
                column.Name = "CoachDescription";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Email";
                column.DataPropertyName = "Email";
                column.ReadOnly = true;
                column.Name = "Email";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Phone";
                column.DataPropertyName = "PhoneNumber";
                column.ReadOnly = true;
                column.Name = "PhoneNumber";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Ext";
                column.DataPropertyName = "Ext";
                column.ReadOnly = true;
                column.Name = "Ext";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Fax";
                column.DataPropertyName = "Fax";
                column.ReadOnly = true;
                column.Name = "Fax";
                dgvCoach.Columns.Add(column);

                // HeadCoach and CoachID are hidden but bound, because the edit and delete handlers
                // read them from the current row.
                column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "HeadCoach";
                column.Visible = false;
                column.Name = "HeadCoach";
                dgvCoach.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "CoachID";
                column.Visible = false;
                column.Name = "CoachID";
                dgvCoach.Columns.Add(column);

                // The Delete button column exists only while the event is unlocked. With the
                // column absent, the click handler can never reach the delete path.
                if (!clsVariables.boolLockEvent)
                {
                    DataGridViewButtonColumn btnDelete = new DataGridViewButtonColumn();
                    btnDelete.HeaderText = "Delete";
                    btnDelete.Text = "Delete";
                    btnDelete.UseColumnTextForButtonValue = true;
                    dgvCoach.Columns.Add(btnDelete);
                }

                // Looks up each column by its `Name` and sets automatic sorting, so a header click
                // sorts the bound table.
                foreach (DataGridViewColumn col in dgvCoach.Columns)
                {
                    dgvCoach.Columns[col.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading division gridview.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading division gridview.  Contact support.", "Error Loading division gridview.", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Rebuilds the student grid for the team in `clsVariables.intTeam_TeamID` in the same way
        /// as the coach grid. Visible and hidden columns are both bound, because
        /// `bnStudentEdit_Click` and `bnStudentDelete_Click` read cells by column `Name`. Those
        /// names include StudentID, ClassID, TeamNumber, Individual, Alternate and SeatNumber.
        /// </summary>
        public void dgvStudent_Load()
        {
            try
            {
                if (dgvStudent.RowCount > 0) dgvStudent.CurrentCell = dgvStudent[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvStudent.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvStudent.Columns.Clear();

                #region dtbls

                //class DataTable
                DataTable dtbl;

                // Unlike the coach grid, this reads `intTeam_TeamID` directly, so no extra shared
                // field has to be set before a refresh.
                var students = businessLayer.GetAllStudentsByTeam(clsVariables.intTeam_TeamID);
                var helper = new clsCollectionHelper();
                dtbl = helper.ConvertTo(students.ToList());
                #endregion

                dgvStudent.AutoGenerateColumns = false;

                dgvStudent.DataSource = dtbl;

                dgvStudent.ReadOnly = true;
                dgvStudent.AllowUserToDeleteRows = false;
                dgvStudent.AllowUserToAddRows = false;

                DataGridViewButtonColumn btnEdit = new DataGridViewButtonColumn();
                btnEdit.HeaderText = "Edit";
                btnEdit.Text = "Edit";
                btnEdit.UseColumnTextForButtonValue = true;
                dgvStudent.Columns.Add(btnEdit);

                DataGridViewTextBoxColumn column;
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Team";
                column.DataPropertyName = "TeamName";
                column.ReadOnly = true;
                column.Name = "TeamName";
                dgvStudent.Columns.Add(column);

                // TeamNumber is hidden but bound, because the edit handler copies it into the
                // student form.
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "TeamNumber";
                column.DataPropertyName = "TeamNumber";
                column.ReadOnly = true;
                column.Visible = false;
                column.Name = "TeamNumber";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "DivisionName";
                column.HeaderText = "Division";
                column.ReadOnly = true;
                column.Name = "DivisionName";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Student Number";
                column.DataPropertyName = "StudentNumber";
                column.ReadOnly = true;
                column.Name = "StudentNumber";
                dgvStudent.Columns.Add(column);

                // ClassID is hidden and used only to preselect the class in the edit form's combo
                // box.
                column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "ClassID";
                column.ReadOnly = true;
                column.Name = "ClassID";
                column.Visible = false;
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "First Name";
                column.DataPropertyName = "FirstName";
                column.ReadOnly = true;
                column.Name = "FirstName";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Last Name";
                column.DataPropertyName = "LastName";
                column.ReadOnly = true;
                column.Name = "LastName";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Pronunciation";
                column.DataPropertyName = "Pronunciation";
                column.ReadOnly = true;
                column.Visible = false;
                column.Name = "Pronunciation";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Grade Level";
                column.DataPropertyName = "GradeLevel";
                column.ReadOnly = true;
                column.Name = "GradeLevel";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "HSV";
                column.DataPropertyName = "ClassName";
                column.ReadOnly = true;
                column.Name = "Class";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Super Quiz Relay Round";
                column.DataPropertyName = "SuperQuizRound";
                column.ReadOnly = true;
                column.Name = "SuperQuizRound";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Testing Room";
                column.DataPropertyName = "ObjectiveRoom";
                column.ReadOnly = true;
                column.Name = "ObjectiveRoom";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Seat Number";
                column.DataPropertyName = "SeatNumber";
                column.ReadOnly = true;
                column.Name = "SeatNumber";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Interview Room";
                column.DataPropertyName = "InterviewRoom";
                column.ReadOnly = true;
                column.Name = "InterviewRoom";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Interview Time";
                column.ReadOnly = true;
                column.DataPropertyName = "InterviewTime";
                column.Name = "InterviewTime";
                // Formats the bound time for display, so a value at 14:05 shows as "2:05 PM".
                column.DefaultCellStyle.Format = "h:mm tt";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Speech Room";
                column.DataPropertyName = "SpeechRoom";
                column.ReadOnly = true;
                column.Name = "SpeechRoom";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Speech Time";
                column.ReadOnly = true;
                column.Name = "SpeechTime";
                column.DataPropertyName = "SpeechTime";
                column.DefaultCellStyle.Format = "h:mm tt";
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Essay Room";
                column.DataPropertyName = "EssayRoom";
                column.ReadOnly = true;
                column.Name = "EssayRoom";
                dgvStudent.Columns.Add(column);

                // Flag properties use check-box columns so the bound booleans show as ticks. The
                // edit handler converts these cell values back to booleans.
                DataGridViewCheckBoxColumn booleanColumn;
                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Permission";
                booleanColumn.DataPropertyName = "Permission";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "Permission";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Conduct Code";
                booleanColumn.DataPropertyName = "ConductCode";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "ConductCode";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Transcript";
                booleanColumn.DataPropertyName = "Transcript";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "Transcript";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Individual";
                booleanColumn.DataPropertyName = "Individual";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "Individual";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Alternate";
                booleanColumn.DataPropertyName = "Alternate";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "Alternate";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Is Active?";
                booleanColumn.DataPropertyName = "IsActive";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "IsActive";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Can Medal?";
                booleanColumn.DataPropertyName = "CanMedal";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "CanMedal";
                dgvStudent.Columns.Add(booleanColumn);

                booleanColumn = new DataGridViewCheckBoxColumn();
                booleanColumn.HeaderText = "Count Score";
                booleanColumn.DataPropertyName = "CountScore";
                booleanColumn.ReadOnly = true;
                booleanColumn.Name = "CountScore";
                dgvStudent.Columns.Add(booleanColumn);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "Pronunciation";
                column.DataPropertyName = "Pronunciation";
                column.ReadOnly = true;
                column.Name = "Pronunciation";
                dgvStudent.Columns.Add(column);


                // The four room ID columns are bound but hidden and carry no header text.
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "";
                column.DataPropertyName = "TestingRoomID";
                column.ReadOnly = true;
                column.Name = "TestingRoomID";
                column.Visible = false;
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "";
                column.DataPropertyName = "SpeechRoomID";
                column.ReadOnly = true;
                column.Name = "SpeechRoomID";
                column.Visible = false;
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "";
                column.DataPropertyName = "InterviewRoomID";
                column.ReadOnly = true;
                column.Name = "InterviewRoomID";
                column.Visible = false;
                dgvStudent.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "";
                column.DataPropertyName = "EssayRoomID";
                column.ReadOnly = true;
                column.Name = "EssayRoomID";
                column.Visible = false;
                dgvStudent.Columns.Add(column);
                

                // As in the coach grid, Delete is offered only while the event is unlocked. Here
                // it is placed before the hidden StudentID column.
                if (!clsVariables.boolLockEvent)
                {
                    DataGridViewButtonColumn btnDelete = new DataGridViewButtonColumn();
                    btnDelete.HeaderText = "Delete";
                    btnDelete.Text = "Delete";
                    btnDelete.UseColumnTextForButtonValue = true;
                    dgvStudent.Columns.Add(btnDelete);
                }


                column = new DataGridViewTextBoxColumn();
                column.HeaderText = "StudentID";
                column.DataPropertyName = "StudentID";
                column.ReadOnly = true;
                column.Visible = false;
                column.Name = "StudentID";
                dgvStudent.Columns.Add(column);


                foreach (DataGridViewColumn col in dgvStudent.Columns)
                {
                    dgvStudent.Columns[col.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                }

                // When the team has no students, the method removes any rows still in the grid and
                // returns.
                int iCount;
                iCount = students.Count();
                if (iCount == 0)
                {
                    if (dgvStudent.Rows.Count != 0)
                        dgvStudent.Rows.Clear();

                    return;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the student page.  Contact support.", "Error Loading student Page", MessageBoxButtons.OK);
            }
        }


        #endregion



        #region ***** Button Events *****

        /// <summary>
        /// The form closes with OK once the team is saved; the failed-validation path keeps it open.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Validates first, then inserts or updates according to
            // `clsVariables.boolTeam_TeamAdd`. `DialogResult` is set to OK only after a save
            // succeeds, so any exception leaves the form open with a message. Entity validation
            // failures log each failing property before the generic message is shown.
            try
            {
                // Setting `DialogResult` to None keeps the form open after a failed validation.
                if (!boolValidateControl())
                {
                    // <<== the form will NOT be closing
                    this.DialogResult = DialogResult.None;
                    return;
                }


                // In add mode a new entity is built from the controls, with creation and
                // modification stamps and `EntityState.Added`. In edit mode the stored team is
                // loaded and changed. Only the add path sets `Active` and `CreatedDate`.
                if (clsVariables.boolTeam_TeamAdd)
                {
                    /************************
                     *      ADD TEAM        *
                     ***********************/
                    tblTeam teams = new tblTeam();
                    teams.Active = true;
                    teams.ContestID = clsVariables.intContestID;
                    teams.DivisionID = Convert.ToInt32(cmbDivision.SelectedValue);
                    teams.CategoryID = Convert.ToInt32(cmbCategory.SelectedValue);
                    teams.Name = txtSchoolName.Text;

                    //3 Digit Team Numbers requirepad it with "00" for 1 or "0" for 2 digit team numbers
                    if (clsVariables.boolThreeDigitTeams == true)
                    {
                        // Worked examples: with three-digit teams, 5 becomes "005", 42 becomes
                        // "042" and 310 stays "310". This must match the padding in
                        // `TeamNumberCheck` and `bnAddStudent_Click`, or lookups by number will
                        // miss.
                        if (nudTeamNumber.Value <= 9)
                            teams.TeamNumber = "00" + nudTeamNumber.Value.ToString();
                        else if (nudTeamNumber.Value <= 99)
                            teams.TeamNumber = "0" + nudTeamNumber.Value.ToString();
                        else
                            teams.TeamNumber = nudTeamNumber.Value.ToString();
                    }
                    else
                    {
                        // With two-digit teams only single digits are padded: 5 becomes "05" and
                        // 42 stays "42".
                        if (nudTeamNumber.Value <= 9)
                            teams.TeamNumber = "0" + nudTeamNumber.Value.ToString();
                        else
                            teams.TeamNumber = nudTeamNumber.Value.ToString();
                    }

                    teams.Address1 = txtAddress1.Text;
                    teams.Address2 = txtAddress2.Text;
                    teams.Providence = txtProvidence.Text;
                    teams.City = txtCity.Text;
                    teams.PostalCode = txtZipCode.Text;
                    // `ToString` on the selected value fails with no country selected. Validation
                    // has already made the same call, so that case is caught there first.
                    teams.Country = cmbCountry.SelectedValue.ToString();
                    teams.CanMedal = cbCanMedal.Checked;
                    teams.CanBumpMedalWinner = cbCanBumpMedalWinner.Checked;
                    teams.Region = tbRegion.Text;
                    teams.Notes = rtbNotes.Text;
                    teams.CreatedDate = DateTime.Now;
                    teams.ModifiedBy = clsVariables.strUsername;
                    teams.ModifiedDate = DateTime.Now;
                    // The entity state flag tells the business layer to insert this record rather
                    // than update an existing one.
                    teams.EntityState = EntityState.Added;

                    // A single call stores the team. Its coaches and students are saved separately
                    // through their own dialogs.
                    businessLayer.AddTeam(teams);
                    MessageBox.Show("Your team has been modified", "Update Complete", MessageBoxButtons.OK);
                }
                else
                {
                    /************************
                     *      EDIT TEAM        *
                     ***********************/
                    //Get team data
                    tblTeam team = businessLayer.GetTeamByIDNoIncludes(Convert.ToInt32(clsVariables.intTeam_TeamID));

                    //edit the team data
                    team.ContestID = clsVariables.intContestID;
                    team.DivisionID = Convert.ToInt32(cmbDivision.SelectedValue);
                    team.CategoryID = Convert.ToInt32(cmbCategory.SelectedValue);
                    team.Name = txtSchoolName.Text;

                    //3 Digit Team Numbers requirepad it with "00" for 1 or "0" for 2 digit team numbers
                    if (clsVariables.boolThreeDigitTeams == true)
                    {
                        if (nudTeamNumber.Value <= 9)
                            team.TeamNumber = "00" + nudTeamNumber.Value.ToString();
                        else if (nudTeamNumber.Value <= 99)
                            team.TeamNumber = "0" + nudTeamNumber.Value.ToString();
                        else
                            team.TeamNumber = nudTeamNumber.Value.ToString();
                    }
                    else
                    {
                        if (nudTeamNumber.Value <= 9)
                            team.TeamNumber = "0" + nudTeamNumber.Value.ToString();
                        else
                            team.TeamNumber = nudTeamNumber.Value.ToString();
                    }

                    team.Address1 = txtAddress1.Text;
                    team.Address2 = txtAddress2.Text;
                    team.Providence = txtProvidence.Text;
                    team.City = txtCity.Text;
                    team.PostalCode = txtZipCode.Text;
                    team.Country = cmbCountry.SelectedValue.ToString();
                    team.CanMedal = cbCanMedal.Checked;
                    team.Region = tbRegion.Text;
                    team.CanBumpMedalWinner = cbCanBumpMedalWinner.Checked;
                    team.Notes = rtbNotes.Text;
                    team.ModifiedBy = clsVariables.strUsername;
                    team.ModifiedDate = DateTime.Now;
                    // Marks the loaded entity as changed, so `UpdateTeam` writes it back as an
                    // update.
                    team.EntityState = EntityState.Modified;

                    businessLayer.UpdateTeam(team);
                    MessageBox.Show("Your team has been modified", "Update Complete", MessageBoxButtons.OK);
                }
                DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
            }
            catch (DbEntityValidationException dbEx)
            {
                // Each entry names the entity type and its state, followed by one line for each
                // failing property and message. These lines go to both the log and the console.
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "Entity of type " + validationErrors.Entry.Entity.GetType().Name + " in state " + validationErrors.Entry.State.ToString() + " has the following validation errors:");

                    Console.WriteLine("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                        validationErrors.Entry.Entity.GetType().Name, validationErrors.Entry.State);
                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        Console.WriteLine("- Property: \"{0}\", Error: \"{1}\"",
                            validationError.PropertyName, validationError.ErrorMessage);
                        clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "- Property: " + validationError.PropertyName + ", Error: " + validationError.ErrorMessage);

                    }
                }

                MessageBox.Show("There was an error saving the team data.  Verify the data and try again.", "Error Saving Team Data", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error saving the team record.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving the team data.  Verify the data and try again.", "Error Saving Team Data", MessageBoxButtons.OK);
            }

        }


        /// <summary>
        /// Opens the coach edit dialog filled from the current row of the coach grid. The team and
        /// country lists are bound before any value is selected, because `SelectedValue` can only
        /// pick an item that is already in the list. The coach ID is passed through
        /// `clsVariables.intCoach_CoachID`. On OK the grid is rebuilt, and the dialog is disposed
        /// either way.
        /// </summary>
        private void bnCoachEdit_Click()
        {
            try
            {
                frmCoachEdit frm = new frmCoachEdit();

                DataGridViewRow dgvRow = dgvCoach.CurrentRow;
                frm.cmbTeam_Databind();
                frm.cmbCountry_Databind();
                frm.bnAdd.Text = "Update";

                // Every cell is read by column `Name`, so these keys must match the names given in
                // `dgvCoach_Databind`.
                clsVariables.intCoach_CoachID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["CoachID"].Value));
                frm.tbCoachName.Text = fnc.strConvertNullToString(dgvRow.Cells["CoachName"].Value);
                frm.tbCoachNumber.Text = fnc.strConvertNullToString(dgvRow.Cells["CoachNumber"].Value);
                frm.cmbTeams.SelectedValue = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["TeamID"].Value));
                frm.tbAddress1.Text = fnc.strConvertNullToString(dgvRow.Cells["Address1"].Value);
                frm.tbAddress2.Text = fnc.strConvertNullToString(dgvRow.Cells["Address2"].Value);
                frm.tbCity.Text = fnc.strConvertNullToString(dgvRow.Cells["City"].Value);
                frm.tbProvidence.Text = fnc.strConvertNullToString(dgvRow.Cells["Providence"].Value);
                frm.tbPostalCode.Text = fnc.strConvertNullToString(dgvRow.Cells["PostalCode"].Value);
                frm.cmbCountry.SelectedValue = fnc.strConvertNullToString(dgvRow.Cells["Country"].Value);
                frm.tbEmail.Text = fnc.strConvertNullToString(dgvRow.Cells["Email"].Value);
                frm.tbPhoneNumber.Text = fnc.strConvertNullToString(dgvRow.Cells["PhoneNumber"].Value);
                frm.tbExt.Text = fnc.strConvertNullToString(dgvRow.Cells["Ext"].Value);
                frm.tbFax.Text = fnc.strConvertNullToString(dgvRow.Cells["Fax"].Value);
                frm.rtbCoachDescription.Text = fnc.strConvertNullToString(dgvRow.Cells["CoachDescription"].Value);
                // The hidden HeadCoach cell is converted to text and then parsed as a boolean, so
                // "True" ticks the box.
                frm.cbxHeadCoach.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["HeadCoach"].Value));

                DialogResult retVal = frm.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    dgvCoach_Databind();
                }

                frm.Dispose();

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on coach edit click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on coach edit click.  Contact support.", "Error on Coach Edit Click", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Deletes the coach in the current row after the confirm dialog returns OK. This is a soft
        /// delete: the record is reloaded by the hidden CoachID cell, `Active` is set to false, it
        /// is stamped and saved as modified, and then the grid is rebuilt.
        /// </summary>
        private void bnCoachDelete_Click()
        {
            try
            {

                DataGridViewRow dgvRow = dgvCoach.CurrentRow;

                Global.frmConfirmDelete frmCD = new Global.frmConfirmDelete();
                frmCD.lbMessage.Text = "Are you sure you want to the delete the coach " + dgvRow.Cells["CoachName"].Value + "?";
                frmCD.Text = "Delete Coach?";

                DialogResult retVal = frmCD.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    tblCoach Coach = businessLayer.GetCoachByID(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["CoachID"].Value)));
                    Coach.Active = false;
                    Coach.ModifiedBy = clsVariables.strUsername;
                    Coach.ModifiedDate = DateTime.Now;
                    Coach.EntityState = EntityState.Modified;

                    businessLayer.UpdatetblCoach(Coach);

                    dgvCoach_Databind();
                    MessageBox.Show("Your coach has been deleted. ");

                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error deleting this coach.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting this coach.  Contact support.", "Error Deleting Coach", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Opens the coach dialog in add mode. The team to add to goes through
        /// `clsVariables.intCoach_TeamID`, which is copied from the team being edited. That copy
        /// also makes the grid refresh after OK show this team's coaches.
        /// </summary>
        private void bnCoachMaintenance_Click(object sender, EventArgs e)
        {
            try
            {
                clsVariables.intCoach_TeamID = clsVariables.intTeam_TeamID;

                frmCoachEdit frm = new frmCoachEdit();
                frm.cmbCountry_Databind();
                frm.cmbTeam_Databind();
                frm.Text = "Coach Add";
                frm.bnAdd.Text = "Add";
                // Defaults the new coach's country to "US" and selects the current team in the
                // dialog's team list. Both lists were bound just above.
                frm.cmbCountry.SelectedValue = "US";
                frm.cmbTeams.SelectedValue = clsVariables.intTeam_TeamID;

                DialogResult retVal = frm.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    dgvCoach_Databind();
                }

                frm.Dispose();

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the Coach page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Coach page.  Contact support.", "Error Loading Coach Page", MessageBoxButtons.OK);
            }


        }

        /// <summary>
        /// Opens the student dialog in edit mode for the current row. The shared add flag is
        /// cleared before the dialog is built. `Class_Load` runs before the class is selected, so
        /// `SelectedValue` can match an item. The team picker is hidden, so edit mode shows the
        /// read-only team number and name instead.
        /// </summary>
        private void bnStudentEdit_Click()
        {
            try
            {
                clsVariables.boolStudent_StudentAdd = false;
                frmStudentEdit frm = new frmStudentEdit();

                DataGridViewRow dgvRow = dgvStudent.CurrentRow;

                //Load the Class combo box
                frm.Class_Load();

                //remove the team id combobox
                //Change title for edit
                frm.cmbTeamNumber.Visible = false;
                frm.Text = "Edit Student";

                //Load the data
                clsVariables.intStudent_StudentID = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["StudentID"].Value));
                frm.tbFirstName2.Text = fnc.strConvertNullToString(dgvRow.Cells["FirstName"].Value);
                frm.tbLastName2.Text = fnc.strConvertNullToString(dgvRow.Cells["LastName"].Value);
                frm.tbTeamNumber.Text = fnc.strConvertNullToString(dgvRow.Cells["TeamNumber"].Value);
                frm.tbTeamName.Text = fnc.strConvertNullToString(dgvRow.Cells["TeamName"].Value);
                frm.tbPronunciation2.Text = fnc.strConvertNullToString(dgvRow.Cells["Pronunciation"].Value);
                frm.nudGradeLevel.Text = fnc.strConvertNullToString(dgvRow.Cells["GradeLevel"].Value);
                frm.lblDivision.Text = fnc.strConvertNullToString(dgvRow.Cells["DivisionName"].Value);
                frm.cmbClass.SelectedValue = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["ClassID"].Value));
                frm.nudSuperQuizRound.Text = fnc.strConvertNullToString(dgvRow.Cells["SuperQuizRound"].Value);
                frm.tbStudentNumber.Text = fnc.strConvertNullToString(dgvRow.Cells["StudentNumber"].Value);
                frm.cbCanMedal.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["CanMedal"].Value));
                frm.cbActive.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["IsActive"].Value));
                frm.cbxCountScore.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["CountScore"].Value));
                frm.cbxConductCode.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["ConductCode"].Value));
                frm.cbxPermission.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["Permission"].Value));
                frm.cbxTranscript.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["Transcript"].Value));

                // Unlike the cells above, these three are converted directly, without going
                // through `strConvertNullToString`.
                frm.cbIndividual.Checked = Convert.ToBoolean(dgvRow.Cells["Individual"].Value);
                frm.cbAlternate.Checked = Convert.ToBoolean(dgvRow.Cells["Alternate"].Value);
                frm.tbSeatNumber.Text = dgvRow.Cells["SeatNumber"].Value.ToString();

                DialogResult retVal = frm.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    dgvStudent_Load();
                }

                frm.Dispose();

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading team page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the team page.  Contact support.", "Error Loading Team Page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Soft-deletes the student in the current row once the user confirms. The hidden StudentID
        /// cell is unboxed with an `(int)` cast, so it must hold an `int`. The student is marked
        /// inactive, stamped and saved as modified, and the grid is reloaded.
        /// </summary>
        private void bnStudentDelete_Click()
        {
            try
            {

                DataGridViewRow dgvRow = dgvStudent.CurrentRow;

                Global.frmConfirmDelete frmCD = new Global.frmConfirmDelete();
                // `?.` lets the confirm text be built even when the StudentNumber cell holds null.
                frmCD.lbMessage.Text = "Are you sure you want to delete the student number " + dgvRow.Cells["StudentNumber"].Value?.ToString() + "?";
                frmCD.Text = "Delete Student?";

                DialogResult retVal = frmCD.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    tblStudent Student = businessLayer.GetStudentByID((int)dgvRow.Cells["StudentID"].Value);
                    Student.Active = false;
                    Student.ModifiedBy = clsVariables.strUsername;
                    Student.ModifiedDate = DateTime.Now;
                    Student.EntityState = EntityState.Modified;

                    businessLayer.UpdateStudent(Student);

                    dgvStudent_Load();
                    MessageBox.Show("Your student has been deleted.");
                }
                else
                {
                    return;
                }


            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error deleting student.  Error Deleting Student = " + ex.StackTrace);
                MessageBox.Show("There was an errordeleting student.  Contact support.", "Error Loading Deleting Student", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Opens the student dialog in add mode for the current team and suggests the next student
        /// number and class. The suggested number is the team number padded as stored plus a
        /// sequence part, or the team's highest existing student number plus one, widened to four
        /// characters.
        /// </summary>
        private void bnAddStudent_Click(object sender, EventArgs e)
        {
            try
            {

            
                frmStudentEdit frm = new frmStudentEdit();

                //set this to make the division text box only display
                frm.tbTeamNumber.Visible = false;
                frm.lblDivision.Text = "";
                frm.lblDivision.Visible = true;

                //set active checkbox to checked
                frm.cbActive.Checked = true;

                // The add flag is set before the dialog is shown, so the dialog runs in add mode.
                clsVariables.boolStudent_StudentAdd = true;

                //databind the team number ad division
                frm.TeamNumber_Load();
                // Selects this team in the dialog's team list after `TeamNumber_Load` binds it.
                // The division label is then read from that selection through `GetTeamByID`.
                frm.cmbTeamNumber.SelectedValue = clsVariables.intTeam_TeamID;
                frm.lblDivision.Text = businessLayer.GetTeamByID((int)frm.cmbTeamNumber.SelectedValue).DivisionName;


                //autopopulate the team number and team name
                frm.tbTeamNumber.Text = nudTeamNumber.Value.ToString();
                frm.tbTeamName.Text = txtSchoolName.Text;

                //get the team and the highest number
                string newTeamNumber = "";
                // Pads by digit count, so it matches the stored team number. With three-digit
                // teams "5" becomes "005" and "42" becomes "042". With two-digit teams "5" becomes
                // "05".
                if (clsVariables.boolThreeDigitTeams)
                {


                    if (nudTeamNumber.Value.ToString().Length == 2)
                    {
                        newTeamNumber = "0" + nudTeamNumber.Value.ToString();
                    }
                    else if (nudTeamNumber.Value.ToString().Length == 1)
                    {
                        newTeamNumber = "00" + nudTeamNumber.Value.ToString();
                    }
                    else
                    {
                        newTeamNumber = nudTeamNumber.Value.ToString();
                    }
                }
                else
                {
                    if (nudTeamNumber.Value.ToString().Length == 1)
                    {
                        newTeamNumber = "0" + nudTeamNumber.Value.ToString();
                    }
                    else
                    {
                        newTeamNumber = nudTeamNumber.Value.ToString();
                    }
                }


                // Looks up the stored team by padded number to get its ID. The ID then filters
                // every student in the contest down to this team's students.
                tblTeam team = businessLayer.GetTeamByNumber(newTeamNumber, clsVariables.intContestID);
                // Picks the student with the greatest StudentNumber. The ordering compares
                // strings, which follows numeric order only while every number has the same width.
                tblStudent studentHigh = businessLayer.GetAllStudentsByContest(clsVariables.intContestID).Where(x => x.TeamID.Equals(team.TeamID)).OrderByDescending(x => x.StudentNumber).FirstOrDefault();

                // For a team with no students yet, the first number is the team number plus a
                // sequence part. Two-digit team "05" gets "0501", and three-digit team "005" gets
                // "0051".
                if (studentHigh == null)
                {

                    if (clsVariables.boolThreeDigitTeams)
                    {
                        frm.tbStudentNumber.Text = newTeamNumber + "1";
                    }
                    else
                    {
                        frm.tbStudentNumber.Text = newTeamNumber + "01";
                    }
                    
                    
                }
                else
                {
                    // Adds one to the highest existing number and pads the result back to four
                    // characters. "0503" parses as 503, becomes 504 and is written as "0504".
                    // "0053" becomes 54 and is written as "0054".
                    frm.tbStudentNumber.Text = (Convert.ToInt32(studentHigh.StudentNumber) + 1).ToString();

                    if (frm.tbStudentNumber.Text.Length == 3)
                    {
                        frm.tbStudentNumber.Text = "0" + frm.tbStudentNumber.Text;
                    }
                    else if (frm.tbStudentNumber.Text.Length == 2)
                    {
                        frm.tbStudentNumber.Text = "00" + frm.tbStudentNumber.Text;
                    }
                    else if (frm.tbStudentNumber.Text.Length == 1)
                    {
                        frm.tbStudentNumber.Text = "000" + frm.tbStudentNumber.Text;
                    }
                }


                // The class list must be bound before `SelectedIndex` is set below.
                frm.Class_Load();


                // The class is chosen from the last character of the student number. Endings 1 to
                // 3 pick index 0, endings 4 to 6 pick index 1, and any other ending, including 0,
                // picks index 2. For example, "0054" ends in 4 and gets index 1.
                if (clsVariables.boolThreeDigitTeams)
                {
                    switch (frm.tbStudentNumber.Text.Substring(frm.tbStudentNumber.Text.Length - 1, 1))
                    {
                        case "1":
                        case "2":
                        case "3":
                            frm.cmbClass.SelectedIndex = 0;
                            break;
                        case "4":
                        case "5":
                        case "6":
                            frm.cmbClass.SelectedIndex = 1;
                            break;
                        default:
                            frm.cmbClass.SelectedIndex = 2;
                            break;
                    }
                }
                else
                {
                    // For a four-character number this reads the last two characters: "0504" gives
                    // "04", which picks index 1. Pairs 01 to 03 pick index 0, 04 to 06 pick index
                    // 1 and 07 to 09 pick index 2. Any other pair leaves the selection as
                    // `Class_Load` set it.
                    switch (frm.tbStudentNumber.Text.Substring(frm.tbStudentNumber.Text.Length - (frm.tbStudentNumber.Text.Length - 2), 2))
                    {
                        case "01":
                        case "02":
                        case "03":
                            frm.cmbClass.SelectedIndex = 0;
                            break;
                        case "04":
                        case "05":
                        case "06":
                            frm.cmbClass.SelectedIndex = 1;
                            break;
                        case "07":
                        case "08":
                        case "09":
                            frm.cmbClass.SelectedIndex = 2;
                            break;
                    }
                }

                // The student grid reloads only when the dialog returns OK, and the dialog is
                // disposed in either case.
                DialogResult retVal = frm.ShowDialog();

                if (retVal == DialogResult.OK)
                {
                    dgvStudent_Load();
                }

                frm.Dispose();

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error adding student.  Error Adding Student = " + ex.StackTrace);
                MessageBox.Show("There was an adding student.  Contact support.", "Error Loading Deleting Student", MessageBoxButtons.OK);
            }
        }


        #endregion



        #region ***** DataGridView Events *****

        /// <summary>
        /// Sends a click on a coach grid button to edit or delete. The column is identified by its
        /// header text, so only columns headed "Edit" or "Delete" do anything; a click in any other
        /// column is ignored.
        /// </summary>
        private void dgvCoach_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With no current cell there is no row for the edit or delete handlers to read, so
                // the click is ignored.
                if (dgvCoach.CurrentCell == null)
                    return;

                string strColumnName = dgvCoach.Columns[e.ColumnIndex].HeaderText;

                switch (strColumnName)
                {
                    case "Edit":
                        bnCoachEdit_Click();
                        break;
                    case "Delete":
                        bnCoachDelete_Click();
                        break;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on coach cell click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on coach cell click.  Contact support.", "Error Loading on coach cell click", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Does the same dispatch for the student grid, using the header texts "Edit" and "Delete".
        /// Both handlers act on the current row.
        /// </summary>
        private void dgvStudent_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvStudent.CurrentCell == null)
                    return;

                string strColumnName = dgvStudent.Columns[e.ColumnIndex].HeaderText;

                switch (strColumnName)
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
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error on student grid  Error Student Grid Click= " + ex.StackTrace);
                MessageBox.Show("There was an error on student grid click.  Contact support.", "Error Loading Student Grid Click", MessageBoxButtons.OK);
            }
        }





        //This is to test a team number before saving
        private void nudTeamNumber_Validating(object sender, CancelEventArgs e)
        {
            // If another team already uses the number, the warning is shown, a beep plays, the
            // field is reset to 0 and focus returns to it. The validating event is not cancelled.
            // Otherwise the warning is cleared.
            if (TeamNumberCheck())
            {
                lblTeamExists.Text = "Team number " + nudTeamNumber.Text + " is in use.";
                System.Media.SystemSounds.Beep.Play();
                nudTeamNumber.Text = "0";
                nudTeamNumber.Focus();
            }
            else
            {
                lblTeamExists.Text = "";
            }
        }


        #endregion




    }
}
