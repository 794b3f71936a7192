/*
 * Edits one coordinator and the contact entries attached to it, with its controls left public so
 * the code that opens the form can fill them, including the hidden coordinator ID box. An empty ID
 * box means the coordinator has not been stored yet: saving, or adding its first contact, inserts
 * it through the business layer, writes the new ID back into the box and links it to the current
 * contest with a cross-reference row. Once the box holds an ID, saving updates the stored record
 * instead, and fnLoadCoordinators rebuilds the contact grid for it. The grid's Edit and Delete
 * buttons are routed by column header text to handlers that open the contact dialog or deactivate
 * a contact, and both then reload the grid.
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
using winPRIRATORScannerDesktopApplication.Forms.ContestForms;
using winPRIRATORScannerDesktopApplication.Global;

namespace winPRIRATORScannerDesktopApplication.Forms.Contest
{
    public partial class frmContestEditCoordinator : Form
    {
        /// <summary>
        /// Every read and write goes through this one business layer instance; it is set to null
        /// when the form closes, so nothing may use it after FormClosing.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsLogging cls;
        /// <summary>
        /// Supplies the null-to-string conversion for grid cells and the coordinator check used by
        /// boolValidateControl.
        /// </summary>
        private clsFunctions fnc;
        private clsComboBox cbx;
        /// <summary>
        /// Holds whichever coordinator object was built last, either the throwaway copy from
        /// validation or a newly inserted record whose CoordinatorID is read back after
        /// AddCoordinator.
        /// </summary>
        private tblCoordinator coordinator;

        /// <summary>
        /// The business layer and helpers are created here, before any handler can run, because
        /// Load and every button handler use them.
        /// </summary>
        public frmContestEditCoordinator()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();
            cbx = new clsComboBox();
            InitializeComponent();
        }

        #region PageActions
        /// <summary>
        /// Clears the helper references when the form closes, so any code that reaches
        /// businessLayer or fnc after this point will hit a null reference.
        /// </summary>
        private void frmContestEditCoordinator_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
            cls = null;
            fnc = null;
            coordinator = null;
        }

        /// <summary>
        /// Only fills the contact grid; for a new coordinator the ID box is still empty,
        /// fnLoadCoordinators returns at once and the grid stays empty.
        /// </summary>
        private void frmContestEditCoordinator_Load(object sender, EventArgs e)
        {
            fnLoadCoordinators();
        }

        #endregion

        #region ButtonEvents
        /// <summary>
        /// Opens the contact dialog preloaded from the grid's current row, reading cells by the
        /// column names that fnLoadCoordinators gives them (CoordinatorContactID, ContactValue,
        /// ContactTypeName), so those names must stay in step.
        /// </summary>
        private void bnCoordinatorEdit_Click()
        {
            try
            {
                DataGridViewRow dgvRow = dgvContactInfo.CurrentRow;

                // A row with no contact ID has nothing to edit, so the dialog is not opened.
                if (dgvRow.Cells["CoordinatorContactID"].Value == null) { return; }

                //Open the Contact Dialog to Edit a Contact
                frmContestCoordinatorContact frmEditContact = new frmContestCoordinatorContact();

                //Change text of the Contact From to represent that it is editing a Coordinator's Contact
                frmEditContact.Text = "Edit contact type for Coordinator " + tbName.Text;

                //Update the Header Name
                frmEditContact.lbHeader.Text = "Update Coordinator Contact Type";

                //Update primary key in textbox
                frmEditContact.tbCoordinatorContactID.Text = fnc.strConvertNullToString(dgvRow.Cells["CoordinatorContactID"].Value);

                //Update Contact Type
                BindingSource bsContactType = new BindingSource();
                // Contact types are sorted by name and bound through a BindingSource; the
                // DisplayMember and ValueMember strings below must match property names on the
                // contact type objects.
                bsContactType.DataSource = businessLayer.GetAlltblContactTypes().OrderBy(x => x.Name).ToList();
                frmEditContact.cbContactType.DataSource = bsContactType;
                frmEditContact.cbContactType.DisplayMember = "Name";
                frmEditContact.cbContactType.ValueMember = "ContactTypeID";

                //Update Contact Value
                frmEditContact.tbContactID.Text = fnc.strConvertNullToString(dgvRow.Cells["CoordinatorContactID"].Value);
                frmEditContact.tbValue.Text = fnc.strConvertNullToString(dgvRow.Cells["ContactValue"].Value);
                // Setting Text after the DataSource is bound selects the list item whose display
                // name equals the row's type name, so this line has to come after the binding
                // lines.
                frmEditContact.cbContactType.Text = fnc.strConvertNullToString(dgvRow.Cells["ContactTypeName"].Value);

                // ShowDialog blocks until the contact dialog closes; only an OK result reloads the
                // grid, any other result leaves it as it was.
                DialogResult drContestContact = frmEditContact.ShowDialog();

                //If Ok was clicked from the Coordinator's Contact Form then reload the Coordinator list
                if (drContestContact == DialogResult.OK)
                { fnLoadCoordinators(); }

                // Dispose resources
                frmEditContact.Dispose();

            }
            catch (Exception ex)
            {
                // The log gets the stack trace while the user only sees a generic message and the
                // edit is abandoned.
                string strMessage = "There was an error loading the edit coordinator screen";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strMessage + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strMessage + ".  Contact support.", "Error Loading Coordinator Edit Page", MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// Save runs validation first, then either inserts a new coordinator or updates the stored
        /// one, chosen by whether the hidden ID box is empty.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // boolValidateControl shows its own message box when the data fails, so nothing
                // more is shown here.
                if (!boolValidateControl())
                {
                    // The form stays open so the user can correct the fields.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // An empty ID box means no stored record yet; after the insert the box holds the
                // new ID, so a later save on the same form takes the update branch instead of
                // inserting again.
                if (tbCoordinatorID.Text == "")
                {
                    coordinator = new tblCoordinator();
                    coordinator.MasterID = 1; //We will always use this Master ID
                    coordinator.Title = tbTitle.Text;
                    coordinator.Name = tbName.Text;
                    coordinator.Address1 = tbAddress1.Text;
                    coordinator.Address2 = tbAddress2.Text;
                    coordinator.City = tbCity.Text;
                    coordinator.Providence = tbState.Text;
                    coordinator.PostalCode = tbZipCode.Text;
                    coordinator.Country = cbCountry.Text;
                    coordinator.JobDescription = tbJobDescription.Text;
                    coordinator.Active = true;
                    coordinator.ModifiedBy = clsVariables.strUsername;
                    coordinator.ModifiedDate = DateTime.Now;
                    coordinator.CreatedDate = DateTime.Now;
                    coordinator.EntityState = EntityState.Added;
                    businessLayer.AddCoordinator(coordinator);
                    // Copying the new ID back lets later saves and contact additions target this
                    // record.
                    tbCoordinatorID.Text = coordinator.CoordinatorID.ToString();

                    // Links the new coordinator to the contest held in clsVariables.intContestID.
                    tblContest_Coordinator_XRef cx = new tblContest_Coordinator_XRef();
                    cx.ContestID = clsVariables.intContestID;
                    cx.CoordinatorID = coordinator.CoordinatorID;
                    cx.ModifiedBy = clsVariables.strUsername;
                    cx.ModifiedDate = DateTime.Now;
                    cx.CreatedDate = DateTime.Now;
                    cx.EntityState = EntityState.Added;
                    businessLayer.AddContest_Coordinator_XRef(cx);
                }
                else
                {

                    tblCoordinator cord;
                    // Convert.ToInt32 throws on non-numeric text in the ID box, which lands in the
                    // catch below.
                    cord = businessLayer.GetCoordinatorByID(Convert.ToInt32(tbCoordinatorID.Text));

                    cord.Title = tbTitle.Text;
                    cord.Name = tbName.Text;
                    cord.Address1 = tbAddress1.Text;
                    cord.Address2 = tbAddress2.Text;
                    cord.City = tbCity.Text;
                    cord.Providence = tbState.Text;
                    cord.PostalCode = tbZipCode.Text;
                    cord.Country = cbCountry.Text;
                    cord.JobDescription = tbJobDescription.Text;
                    // Saving through this form always marks the coordinator active again.
                    cord.Active = true;
                    cord.ModifiedBy = clsVariables.strUsername;
                    cord.ModifiedDate = DateTime.Now;
                    //This is to update an existing entry
                    cord.EntityState = EntityState.Updated;
                    businessLayer.UpdateCoordinator(cord);
                }
                DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
            }
            catch (Exception ex)
            {
                // DialogResult is not set to OK on this path, so the form stays open after the
                // error is shown.
                MessageBox.Show("There was a critical error saving the data.  " + ex.StackTrace, "There was an issue saving the data", MessageBoxButtons.OK);
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the data.  Error = " + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// The contact dialog needs a stored coordinator ID, so an unsaved coordinator is inserted
        /// first, using the same steps as in bnSave_Click; this path does not call
        /// boolValidateControl.
        /// </summary>
        private void bnAddNewbnAddNewContactType_Click(object sender, EventArgs e)
        {
            try
            {
                // This block repeats the insert in bnSave_Click field for field, so a change to
                // one must be made to the other.
                if (tbCoordinatorID.Text == "")
                {
                    coordinator = new tblCoordinator();
                    coordinator.MasterID = 1; //We will always use this Master ID
                    coordinator.Title = tbTitle.Text;
                    coordinator.Name = tbName.Text;
                    coordinator.Address1 = tbAddress1.Text;
                    coordinator.Address2 = tbAddress2.Text;
                    coordinator.City = tbCity.Text;
                    coordinator.Providence = tbState.Text;
                    coordinator.PostalCode = tbZipCode.Text;
                    coordinator.Country = cbCountry.Text;
                    coordinator.JobDescription = tbJobDescription.Text;
                    coordinator.Active = true;
                    coordinator.ModifiedBy = clsVariables.strUsername;
                    coordinator.ModifiedDate = DateTime.Now;
                    coordinator.CreatedDate = DateTime.Now;
                    coordinator.EntityState = EntityState.Added;
                    businessLayer.AddCoordinator(coordinator);
                    tbCoordinatorID.Text = coordinator.CoordinatorID.ToString();

                    tblContest_Coordinator_XRef cx = new tblContest_Coordinator_XRef();
                    cx.ContestID = clsVariables.intContestID;
                    cx.CoordinatorID = coordinator.CoordinatorID;
                    cx.ModifiedBy = clsVariables.strUsername;
                    cx.ModifiedDate = DateTime.Now;
                    cx.CreatedDate = DateTime.Now;
                    cx.EntityState = EntityState.Added;
                    businessLayer.AddContest_Coordinator_XRef(cx);
                }

                //Open the Contact Dialog to Add a new Contact
                frmContestCoordinatorContact frmNewContact = new frmContestCoordinatorContact();

                //Change text of the Contact From to represent that it is adding a new Contact
                frmNewContact.Text = "New Contact for Coordinator";

                //Update the Header Name
                frmNewContact.lbHeader.Text = "Enter a New Contact";

                // Same sorted contact type list as the edit handler, so both dialogs show types in
                // the same order.
                BindingSource bsContactType = new BindingSource();
                bsContactType.DataSource = businessLayer.GetAlltblContactTypes().OrderBy(x => x.Name).ToList();

                //Add in the Coordinator ID
                frmNewContact.tbCoordinatorID.Text = tbCoordinatorID.Text;

                //Populate Contact Type Combobox
                frmNewContact.cbContactType.DataSource = bsContactType;
                frmNewContact.cbContactType.DisplayMember = "Name";
                frmNewContact.cbContactType.ValueMember = "ContactTypeID";

                //Make CoordinatorContact ID blank as this is a new contact
                frmNewContact.tbCoordinatorContactID.Text = "";

                // When OK comes back the grid is reloaded; for a first contact the ID box is now
                // filled, so fnLoadCoordinators no longer returns early and the new row appears.
                DialogResult drContestContact = frmNewContact.ShowDialog();

                //If Ok was clicked from the Contest Contact Form then reload the contact list
                if (drContestContact == DialogResult.OK)
                { fnLoadCoordinators(); }

                // Dispose resources
                frmNewContact.Dispose();

            }
            catch (Exception ex)
            {
                string strMessage = "There was an error loading the Add Coordinator Contact Page";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strMessage + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strMessage + ".  Contact support.", "Error Adding New Coordinator Contact Page", MessageBoxButtons.OK);
                return;
            }
        }
        /// <summary>
        /// Deletes a contact by marking it inactive after the user confirms, rather than removing
        /// the stored row.
        /// </summary>
        private void bnCoordinatorDelete_Click()
        {
            try
            {
                DataGridViewRow dgvRow = dgvContactInfo.CurrentRow;

                frmConfirmDelete cd = new frmConfirmDelete();
                // The ?. operator turns a null type name into an empty part of the message instead
                // of an exception.
                cd.lbMessage.Text = "Are you sure you want to Contact Info " + dgvRow.Cells["ContactTypeName"].Value?.ToString() + "?";
                cd.Text = "Delete ContactInfo?";
                DialogResult drConfirmDelete = cd.ShowDialog();
                if (drConfirmDelete == DialogResult.OK)
                {
                    // Loads all coordinator contacts and filters them in memory to the one whose
                    // ID is in the hidden grid cell; SingleOrDefault throws if more than one
                    // matches.
                    tblCoordinatorContact coordinatorContact = businessLayer.GetAllCoordinatorContacts().Where(x =>
                        x.CoordinatorContactID.Equals(Convert.ToInt32(dgvRow.Cells["CoordinatorContactID"].Value))).SingleOrDefault();

                    // Setting Active to false is the deletion itself; the record is saved back
                    // with EntityState.Updated.
                    coordinatorContact.Active = false;
                    coordinatorContact.ModifiedBy = clsVariables.strUsername;
                    coordinatorContact.ModifiedDate = DateTime.Now;

                    //This is to delete an existing entry
                    coordinatorContact.EntityState = EntityState.Updated;
                    businessLayer.UpdateCoordinatorContact(coordinatorContact);
                    coordinatorContact = null;
                    dgvRow.Dispose();

                    // Reloading clears and rebuilds the grid's columns and rebinds it from the
                    // store.
                    fnLoadCoordinators();
                }
            }
            catch (Exception ex)
            {
                string strMessage = "There was an error removing the coordinator contact";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), strMessage + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strMessage + ".  Contact support.", "Error Removing Coordinator Contact", MessageBoxButtons.OK);
                return;
            }
        }

        #endregion

        #region FormValidation

        /// <summary>
        /// Builds a throwaway coordinator from the fields and passes it to
        /// fnc.strVerifyCoordinator; an empty string means valid, any other string is the message
        /// shown to the user.
        /// </summary>
        bool boolValidateControl()
        {
            try
            {
                //Fill in coordinator
                coordinator = new tblCoordinator();
                coordinator.Title = tbTitle.Text;
                coordinator.Name = tbName.Text;
                coordinator.Address1 = tbAddress1.Text;
                coordinator.Address2 = tbAddress2.Text;
                coordinator.City = tbCity.Text;
                coordinator.Providence = tbState.Text;
                coordinator.PostalCode = tbZipCode.Text;
                coordinator.Country = cbCountry.Text;
                coordinator.JobDescription = tbJobDescription.Text;
                coordinator.Active = true;
                coordinator.ModifiedBy = clsVariables.strUsername;
                coordinator.ModifiedDate = DateTime.Now;
                // MasterID and EntityState are not set because this object is only checked, never
                // saved.
                coordinator.CreatedDate = DateTime.Now;

                string strMessage = fnc.strVerifyCoordinator(coordinator);

                if (strMessage == "") { return true; } //The form is valid

                MessageBox.Show(strMessage,
                                "There was an issue saving the data", MessageBoxButtons.OK);
                return false;
            }
            catch (Exception ex)
            {
                // Any exception during the check counts as invalid, so Save stops and the form
                // stays open.
                MessageBox.Show("There was a critical error validating the data.  " + ex.StackTrace, "There was an issue saving the data", MessageBoxButtons.OK);
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error validating the data.  Error = " + ex.StackTrace);
                return false;
            }

        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Rebuilds the contact grid from the store; columns are cleared first because each call
        /// adds five columns, and without the clear every reload would append another set.
        /// </summary>
        public void fnLoadCoordinators()
        {
            try
            {
                // An unsaved coordinator has no contacts; this returns before the columns are
                // cleared, so the grid keeps whatever it already showed.
                if (tbCoordinatorID.Text == "") return;
                dgvContactInfo.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvContactInfo.Columns.Clear();

                // The store is queried twice, once to count and once to bind; with zero contacts
                // the method returns after clearing the columns, leaving an empty grid.
                int recordCount = businessLayer.GetCoordinatorContactsByCoordinatorID(int.Parse(tbCoordinatorID.Text)).Count();

                if (recordCount == 0)
                {
                    return;
                }

                //Populate Datagrid            
                var lsCoordinatorContact = businessLayer.GetCoordinatorContactsByCoordinatorID(int.Parse(tbCoordinatorID.Text));

                BindingSource bs = new BindingSource();
                bs.DataSource = lsCoordinatorContact;

                dgvContactInfo.ReadOnly = true;
                dgvContactInfo.AllowUserToAddRows = false;
                // With AutoGenerateColumns off, only the columns added below appear, each bound
                // through DataPropertyName to a property of the contact objects.
                dgvContactInfo.AutoGenerateColumns = false;
                dgvContactInfo.DataSource = bs;

                // The header text "Edit" is what dgvContactInfo_CellContentClick switches on, so
                // renaming the header breaks the routing.
                DataGridViewButtonColumn button = new DataGridViewButtonColumn();
                button.HeaderText = "Edit";
                button.Text = "Edit";
                button.Name = "Edit";
                button.UseColumnTextForButtonValue = true;
                dgvContactInfo.Columns.Add(button);

                DataGridViewTextBoxColumn txt = new DataGridViewTextBoxColumn();
                txt.HeaderText = "Contact Type";
                txt.DataPropertyName = "ContactTypeName";
                txt.Name = "ContactTypeName";
                txt.ReadOnly = true;
                dgvContactInfo.Columns.Add(txt);

                txt = new DataGridViewTextBoxColumn();
                txt.HeaderText = "Value";
                txt.DataPropertyName = "ContactValue";
                txt.Name = "ContactValue";
                txt.ReadOnly = true;
                dgvContactInfo.Columns.Add(txt); //Contact Value

                // Hidden column whose Name is used by the edit and delete handlers to find the
                // contact's ID in the current row.
                txt = new DataGridViewTextBoxColumn();
                txt.HeaderText = "CoordinatorContactID";
                txt.DataPropertyName = "CoordinatorContactID";
                txt.Name = "CoordinatorContactID";
                txt.Visible = false;
                txt.ReadOnly = true;
                dgvContactInfo.Columns.Add(txt);

                // This column has no Name; it is found only through its header text "Delete".
                button = new DataGridViewButtonColumn();
                button.HeaderText = "Delete";
                button.Text = "Delete";
                button.UseColumnTextForButtonValue = true;
                dgvContactInfo.Columns.Add(button);

                dgvContactInfo.Refresh();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading coordinator grid.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the coordinator grid.  Contact support.", "Error Loading Contest Page", MessageBoxButtons.OK);
                return;
            }
        }

        //This method will trigger the appropriate method based on what Header in the column of the datagrid was clicked
        private void dgvContactInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Routes by header text; clicks in the text columns match no case and do nothing. The
            // handlers read CurrentRow, which the click has already moved to the clicked row.
            string strMethod = dgvContactInfo.Columns[e.ColumnIndex].HeaderText;
            switch (strMethod)
            {
                case "Edit":
                    bnCoordinatorEdit_Click();
                    break;

                case "Delete":
                    bnCoordinatorDelete_Click();
                    break;
            }
        }

        #endregion
    }
}
