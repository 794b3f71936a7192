using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.Login_Forms
{
    /// <summary>
    /// Lets the user pick the contest to work on. OK stores the choice in clsVariables.intContestID
    /// (with the contest's lock and team-number flags) and returns DialogResult.OK; the caller then
    /// saves it as the credential's LastContestID.
    /// </summary>
    public partial class frmLoginContestID : Form
    {
        private IBusinessLayer businessLayer;

        public frmLoginContestID()
        {
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        private void frmLoginContestID_Load(object sender, EventArgs e)
        {
            try
            {
                var contests = businessLayer.GetAllContests().Where(x => x.Active).OrderBy(x => x.Name).ToList();
                BindingSource bs = new BindingSource();
                bs.DataSource = contests;
                cmbContest.ValueMember = "ContestID";
                cmbContest.DisplayMember = "Name";
                cmbContest.DataSource = bs;
                // The contest in use is preselected; when it is not listed the first one stays.
                if (contests.Any(x => x.ContestID == clsVariables.intContestID))
                {
                    cmbContest.SelectedValue = clsVariables.intContestID;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the contest list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the contest list.  Contact support.", "Error Loading Contest List", MessageBoxButtons.OK);
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            try
            {
                tblContest contest = cmbContest.SelectedItem as tblContest;
                if (contest == null)
                {
                    MessageBox.Show("Select a contest.", "No Contest Selected", MessageBoxButtons.OK);
                    // bnOK carries DialogResult.OK; None keeps the dialog open.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                clsVariables.intContestID = contest.ContestID;
                clsVariables.boolLockEvent = contest.LockEvent;
                clsVariables.boolThreeDigitTeams = contest.ThreeDigitTeamNumber;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error selecting the contest.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error selecting the contest.  Contact support.", "Error Selecting Contest", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
