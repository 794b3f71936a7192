/*
 * Collects a coach's team, number, name, contact details, description and head-coach flag and
 * saves them through the business layer. The team and country come from the combo boxes'
 * SelectedValue, so both lists must be bound before the fields are filled. The save handler checks
 * the name and team, then builds a new coach or reloads the stored one. It copies every control
 * onto the coach and then adds or updates it.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    /// <summary>
    /// Adds or edits one coach. frmAddTeam binds the team and country lists, fills the fields and
    /// sets bnAdd's text: "Add" inserts a new coach, any other text ("Update") saves the coach in
    /// clsVariables.intCoach_CoachID. Save returns DialogResult.OK so the caller reloads its grid.
    /// </summary>
    public partial class frmCoachEdit : Form
    {
        /// <summary>
        /// Cleared when the form closes; any later call made through it throws and ends in a catch
        /// block.
        /// </summary>
        private IBusinessLayer businessLayer;

        public frmCoachEdit()
        {
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        private void frmCoachEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
        }

        /// <summary>
        /// Lists the current contest's teams by number; SelectedValue is the TeamID.
        /// </summary>
        public void cmbTeam_Databind()
        {
            try
            {
                BindingSource bs = new BindingSource();
                // Only teams of clsVariables.intContestID are listed, ordered by TeamNumber but
                // shown by Name, so team 1 "Zeta" appears above team 2 "Alpha".
                bs.DataSource = businessLayer.GetTeamByContestID(clsVariables.intContestID).OrderBy(x => x.TeamNumber).ToList();
                cmbTeams.ValueMember = "TeamID";
                cmbTeams.DisplayMember = "Name";
                cmbTeams.DataSource = bs;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading team list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading team list.  Contact support.", "Error Loading Team list", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Lists all countries by full name; SelectedValue is the Country code.
        /// </summary>
        public void cmbCountry_Databind()
        {
            try
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = businessLayer.GetAllCountrys().OrderBy(x => x.FullName).ToList();
                // SelectedValue is the Country string itself; an empty list leaves it null.
                cmbCountry.ValueMember = "Country";
                cmbCountry.DisplayMember = "FullName";
                cmbCountry.DataSource = bs;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading country list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading country list.  Contact support.", "Error Loading Country list", MessageBoxButtons.OK);
            }
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Only name and team are required; the coach number and contact fields may be
                // blank and are saved as the boxes' text.
                if (tbCoachName.Text.Trim() == "" || cmbTeams.SelectedValue == null)
                {
                    MessageBox.Show("Coach name and team are required", "Missing Data", MessageBoxButtons.OK);
                    return;
                }

                // The comparison is exact and case-sensitive, so "add" would take the update path.
                bool boolAdd = bnAdd.Text == "Add";
                tblCoach coach;
                if (boolAdd)
                {
                    // Active and CreatedDate are set only for new coaches; an updated coach keeps
                    // its stored values.
                    coach = new tblCoach();
                    coach.Active = true;
                    coach.CreatedDate = DateTime.Now;
                    coach.EntityState = EntityState.Added;
                }
                else
                {
                    // clsVariables.intCoach_CoachID must hold the edited coach's ID before saving;
                    // add mode never reads it.
                    coach = businessLayer.GetCoachByID(clsVariables.intCoach_CoachID);
                    coach.EntityState = EntityState.Modified;
                }

                // SelectedValue was checked for null above; picking another team moves the coach
                // to it on update.
                coach.TeamID = Convert.ToInt32(cmbTeams.SelectedValue);
                coach.CoachNumber = tbCoachNumber.Text;
                coach.Name = tbCoachName.Text;
                coach.CoachDescription = rtbCoachDescription.Text;
                coach.HeadCoach = cbxHeadCoach.Checked;
                coach.Address1 = tbAddress1.Text;
                coach.Address2 = tbAddress2.Text;
                coach.City = tbCity.Text;
                coach.Providence = tbProvidence.Text;
                coach.PostalCode = tbPostalCode.Text;
                // Unlike the text fields, an unselected country is stored as null rather than an
                // empty string.
                coach.Country = cmbCountry.SelectedValue == null ? null : cmbCountry.SelectedValue.ToString();
                coach.Email = tbEmail.Text;
                coach.PhoneNumber = tbPhoneNumber.Text;
                coach.Ext = tbExt.Text;
                coach.Fax = tbFax.Text;
                coach.ModifiedBy = clsVariables.strUsername;
                coach.ModifiedDate = DateTime.Now;

                // boolAdd matches the EntityState set above: Added goes to AddtblCoach, Modified
                // to UpdatetblCoach.
                if (boolAdd)
                    businessLayer.AddtblCoach(coach);
                else
                    businessLayer.UpdatetblCoach(coach);
                // Set only once saved: Mono closes a modal form as soon as its DialogResult is set.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult stays unset, so the dialog stays open with the entered values and
                // the caller does not reload.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the coach.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving the coach.  Contact support.", "Error Saving Coach", MessageBoxButtons.OK);
            }
        }
    }
}
