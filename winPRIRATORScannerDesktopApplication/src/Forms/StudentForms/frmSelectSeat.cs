/*
 * Lets the user put one student, found by the student ID in clsVariables, into a testing room. On
 * load the combo box is filled with the contest's objective-type rooms, and the student's stored
 * room is then preselected. Save reads the student again, writes the chosen RoomID into
 * TestingRoomID and passes the record to UpdateStudent. Each step's errors are logged and shown in
 * a message box instead of being thrown on.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.StudentForms
{
    public partial class frmSelectSeat : Form
    {

        private IBusinessLayer businessLayer = new BuinessLayer();
        private clsLogging cls = new clsLogging();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbRoom;
        private System.Windows.Forms.Label lbRoom;
        private System.Windows.Forms.Button bnSave;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Label label1;

        public frmSelectSeat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rooms must be bound before SelectedValue is set, or there is nothing to select. A
        /// student with no room gives 0 from GetValueOrDefault.
        /// </summary>
        private void frmSelectSeat_Load(object sender, EventArgs e)
        {
            fnLoadSeats();

            tblStudent myStudent = businessLayer.GetStudentByID(Convert.ToInt32(clsVariables.intStudent_StudentID));

            // If the student's room is not among the listed objective rooms, no entry matches and
            // nothing is selected.
            cbRoom.SelectedValue = myStudent.TestingRoomID.GetValueOrDefault();
        }

        /// <summary>
        /// Lists only rooms of the "Objective" test type in the current contest. They are sorted by
        /// Name, although RoomNumber is what shows.
        /// </summary>
        public void fnLoadSeats()
        {
            try
            {
                var allRooms = businessLayer.GetAllRoomsByContest(clsVariables.intContestID);
                // The type ID is looked up once, before filtering, so every room is compared
                // against that single value.
                var TestType = businessLayer.GetTestTypeByName("Objective").TestTypeID;
                var bsRooms = new BindingSource();
                bsRooms.DataSource = allRooms.Where(x => x.TestTypeID.Equals(TestType)).OrderBy(x => x.Name).ToList();


                // Both members are set before DataSource so the combo uses them as soon as the
                // list attaches. SelectedValue then yields RoomID, which Save casts to int.
                cbRoom.ValueMember = "RoomID";
                cbRoom.DisplayMember = "RoomNumber";
                cbRoom.DataSource = bsRooms;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error binding data for room type.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an error binding data for room type.  Contact support.", "Error Binding Data For Room Type", MessageBoxButtons.OK);
            }
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The student is fetched again instead of reusing the record from Load, so the
                // room is written onto the stored record as it is now.
                tblStudent myStudent = businessLayer.GetStudentByID(Convert.ToInt32(clsVariables.intStudent_StudentID));
                // With no room selected the cast throws, the catch reports it, and nothing is
                // saved. Because bnSave has DialogResult OK, a modal form still closes after this
                // handler.
                myStudent.TestingRoomID = (int)cbRoom.SelectedValue;
                myStudent.EntityState = EntityState.Changed;
                businessLayer.UpdateStudent(myStudent);
                myStudent = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error saving.  Error = " + ex.StackTrace.ToString());
                MessageBox.Show("There was an saving.  Contact support.", "Error Saving", MessageBoxButtons.OK);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bnCancel has no Click handler. Its DialogResult of Cancel closes a modal form without
        /// saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbRoom = new System.Windows.Forms.ComboBox();
            this.lbRoom = new System.Windows.Forms.Label();
            this.bnSave = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbRoom
            // 
            this.cbRoom.FormattingEnabled = true;
            this.cbRoom.Location = new System.Drawing.Point(97, 54);
            this.cbRoom.Name = "cbRoom";
            this.cbRoom.Size = new System.Drawing.Size(121, 21);
            this.cbRoom.TabIndex = 0;
            // 
            // lbRoom
            // 
            this.lbRoom.AutoSize = true;
            this.lbRoom.Location = new System.Drawing.Point(43, 57);
            this.lbRoom.Name = "lbRoom";
            this.lbRoom.Size = new System.Drawing.Size(38, 13);
            this.lbRoom.TabIndex = 1;
            this.lbRoom.Text = "Room:";
            // 
            // bnSave
            // 
            this.bnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnSave.Location = new System.Drawing.Point(44, 81);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(75, 23);
            this.bnSave.TabIndex = 1;
            this.bnSave.Text = "Save";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(125, 81);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Select a Testing Room";
            // 
            // frmSelectSeat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(259, 128);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.lbRoom);
            this.Controls.Add(this.cbRoom);
            this.Name = "frmSelectSeat";
            this.Text = "Select Room";
            this.Load += new System.EventHandler(this.frmSelectSeat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
