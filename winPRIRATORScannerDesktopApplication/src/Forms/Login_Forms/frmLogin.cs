/*
 * Sign-in dialog: the click handler looks up a credential by the trimmed username, hashes the
 * typed password with that credential's salt through strHashPassword, and compares the result with
 * the stored hash. On a match it fills the shared clsVariables values that the rest of the program
 * reads, then closes with OK.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.Login_Forms
{
    /// <summary>
    /// Sign-in at start. A tblCredential user whose password matches sets clsVariables.strUsername and
    /// the contest last worked in (LastContestID), and the dialog returns DialogResult.OK.
    /// </summary>
    public partial class frmLogin : Form
    {
        private IBusinessLayer businessLayer;

        public frmLogin()
        {
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        /// <summary>
        /// tblCredential.Password holds this value: lowercase hex SHA-256 of the UTF-8 bytes of Salt + password.
        /// </summary>
        public static string strHashPassword(string strSalt, string strPassword)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // A null salt counts as empty, so salt "ab" with password "pw" hashes "abpw", and
                // a null salt hashes "pw" alone. The password is not trimmed.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((strSalt ?? "") + strPassword));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // "x2" writes two lowercase hex digits per byte, so the 32-byte hash becomes
                    // 64 characters. The comparison on the credential check is case-sensitive, so
                    // a stored hash must be lowercase too.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private void bnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                tblCredential credential = businessLayer.GetCredentialLogin(tbUserName.Text.Trim());
                // An unknown user and a wrong password get the same message.
                if (credential == null || credential.Password != strHashPassword(credential.Salt, tbPassword.Text))
                {
                    MessageBox.Show("The username or password is incorrect.", "Sign In Failed", MessageBoxButtons.OK);
                    tbPassword.Text = "";
                    tbPassword.Focus();
                    return;
                }

                clsVariables.strUsername = credential.Username;
                if (credential.LastContestID.HasValue)
                {
                    // The same contest settings frmLoginContestID sets when a contest is chosen.
                    tblContest contest = businessLayer.GetContestByIDNoInclude(credential.LastContestID.Value);
                    // The contest ID is set even when the lookup returns null; the lock and
                    // team-number flags then keep their earlier values.
                    clsVariables.intContestID = credential.LastContestID.Value;
                    if (contest != null)
                    {
                        clsVariables.boolLockEvent = contest.LockEvent;
                        clsVariables.boolThreeDigitTeams = contest.ThreeDigitTeamNumber;
                    }
                }
                // Setting DialogResult closes the modal dialog. The failure and error paths leave
                // it unset, so the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error signing in.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error signing in.  Contact support.", "Error Signing In", MessageBoxButtons.OK);
            }
        }
    }
}
