using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.Contest
{
    /// <summary>
    /// Adds or edits one location of the current contest. frmContest fills the fields and the
    /// country list before showing it; an empty tbLocationID means a new location. Save returns
    /// DialogResult.OK so the caller reloads its grid.
    /// </summary>
    public partial class frmContestEditLocation : Form
    {
        private IBusinessLayer businessLayer;
        private clsFunctions fnc;

        public frmContestEditLocation()
        {
            businessLayer = new BuinessLayer();
            fnc = new clsFunctions();
            InitializeComponent();
        }

        private void frmContestEditLocation_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
            fnc = null;
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                tblLocation location;
                if (tbLocationID.Text == "")
                {
                    location = new tblLocation();
                    location.ContestID = clsVariables.intContestID;
                    location.CreatedDate = DateTime.Now;
                    location.EntityState = EntityState.Added;
                }
                else
                {
                    location = businessLayer.GetLocationByID(Convert.ToInt32(tbLocationID.Text));
                    location.EntityState = EntityState.Modified;
                }

                location.Name = tbName.Text;
                location.Address1 = tbAddress1.Text;
                location.Address2 = tbAddress2.Text;
                location.City = tbCity.Text;
                location.Providence = tbState.Text;
                location.PostalCode = tbZipCode.Text;
                location.Country = cbCountry.Text;
                location.StartDate = dtpStartDate.Value.Date;
                location.EndDate = dtpEndDate.Value.Date;
                location.StartTime = dtpStartTime.Value;
                location.EndTime = dtpEndTime.Value;
                location.Active = true;
                location.ModifiedBy = clsVariables.strUsername;
                location.ModifiedDate = DateTime.Now;

                string strMessage = fnc.strVerifyLocation(location);
                if (strMessage != "")
                {
                    MessageBox.Show(strMessage, "There was an issue saving the data", MessageBoxButtons.OK);
                    return;
                }

                if (location.EntityState == EntityState.Added)
                    businessLayer.AddLocation(location);
                else
                    businessLayer.UpdateLocation(location);
                // Set only once saved: Mono closes a modal form as soon as its DialogResult is set.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the location.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving the location.  Contact support.", "Error Saving Location", MessageBoxButtons.OK);
            }
        }
    }

    /// <summary>
    /// frmContest sets these pickers' Text from grid cells that hold a full date and time, which
    /// .NET's picker parses as any date; Mono's parses only its display format, so it is parsed here.
    /// </summary>
    public class TextDateTimePicker : DateTimePicker
    {
        public override string Text
        {
            get { return base.Text; }
            set { if (string.IsNullOrEmpty(value)) base.Text = value; else Value = DateTime.Parse(value); }
        }
    }
}
