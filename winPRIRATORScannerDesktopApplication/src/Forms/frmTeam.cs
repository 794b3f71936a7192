/*
 * Builds a grid of the contest's teams and routes its button clicks to add, edit and delete
 * actions. Gridview_Values_Load clears and rebuilds every column on each reload, and runs after
 * any dialog that may have changed teams. The edit and delete handlers find the team through the
 * hidden TeamID column of the current row. Before frmAddTeam is created, the clsVariables mode and
 * team keys are set, because that form reads them. All data calls go through one business layer
 * instance held by the form.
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
    /// Lists the teams of the contest in clsVariables.intContestID. Add and Edit open frmAddTeam,
    /// which takes its mode from clsVariables.boolTeam_TeamAdd and the team from
    /// clsVariables.intTeam_TeamID / intCoach_TeamID; Divisions opens frmDivisionAdd. Delete marks
    /// a team without students inactive. A locked event can only edit.
    /// </summary>
    public partial class frmTeam : Form
    {
        /// <summary>
        /// Created in the constructor and set to null when the form closes, so the grid and handler
        /// methods only work while the form is open.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsFunctions fnc;

        public frmTeam()
        {
            businessLayer = new BuinessLayer();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        private void frmTeam_Load(object sender, EventArgs e)
        {
            try
            {
                Gridview_Values_Load();
                WindowState = FormWindowState.Maximized;

                // Together with the missing Delete column in Gridview_Values_Load, this leaves
                // Edit as the only action on a locked event.
                if (clsVariables.boolLockEvent)
                {
                    bnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading team page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the team page.  Contact support.", "Error Loading Team Page", MessageBoxButtons.OK);
            }
        }

        private void frmTeam_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After this, any further call into the grid methods would hit a null reference and
            // end in their catch blocks.
            businessLayer = null;
            fnc = null;
        }

        private void dgvTeam_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column -1 is the row header; Columns[-1] would throw, so such clicks are
                // dropped.
                if (e.ColumnIndex == -1)
                    return;

                // The button columns are told apart by their header text.
                switch (dgvTeam.Columns[e.ColumnIndex].HeaderText)
                {
                    case "Edit":
                        bnTeamEdit_Click();
                        break;
                    case "Delete":
                        bnTeamDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on the team grid click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on the team grid click.  Contact support.", "Error on Team Grid", MessageBoxButtons.OK);
            }
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                clsVariables.boolTeam_TeamAdd = true;
                // Clears any team ID left by an earlier edit, so the new dialog does not start
                // from that team.
                clsVariables.intTeam_TeamID = 0;

                var formEdit = new frmAddTeam();
                formEdit.Text = "Add Team";
                // Coaches and students hang off a saved team, so they are added from Edit.
                formEdit.bnAddCoach.Enabled = false;
                formEdit.bnAddStudent.Enabled = false;

                // Only OK reloads the grid; on Cancel the grid is left as it is.
                if (formEdit.ShowDialog() == DialogResult.OK)
                {
                    Gridview_Values_Load();
                }

                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                formEdit.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error adding a team.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error adding a team.  Contact support.", "Error Adding Team", MessageBoxButtons.OK);
            }
        }

        private void bnDivisions_Click(object sender, EventArgs e)
        {
            try
            {
                var formDivision = new frmDivisionAdd();
                formDivision.ShowDialog();
                formDivision.Dispose();

                // Division names show in the grid, so it is reloaded after maintenance.
                Gridview_Values_Load();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the division page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the division page.  Contact support.", "Error Loading Division Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// frmAddTeam binds its lists only in add mode, so for an edit they are bound here before
        /// the stored team is put on the form, and its coach and student grids are filled.
        /// </summary>
        private void bnTeamEdit_Click()
        {
            try
            {
                // "TeamID" must match the Name given to the hidden column in Gridview_Values_Load,
                // or this lookup throws.
                int intTeamID = Convert.ToInt32(fnc.strConvertNullToString(dgvTeam.CurrentRow.Cells["TeamID"].Value));
                tblTeam team = businessLayer.GetTeamByIDNoIncludes(intTeamID);

                clsVariables.boolTeam_TeamAdd = false;
                clsVariables.intTeam_TeamID = intTeamID;
                // Both keys are set before frmAddTeam is created and before its coach and student
                // grids are filled below, which read them.
                clsVariables.intCoach_TeamID = intTeamID;

                var formEdit = new frmAddTeam();
                formEdit.Division_Load();
                formEdit.Country_Load();
                formEdit.Category_Load();
                formEdit.Text = "Edit Team";
                formEdit.bnAdd.Text = "Update";

                // frmAddTeam raises the limit for three-digit numbers only when it loads, which is
                // after this value is set.
                if (clsVariables.boolThreeDigitTeams)
                {
                    formEdit.nudTeamNumber.Maximum = 999;
                }
                // NumericUpDown.Value throws if the number is outside Minimum and Maximum, so the
                // limit must be raised first; a team number above the designer maximum with the
                // flag off ends in the catch below.
                formEdit.nudTeamNumber.Value = Convert.ToDecimal(team.TeamNumber);
                formEdit.txtSchoolName.Text = team.Name;
                formEdit.txtAddress1.Text = team.Address1;
                formEdit.txtAddress2.Text = team.Address2;
                formEdit.txtCity.Text = team.City;
                formEdit.txtProvidence.Text = team.Providence;
                formEdit.txtZipCode.Text = team.PostalCode;
                formEdit.tbRegion.Text = team.Region;
                formEdit.rtbNotes.Text = team.Notes;
                // SelectedValue is matched against the ValueMember of the lists bound above;
                // without those bindings these three lines would select nothing.
                formEdit.cmbDivision.SelectedValue = team.DivisionID;
                formEdit.cmbCategory.SelectedValue = team.CategoryID;
                // Country is selected by its string value, with a null country passed through
                // strConvertNullToString first.
                formEdit.cmbCountry.SelectedValue = fnc.strConvertNullToString(team.Country);
                formEdit.cbCanMedal.Checked = team.CanMedal;
                formEdit.cbCanBumpMedalWinner.Checked = team.CanBumpMedalWinner;

                // Filled last, after the team keys are stored, just before the dialog is shown.
                formEdit.dgvCoach_Databind();
                formEdit.dgvStudent_Load();

                if (formEdit.ShowDialog() == DialogResult.OK)
                {
                    Gridview_Values_Load();
                }

                formEdit.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error editing the team.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error editing the team.  Contact support.", "Error Editing Team", MessageBoxButtons.OK);
            }
        }

        private void bnTeamDelete_Click()
        {
            try
            {
                var dr = dgvTeam.CurrentRow;
                // The same hidden TeamID column gives the key for the delete.
                int intTeamID = Convert.ToInt32(fnc.strConvertNullToString(dr.Cells["TeamID"].Value));

                // As rooms and divisions in use, a team with students cannot be removed.
                if (businessLayer.GetAllStudentsByTeam(intTeamID).Count > 0)
                {
                    MessageBox.Show("Team has one or more students.  Team cannot be removed.");
                    return;
                }

                var confirmForm = new Global.frmConfirmDelete();
                // The null-conditional keeps a missing team number from throwing; the message then
                // shows no number.
                confirmForm.lbMessage.Text = "Are you sure you want to delete team number " + dr.Cells["TeamNumber"].Value?.ToString() + "?";
                confirmForm.Text = "Delete Team?";

                if (confirmForm.ShowDialog() == DialogResult.OK)
                {
                    // A soft delete: the team is kept, marked inactive and stamped.
                    tblTeam team = businessLayer.GetTeamByIDNoIncludes(intTeamID);
                    team.Active = false;
                    team.ModifiedBy = clsVariables.strUsername;
                    team.ModifiedDate = DateTime.Now;
                    // Flags the loaded team as changed for UpdateTeam to save over the stored row.
                    team.EntityState = EntityState.Modified;
                    businessLayer.UpdateTeam(team);

                    // The grid is rebuilt from the stored teams.
                    Gridview_Values_Load();
                    MessageBox.Show("Your team has been deleted.");
                }

                // Disposed after either answer, since ShowDialog does not dispose it.
                confirmForm.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error deleting the team.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting the team.  Contact support.", "Error Deleting Team", MessageBoxButtons.OK);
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
                if (dgvTeam.RowCount > 0) dgvTeam.CurrentCell = dgvTeam[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvTeam.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                // Removing every column lets each reload add a fresh set with no duplicate Edit or
                // Delete buttons.
                dgvTeam.Columns.Clear();

                var teams = businessLayer.GetTeamByContestID(clsVariables.intContestID).OrderBy(x => x.TeamNumber).ToList();
                // With no teams the grid is left with no columns, so there is nothing to click.
                if (teams.Count == 0)
                {
                    return;
                }

                // Each team property becomes a table column; the DataPropertyName values below
                // must match those property names, such as DivisionName.
                DataTable dtbl = new clsCollectionHelper().ConvertTo(teams);

                // With auto generation off, only the columns added below appear, in this order:
                // Edit first, the text and check box columns next, hidden TeamID, then Delete
                // last.
                dgvTeam.AutoGenerateColumns = false;
                dgvTeam.ReadOnly = true;
                dgvTeam.AllowUserToAddRows = false;
                dgvTeam.DataSource = dtbl;

                DataGridViewButtonColumn buttonEdit = new DataGridViewButtonColumn();
                buttonEdit.HeaderText = "Edit";
                buttonEdit.Text = "Edit";
                buttonEdit.UseColumnTextForButtonValue = true;
                // This column has no Name, so the click handler finds it by its "Edit" header
                // text.
                dgvTeam.Columns.Add(buttonEdit);

                AddTextColumn("TeamNumber", "Team Number", true);
                AddTextColumn("Name", "School Name", true);
                AddTextColumn("DivisionName", "Division", true);
                AddTextColumn("Address1", "Address 1", true);
                AddTextColumn("Address2", "Address 2", true);
                AddTextColumn("City", "City", true);
                AddTextColumn("Providence", "State", true);
                AddTextColumn("PostalCode", "Zip", true);
                AddTextColumn("Country", "Country", true);
                AddTextColumn("Region", "Region", true);

                DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
                checkBoxColumn.HeaderText = "Can Medal?";
                checkBoxColumn.DataPropertyName = "CanMedal";
                checkBoxColumn.Name = "CanMedal";
                checkBoxColumn.ReadOnly = true;
                dgvTeam.Columns.Add(checkBoxColumn);

                checkBoxColumn = new DataGridViewCheckBoxColumn();
                checkBoxColumn.HeaderText = "Can Bump Medal Winner?";
                checkBoxColumn.DataPropertyName = "CanBumpMedalWinner";
                checkBoxColumn.Name = "CanBumpMedalWinner";
                checkBoxColumn.ReadOnly = true;
                dgvTeam.Columns.Add(checkBoxColumn);

                // Hidden, but it holds the key every edit and delete reads from the current row.
                AddTextColumn("TeamID", "TeamID", false);

                // On a locked event the Delete column is never added, so no click can reach
                // bnTeamDelete_Click.
                if (!clsVariables.boolLockEvent)
                {
                    DataGridViewButtonColumn buttonDelete = new DataGridViewButtonColumn();
                    buttonDelete.HeaderText = "Delete";
                    buttonDelete.Text = "Delete";
                    buttonDelete.UseColumnTextForButtonValue = true;
                    dgvTeam.Columns.Add(buttonDelete);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the team grid.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the team grid.  Contact support.", "Error Loading Team Grid", MessageBoxButtons.OK);
            }
        }

        private void AddTextColumn(string strName, string strHeader, bool boolVisible)
        {
            // The column Name is set to the data property name, so cells can be read by that name,
            // as with Cells["TeamID"]; clicking a header sorts by that column.
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = strHeader;
            column.DataPropertyName = strName;
            column.Name = strName;
            column.ReadOnly = true;
            column.Visible = boolVisible;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvTeam.Columns.Add(column);
        }
    }
}
