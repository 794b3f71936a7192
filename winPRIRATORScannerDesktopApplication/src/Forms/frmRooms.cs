/*
 * Lists one contest's rooms in a grid and lets the user search them, add new ones, edit them and
 * mark them deleted. dgvRooms_Databind rebuilds the grid from
 * businessLayer.GetAllRoomsByContest(clsVariables.intContestID): it turns the rooms into a
 * DataTable and adds hand-built columns, among them Edit and Delete button columns.
 * dgvRooms_CellContentClick routes clicks on those buttons by their header text. Edit and delete
 * act on the grid's current row, read its cells by column Name, and consult RoomInUse, which looks
 * for students assigned to the room. Add and edit open frmAddEditRoom as a modal dialog, set
 * clsVariables.boolRoom_AddRoom first, and rebind the grid only when the dialog returns OK.
 */
using winPRIRATORScannerDesktopApplication.Global;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmRooms : Form
    {
        /// <summary>
        /// Business-layer, logging and helper objects, created in the constructor and set to null
        /// again in frmRooms_FormClosing.
        /// </summary>
        clsPRIRATORScannerBLL.Interface.IBusinessLayer businessLayer;
        clsLogging cls;
        clsFunctions fnc;

        /// <summary>
        /// The helpers are created before InitializeComponent, so they already exist when the Load
        /// handler wired there runs.
        /// </summary>
        public frmRooms()
        {
            businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();

            InitializeComponent();
        }

        /// <summary>
        /// Binds the grid first and then maximizes the form. Any exception is logged with its stack
        /// trace and shown in a message box, and the form still opens.
        /// </summary>
        private void frmRooms_Load(object sender, EventArgs e)
        {
            try
            {
                this.dgvRooms_Databind();
                this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading room page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the room page.  Contact support.", "Error Loading Room Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Only drops the references to the three helpers. Controls are released by the designer's
        /// Dispose.
        /// </summary>
        private void frmRooms_FormClosing(object sender, FormClosingEventArgs e)
        {
            cls = null;
            businessLayer = null;
            fnc = null;
        }

        /// <summary>
        /// Handles clicks on the Edit and Delete buttons. Clicks in any other column match neither
        /// case and do nothing.
        /// </summary>
        private void dgvRooms_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Index -1 is the row-header column, and Columns[-1] would throw, so those clicks
                // are ignored.
                if (e.ColumnIndex == -1)
                    return;

                // Dispatch depends on the header text set in dgvRooms_Databind. Changing "Edit" or
                // "Delete" there would disconnect the buttons.
                var senderGrid = dgvRooms.Columns[e.ColumnIndex].HeaderText;

                switch (senderGrid)
                {
                    case "Edit":
                        bnRoomEdit_Click();
                        break;
                    case "Delete":
                        bnRoomDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on the grid view click event.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on the grid view click event.  Contact support.", "Error on Gridview", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills frmAddEditRoom from the grid's current row, shows it modally, and rebinds the grid
        /// if the user confirms.
        /// </summary>
        private void bnRoomEdit_Click()
        {
            try
            {
                // Set to false for edit. bnAddNew_Click sets it to true before creating the same
                // dialog.
                clsVariables.boolRoom_AddRoom = false;

                var f = new frmAddEditRoom();
                var dgvRow = dgvRooms.CurrentRow;

                // The room-type combo must be filled before SelectedValue is assigned, or no item
                // can match the row's TestTypeID.
                f.RoomType_Databind();

                f.Text = "Edit";
                f.bnAdd.Text = "Update";

                // The room's ID travels to the dialog in tbRoomNum.Tag, not in a visible field.
                f.tbRoomNum.Tag = fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value);
                f.tbRoomName.Text = fnc.strConvertNullToString(dgvRow.Cells["RoomName"].Value);
                f.cmbRoomType.SelectedValue = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["TestTypeID"].Value));

                // The room type is locked while any student is assigned to the room. RoomInUse
                // also returns true after an error, so a failed check locks it too.
                if (RoomInUse())
                {
                    f.cmbRoomType.Enabled = false;
                }
                else
                {
                    f.cmbRoomType.Enabled = true;
                }


                f.tbRoomNum.Text = fnc.strConvertNullToString(dgvRow.Cells["RoomNumber"].Value);
                // Falls back to "Red" when the cell is null or does not hold a string.
                f.cbColor.Text = dgvRow.Cells["BadgeColor"].Value as string ?? "Red";

                // The judge count depends on the test type's name. For example, a TestTypeID whose
                // type is named "Interview" takes NumberOfJudgesInterview from the current
                // contest. Any name other than Essay, Interview or Speech gives 0. Each branch
                // fetches the test type again, so a Speech room causes three lookups.
                var numberofJudges = 0;

                if (this.businessLayer.GetTestTypeByID(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["TestTypeID"].Value))).Name == "Essay")
                {
                    numberofJudges = this.businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesEssay;
                }
                else if (this.businessLayer.GetTestTypeByID(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["TestTypeID"].Value))).Name == "Interview")
                {
                    numberofJudges = this.businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesInterview;
                }
                else if (this.businessLayer.GetTestTypeByID(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["TestTypeID"].Value))).Name == "Speech")
                {
                    numberofJudges = this.businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesSpeech;
                }
                else
                {
                    numberofJudges = 0;
                }


                f.lblNumberofJudges.Text = numberofJudges.ToString();

                // Convert.ToBoolean accepts only the text "True" or "False" in any letter case.
                // Assigning NumericUpDown.Value throws if the number lies outside the control's
                // Minimum to Maximum range. Any such exception skips the dialog and ends in the
                // catch block.
                f.cbAllSeatsUsed.Checked = Convert.ToBoolean(fnc.strConvertNullToString(dgvRow.Cells["AllSeatsUsed"].Value));
                f.nudCapacity.Value = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["Capacity"].Value));
                f.nudLastSeatUsed.Value = Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["LastSeat"].Value));
                
                // The dialog is disposed on the normal path after its result has been read.
                DialogResult result = f.ShowDialog();

                if (result == DialogResult.OK)
                {
                    this.dgvRooms_Databind();
                }

                f.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on room button click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on room button click.  Contact support.", "Error On Room Button Click", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Removes a room by marking it inactive, not by deleting the record. It refuses while
        /// RoomInUse reports the room as assigned, and that also happens after a failed check.
        /// </summary>
        private void bnRoomDelete_Click()
        {
            try
            {
                var dgvRow = dgvRooms.CurrentRow;

                if (RoomInUse())
                {
                    MessageBox.Show("Room is assigned to one or more students.  Room cannot be removed.");
                    return;
                }

                var f = new frmConfirmDelete();

                // The confirmation text names the room by its RoomName cell, which is bound to the
                // room's Name property.
                f.lbMessage.Text = "Are you sure you want delete room " + dgvRow.Cells["RoomName"].Value + "?";
                f.Text = "Delete Room?";

                DialogResult result = f.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The cast unboxes the cell value directly, so the RoomID column of the bound
                    // table must hold an int.
                    tblRoom objRoom = this.businessLayer.GetRoomByID((int)dgvRow.Cells["RoomID"].Value);

                    objRoom.Active = false;
                    objRoom.ModifiedBy = clsVariables.strUsername;
                    objRoom.ModifiedDate = DateTime.Now;
                    // Marking the entity Modified alongside Active = false is how UpdateRoom
                    // receives the change. Modifier and time are stamped before saving.
                    objRoom.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;

                    this.businessLayer.UpdateRoom(objRoom);

                    MessageBox.Show("Your room has been deleted.");

                    this.dgvRooms_Databind();
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error deleting room.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error deleting room.  Contact support.", "Error On Room Delete Click", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Opens the same dialog as edit in add mode, with no room type or badge colour chosen.
        /// </summary>
        private void bnAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                clsVariables.boolRoom_AddRoom = true;

                var f = new frmAddEditRoom();

                f.RoomType_Databind();
                // SelectedIndex -1 clears the selection left by RoomType_Databind, so the combo
                // shows the "Select" prompt instead of the first type.
                f.cmbRoomType.SelectedIndex = -1;
                f.cmbRoomType.Text = "Select";
                f.cbColor.SelectedValue = -1;
                f.Text = "Add Room";

                DialogResult result = f.ShowDialog();

                if (result == DialogResult.OK)
                {
                    this.dgvRooms_Databind();
                }

                f.Dispose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on add click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error on add click.  Contact support.", "Error On Adding Room", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Search uses whatever is in tbSearch. Pressing Enter in tbSearch does the same through
        /// tbSearch_KeyPress.
        /// </summary>
        private void bnSearch_Click(object sender, EventArgs e)
        {
            this.dgvRooms_Databind();
        }

        private void bnShowAll_Click(object sender, EventArgs e)
        {
            // Clearing the text makes the rebind take its list-everything branch.
            tbSearch.Text = "";

            dgvRooms_Databind();
        }

        /// <summary>
        /// Rebuilds the grid's rows and columns from scratch on every call. The column Names set
        /// here are the keys that edit, delete and RoomInUse read cells by.
        /// </summary>
        private void dgvRooms_Databind()
        {
            try
            {
                var dt = new DataTable();

                if (dgvRooms.RowCount > 0) dgvRooms.CurrentCell = dgvRooms[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvRooms.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvRooms.Columns.Clear();

                // A contest with no rooms leaves the grid with no columns after the clear above.
                int intCount = this.businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Count;

                if (intCount == 0)
                {
                    return;
                }

                // A blank or whitespace-only search lists every room, ordered by RoomNumber as
                // text. For example, room "10" sorts before room "9".
                if (tbSearch.Text.Trim() == "")
                {
                    var lstRooms = (from x in this.businessLayer.GetAllRoomsByContest(clsVariables.intContestID) orderby x.RoomNumber select x);

                    var objConvert = new clsCollectionHelper();

                    dt = objConvert.ConvertTo<tblRoom>(lstRooms.ToList());
                }
                else
                {
                    // Room number, name and badge colour match case-insensitively, and a null
                    // colour counts as empty. The test type name matches with case. For example,
                    // searching "essay" finds a type named "Essay" only if another field contains
                    // "essay". With no match, the grid stays without columns.
                    if ((from x in this.businessLayer.GetAllRoomsByContest(clsVariables.intContestID) where x.RoomNumber.ToLower().Contains(tbSearch.Text.ToLower()) || x.Name.ToLower().Contains(tbSearch.Text.ToLower()) || x.tblTestType.Name.Contains(tbSearch.Text) || (x.BadgeColor??"").ToLower().Contains(tbSearch.Text.ToLower()) select x).Count() == 0)
                    {
                        MessageBox.Show("No results found.  Please try again.", "No Results Found", MessageBoxButtons.OK);
                        return;
                    }

                    // Runs the same filter a second time, now to collect the rows. Search results
                    // are not sorted.
                    var lstRooms = from x in this.businessLayer.GetAllRoomsByContest(clsVariables.intContestID) where x.RoomNumber.ToLower().Contains(tbSearch.Text.ToLower()) || x.Name.ToLower().Contains(tbSearch.Text.ToLower()) || x.tblTestType.Name.Contains(tbSearch.Text) || (x.BadgeColor ?? "").ToLower().Contains(tbSearch.Text.ToLower()) select x;

                    var objConvert = new clsCollectionHelper();

                    dt = objConvert.ConvertTo<tblRoom>(lstRooms.ToList());
                }
                
                dgvRooms.AllowUserToAddRows = false;

                dgvRooms.ReadOnly = true;

                // With auto-generation off, only the columns added below appear. Each
                // DataPropertyName must match a column name in dt, or that column stays empty.
                dgvRooms.AutoGenerateColumns = false;

                dgvRooms.DataSource = dt;

                // Edit comes first and Delete near the end. Both are found by header text, not
                // Name, when clicked.
                var ttc0 = new DataGridViewButtonColumn();
                ttc0.HeaderText = "Edit";
                ttc0.Text = "Edit";
                ttc0.UseColumnTextForButtonValue = true;
                this.dgvRooms.Columns.Add(ttc0);

                var ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Room Number";
                ttc1.DataPropertyName = "RoomNumber";
                ttc1.ReadOnly = true;
                ttc1.Name = "RoomNumber";
                this.dgvRooms.Columns.Add(ttc1);

                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Room Name";
                ttc1.DataPropertyName = "Name";
                ttc1.ReadOnly = true;
                ttc1.Name = "RoomName";
                this.dgvRooms.Columns.Add(ttc1);

                // TestTypeID is hidden but kept, because bnRoomEdit_Click reads it to select the
                // room type and to count judges.
                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Test Type";
                ttc1.DataPropertyName = "TestTypeID";
                ttc1.Visible = false;
                ttc1.Name = "TestTypeID";
                this.dgvRooms.Columns.Add(ttc1);

                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Test Type";
                ttc1.DataPropertyName = "TestTypeName";
                ttc1.ReadOnly = true;
                ttc1.Name = "TestTypeName";
                this.dgvRooms.Columns.Add(ttc1);

                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Capacity";
                ttc1.DataPropertyName = "Capacity";
                ttc1.ReadOnly = true;
                ttc1.Name = "Capacity";
                this.dgvRooms.Columns.Add(ttc1);

                var ttc2 = new DataGridViewCheckBoxColumn();
                ttc2.HeaderText = "All Seats Used?";
                ttc2.DataPropertyName = "AllSeatsUsed";
                ttc2.ReadOnly = true;
                ttc2.Name = "AllSeatsUsed";
                this.dgvRooms.Columns.Add(ttc2);

                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Last Seat";
                ttc1.DataPropertyName = "LastSeat";
                ttc1.ReadOnly = true;
                ttc1.Name = "LastSeat";
                this.dgvRooms.Columns.Add(ttc1);

                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.HeaderText = "Badge Color";
                ttc1.DataPropertyName = "BadgeColor";
                ttc1.ReadOnly = true;
                ttc1.Name = "BadgeColor";
                this.dgvRooms.Columns.Add(ttc1);

                var ttc3 = new DataGridViewButtonColumn();
                ttc3.HeaderText = "Delete";
                ttc3.Text = "Delete";
                ttc3.UseColumnTextForButtonValue = true;
                this.dgvRooms.Columns.Add(ttc3);

                // RoomID is hidden. Delete, edit and RoomInUse read it to identify the room.
                ttc1 = new DataGridViewTextBoxColumn();
                ttc1.DataPropertyName = "RoomID";
                ttc1.Visible = false;
                ttc1.Name = "RoomID";
                this.dgvRooms.Columns.Add(ttc1);

                // Sets automatic sorting on every column, so a header click sorts the grid.
                foreach (DataGridViewColumn column in dgvRooms.Columns)
                {
                    dgvRooms.Columns[column.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading Grid View.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Grid View.  Contact support.", "Error Loading Grid View", MessageBoxButtons.OK);
            }
        }

        #region Functions
            /// <summary>
            /// Returns true when any student in the current contest has the current row's RoomID as
            /// their Essay, Testing, Interview, Speech or SQ room. For example, RoomID 7 with one
            /// student whose SpeechRoomID is 7 gives true.
            /// </summary>
            private bool RoomInUse()
        {
            try
            {
                var dgvRow = dgvRooms.CurrentRow;

                // The row's RoomID is converted again for every field of every student.
                if ((from x in this.businessLayer.GetAllStudentsByContest(clsVariables.intContestID) where x.EssayRoomID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value))) || x.TestingRoomID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value))) || x.InterviewRoomID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value))) || x.SpeechRoomID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value))) || x.SQRoomID.Equals(Convert.ToInt32(fnc.strConvertNullToString(dgvRow.Cells["RoomID"].Value)))
                    select x).Count() > 0)
                {
                    //Room in use
                    return true;
                }

                //Room not in use
                return false;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error testing if the room is in use.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error checking if the room is being used.  Contact support.", "Error Checking if Room is in Use", MessageBoxButtons.OK);

                // After an error it reports the room as in use, so edit locks the room type and
                // delete refuses.
                return true;
            }
        }
        #endregion
        #region Key Press Events
        /// <summary>
        /// Character 13 is Enter, so pressing Enter in tbSearch runs the same search as the Search
        /// button.
        /// </summary>
        private void tbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    this.dgvRooms_Databind();
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error on key press.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an on key press.  Please try again.", "Error on key press.", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}
