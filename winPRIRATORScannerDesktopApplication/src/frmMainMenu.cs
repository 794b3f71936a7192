/*
 * The main menu is a maximized MDI container that opens the contest's setup, scoring,
 * import/export and report windows. Most menu handlers search Application.OpenForms for a window
 * with a given Name and focus it if found; otherwise they create that window as an MDI child, so
 * each such window is open at most once. The buttons either open MDI children directly or hide the
 * menu and show a separate top-level form, and closing the menu ends the application. Reset
 * Contest and Clear All Scores ask for confirmation, then pass the static
 * clsVariables.intContestID to the business layer. Change Contest ID reruns a login dialog and
 * saves the contest id onto the user's credential record.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using Sample_User_Extension;
using System;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms;
using winPRIRATORScannerDesktopApplication.Forms.Login_Forms;

namespace winPRIRATORScannerDesktopApplication
{
    public partial class frmMainMenu : Form
    {
        /// <summary>
        /// Business-layer instance used by the Reset Contest and Clear All Scores handlers; the
        /// Change Contest ID handler builds its own.
        /// </summary>
        readonly IBusinessLayer businessLayer;
        readonly clsLogging cls;
        readonly clsFunctions fnc;

        public frmMainMenu()
        {
            this.businessLayer = new BuinessLayer();
            this.cls = new clsLogging();
            this.fnc = new clsFunctions();
            InitializeComponent();

            clsPRIRATORScannerDomainModel.Model.tblContest contest = new clsPRIRATORScannerDomainModel.Model.tblContest();
        }

        private void frmMainMenu_Load(object sender, EventArgs e)
        {

        }

        private void bnApperson_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a new contest window as an MDI child on every click, without the open-window check
        /// that tmiContest_Click does. The designer sets this button to hidden.
        /// </summary>
        private void bnContestInformation_Click(object sender, EventArgs e)
        {
            var frm1 = new frmContest();
            frm1.MdiParent = this;
            frm1.Show();
        }

        /// <summary>
        /// Hides the menu and shows the tests form as a separate top-level window, not an MDI
        /// child. Because the menu is only hidden and not closed, its FormClosing handler does not
        /// run here. The designer sets this button to hidden.
        /// </summary>
        private void bnTests_Click(object sender, EventArgs e)
        {
            var frm1 = new frmTests();
            this.Hide();
            frm1.Show();
        }

        /// <summary>
        /// Scanner selection is modal. A form shown with ShowDialog is not disposed when it closes,
        /// so Dispose is called once the dialog returns, whatever the result.
        /// </summary>
        private void bnScanForms_Click(object sender, EventArgs e)
        {
            frmScannerSelect frm = new frmScannerSelect();
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {

            }
            frm.Dispose();
        }

        /// <summary>
        /// Same hide-and-show pattern as bnTests_Click, for the team form.
        /// </summary>
        private void bnTeams_Click(object sender, EventArgs e)
        {
            var frm1 = new frmTeam();
            this.Hide();
            frm1.Show();
        }

        private void bnStudent_Click(object sender, EventArgs e)
        {
            var frm1 = new frmStudent();
            this.Hide();
            frm1.Show();
        }

        private void bnRooms_Click(object sender, EventArgs e)
        {
            var frm1 = new frmRooms();
            this.Hide();
            frm1.Show();
        }

        /// <summary>
        /// Opens the same upload window as File &gt; Upload Changes, but without checking whether
        /// one is already open.
        /// </summary>
        private void bnUploadData_Click(object sender, EventArgs e)
        {
            var frm1 = new frmUploadChanges();
            frm1.MdiParent = this;
            frm1.Show();
        }

        /// <summary>
        /// One of the two buttons the designer leaves visible. It opens a new score-editing window
        /// as an MDI child on each click.
        /// </summary>
        private void bnReviewAllScores_Click(object sender, EventArgs e)
        {
            var frm1 = new frmEditScoresandAnswers();
            frm1.MdiParent = this;
            frm1.Show();
        }

        private void frmMainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the main window ends the whole process, so top-level forms opened after this
            // window was hidden close with it, and nothing keeps running without a visible menu.
            // Mono's Application.Exit raises FormClosing here again, so that call is not repeated.
            if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit();
        }

        /// <summary>
        /// Application.OpenForms includes MDI children and hidden forms. The loop looks for a
        /// window whose Name is "frmUploadChanges", focuses the first match and stops; if none is
        /// found, a new instance becomes a child of this menu. The match is on the Name string, so
        /// it only works while the child form's Name equals this literal. Example: a second click
        /// focuses the window opened by the first click instead of opening another.
        /// </summary>
        private void tmiUploadChanges_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmUploadChanges")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmUploadChanges frm1 = new frmUploadChanges();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Same find-or-create pattern, keyed on "frmDownloadChanges".
        /// </summary>
        private void tmiDownloadChanges_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmDownloadChanges")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmDownloadChanges frm1 = new frmDownloadChanges();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Only Yes proceeds. No, Cancel and closing the box all return without touching data. The
        /// contest that is wiped is whichever one clsVariables.intContestID holds at that moment.
        /// </summary>
        private void tmiResetContest_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to clear the contest?  All Tests/Students/Teams will be cleared out.  This cannot be undone.", "Clear All Scores", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                businessLayer.CleanCompetition(clsVariables.intContestID);
                MessageBox.Show("Data has been cleared", "Data Cleared", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Application.Exit closes every open form. When this menu closes, its FormClosing handler
        /// sees ApplicationExitCall as the reason and does not call Exit again.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The login dialog runs modally. On OK, the current clsVariables.intContestID is saved as
        /// LastContestID on the credential for clsVariables.strUsername, and the audit fields are
        /// set to that user and the local time. On any other result the stored credential is left
        /// unchanged. The dialog is disposed in both cases.
        /// </summary>
        private void changeContestIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IBusinessLayer businessLayer = new BuinessLayer();
            frmLoginContestID frmLoginContestID = new frmLoginContestID();
            DialogResult contestResult = frmLoginContestID.ShowDialog();
            if (contestResult == DialogResult.OK)
            {
                tblCredential credential = new tblCredential();
                // The record returned by GetCredentialLogin replaces the blank tblCredential made
                // on the line before, so the fields below are set on the loaded row.
                credential = businessLayer.GetCredentialLogin(clsVariables.strUsername);
                credential.LastContestID = clsVariables.intContestID;
                credential.ModifiedBy = clsVariables.strUsername;
                credential.ModifiedDate = DateTime.Now;
                // Flags the entity as Modified before it is passed to UpdateCredential.
                credential.EntityState = EntityState.Modified;
                businessLayer.UpdateCredential(credential);
            }
            frmLoginContestID.Dispose();
        }

        /// <summary>
        /// Find-or-create keyed on "frmContest". The Contest Information button opens the same form
        /// without this check.
        /// </summary>
        private void tmiContest_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmContest")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmContest frm1 = new frmContest();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Keyed on "frmTeam". Here the team form becomes an MDI child, whereas the Teams button
        /// hides the menu and shows it as a top-level window.
        /// </summary>
        private void tmiTeam_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmTeam")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmTeam frm1 = new frmTeam();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Keyed on "frmStudent"; bnStudent_Click opens the same form top-level and hides the menu
        /// instead.
        /// </summary>
        private void tmiStudent_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmStudent")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmStudent frm1 = new frmStudent();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Keyed on "frmTests"; the Tests button uses the hide-and-show route instead.
        /// </summary>
        private void tmiTests_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmTests")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmTests frm1 = new frmTests();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Keyed on "frmRooms"; the Rooms button uses the hide-and-show route instead.
        /// </summary>
        private void tmiRoom_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmRooms")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmRooms frm1 = new frmRooms();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Looks for the Name "frmImportChanges"; the class itself comes from the
        /// ImportChangesForms namespace.
        /// </summary>
        private void tmiImport_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmImportChanges")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                var frm = new Forms.ImportChangesForms.frmImportChanges();
                frm.MdiParent = this;
                frm.Show();
            }
        }

        /// <summary>
        /// The Export menu item. It searches for the Name "frmExpotForms", spelled the same as the
        /// class in the DownloadChangesForm namespace.
        /// </summary>
        private void tmiDownload_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmExpotForms")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                var frm = new Forms.DownloadChangesForm.frmExpotForms();
                frm.MdiParent = this;
                frm.Show();
            }
        }

        /// <summary>
        /// Same modal scanner selection as the Scan Forms button, disposed after it returns.
        /// </summary>
        private void tmiStartScanning_Click(object sender, EventArgs e)
        {
            frmScannerSelect frm = new frmScannerSelect();
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {

            }
            frm.Dispose();
        }

        private void tmiImportScores_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmImportScores")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
            }
        }

        /// <summary>
        /// The "Scores Maintenance" item opens frmDivergentMissingScore with the find-or-create
        /// pattern.
        /// </summary>
        private void tmiDivergent_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmDivergentMissingScore")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmDivergentMissingScore frm1 = new frmDivergentMissingScore();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Find-or-create keyed on "frmPreSlugPrintForms", the Preslug/Print Forms item under
        /// Scoring.
        /// </summary>
        private void tmiPreslugPrintForms_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmPreSlugPrintForms")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmPreSlugPrintForms frm1 = new frmPreSlugPrintForms();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Works like Reset Contest but calls CleanScores for the current contest id; only a Yes
        /// answer proceeds.
        /// </summary>
        private void tmiClearAllScores_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to clear all scores?  This cannot be undone.", "Clear All Scores", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                businessLayer.CleanScores(clsVariables.intContestID);
                MessageBox.Show("Data has been cleared", "Data Cleared", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Report windows use the same find-or-create pattern, here keyed on "frmPreCompetition".
        /// </summary>
        private void tmiPreCompetition_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmPreCompetition")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmPreCompetition frm1 = new frmPreCompetition();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        private void tmiPostCompetition_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmPostCompetition")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmPostCompetition frm1 = new frmPostCompetition();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// The designer sets the Statistics item to invisible. When it is shown, it uses the
        /// find-or-create pattern keyed on "frmStatistics".
        /// </summary>
        private void tmiStatistics_Click(object sender, EventArgs e)
        {
            var formCheck = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "frmStatistics")
                {
                    formCheck = true;
                    form.Focus();
                    break;
                }
            }

            if (!formCheck)
            {
                frmStatistics frm1 = new frmStatistics();
                frm1.MdiParent = this;
                frm1.Show();
            }
        }

        /// <summary>
        /// Handler for the Scan Essay Forms button. It calls Host.Scan with no arguments and does
        /// nothing with a result here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Host.Scan();
        }
    }
}
