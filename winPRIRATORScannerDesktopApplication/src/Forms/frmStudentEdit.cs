/*
 * Adds a new student to the current contest or edits an existing one, with
 * clsVariables.boolStudent_StudentAdd choosing the mode and clsVariables.intStudent_StudentID
 * naming the record being edited. The Load handler fills the room lists first, then either sets up
 * class and team lists and default flags for a new student, or copies the stored room IDs and
 * times onto the controls. StudentNumberCheck warns about a student number that is already taken,
 * both when the number box is validated and when a team is picked, and it pads the number the same
 * way the save does. bnSave_Click builds a tblStudent from the controls and passes it to
 * fnc.strVerifyStudent. Only when that returns an empty string is the record added or updated and
 * DialogResult set to OK; otherwise the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;


namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmStudentEdit : Form
    {
        /// <summary>
        /// Created in the constructor and used by every load, check and save below; set to null
        /// again in frmStudentEdit_FormClosing.
        /// </summary>
        private IBusinessLayer businessLayer;
        private clsFunctions fnc;
        private clsLogging cls;

        public frmStudentEdit()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();
            // The helpers are created before InitializeComponent, so they already exist when the
            // designer wires up the Load, Validating and SelectedIndexChanged handlers that use
            // them.
            InitializeComponent();
        }

        private void frmStudentEdit_Load(object sender, EventArgs e)
        {
            try
            {

                // The designer gives this label placeholder text, so it is cleared before the form
                // is shown.
                lblStudentExists.Text = "";

                // Rooms are loaded in both modes, before any SelectedValue is set below; a room ID
                // can only be selected once the matching list has a data source.
                Rooms_Load();

                // When the contest assigns rooms itself, the room, time and seat controls are
                // read-only here, but their current values are still written on save.
                if (businessLayer.GetContestByID(clsVariables.intContestID).AssignRooms)
                {
                    dpInterviewTime.Enabled = false;
                    dpSpeechTime.Enabled = false;
                    cbSpeechRoom.Enabled = false;
                    cbTestingRoom.Enabled = false;
                    cbInterviewRoom.Enabled = false;
                    cbEssay.Enabled = false;
                    tbSeatNumber.Enabled = false;
                }
                //**************************************************
                // If it is a new record skip loading the student
                // information or locking down the rooms
                //**************************************************
                if (clsVariables.boolStudent_StudentAdd)
                {
                    // The class list is bound only once; if cmbClass already shows text, that
                    // selection is kept.
                    if (cmbClass.Text == "")
                    {
                        Class_Load();
                    }
                    //**************************************************
                    // Load up the team combo box
                    //**************************************************
                    TeamNumber_Load();
                    // The team picker is disabled in the designer and sits on top of the read-only
                    // tbTeamNumber, so choosing a team is only possible when adding.
                    cmbTeamNumber.Enabled = true;
                    //**************************************************
                    // Set the default values for checkboxes and
                    // active flag
                    //**************************************************
                    cbxCountScore.Checked = true;
                    cbActive.Checked = true;
                    cbActive.Checked = true;
                    cbCanMedal.Checked = true;
                    // Midnight is the "no time set" value; the save skips any picker whose
                    // TimeOfDay is zero, so this default never reaches the record.
                    dpSpeechTime.Value = Convert.ToDateTime("12:00 AM");
                    dpInterviewTime.Value = Convert.ToDateTime("12:00 AM");
                }
                else
                {
                    //************************************************
                    //Update datagrid fields
                    //************************************************
                    tblStudent o = businessLayer.GetStudentByID(Convert.ToInt32(
                        clsVariables.intStudent_StudentID));
                    // Only the room IDs and times are copied from the stored student here; the
                    // other public controls are left as they are when Load runs. A null room ID
                    // leaves that combo on its default first item.
                    if (o.TestingRoomID != null)
                    {
                        cbTestingRoom.SelectedValue = o.TestingRoomID;
                    }
                    if (o.InterviewRoomID != null)
                    {
                        cbInterviewRoom.SelectedValue = o.InterviewRoomID;
                    }
                    if (o.SpeechRoomID != null)
                    {
                        cbSpeechRoom.SelectedValue = o.SpeechRoomID;
                    }
                    if (o.EssayRoomID != null)
                    {
                        cbEssay.SelectedValue = o.EssayRoomID;
                    }
                    // A missing time falls back to midnight, the same "not set" value that the
                    // save ignores.
                    dpSpeechTime.Value = o.SpeechTime ?? Convert.ToDateTime("12:00 AM");
                    dpInterviewTime.Value = o.InterviewTime ?? Convert.ToDateTime("12:00 AM");


                    // A locked event still shows the student but blocks saving; this applies only
                    // to existing students, not new ones.
                    if (clsVariables.boolLockEvent)
                    {
                        bnSave.Enabled = false;
                    }

                }
            }

            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading edit student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the edit student page.  Contact support.", "Error Loading edit student Page", MessageBoxButtons.OK);
                return;
            }

        }

        /// <summary>
        /// Drops the form's references to its helper objects when it closes.
        /// </summary>
        private void frmStudentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            fnc = null;
            cls = null;
            businessLayer = null;
        }

        
        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The seat number is checked before anything else, so a non-numeric seat stops the
                // save before the student number is padded or any entity is built.
                if(!tbSeatNumber.Text.IsNumeric())
                {
                    MessageBox.Show("Seat number must be numeric","Invalid Data");
                    return;
                }
                string strReturn;
                // Both branches pad the student number, copy the controls, verify with
                // fnc.strVerifyStudent, and save only when it returns an empty string. They differ
                // in that an add builds a new entity, requires a class and takes the team from the
                // combo, while an update loads the stored entity and keeps its class when none is
                // selected.
                if (clsVariables.boolStudent_StudentAdd)
                {
                    //************************************************
                    //  Create a new student entity object
                    //************************************************
                    tblStudent insertStudent = new tblStudent();

                    //************************************************
                    // Validate or Lpad the student number
                    //************************************************
                    if (clsVariables.boolThreeDigitTeams == false)
                    {

                        // With two-digit team numbers, a short entry gets the team number put in
                        // front. Example: team "12" and entry "5" gives "12"+"0"+"5" = "1205", and
                        // entry "07" gives "1207". Once the first rule has lengthened the text,
                        // the second rule no longer matches. Entries of three or more characters
                        // are left unchanged.
                        if (tbStudentNumber.Text.TrimEnd().Length == 1)
                        {
                            tbStudentNumber.Text = cmbTeamNumber.Text + "0" + tbStudentNumber.Text;
                        }
                        if (tbStudentNumber.Text.TrimEnd().Length == 2)
                        {
                            tbStudentNumber.Text = cmbTeamNumber.Text + tbStudentNumber.Text;
                        }
                    }
                    
                    //************************************************
                    // Update the entity object with the values from
                    // the form
                    //************************************************
                    insertStudent.TeamID = (int)cmbTeamNumber.SelectedValue;
                    // A new student cannot be saved without a class, whereas the update branch
                    // keeps the existing ClassID when nothing is selected.
                    if (cmbClass.SelectedValue == null)
                    {
                        MessageBox.Show("You must select an HSV before saving a student. ");
                        return;
                    }
                    insertStudent.ClassID = Convert.ToInt32(cmbClass.SelectedValue);
                    insertStudent.FirstName = tbFirstName2.Text;
                    insertStudent.LastName = tbLastName2.Text;
                    insertStudent.Pronunciation = tbPronunciation2.Text;
                    insertStudent.StudentNumber = tbStudentNumber.Text;
                    insertStudent.CanMedal = cbCanMedal.Checked;
                    insertStudent.Transcript = cbxTranscript.Checked;
                    insertStudent.IsActive = cbActive.Checked;
                    insertStudent.CountScore = cbxCountScore.Checked;
                    insertStudent.Permission = cbxPermission.Checked;
                    insertStudent.ConductCode = cbxConductCode.Checked;
                    insertStudent.Individual = cbIndividual.Checked;
                    insertStudent.Alternate = cbAlternate.Checked;
                    insertStudent.GradeLevel = Convert.ToInt32(nudGradeLevel.Value);
                    insertStudent.SuperQuizRound = Convert.ToInt32(nudSuperQuizRound.Value);
                    // A room combo has items only if Rooms_Load found rooms of that test type.
                    // When it has none, the room ID is not set at all, so a contest without essay
                    // rooms, for example, leaves EssayRoomID unassigned.
                    if (cbEssay.Items.Count != 0)
                        insertStudent.EssayRoomID = Convert.ToInt32(cbEssay.SelectedValue);
                    if (cbInterviewRoom.Items.Count != 0)
                        insertStudent.InterviewRoomID = Convert.ToInt32(cbInterviewRoom.SelectedValue);
                    if (cbTestingRoom.Items.Count != 0)
                        insertStudent.TestingRoomID = Convert.ToInt32(cbTestingRoom.SelectedValue);
                    if (cbSpeechRoom.Items.Count != 0)
                        insertStudent.SpeechRoomID = Convert.ToInt32(cbSpeechRoom.SelectedValue);

                    // A time is stored only if it is not exactly midnight; midnight means no time
                    // was chosen.
                    if (dpInterviewTime.Value.TimeOfDay != TimeSpan.Zero)
                        insertStudent.InterviewTime = dpInterviewTime.Value;
                    if (dpSpeechTime.Value.TimeOfDay != TimeSpan.Zero)
                        insertStudent.SpeechTime = dpSpeechTime.Value;

                    // These audit and status fields are set by the code, not taken from the form.
                    // Active is always true, while IsActive above follows the Active checkbox.
                    insertStudent.StatusID = 1;
                    insertStudent.CreatedDate = System.DateTime.Now;
                    insertStudent.ModifiedBy = clsVariables.strUsername;
                    insertStudent.ModifiedDate = System.DateTime.Now;
                    insertStudent.Active = true;
                    // An empty seat box is saved as seat 0, and the box is updated to show that.
                    if (tbSeatNumber.Text.Length==0)
                        tbSeatNumber.Text = "0";
                    insertStudent.SeatNumber = Convert.ToInt32(tbSeatNumber.Text ?? "0");
                    // strVerifyStudent returns an empty string when the record is acceptable; any
                    // other text is shown to the user as the reason the record was not saved.
                    strReturn = fnc.strVerifyStudent(insertStudent);
                    if (strReturn == "")
                    {
                        // The entity is marked Added before it is handed to AddStudent.
                        insertStudent.EntityState = EntityState.Added;
                        businessLayer.AddStudent(insertStudent);
                        MessageBox.Show("Your student has been added. ");
                        DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set
                    }
                    else
                    {
                        MessageBox.Show(strReturn, "Record not saved", MessageBoxButtons.OK);
                        // None keeps the dialog open, so the user can correct the fields and save
                        // again.
                        this.DialogResult = DialogResult.None;
                    }
                }      
                else
                {
                    //************************************************
                    //Validate or Lpad the student number
                    //************************************************
                    if (clsVariables.boolThreeDigitTeams == false)
                    {
                        // Same padding rule as the add branch; tbStudentNumber is padded in place,
                        // so after a failed verification the box already shows the padded form.
                        if (tbStudentNumber.Text.TrimEnd().Length == 1)
                        {
                            tbStudentNumber.Text = cmbTeamNumber.Text + "0" + tbStudentNumber.Text;
                        }
                        if (tbStudentNumber.Text.TrimEnd().Length == 2)
                        {
                            tbStudentNumber.Text = cmbTeamNumber.Text + tbStudentNumber.Text;
                        }
                    }

                    //************************************************
                    // Update the values from
                    // the form
                    //************************************************
                    tblStudent updateStudent = businessLayer.GetStudentByIDNoInclude(
                        Convert.ToInt32(
                        clsVariables.intStudent_StudentID));
                    // The stored class is replaced only when the combo has a selection.
                    if (cmbClass.SelectedValue != null)
                    {
                        updateStudent.ClassID = Convert.ToInt32(cmbClass.SelectedValue);
                    }
                    updateStudent.FirstName = tbFirstName2.Text;
                    updateStudent.LastName = tbLastName2.Text;
                    updateStudent.Pronunciation = tbPronunciation2.Text;
                    updateStudent.StudentNumber = tbStudentNumber.Text;
                    updateStudent.CanMedal = Convert.ToBoolean(cbCanMedal.Checked);
                    updateStudent.Transcript = Convert.ToBoolean(cbxTranscript.Checked);
                    updateStudent.IsActive = Convert.ToBoolean(cbActive.Checked);
                    updateStudent.CountScore = Convert.ToBoolean(cbxCountScore.Checked);
                    updateStudent.Permission = Convert.ToBoolean(cbxPermission.Checked);
                    updateStudent.ConductCode = Convert.ToBoolean(cbxConductCode.Checked);
                    updateStudent.ModifiedBy = clsVariables.strUsername;
                    updateStudent.ModifiedDate = System.DateTime.Now;
                    updateStudent.Individual = cbIndividual.Checked;
                    updateStudent.Alternate = cbAlternate.Checked;
                    updateStudent.GradeLevel = Convert.ToInt32(nudGradeLevel.Value);
                    updateStudent.SuperQuizRound = Convert.ToInt32(nudSuperQuizRound.Value);

                    // Only the essay room also checks that a value is selected. The other three
                    // rooms are written whenever their combo has items, overwriting the stored ID.
                    if (cbEssay.Items.Count != 0)
                    {
                        if (cbEssay.SelectedValue != null)
                        {
                            updateStudent.EssayRoomID = Convert.ToInt32(cbEssay.SelectedValue);
                        }
                    }
                    if (cbInterviewRoom.Items.Count != 0)
                        updateStudent.InterviewRoomID = Convert.ToInt32(cbInterviewRoom.SelectedValue);
                    if (cbTestingRoom.Items.Count != 0)
                        updateStudent.TestingRoomID = Convert.ToInt32(cbTestingRoom.SelectedValue);
                    if (cbSpeechRoom.Items.Count != 0)
                        updateStudent.SpeechRoomID = Convert.ToInt32(cbSpeechRoom.SelectedValue);
                    if (tbSeatNumber.Text.Length==0)
                        tbSeatNumber.Text = "0";
                    updateStudent.SeatNumber = Convert.ToInt32(tbSeatNumber.Text ?? "0");

                    // A midnight picker leaves the stored interview or speech time as it was, so
                    // an existing time cannot be cleared from this form.
                    if (dpInterviewTime.Value.TimeOfDay != TimeSpan.Zero)
                        updateStudent.InterviewTime = dpInterviewTime.Value;
                    if (dpSpeechTime.Value.TimeOfDay != TimeSpan.Zero)
                        updateStudent.SpeechTime = dpSpeechTime.Value;

                    strReturn = fnc.strVerifyStudent(updateStudent);
                    if (strReturn == "")
                    {
                        // The entity is marked Modified before it is handed to UpdateStudent.
                        updateStudent.EntityState = EntityState.Modified;
                        businessLayer.UpdateStudent(updateStudent);
                        MessageBox.Show("Your student has been updated. ");
                        DialogResult = DialogResult.OK; // set once saved: Mono closes a modal form as soon as it is set

                    }
                    else
                    {
                        MessageBox.Show(strReturn, "Record not saved", MessageBoxButtons.OK);
                        this.DialogResult = DialogResult.None;
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message; the user sees a
                // generic message, and the dialog stays open.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error saving student record.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error saving student record.  Contact support.", "Error saving student record", MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// Runs whenever the team selection changes, which includes when TeamNumber_Load binds the
        /// list and selects the first team.
        /// </summary>
        private void cmbTeamNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the selected team has no name, the method returns here, without checking the
            // student number or updating the team name and division.
            if (businessLayer.GetTeamByID((int)cmbTeamNumber.SelectedValue).Name == null)
            {
                return;
            }

            //Check to see if student number exists
            if (StudentNumberCheck() == true)
            {
                lblStudentExists.Text = "Student number " + tbStudentNumber.Text + " is in use.";
                System.Media.SystemSounds.Beep.Play();
                // A number that is in use is cleared and focus returns to the box, so it has to be
                // entered again.
                tbStudentNumber.Text = "";
                tbStudentNumber.Focus();
            }
            else
            {
                lblStudentExists.Text = "";
            }

            // The team is looked up again for each displayed field: once for the name and once for
            // the division.
            tbTeamName.Text = businessLayer.GetTeamByID((int)cmbTeamNumber.SelectedValue).Name;
            lblDivision.Text = businessLayer.GetTeamByID((int)cmbTeamNumber.SelectedValue).DivisionName;
        }

        
        /// <summary>
        /// Binds the contest's classes with ClassID as the value, which bnSave_Click reads through
        /// cmbClass.SelectedValue.
        /// </summary>
        public void Class_Load()
        {
            try
            {
                var source2 = new BindingSource();
                source2.DataSource = businessLayer.GetClassByContestID(clsVariables.intContestID);
                cmbClass.ValueMember = "ClassID";
                cmbClass.DisplayMember = "Name";
                cmbClass.DataSource = source2;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the class combo box.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the class combo box.  Contact support.", "Error Loading class combo box", MessageBoxButtons.OK);
                return;
            }

        }

        
        /// <summary>
        /// Binds only while the combo is empty, so calling it again does not reset the user's
        /// selection.
        /// </summary>
        public void TeamNumber_Load()
        {
            try
            {
                if (cmbTeamNumber.Items.Count == 0)
                {
                    IList<tblTeam> source2 = businessLayer.GetAllTeams();
                    var bindSource = new BindingSource();
                    // Only active teams of the current contest are listed, in TeamNumber order.
                    // The displayed TeamNumber is the cmbTeamNumber.Text that the student-number
                    // padding puts in front.
                    bindSource.DataSource = source2.Where(x => x.ContestID==clsVariables.intContestID && x.Active.Equals(true)).OrderBy(x => x.TeamNumber).ToList();

                    cmbTeamNumber.ValueMember = "TeamID";
                    cmbTeamNumber.DisplayMember = "TeamNumber";
                    cmbTeamNumber.DataSource = bindSource;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading edit student page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the edit student page.  Contact support.", "Error Loading edit student Page", MessageBoxButtons.OK);
                return;
            }

        }
        
        /// <summary>
        /// Returns true when a different student in the current contest already has the padded
        /// number. It returns false when no student has it, or when the match is the student being
        /// edited, so saving a student under its own number is allowed.
        /// </summary>
        public bool StudentNumberCheck()
        {
            try
            {
                // This pads a local copy with the same rule as bnSave_Click, so the lookup matches
                // what would be saved. Unlike the save, the text box itself is not changed.
                string strStudentNumber = tbStudentNumber.Text.TrimEnd();
                if (clsVariables.boolThreeDigitTeams == false)
                {
                    if (strStudentNumber.Length == 1)
                    {
                        strStudentNumber = cmbTeamNumber.Text + "0" + strStudentNumber;
                    }
                    if (strStudentNumber.Length == 2)
                    {
                        strStudentNumber = cmbTeamNumber.Text + strStudentNumber;
                    }
                }
                tblStudent o = businessLayer.GetStudentByNumber(strStudentNumber, 
                    clsVariables.intContestID);
                if (o != null)
                {
                    // The comparison against the edited student's ID stops a student from clashing
                    // with itself. When adding, a match counts as in use whenever its ID differs
                    // from whatever intStudent_StudentID currently holds.
                    if (o.StudentID != clsVariables.intStudent_StudentID)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                string strMessage = "There was an error verifing the student number";
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), strMessage + ".  Error = " + ex.StackTrace);
                MessageBox.Show(strMessage + ".  Contact support.", "Error Verifing the Student Number", MessageBoxButtons.OK);
                // A failed lookup returns true, so both callers treat the number as in use and
                // clear the box rather than let it through unchecked.
                return true;
            }
        }

        /// <summary>
        /// Each room combo is bound only when the contest has at least one room of its test type;
        /// otherwise it stays empty, and the save skips that room ID. The testing room list uses
        /// the "Objective" test type.
        /// </summary>
        public void Rooms_Load()
        {
            try
            {
                // The test type IDs are looked up by name, so each of these four names must exist,
                // or the whole method ends in the catch with no rooms loaded.
                int intObjective = businessLayer.GetTestTypeByName("Objective").TestTypeID;
                int intEssay = businessLayer.GetTestTypeByName("Essay").TestTypeID;
                int intSpeech = businessLayer.GetTestTypeByName("Speech").TestTypeID;
                int intInterview = businessLayer.GetTestTypeByName("Interview").TestTypeID;

                // The room query runs once to count the matches and again to build the sorted
                // list; the combo shows RoomNumber and keeps RoomID as its value.
                if (businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intObjective)).Count() != 0)
                {
                    var source = new BindingSource();
                    source.DataSource = businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intObjective)).OrderBy(r => r.RoomNumber).ToList();
                    cbTestingRoom.ValueMember = "RoomID";
                    cbTestingRoom.DisplayMember = "RoomNumber";
                    cbTestingRoom.DataSource = source;
                }

                if (businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intInterview)).Count() != 0)
                {
                    var source = new BindingSource();
                    source.DataSource = businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intInterview)).OrderBy(r => r.RoomNumber).ToList();
                    cbInterviewRoom.ValueMember = "RoomID";
                    cbInterviewRoom.DisplayMember = "RoomNumber";
                    cbInterviewRoom.DataSource = source;
                }

                if (businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intSpeech)).Count() != 0)
                {
                    var source = new BindingSource();
                    source.DataSource = businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intSpeech)).OrderBy(r => r.RoomNumber).ToList();
                    cbSpeechRoom.ValueMember = "RoomID";
                    cbSpeechRoom.DisplayMember = "RoomNumber";
                    cbSpeechRoom.DataSource = source;
                }

                if (businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intEssay)).Count() != 0)
                {
                    var source = new BindingSource();
                    source.DataSource = businessLayer.GetAllRoomsByContest(clsVariables.intContestID).Where(x => x.TestTypeID.Equals(intEssay)).OrderBy(r => r.RoomNumber).ToList();
                    cbEssay.ValueMember = "RoomID";
                    cbEssay.DisplayMember = "RoomNumber";
                    cbEssay.DataSource = source;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading the class combo box.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the class combo box.  Contact support.", "Error Loading class combo box", MessageBoxButtons.OK);
                return;
            }
        }

        /// <summary>
        /// e.Cancel is never set, so focus is free to leave the box even when the number is in use.
        /// The box is cleared and refocused instead. An empty box is not looked up at all.
        /// </summary>
        private void tbStudentNumber_Validating(object sender, CancelEventArgs e)
        {
            if (tbStudentNumber.Text == "")
            {
                lblStudentExists.Text = "";
            }
            else if (StudentNumberCheck() == true)
            {
                lblStudentExists.Text = "Student number " + tbStudentNumber.Text + " is in use.";
                System.Media.SystemSounds.Beep.Play();
                tbStudentNumber.Text = "";
                tbStudentNumber.Focus();
            }
            else
            {
                lblStudentExists.Text = "";
            }
        }
    }
}
