/*
 * Saves one coordinator contact when Save is clicked. It requires a contact type, then branches on
 * the hidden contact ID. An empty ID builds a new contact for the ID in tbCoordinatorID. Otherwise
 * it loads the existing contact and changes its type, value and audit fields. Any exception is
 * logged and shown, and the dialog stays open because DialogResult is left unset.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.ContestForms
{
    /// <summary>
    /// Adds or edits one contact (type and value) of a coordinator. frmContestEditCoordinator binds
    /// cbContactType and fills the fields; an empty tbCoordinatorContactID means a new contact for
    /// the coordinator in tbCoordinatorID. Save returns DialogResult.OK so the caller reloads.
    /// </summary>
    public partial class frmContestCoordinatorContact : Form
    {
        private IBusinessLayer businessLayer;

        public frmContestCoordinatorContact()
        {
            // Each form instance builds its own business layer before its controls are created.
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        private void frmContestCoordinatorContact_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The reference is dropped on closing, so bnSave_Click must not run after this.
            businessLayer = null;
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The type is checked before either branch, so neither add nor update runs without
                // one; the value field may stay empty.
                if (cbContactType.SelectedValue == null)
                {
                    MessageBox.Show("Contact type is required", "There was an issue saving the data", MessageBoxButtons.OK);
                    // Returning without setting DialogResult keeps the modal dialog open for
                    // correction.
                    return;
                }

                if (tbCoordinatorContactID.Text == "")
                {
                    tblCoordinatorContact contact = new tblCoordinatorContact();
                    // An empty or non-numeric tbCoordinatorID throws FormatException here, which
                    // the catch below reports.
                    contact.CoordinatorID = Convert.ToInt32(tbCoordinatorID.Text);
                    contact.ContactTypeID = Convert.ToInt32(cbContactType.SelectedValue);
                    contact.ContactValue = tbValue.Text;
                    contact.Active = true;
                    // CreatedDate and ModifiedDate each read DateTime.Now, so they may differ by a
                    // few ticks.
                    contact.CreatedDate = DateTime.Now;
                    contact.ModifiedBy = clsVariables.strUsername;
                    contact.ModifiedDate = DateTime.Now;
                    contact.EntityState = EntityState.Added;
                    businessLayer.AddCoordinatorContact(contact);
                }
                else
                {
                    int intContactID = Convert.ToInt32(tbCoordinatorContactID.Text);
                    // Loads every coordinator contact and filters in memory. SingleOrDefault
                    // yields null when nothing matches, and then the next line throws into the
                    // catch. It also throws if two contacts share the ID.
                    tblCoordinatorContact contact = businessLayer.GetAllCoordinatorContacts().Where(x => x.CoordinatorContactID.Equals(intContactID)).SingleOrDefault();
                    contact.ContactTypeID = Convert.ToInt32(cbContactType.SelectedValue);
                    contact.ContactValue = tbValue.Text;
                    contact.ModifiedBy = clsVariables.strUsername;
                    contact.ModifiedDate = DateTime.Now;
                    contact.EntityState = EntityState.Updated;
                    businessLayer.UpdateCoordinatorContact(contact);
                }
                // Set only once saved: Mono closes a modal form as soon as its DialogResult is set.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the coordinator contact.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving the coordinator contact.  Contact support.", "Error Saving Coordinator Contact", MessageBoxButtons.OK);
            }
        }
    }
}
