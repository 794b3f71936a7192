/*
 * Collects a room's number, name, test type, badge color, capacity and seat state for the current
 * contest and saves it through the business layer. The save handler validates the input and
 * rejects a new number already used for the same test type. It then builds a new room or reloads
 * the stored one, and copies the controls onto it before adding or updating.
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
    /// Adds or edits one room of the current contest. clsVariables.boolRoom_AddRoom picks the
    /// mode; in edit mode frmRooms passes the RoomID in tbRoomNum.Tag and fills the fields after
    /// calling RoomType_Databind. Save returns DialogResult.OK so the caller reloads its grid.
    /// </summary>
    public partial class frmAddEditRoom : Form
    {
        /// <summary>
        /// Cleared when the form closes; any later call made through it throws and ends in a catch
        /// block.
        /// </summary>
        private IBusinessLayer businessLayer;

        public frmAddEditRoom()
        {
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        private void frmAddEditRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            businessLayer = null;
        }

        /// <summary>
        /// Lists the test types by name; SelectedValue is the TestTypeID.
        /// </summary>
        public void RoomType_Databind()
        {
            try
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = businessLayer.GetAllTestTypes().OrderBy(x => x.Name).ToList();
                // Value and display members are set before the list is attached. An empty test
                // type list leaves SelectedValue null, and the save handler then refuses to save.
                cmbRoomType.ValueMember = "TestTypeID";
                cmbRoomType.DisplayMember = "Name";
                cmbRoomType.DataSource = bs;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the room types.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the room types.  Contact support.", "Error Loading Room Types", MessageBoxButtons.OK);
            }
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Trim makes whitespace-only input count as empty, but the untrimmed text is what
                // gets checked and saved, so " 101" and "101" are different numbers.
                if (tbRoomNum.Text.Trim() == "" || tbRoomName.Text.Trim() == "" || cmbRoomType.SelectedValue == null)
                {
                    MessageBox.Show("Room number, room name and room type are required", "Missing Data", MessageBoxButtons.OK);
                    return;
                }
                int intTestTypeID = Convert.ToInt32(cmbRoomType.SelectedValue);

                tblRoom room;
                if (clsVariables.boolRoom_AddRoom)
                {
                    // Lookup is by contest, room number and test type, so room 101 may exist once
                    // under each test type; only new rooms are checked.
                    if (businessLayer.GetRoomByContestAndNameAndTestType(clsVariables.intContestID, tbRoomNum.Text, intTestTypeID) != null)
                    {
                        MessageBox.Show("The room number is already in use for this room type.", "Invalid Room Number", MessageBoxButtons.OK);
                        return;
                    }
                    // ContestID, Active and CreatedDate are set only for new rooms; an edited room
                    // keeps its loaded values.
                    room = new tblRoom();
                    room.ContestID = clsVariables.intContestID;
                    room.Active = true;
                    room.CreatedDate = DateTime.Now;
                    room.EntityState = EntityState.Added;
                }
                else
                {
                    // Convert.ToInt32 turns a null Tag into 0.
                    room = businessLayer.GetRoomByIDNoInclude(Convert.ToInt32(tbRoomNum.Tag));
                    room.EntityState = EntityState.Modified;
                }

                room.TestTypeID = intTestTypeID;
                room.RoomNumber = tbRoomNum.Text;
                room.Name = tbRoomName.Text;
                room.BadgeColor = cbColor.Text;
                // Convert.ToInt32 rounds the decimal Value to the nearest integer, halves going to
                // even: 2.5 becomes 2 and 3.5 becomes 4.
                room.Capacity = Convert.ToInt32(nudCapacity.Value);
                room.LastSeat = Convert.ToInt32(nudLastSeatUsed.Value);
                room.AllSeatsUsed = cbAllSeatsUsed.Checked;
                room.ModifiedBy = clsVariables.strUsername;
                room.ModifiedDate = DateTime.Now;

                if (clsVariables.boolRoom_AddRoom)
                    businessLayer.AddRoom(room);
                else
                    businessLayer.UpdateRoom(room);
                // Set only once saved: Mono closes a modal form as soon as its DialogResult is set.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult stays unset here, so the dialog stays open with the entered values
                // for another try.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the room.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving the room.  Contact support.", "Error Saving Room", MessageBoxButtons.OK);
            }
        }
    }
}
