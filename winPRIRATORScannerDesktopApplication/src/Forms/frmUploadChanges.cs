/*
 * Uploads a contest's locally scanned data to the sync web service one category at a time, driven
 * by the tick boxes on this form. Load finds the contest's tests with TestTypeID 6, keeps their
 * IDs in lstTest in the order found, and names and shows one per-subject box for each of the first
 * ten. The submit handler reads lstTest back by the same position. btSubmit_Click runs the ticked
 * sections in a fixed order; each opens a SyncDataClient, sends records or grouped answer strings,
 * and puts a progress line at the top of tbCompletedList. Record sections pass each service reply
 * through intReplyMainID and save any returned server ID as that record's Main ID, which later
 * sections read to link coaches, students, answer keys and scores to server records. cbSingleCheck
 * and resetChecks keep at most one of the combined objective box and the ten per-subject boxes
 * ticked, while selectDeselect ticks or clears the main boxes together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using clsPRIRATORScannerBLL;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System.Reflection;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmUploadChanges : Form
    {
        /// <summary>
        /// Data access for every lookup and for every local save of a returned server ID on this
        /// form. It is created in the constructor and set to null in FormClosing, so the handlers
        /// below expect the form to still be open when they run.
        /// </summary>
        IBusinessLayer businessLayer;
        clsLogging cls;
        /// <summary>
        /// Used only by the Find Divergents button. It is created in the constructor and set to
        /// null when the form closes.
        /// </summary>
        clsFunctions fnc;
        /// <summary>
        /// TestIDs of the contest's TestTypeID 6 tests, in the order Load saw them. Position n
        /// belongs to cbObjective(n+1): lstTest[0] goes with cbObjective1 and lstTest[9] with
        /// cbObjective10. A per-subject section reads its index only when its box is ticked. Load
        /// makes a box visible in the same loop step that adds that index, so the index exists
        /// whenever the box can be ticked.
        /// </summary>
        List<int> lstTest;
        /// <summary>
        /// Re-entrancy guard for cbSingleCheck. It is true while resetChecks is clearing boxes, so
        /// the CheckedChanged events raised by those clears return at once instead of starting
        /// another round of clearing.
        /// </summary>
        Boolean boolCheckObjectives = false;

        /// <summary>
        /// Builds the helpers before InitializeComponent, so they exist before any handler the
        /// designer wires up (Load, CheckedChanged, Click) can run.
        /// </summary>
        public frmUploadChanges()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();
            // Starts empty and is filled by Load. Nothing clears it, so each TestID appears once
            // as long as Load runs once for this form instance.
            lstTest = new List<int>();
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the per-subject boxes before the user can tick them. The submit handler depends
        /// on the box-to-index pairing made here.
        /// </summary>
        private void frmUploadChanges_Load(object sender, EventArgs e)
        {
            try
            {
                // tbCompletedList is anchored to both top and bottom in the designer, so
                // maximizing the window stretches the status box to the new height.
                this.WindowState = FormWindowState.Maximized;

                // Only tests with TestTypeID 6 get a per-subject box. The order GetTestByContestID
                // returns decides which box each test lands in, and lstTest keeps that same order
                // for the submit handler.
                IList<tblTest> lstObjective = businessLayer.GetTestByContestID(clsVariables.intContestID)
                                            .Where(x => x.TestTypeID.Equals(6)).ToList();
                // Zero-based position of the current test within lstObjective. The switch below
                // uses it to pick the box for that test.
                int intCount = 0;

                foreach (tblTest option in lstObjective)
                {
                    // The ID is added before the switch and for every test, so the entry at index
                    // intCount always matches the box chosen for intCount. Tests past the tenth
                    // still get an entry here.
                    lstTest.Add(option.TestID);

                    // Example with three tests named A, B and C: intCount 0, 1 and 2 set
                    // cbObjective1 to 3 to those names and show them, while cbObjective4 to 10
                    // stay hidden as the designer left them. An eleventh or later test matches no
                    // case. Its ID sits in lstTest at index 10 or higher, but it gets no box and
                    // cannot be uploaded on its own.
                    switch (intCount)
                    {
                        case 0:
                            cbObjective1.Text = option.Name;
                            cbObjective1.Visible = true;
                            break;
                        case 1:
                            cbObjective2.Text = option.Name;
                            cbObjective2.Visible = true;
                            break;
                        case 2:
                            cbObjective3.Text = option.Name;
                            cbObjective3.Visible = true;
                            break;
                        case 3:
                            cbObjective4.Text = option.Name;
                            cbObjective4.Visible = true;
                            break;
                        case 4:
                            cbObjective5.Text = option.Name;
                            cbObjective5.Visible = true;
                            break;
                        case 5:
                            cbObjective6.Text = option.Name;
                            cbObjective6.Visible = true;
                            break;
                        case 6:
                            cbObjective7.Text = option.Name;
                            cbObjective7.Visible = true;
                            break;
                        case 7:
                            cbObjective8.Text = option.Name;
                            cbObjective8.Visible = true;
                            break;
                        case 8:
                            cbObjective9.Text = option.Name;
                            cbObjective9.Visible = true;
                            break;
                        case 9:
                            cbObjective10.Text = option.Name;
                            cbObjective10.Visible = true;
                            break;
                    }

                    // Incremented after the switch, so the first test uses case 0 and lands in
                    // cbObjective1.
                    intCount++;
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not ex.Message. Boxes set up before the failure
                // stay visible and their lstTest entries remain, so those single-test uploads
                // still work.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading Upload Changes page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Upload Changes page.  Contact support.", "Error Loading Upload Changes Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Drops the form's references to its helpers as the form closes. The close is never
        /// cancelled here, and nothing is disposed.
        /// </summary>
        private void frmUploadChanges_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                businessLayer = null;
                cls = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error closing update page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error closing the upload page.  Contact support.", "Error Closing Upload Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs every ticked upload in this order: contest, team, coach, room, class and student,
        /// test, answer key, combined objective, essay, speech, interview, then objective 1 to 10.
        /// The order matters because later sections read Main IDs that earlier ones store. Coaches
        /// and students read their team's MainTeamID, students read class and room Main IDs, answer
        /// keys and scores read MainTestID, and scores read MainStudentID. No try/catch wraps the
        /// sections, so an exception from the service or a lookup ends the run and the remaining
        /// sections do not run.
        /// </summary>
        private void btSubmit_Click(object sender, EventArgs e)
        {
            // Cleared before the confirmation box, so answering No still empties the log from the
            // previous run.
            tbCompletedList.Text = "";

            // Check to make sure this is what they want to do
            if (MessageBox.Show("Are you sure you want to upload the following data? Press Yes to Continue.", "Upload Data", MessageBoxButtons.YesNo) == DialogResult.Yes)
            using (new Global.WithoutSynchronizationContext()) // Mono hands the service's replies back through the UI thread, which these calls block
            {
                // Server-side contest ID, read once before any section runs. The team, room, class
                // and test sections send it as ContestID. GetValueOrDefault turns a missing
                // MainContestID into 0, and that 0 is then sent as the contest.
                int intMasterContestID = businessLayer.GetContestByID(clsVariables.intContestID).MainContestID.GetValueOrDefault();

                #region Contest Stuff
                // Check Contest
                if (cbContest.Checked)
                {
                    // Each progress line is placed in front of the existing text, so the newest
                    // message is always at the top of the box.
                    tbCompletedList.Text = "Sending Contest data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    // This handler runs on the UI thread and holds the message loop until every
                    // upload ends. Refresh repaints the form at once, so each status line becomes
                    // visible while the work goes on.
                    this.Refresh();

                    // Each section opens its own client. The using block disposes it when the
                    // section ends, including when a service call throws.
                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        srSyncData.ContestResults cr = new srSyncData.ContestResults();
                        // The contest is fetched again rather than reusing the earlier lookup.
                        // Every field below is copied one by one into the service's
                        // ContestResults.
                        tblContest contest = businessLayer.GetContestByID(clsVariables.intContestID);
                        cr.Active = contest.Active;
                        cr.AssignRooms = contest.AssignRooms;
                        cr.City = contest.City;
                        cr.CoachAsProctor = contest.CoachAsProctor;
                        // Unlike every other section, the contest goes out under its local
                        // ContestID. Its server ID travels separately in MainContestID below.
                        cr.ContestID = contest.ContestID;
                        cr.CreatedDate = contest.CreatedDate;
                        cr.EndDate = contest.EndDate;
                        cr.InterviewEndTimeDay1 = contest.InterviewEndTimeDay1;
                        cr.InterviewEndTimeDay2 = contest.InterviewEndTimeDay2;
                        cr.InterviewStartTimeDay1 = contest.InterviewStartTimeDay1;
                        cr.InterviewStartTimeDay2 = contest.InterviewStartTimeDay2;
                        cr.InterviewTimeBetweenRounds = contest.InterviewTimeBetweenRounds;
                        cr.InterviewTimePerStudent = contest.InterviewTimePerStudent;
                        cr.LockEvent = contest.LockEvent;
                        cr.Logo = contest.Logo;
                        cr.MainContestID = contest.MainContestID;

                        cr.ManualEnterStudentID = contest.ManualEnterStudentID;
                        cr.MasterID = contest.MasterID;
                        cr.ModifiedBy = contest.ModifiedBy;
                        cr.ModifiedDate = contest.ModifiedDate;
                        cr.Name = contest.Name;
                        cr.NumberOfJudgesEssay = contest.NumberOfJudgesEssay;
                        cr.NumberOfJudgesInterview = contest.NumberOfJudgesInterview;
                        cr.NumberOfJudgesSpeech = contest.NumberOfJudgesSpeech;
                        cr.OrganizationName = contest.OrganizationName;
                        cr.SpeechEndTimeDay1 = contest.SpeechEndTimeDay1;
                        cr.SpeechEndTimeDay2 = contest.SpeechEndTimeDay2;
                        cr.SpeechStartTimeDay1 = contest.SpeechStartTimeDay1;
                        cr.SpeechStartTimeDay2 = contest.SpeechStartTimeDay2;
                        cr.SpeechTimeBetweenRounds = contest.SpeechTimeBetweenRounds;
                        cr.SpeechTimePerStudent = contest.SpeechTimePerStudent;
                        cr.StartDate = contest.StartDate;
                        cr.State = contest.State;
                        cr.StateDirectorID = contest.StateDirectorID;
                        cr.Theme = contest.Theme;
                        cr.ThreeDigitTeamNumber = contest.ThreeDigitTeamNumber;
                        cr.UseTestRoomForEssay = contest.UseTestRoomForEssay;
                        cr.FourthRead = contest.FourthRead;

                        // sendContest replies with plain text, and only the exact string
                        // "Complete" counts as success. Any other text, including a differently
                        // cased one, is shown after the error prefix. The reply is not passed
                        // through intReplyMainID, so nothing is saved locally for the contest.
                        String strMessage = client.sendContest(cr);

                        if (strMessage == "Complete")
                        {
                            tbCompletedList.Text = "Contest data uploaded." + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();
                        }
                        else
                        {
                            tbCompletedList.Text = "There was an error uploading the contest data.  " + strMessage + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();
                        }
                    }
                }
                #endregion
                #region Team Stuff
                // Check team
                if (cbTeam.Checked)
                {
                    // Team section: one sendTeam call per team. Each reply decides whether that
                    // team's MainTeamID is written back, and coaches and students depend on that
                    // value later in the same run.
                    tbCompletedList.Text = "Sending Team data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // All teams the business layer returns for the contest. There is no Active
                        // filter here, unlike the coach query below.
                        IList<tblTeam> lstTeam = businessLayer.GetTeamByContestID(clsVariables.intContestID);

                        foreach (tblTeam team in lstTeam)
                        {
                            srSyncData.TeamResults result = new srSyncData.TeamResults();
                            result.Active = team.Active;
                            result.Address1 = team.Address1;
                            result.Address2 = team.Address2;
                            result.CanBumpMedalWinner = team.CanBumpMedalWinner;
                            result.CanMedal = team.CanMedal;
                            // The category is reached through the tblCategory navigation property
                            // and sent by name, not by ID.
                            result.CategoryName = team.tblCategory.Name;
                            result.City = team.City;
                            // The team is tied to the server contest through intMasterContestID,
                            // not the local ContestID.
                            result.ContestID = intMasterContestID;
                            result.Country = team.Country;
                            result.CreatedDate = team.CreatedDate;
                            result.DivisionName = team.DivisionName;
                            result.ModifiedBy = team.ModifiedBy;
                            result.ModifiedDate = team.ModifiedDate;
                            result.Name = team.Name;
                            result.Notes = team.Notes;
                            result.PostalCode = team.PostalCode;
                            result.Providence = team.Providence;
                            result.Region = team.Region;
                            result.TeamNumber = team.TeamNumber;
                            // Both IDs are sent: MainTeamID, which is null on a first upload, and
                            // the local TeamID.
                            result.MainTeamID = team.MainTeamID;
                            result.TeamID = team.TeamID;

                            String strID = client.sendTeam(result);

                            // The service's reply decides what happens next (intReplyMainID). A
                            // reply "412~text" gives the local team MainTeamID 412.
                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                // Plain-text reply: it is shown whole, and the team keeps whatever
                                // MainTeamID it already had.
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main team ID if this is the first time it is being imported
                                team.MainTeamID = intMainID;
                                // The entity is marked Modified before UpdateTeam saves it. The
                                // write happens whenever the reply carries an ID, whether or not
                                // the team already had one, so a reply with a different ID
                                // replaces the stored one.
                                team.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                businessLayer.UpdateTeam(team);
                            }
                        }
                    }

                    // Written once after the loop, even when the contest has no teams.
                    tbCompletedList.Text = "Sending Team data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Coach Stuff
                // Check coach
                if (cbCoach.Checked)
                {
                    tbCompletedList.Text = "Sending Coach data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // Only active coaches on active teams of this contest. The filter
                        // navigates coach.tblTeam, so that relation has to come back with
                        // GetAllCoachs.
                        List<tblCoach> lstCoach = businessLayer.GetAllCoachs().Where(x => x.tblTeam.ContestID.Equals(clsVariables.intContestID) && x.Active.Equals(true) & x.tblTeam.Active.Equals(true)).ToList();

                        foreach (tblCoach coach in lstCoach)
                        {
                            // A coach whose team has no MainTeamID yet is skipped with a starred
                            // warning, because result.TeamID below would otherwise be 0. The Team
                            // section, which runs earlier in this handler, fills that ID. No
                            // Refresh follows the warning, so it appears at the next repaint.
                            if (businessLayer.GetTeamByIDNoIncludes(coach.TeamID).MainTeamID == null)
                                tbCompletedList.Text = "*************Team needs to be imported for coach " +  coach.Name + Environment.NewLine + tbCompletedList.Text;
                            else
                            {
                                srSyncData.CoachResults result = new srSyncData.CoachResults();
                                result.Active = coach.Active;
                                result.Address1 = coach.Address1;
                                result.Address2 = coach.Address2;
                                result.City = coach.City;
                                result.CoachDescription = coach.CoachDescription;
                                result.Country = coach.Country;
                                result.CreatedDate = coach.CreatedDate;
                                result.CoachNumber = coach.CoachNumber;
                                result.Email = coach.Email;
                                result.Ext = coach.Ext;
                                result.Fax = coach.Fax;
                                result.HeadCoach = coach.HeadCoach;
                                result.ModifiedBy = coach.ModifiedBy;
                                result.ModifiedDate = coach.ModifiedDate;
                                result.Name = coach.Name;
                                result.PhoneNumber = coach.PhoneNumber;
                                result.PostalCode = coach.PostalCode;
                                result.Providence = coach.Providence;
                                // CoachID carries the coach's stored server ID, which is 0 for a
                                // coach never uploaded. The local coach ID is not sent at all.
                                result.CoachID = coach.MainCoachID.GetValueOrDefault();
                                // The team is looked up again for its MainTeamID. The check above
                                // has just seen a non-null value, so GetValueOrDefault returns
                                // that value and not 0.
                                int intMainTeamID = businessLayer.GetTeamByIDNoIncludes(coach.TeamID).MainTeamID.GetValueOrDefault();
                                result.TeamID = intMainTeamID;

                                String strID = client.sendCoach(result);

                                String strText;
                                int? intMainID = intReplyMainID(strID, out strText);

                                if (intMainID == null)
                                {
                                    tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                    this.Refresh();
                                }
                                else
                                {
                                    tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                    this.Refresh();

                                    // update the main Coach ID if this is the first time it is being imported
                                    coach.MainCoachID = intMainID;
                                    coach.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                    // Saved through UpdatetblCoach on the coach object returned by
                                    // GetAllCoachs. As with teams, it is written whenever the
                                    // reply carries an ID.
                                    businessLayer.UpdatetblCoach(coach);
                                }
                            }
                        }
                    }

                    // Printed after the coach loop whether or not any coach was skipped. The
                    // skipped ones show as the lines starting with asterisks.
                    tbCompletedList.Text = "Sending Coach data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Room Stuff
                // Check room
                if (cbRoom.Checked)
                {
                    // Room section. The server IDs stored here are what the Student section later
                    // turns each student's room references into.
                    tbCompletedList.Text = "Sending Room data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // Every room of the contest, with no Active filter.
                        List<tblRoom> lstRoom = businessLayer.GetAllRoomsByContest(clsVariables.intContestID).ToList();

                        foreach (tblRoom room in lstRoom)
                        {
                            srSyncData.RoomResults result = new srSyncData.RoomResults();
                            result.Active = room.Active;
                            result.AllSeatsUsed = room.AllSeatsUsed;
                            result.BadgeColor = room.BadgeColor;
                            result.Capacity = room.Capacity;
                            result.ContestID = room.ContestID;
                            result.CreatedDate = room.CreatedDate;
                            result.LastSeat = room.LastSeat;
                            result.ModifiedBy = room.ModifiedBy;
                            result.ModifiedDate = room.ModifiedDate;
                            result.Name = room.Name;
                            result.RoomNumber = room.RoomNumber;
                            result.TestTypeID = room.TestTypeID;
                            // The local RoomID is sent in MainRoomID, and the stored server ID (0
                            // if none) goes in RoomID, the reverse of how the fields are named on
                            // the local record.
                            result.MainRoomID = room.RoomID;
                            // ContestID was set above from room.ContestID. This later assignment
                            // replaces it, so the server contest ID is the value sent.
                            result.ContestID = intMasterContestID;
                            result.RoomID = room.MainRoomID.GetValueOrDefault();

                            String strID = client.sendRoom(result);

                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main Room ID if this is the first time it is being imported
                                room.MainRoomID = intMainID;
                                room.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                // The saved MainRoomID is what the student upload reads for the
                                // testing, SQ, speech, interview and essay rooms.
                                businessLayer.UpdateRoom(room);
                            }
                        }
                    }

                    tbCompletedList.Text = "Sending Room data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Student Stuff
                // Check student HSV
                if (cbStudent.Checked)
                {
                    // The "Student HSV" pass uploads the contest's classes. It runs on the same
                    // cbStudent tick as the students and comes before them, so a class new to the
                    // server gets its MainClassID before students refer to it.
                    tbCompletedList.Text = "Sending Student HSV data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // Every class of the contest, with no Active filter.
                        List<tblClass> lstClass = businessLayer.GetClassByContestID(clsVariables.intContestID).ToList();

                        foreach (tblClass gl in lstClass)
                        {
                            srSyncData.ClassResults result = new srSyncData.ClassResults();
                            result.Active = gl.Active;
                            result.ContestID = intMasterContestID;
                            result.CreatedDate = gl.CreatedDate;
                            result.ModifiedBy = gl.ModifiedBy;
                            result.ModifiedDate = gl.ModifiedDate;
                            result.Name = gl.Name;
                            // ClassID is the stored server ID, 0 for a class not yet uploaded.
                            result.ClassID = gl.MainClassID.GetValueOrDefault();

                            String strID = client.sendClass(result);

                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main class ID if this is the first time it is being imported
                                gl.MainClassID = intMainID;
                                gl.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                // The saved MainClassID is read through student.tblClass in the
                                // student pass that follows.
                                businessLayer.UpdatetblClass(gl);
                            }
                        }
                    }

                    tbCompletedList.Text = "Sending Student HSV data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }

                // Check student
                if (cbStudent.Checked)
                {
                    // Second pass on the same tick: the students themselves, sent with their team,
                    // class and room references translated to server IDs.
                    tbCompletedList.Text = "Sending Student data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // Every student of the contest, with no Active filter.
                        List<tblStudent> lstStudent = businessLayer.GetAllStudentsByContest(clsVariables.intContestID).ToList();

                        foreach (tblStudent student in lstStudent)
                        {
                            srSyncData.StudentResults result = new srSyncData.StudentResults();
                            result.Active = student.Active;
                            result.Alternate = student.Alternate;
                            result.CanMedal = student.CanMedal;
                            // Class and team are reached through navigation properties and sent as
                            // their server IDs. Either one becomes 0 when that class or team has
                            // no Main ID yet.
                            result.ClassID = student.tblClass.MainClassID.GetValueOrDefault();
                            result.ConductCode = student.ConductCode;
                            result.CountScore = student.CountScore;
                            result.CreatedDate = student.CreatedDate;
                            result.FirstName = student.FirstName;
                            result.GradeLevel = student.GradeLevel;
                            result.Individual = student.Individual;
                            result.InterviewTime = student.InterviewTime;
                            result.IsActive = student.IsActive;
                            result.LastName = student.LastName;
                            result.ModifiedBy = student.ModifiedBy;
                            result.ModifiedDate = student.ModifiedDate;
                            result.Permission = student.Permission;
                            result.Pronunciation = student.Pronunciation;
                            result.SeatNumber = student.SeatNumber;
                            result.SpeechTime = student.SpeechTime;
                            result.StatusID = student.StatusID;
                            result.StudentNumber = student.StudentNumber;
                            result.SuperQuizRound = student.SuperQuizRound;
                            result.TeamID = student.tblTeam.MainTeamID.GetValueOrDefault();
                            result.Transcript = student.Transcript;
                            // Each room reference starts null and is filled only when the local
                            // room is found, so a student without that room sends null rather than
                            // 0.
                            int? intMainTestingRoomID = null;
                            int? intMainSQRoomID = null;
                            int? intMainSpeechRoomID = null;
                            int? intMainInterviewRoomID = null;
                            int? intMainEssayRoomID = null;

                            // A missing room ID becomes 0 through GetValueOrDefault. When
                            // GetRoomByID finds nothing for it, the server field stays null. A
                            // room that is found but was never uploaded gives a null MainRoomID
                            // too. Each room is looked up twice, once for the test and once for
                            // its ID. The four lookups below work the same way.
                            if (businessLayer.GetRoomByID(student.TestingRoomID.GetValueOrDefault()) != null)
                                intMainTestingRoomID = businessLayer.GetRoomByID(student.TestingRoomID.GetValueOrDefault()).MainRoomID;

                            if (businessLayer.GetRoomByID(student.SQRoomID.GetValueOrDefault()) != null)
                                intMainSQRoomID = businessLayer.GetRoomByID(student.SQRoomID.GetValueOrDefault()).MainRoomID;

                            if (businessLayer.GetRoomByID(student.SpeechRoomID.GetValueOrDefault()) != null)
                                intMainSpeechRoomID = businessLayer.GetRoomByID(student.SpeechRoomID.GetValueOrDefault()).MainRoomID;

                            if (businessLayer.GetRoomByID(student.InterviewRoomID.GetValueOrDefault()) != null)
                                intMainInterviewRoomID = businessLayer.GetRoomByID(student.InterviewRoomID.GetValueOrDefault()).MainRoomID;

                            if (businessLayer.GetRoomByID(student.EssayRoomID.GetValueOrDefault()) != null)
                                intMainEssayRoomID = businessLayer.GetRoomByID(student.EssayRoomID.GetValueOrDefault()).MainRoomID;

                            result.TestingRoomID = intMainTestingRoomID;
                            result.SQRoomID = intMainSQRoomID;
                            result.SpeechRoomID = intMainSpeechRoomID;
                            result.InterviewRoomID = intMainInterviewRoomID;
                            result.EssayRoomID = intMainEssayRoomID;

                            // StudentID carries the stored server ID, 0 on a first upload. The
                            // local StudentID is not sent.
                            result.StudentID = student.MainStudentID.GetValueOrDefault();

                            String strID = client.sendStudent(result);

                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main Student ID if this is the first time it is being imported
                                tblStudent upstudent = businessLayer.GetStudentByIDNoInclude(student.StudentID);
                                // A fresh copy loaded with GetStudentByIDNoInclude is updated, not
                                // the student object from the list, which carries its tblClass and
                                // tblTeam navigation properties.
                                upstudent.MainStudentID = intMainID;
                                upstudent.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                businessLayer.UpdateStudent(upstudent);
                            }
                        }
                    }

                    // Shown once after the student loop, even if some replies reported errors.
                    // Errors are the lines that show the service's text instead of an ID-bearing
                    // message.
                    tbCompletedList.Text = "Sending Student data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Test Stuff
                // Check test
                if (cbTests.Checked)
                {
                    tbCompletedList.Text = "Sending Test data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        // This local lstTest hides the form's lstTest field inside this block. It
                        // holds every test of the contest, of any type, while the field keeps only
                        // the TestIDs behind the per-subject boxes.
                        List<tblTest> lstTest = new List<tblTest>();
                        lstTest = businessLayer.GetTestByContestID(clsVariables.intContestID).ToList();

                        foreach (tblTest gl in lstTest)
                        {
                            srSyncData.TestResults result = new srSyncData.TestResults();
                            result.Active = gl.Active;
                            result.Abbreviation = gl.Abbreviation;
                            result.Multiplier = gl.Multiplier;
                            result.NumberOfQuestions = gl.NumberOfQuestions;
                            result.PointsPerQuestion = gl.PointsPerQuestion;
                            result.ScannerID = gl.ScannerID;
                            result.TestNumber = gl.TestNumber;
                            result.TestTypeID = gl.TestTypeID;
                            result.TotalPoints = gl.TotalPoints;
                            result.ContestID = intMasterContestID;
                            result.CreatedDate = gl.CreatedDate;
                            result.ModifiedBy = gl.ModifiedBy;
                            result.ModifiedDate = gl.ModifiedDate;
                            result.Name = gl.Name;
                            // TestID carries MainTestID, or 0 if the test was never uploaded.
                            // Answer keys and every score upload below send the stored MainTestID,
                            // so a new test needs this section to have run before them.
                            result.TestID = gl.MainTestID.GetValueOrDefault();

                            String strID = client.sendTest(result);

                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main test ID if this is the first time it is being imported
                                gl.MainTestID = intMainID;
                                gl.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                businessLayer.UpdateTest(gl);
                            }
                        }
                    }

                    tbCompletedList.Text = "Sending Test data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Answer Key Stuff
                // Check Answer Key
                if (cbAnswerKey.Checked)
                {
                    tbCompletedList.Text = "Sending Answer Key data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                    {
                        List<tblAnswerKey> lstAnswerKey = new List<tblAnswerKey>();
                        // Only active keys of active tests in this contest. They are sorted by
                        // test number and then question number, so the server receives each test's
                        // keys in question order.
                        lstAnswerKey = businessLayer.GetAllAnswerKeys().Where(x => x.tblTest.ContestID.Equals(clsVariables.intContestID) && x.tblTest.Active.Equals(true) && x.Active.Equals(true))
                                                                        .OrderBy(x => x.tblTest.TestNumber).ThenBy(x => x.QuestionNumber).ToList();

                        foreach (tblAnswerKey gl in lstAnswerKey)
                        {
                            srSyncData.AnswerKeyResults result = new srSyncData.AnswerKeyResults();
                            result.Active = gl.Active;
                            result.CreatedDate = gl.CreatedDate;
                            result.ModifiedBy = gl.ModifiedBy;
                            result.ModifiedDate = gl.ModifiedDate;
                            result.Answer = gl.Answer;
                            result.QuestionNumber = gl.QuestionNumber;
                            // TestID is the parent test's server ID, read through tblTest.
                            // AnswerKeyID is the key row's own stored server ID.
                            result.TestID = gl.tblTest.MainTestID.GetValueOrDefault();
                            result.AnswerKeyID = gl.MainAnswerKeyID.GetValueOrDefault();

                            String strID = client.sendAnswerKey(result);

                            String strText;
                            int? intMainID = intReplyMainID(strID, out strText);

                            if (intMainID == null)
                            {
                                tbCompletedList.Text = strID + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();
                            }
                            else
                            {
                                tbCompletedList.Text = strText + Environment.NewLine + tbCompletedList.Text;
                                this.Refresh();

                                // update the main answer key ID if this is the first time it is being imported
                                gl.MainAnswerKeyID = intMainID;
                                gl.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                                businessLayer.UpdateAnswerKey(gl);
                            }
                        }
                    }

                    tbCompletedList.Text = "Sending Answer Key data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion

                #region Objective Stuff
                // cbScores is hidden in the designer and no code here ticks it, so this section in
                // practice follows cbObjective. cbSingleCheck keeps cbObjective and the
                // per-subject boxes exclusive, so this all-tests pass and a single-test pass below
                // do not both run in one click.
                if (cbScores.Checked || cbObjective.Checked)
                {
                    tbCompletedList.Text = "Sending Object scores data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    // strAnswers holds the comma-joined answers of the current group, and the two
                    // previous IDs name that group. intPreviousStudentID set to 0 means no group
                    // has started yet.
                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // Sorting by student, then test, then question makes each (student, test) pair
                    // one unbroken run of rows with its answers in question order. That is what
                    // lets the loop find a group's end by a change in either ID. Only active tests
                    // of this contest and active students are included.
                    lstAnswers = businessLayer.GetAllAnswers().Where(x => x.tblTest.ContestID.Equals(clsVariables.intContestID) && x.tblTest.Active.Equals(true) && x.tblStudent.Active.Equals(true))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.TestID).ThenBy(x => x.QuestionNumber).ToList();

                    // Example: rows for student 5, test 2 with answers 1, 3, 2, then student 5,
                    // test 3 with answer 4, then student 7, test 2 with answer 2. The first three
                    // rows build "1,3,2". The test 3 row sends "1,3,2" for 5/2 and restarts with
                    // "4". The student 7 row sends "4" for 5/3 and restarts with "2". The block
                    // after the loop sends "2" for 7/2.
                    foreach (tblAnswer answer in lstAnswers)
                    {
                        // Only the first row takes this branch: it opens the first group and skips
                        // the rest of the loop body.
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // A change in either ID closes the previous group, which is sent before
                        // the current row starts the next one.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            // The finished group's test and student are found by the previous IDs,
                            // scanning the full lists each time. Their names feed the status line
                            // and their Main IDs feed the call.
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            // A missing server ID becomes 0 through GetValueOrDefault, and the
                            // call still goes out with that 0.
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                // One call per (student, test) group. The answers travel as a
                                // single comma-separated string in question order, with the
                                // logged-in user's name.
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            // "Complete" gives a success line. Any other reply is shown as an
                            // error with the service's text, and the loop carries on with the next
                            // group.
                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // The current row becomes the first member of the next group, written
                            // without a leading comma, as in the first-row branch.
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            // Same group: the answer is appended after a comma, so "1,3" followed
                            // by answer 2 becomes "1,3,2".
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Inside the loop a group is sent only when a later row closes it, so the last
                    // group is sent here. With no rows at all, strAnswers stays empty and this
                    // block is skipped.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending Object scores data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Essay Stuff
                // Essay scores: same grouping idea as the objective pass, but the judge is part of
                // the group key and each group also carries a divergent flag.
                if (cbScores.Checked || cbEssay.Checked)
                {
                    tbCompletedList.Text = "Sending Essay scores data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    // intPrevJudgeNumber joins the student and test IDs as the key of the current
                    // group.
                    int intPreviousStudentID = 0, intPreviousTestID = 0, intPrevJudgeNumber = 0;
                    // Divergent flag of the current group, taken from its first row.
                    Boolean boolPrevDivergent = false;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswerEssay> lstAnswersEssay = new List<tblAnswerEssay>();

                    // Sorted by student, then judge, then test, then question, so each (student,
                    // judge, test) group is unbroken. For one student the order runs judge 1 test
                    // 4, judge 1 test 5, then judge 2 test 4.
                    lstAnswersEssay = businessLayer.GetAllAnswersEssay().Where(x => x.tblTest.ContestID.Equals(clsVariables.intContestID) && x.tblTest.Active.Equals(true) && x.tblStudent.Active.Equals(true))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.JudgeNumber).ThenBy(x => x.TestID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswerEssay answer in lstAnswersEssay)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            // The flag is read from the group's first row only. Later rows in the
                            // same group never change it.
                            boolPrevDivergent = answer.Divergent;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // A change in student, test or judge closes the group. Two judges scoring
                        // the same student and test are therefore sent as two separate calls.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID || intPrevJudgeNumber != answer.JudgeNumber)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                // Sends the finished group with its judge number and the Divergent
                                // value of its first row. The form's note asks for Find Divergents
                                // to be run after essay changes and before this upload.
                                strMessage = client.sendEssayAnswerDivergent(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers, boolPrevDivergent);
                            }

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            // The status line adds the judge number, so each judge's upload for a
                            // student shows as its own line.
                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            // All four group fields are reset from the current row, as at the top
                            // of the loop.
                            boolPrevDivergent = answer.Divergent;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // The last essay group is sent here, with the judge number and flag still held
                    // from its first row.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendEssayAnswerDivergent(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers, boolPrevDivergent);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    // Shown once after the essay uploads, including when the answer list was
                    // empty.
                    tbCompletedList.Text = "Sending Essay scores data to Cloud Complete." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Speech Stuff
                // Speech scores: grouped by student, judge and test like essays, but
                // sendSpeechAnswer takes no divergent flag.
                if (cbScores.Checked || cbSpeech.Checked)
                {
                    tbCompletedList.Text = "Sending Speech scores data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0, intPrevJudgeNumber = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswerSpeech> lstAnswerSpeech = new List<tblAnswerSpeech>();

                    // Same filter and sort as essays: active tests of this contest and active
                    // students, ordered by student, judge, test, question.
                    lstAnswerSpeech = businessLayer.GetAllAnswersSpeech().Where(x => x.tblTest.ContestID.Equals(clsVariables.intContestID) && x.tblTest.Active.Equals(true) && x.tblStudent.Active.Equals(true))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.JudgeNumber).ThenBy(x => x.TestID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswerSpeech answer in lstAnswerSpeech)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // Any change in student, test or judge sends the group built so far.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID || intPrevJudgeNumber != answer.JudgeNumber)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                // One call per (student, judge, test) group, with answers
                                // comma-joined in question order.
                                strMessage = client.sendSpeechAnswer(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers);
                            }

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            // The current row starts the next group; its judge number is kept for
                            // that group's call.
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // The last speech group is sent here, because no later row closed it.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendSpeechAnswer(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers);
                        }

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    // Printed after the final speech call, whether or not any replies were errors.
                    tbCompletedList.Text = "Sending Speech scores data to Cloud Complete." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Interview Stuff
                // Interview scores: same grouping and flow as speech, sent through
                // sendInterviewAnswer.
                if (cbScores.Checked || cbInterview.Checked)
                {
                    tbCompletedList.Text = "Sending Interview scores data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0, intPrevJudgeNumber = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswerInterview> lstAnswerInterview = new List<tblAnswerInterview>();

                    // Active tests of this contest and active students only, ordered by student,
                    // judge, test and question so each group is unbroken.
                    lstAnswerInterview = businessLayer.GetAllAnswersInterview().Where(x => x.tblTest.ContestID.Equals(clsVariables.intContestID) && x.tblTest.Active.Equals(true) && x.tblStudent.Active.Equals(true))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.JudgeNumber).ThenBy(x => x.TestID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswerInterview answer in lstAnswerInterview)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // A new student, test or judge closes the current interview group.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID || intPrevJudgeNumber != answer.JudgeNumber)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                // Each (student, judge, test) group goes in one call with its
                                // comma-joined answers.
                                strMessage = client.sendInterviewAnswer(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers);
                            }

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            intPrevJudgeNumber = answer.JudgeNumber;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // The last interview group, closed by the end of the list rather than by a new
                    // row.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendInterviewAnswer(intMainStudentID, intMainTestID, intPrevJudgeNumber, clsVariables.strUsername, strAnswers);
                        }

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTest + " Judge: " + intPrevJudgeNumber.ToString() + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending Interview scores data to Cloud Complete." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective1 Stuff
                // Single-test upload for the test named on cbObjective1. It reads answers through
                // GetAllAnswersByContest filtered to lstTest[0] only and, unlike the combined
                // pass, applies no Active filter to test or student.
                if (cbObjective1.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective1.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[0] is the first TestTypeID 6 test Load found. Sorting by student and
                    // then question gives each student's answers for that test in question order.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[0]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // Every row here has the same TestID, so only a new student closes a
                        // group. Example: student 5 with answers 1, 2 followed by student 8 sends
                        // "1,2" for student 5.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            // Cleared once the names and Main IDs are copied into locals. Nothing
                            // later in this group reads them.
                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                // One call per student for this single test, in the same format as
                                // the combined pass.
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    // The last group lives on in strAnswers and the previous IDs, so the list can
                    // be released before the final send below.
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    // GC.Collect and WaitForPendingFinalizers hold this handler until the
                    // collection and any pending finalizers finish, which adds to the time before
                    // the next section starts.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // The last student of this test is sent here. With no answers for the test,
                    // nothing is sent and only the start and end lines appear.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    // The end line uses cbObjective1.Text, the test name Load placed on the box.
                    tbCompletedList.Text = "Sending " + cbObjective1.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective2 Stuff
                // Single-test upload for the second TestTypeID 6 test, the one Load named on
                // cbObjective2.
                if (cbObjective2.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective2.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[1] pairs with cbObjective2 because Load added it in the same loop
                    // step that made that box visible.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[1]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // With a single TestID, only a new StudentID closes a group here.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Final student for the second test, sent after the answer list has been
                    // released.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective2.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective3 Stuff
                // Single-test upload for the third TestTypeID 6 test, shown on cbObjective3.
                if (cbObjective3.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective3.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[2] is the test Load placed on cbObjective3. No Active filter
                    // applies, so inactive students' answers for it are sent too.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[2]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        // A new student closes the group, because the test is fixed for this
                        // section.
                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Last student of the third test, whose group no later row closed.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective3.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective4 Stuff
                // Single-test upload for the fourth test Load found, named on cbObjective4.
                if (cbObjective4.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective4.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[3] goes with cbObjective4. The box can only be ticked once Load has
                    // shown it, so index 3 exists here.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[3]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Final group of the fourth test, sent using the previous IDs kept from the
                    // loop.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective4.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective5 Stuff
                // Single-test upload for the fifth TestTypeID 6 test, named on cbObjective5.
                if (cbObjective5.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective5.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[4] is the fifth TestID added by Load, matching case 4 of its switch.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[4]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Last student of the fifth test.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective5.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective6 Stuff
                // Single-test upload for the sixth test Load found, named on cbObjective6.
                if (cbObjective6.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective6.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[5] pairs with cbObjective6 through case 5 in Load.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[5]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Final group of the sixth test.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective6.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective7 Stuff
                // Single-test upload for the seventh TestTypeID 6 test, named on cbObjective7.
                if (cbObjective7.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective7.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[6] belongs to cbObjective7, set in case 6 of Load's switch.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[6]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Last student of the seventh test.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective7.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective8 Stuff
                // Single-test upload for the eighth test Load found, named on cbObjective8.
                if (cbObjective8.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective8.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[7] goes with cbObjective8, case 7 in Load.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[7]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Final group of the eighth test.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective8.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective9 Stuff
                // Single-test upload for the ninth TestTypeID 6 test, named on cbObjective9.
                if (cbObjective9.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective9.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[8] pairs with cbObjective9 through case 8 in Load.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[8]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Last student of the ninth test.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective9.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
                #region Objective10 Stuff
                // Single-test upload for the tenth test, the last one that gets a box. Tests Load
                // found beyond the tenth have IDs in lstTest but no section here.
                if (cbObjective10.Checked)
                {
                    tbCompletedList.Text = "Sending " + cbObjective10.Text + " data to Cloud." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();

                    String strAnswers = "";
                    int intPreviousStudentID = 0, intPreviousTestID = 0;
                    string strName = "", strTest = "", strLastName = "", strStudentNumber = "";

                    List<tblAnswer> lstAnswers = new List<tblAnswer>();

                    // lstTest[9] belongs to cbObjective10, set in case 9 of Load's switch.
                    lstAnswers = businessLayer.GetAllAnswersByContest(clsVariables.intContestID).Where(x => x.TestID.Equals(lstTest[9]))
                                                                .OrderBy(x => x.StudentID).ThenBy(x => x.QuestionNumber).ToList();

                    foreach (tblAnswer answer in lstAnswers)
                    {
                        if (intPreviousStudentID == 0)
                        {
                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            // Its answer starts the group's string, with no comma before it.
                            strAnswers = answer.Answer.ToString();
                            continue;
                        }

                        if (intPreviousStudentID != answer.StudentID || intPreviousTestID != answer.TestID)
                        {
                            tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                            tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                            int intTestID = test.TestID;
                            int intMainTestID = test.MainTestID.GetValueOrDefault();
                            int intQuestions = test.NumberOfQuestions;

                            int intStudentID = student.StudentID;
                            int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                            strName = student.FirstName;
                            strLastName = student.LastName;
                            strStudentNumber = student.StudentNumber;

                            strTest = test.Name;

                            test = null;
                            student = null;

                            String strMessage;
                            using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                            {
                                strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                            }

                            tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                            this.Refresh();

                            intPreviousStudentID = answer.StudentID;
                            intPreviousTestID = answer.TestID;
                            strAnswers = answer.Answer.ToString();
                        }
                        else
                        {
                            strAnswers = strAnswers + "," + answer.Answer;
                        }
                    }

                    // Free up memory
                    lstAnswers.Clear();
                    lstAnswers.TrimExcess();
                    lstAnswers = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    // Final group of the tenth test, and the last upload this handler performs.
                    if (strAnswers.Length > 0)
                    {
                        tblTest test = businessLayer.GetAllTests().Where(x => x.TestID.Equals(intPreviousTestID)).SingleOrDefault();
                        tblStudent student = businessLayer.GetAllStudents().Where(x => x.StudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                        int intTestID = test.TestID;
                        int intMainTestID = test.MainTestID.GetValueOrDefault();
                        int intQuestions = test.NumberOfQuestions;

                        int intStudentID = student.StudentID;
                        int intMainStudentID = student.MainStudentID.GetValueOrDefault();

                        strName = student.FirstName;
                        strLastName = student.LastName;
                        strStudentNumber = student.StudentNumber;

                        strTest = test.Name;

                        test = null;
                        student = null;

                        String strMessage;
                        using (srSyncData.SyncDataClient client = new srSyncData.SyncDataClient())
                        {
                            strMessage = client.sendObjectiveAnswer(intMainStudentID, intMainTestID, clsVariables.strUsername, strAnswers);
                        }

                        tbCompletedList.Text = (strMessage == "Complete" ? "Student score added (" : "There was an error uploading the student score.  " + strMessage + " (") + strName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTest + ")" + Environment.NewLine + tbCompletedList.Text;
                        this.Refresh();
                    }

                    tbCompletedList.Text = "Sending " + cbObjective10.Text + " data to Cloud Completed." + Environment.NewLine + tbCompletedList.Text;
                    this.Refresh();
                }
                #endregion
            }
        }

        /// <summary>
        /// Select All ticks every upload except cbScores and the ten per-subject boxes, which it
        /// only clears. Ticking cbObjective here raises cbSingleCheck, which clears the per-subject
        /// boxes, so after Select All only the combined objective upload is chosen.
        /// </summary>
        /// <summary>
        /// The service answers each record sent (team, coach, room, class, student, test, answer key)
        /// in one of two shapes. Splitting on '~' yields one part when the reply is plain text: it is
        /// shown as is and nothing is saved locally (null). It yields two or more parts when the reply
        /// is "id~text": part 0 is the server ID, saved as the record's Main ID, part 1 is the text
        /// shown, and any further '~' pieces are dropped. Convert.ToInt32 throws if part 0 is not an
        /// integer.
        /// </summary>
        public static int? intReplyMainID(String strReply, out String strText)
        {
            // Convert.ToChar turns the one-character string into the '~' separator. Example:
            // "412~Team added" splits into "412" and "Team added".
            String[] strMessage = strReply.Split(Convert.ToChar("~"));
            // "Error saving team" contains no '~', so the array has one element and strText is the
            // whole reply. "412~Team added~x" gives "Team added" and drops "x", and "412~" gives
            // an empty strText.
            strText = strMessage.Count() == 1 ? strReply : strMessage[1];
            if (strMessage.Count() == 1)
                return null;
            // For "412~Team added" this returns 412, which the caller stores as the record's Main
            // ID. Convert.ToInt32 also accepts surrounding spaces, so " 412 ~text" returns 412 as
            // well.
            return Convert.ToInt32(strMessage[0]);
        }

        /// <summary>
        /// Clearing Select All clears 21 boxes, including the ten per-subject ones, while ticking
        /// it sets only the 11 main boxes. cbScores is left alone either way. Each assignment that
        /// changes a box raises its CheckedChanged, and boxes without a handler change silently.
        /// </summary>
        private void selectDeselect(object sender, EventArgs e)
        {
            if (cbSelectAll.Checked)
            {
                cbAnswerKey.Checked = true;
                cbCoach.Checked = true;
                cbContest.Checked = true;
                cbRoom.Checked = true;
                cbStudent.Checked = true;
                cbTeam.Checked = true;
                cbTests.Checked = true;
                cbObjective.Checked = true;
                cbSpeech.Checked = true;
                cbEssay.Checked = true;
                cbInterview.Checked = true;
            }
            else
            {
                cbAnswerKey.Checked = false;
                cbCoach.Checked = false;
                cbContest.Checked = false;
                cbRoom.Checked = false;
                cbStudent.Checked = false;
                cbTeam.Checked = false;
                cbTests.Checked = false;
                // If cbObjective was ticked, clearing it runs cbSingleCheck, which already clears
                // the per-subject boxes, so the ten clears below change nothing. They matter when
                // cbObjective was already clear and one per-subject box was ticked, since setting
                // an unchanged value raises no event.
                cbObjective.Checked = false;
                cbSpeech.Checked = false;
                cbEssay.Checked = false;
                cbInterview.Checked = false;
                cbObjective1.Checked = false;
                cbObjective2.Checked = false;
                cbObjective3.Checked = false;
                cbObjective4.Checked = false;
                cbObjective5.Checked = false;
                cbObjective6.Checked = false;
                cbObjective7.Checked = false;
                cbObjective8.Checked = false;
                cbObjective9.Checked = false;
                cbObjective10.Checked = false;
            }
        }

        // Find Divergent Essays
        private void bnFindDivergent_Click(object sender, EventArgs e)
        {
            // Passes 0 straight to clsFunctions. This button only starts the essay divergence
            // check and writes nothing to the status box itself.
            fnc.fncFindDivergentScoresEssay(0);
        }

        /// <summary>
        /// Wired to cbObjective and cbObjective1 to 10. Example: with cbObjective ticked, the user
        /// ticks cbObjective4. The flag is set, resetChecks("cbObjective4") clears cbObjective,
        /// that clear re-enters here and returns at the guard, and cbObjective4 stays ticked.
        /// Unticking a box also comes here and clears the rest, which leaves all eleven clear.
        /// </summary>
        private void cbSingleCheck(object sender, EventArgs e)
        {
            // Set only while resetChecks runs, so events raised by its own clears stop here
            // instead of clearing boxes again.
            if (boolCheckObjectives)
                return;

            boolCheckObjectives = true;
            // The sender's Name decides which box survives. The cast relies on this handler being
            // wired only to CheckBoxes.
            resetChecks(((CheckBox)sender).Name);
            boolCheckObjectives = false;
        }

        /// <summary>
        /// Compares against the control Name strings set in the designer. If a box were renamed
        /// there without the matching string here, ticking it would clear the box itself.
        /// </summary>
        private void resetChecks(String name)
        {
            // Setting an already clear box to false raises no event, so only boxes that were
            // ticked re-enter cbSingleCheck, and the guard stops them there.
            if (name != "cbObjective")
                cbObjective.Checked = false;

            if (name != "cbObjective1")
                cbObjective1.Checked = false;

            if (name != "cbObjective2")
                cbObjective2.Checked = false;

            if (name != "cbObjective3")
                cbObjective3.Checked = false;

            if (name != "cbObjective4")
                cbObjective4.Checked = false;

            if (name != "cbObjective5")
                cbObjective5.Checked = false;

            if (name != "cbObjective6")
                cbObjective6.Checked = false;

            if (name != "cbObjective7")
                cbObjective7.Checked = false;

            if (name != "cbObjective8")
                cbObjective8.Checked = false;

            if (name != "cbObjective9")
                cbObjective9.Checked = false;

            if (name != "cbObjective10")
                cbObjective10.Checked = false;
        }
    }
}
