/*
 * Copies one contest's data from the online sync service into the local database through the
 * business layer. The user types a login, loads the contest list into the combo box with the
 * refresh button or Enter in the password box, ticks the sections to fetch and presses submit. The
 * import runs each ticked section in a fixed order, each with its own service client, matching
 * incoming rows to local rows by their online ids and adding or updating them. A local contest id
 * resolved by the first section that needs it is reused by the rest, and progress lines go to the
 * top of the log box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using BusinessLayer = clsPRIRATORScannerBLL;
using DomainModel = clsPRIRATORScannerDomainModel;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.srSyncData;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmDownloadChanges : Form
    {
        /// <summary>
        /// Every database read and write in this form goes through this object. It is created in
        /// the constructor and set to null in FormClosing, so it is usable only while the form is
        /// open. The import calls it again for each existence check and each id lookup, for example
        /// GetAllTeams several times per coach or student row, so the number of calls grows with
        /// the size of each downloaded list.
        /// </summary>
        private BusinessLayer.Interface.IBusinessLayer businessLayer;
        /// <summary>
        /// Held for the life of the form next to the business layer, and released together with it
        /// in FormClosing.
        /// </summary>
        private BusinessLayer.Classes.clsLogging cls;
        private BusinessLayer.Classes.clsFunctions fnc;

        /// <summary>
        /// Each form instance builds its own business layer, logging and function objects, so two
        /// open copies of this form share none of these fields. No service client is opened here:
        /// the import opens one per section and the refresh handler opens one per click, and each
        /// is disposed when its using block ends.
        /// </summary>
        public frmDownloadChanges()
        {
            // BuinessLayer is the concrete repository behind the interface-typed field, and the
            // handlers reach it only through IBusinessLayer members.
            businessLayer = new BusinessLayer.Repository.BuinessLayer();
            cls = new BusinessLayer.Classes.clsLogging();
            fnc = new BusinessLayer.Classes.clsFunctions();

            // The controls the handlers read exist only after this call: the username and password
            // boxes, the Select All box and the nine section boxes, the contest combo box, and the
            // log box that receives the progress lines.
            InitializeComponent();

        }


        /// <summary>
        /// Runs once when the form first loads. It does no data work and opens no service client,
        /// so the combo box holds no contest from the service until the user presses refresh or
        /// Enter in the password box.
        /// </summary>
        private void frmDownloadChanges_Load(object sender, EventArgs e)
        {
            try
            {
                // The form opens maximized. Any failure is logged with its stack trace and
                // reported, and the form stays open.
                WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                // GetCurrentMethod supplies the handler's signature as the source label of the log
                // entry. Only the stack trace is written, not the exception message or type, so
                // the log shows where the failure happened but not its text.
                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading Download Changes page.  Error = " + ex.StackTrace);
                // The user sees a fixed message with only an OK button, and the details are left
                // to the log.
                MessageBox.Show("There was an error loading the Download Changes page.  Contact support.", "Error Download Changes Changes Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on every close, whether it comes from the Close button, which calls Close, or from
        /// the window frame. It never sets Cancel, so it does not hold the form open.
        /// </summary>
        private void frmDownloadChanges_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The references are dropped on close, so nothing here keeps the business layer or
                // logger reachable after the form goes away.
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                // A failure here is logged like a load failure, with the handler's signature as
                // the source and only the stack trace as detail, and the close still goes ahead
                // because Cancel is never set.
                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error disposing the Download Changes page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the Download Changes page.  Contact support.", "Error disposing Download Changes Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs the whole download synchronously on the UI thread when submit is pressed. The typed
        /// username and password go with every service call, and the username also becomes
        /// ModifiedBy on categories and divisions created here and is passed with each saved answer
        /// string. Nothing is rolled back: records are handed to the business layer one at a time
        /// as they are built, so a run that stops part way keeps the earlier records, and running
        /// the import again updates them by their online ids.
        /// </summary>
        private void btSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The log is cleared and repainted before the long work starts. The import runs on
                // the UI thread, so the window redraws only when Refresh is called.
                tbCompletedList.Text = "";
                Refresh();
                // Local ContestID of the selected contest. Whichever section first needs it fills
                // it in, and the rest reuse it. 0 means it is not resolved yet.
                int intContestID = 0;

                // Both fields are sent with every service call below, so the import stops here
                // when either is empty.
                if (tbUserName.Text.Length == 0 || tbPassword.Text.Length == 0)
                {
                    // The check runs before any client is created, so an empty field costs no
                    // service call and leaves the log box cleared. Whitespace counts as filled,
                    // since only the length is tested.
                    MessageBox.Show("The username and password fields must be filled out.");
                    // Returning here keeps the form open with the log box empty, and nothing has
                    // been fetched or saved.
                    return;
                }
                // An empty list means the contest list was never loaded or the last refresh
                // returned nothing.
                if (cbxContest.Items.Count == 0)
                {
                    // In this form's code only the refresh handler fills the contest list, so the
                    // user must refresh after typing the login before an import can start. A list
                    // kept from an earlier refresh passes this check even if the login was changed
                    // since.
                    MessageBox.Show("Select a valid contest.");
                    return;
                }

                // The using block ends on every exit from it, including the early returns and any
                // exception below.
                using (new Global.WithoutSynchronizationContext()) // Mono hands the service's replies back through the UI thread, which these calls block
                using (new BusinessLayer.Classes.HourGlass())
                {
                    // Sections run in a fixed order: credentials, contest, teams, coaches, rooms,
                    // students, tests, answer keys, scores. Later sections look up records written
                    // by earlier ones. Coaches and students need teams, students need classes and
                    // rooms, answer keys need tests, and scores need students and tests. If a
                    // section is moved earlier, its lookups can miss records imported in the same
                    // run.
                    if (cbCredentials.Checked)
                    {
                        // Each section opens its own client, and the using block disposes it when
                        // the section ends, whether it finishes, returns or throws. No client is
                        // reused between sections, so one section's connection state never reaches
                        // the next.
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            // The empty list is replaced on the next line by whatever the service
                            // returns, so only the returned value matters, including the null case
                            // handled below.
                            IList<CredentialResults> credentialList = new List<CredentialResults>();
                            // Convert.ToInt16 limits the contest id to the Int16 range. A larger
                            // id throws OverflowException, which the outer handler catches, and
                            // that ends the import.
                            credentialList = c.returnCredentialResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // A null list shows a message but still reaches Close below. The
                            // contest and later sections then run as checked.
                            if (credentialList == null)
                            {
                                // The box blocks until dismissed. Afterwards the client is closed
                                // and the contest section, if ticked, runs as usual, so a contest
                                // can still be downloaded when no credential rows come back.
                                MessageBox.Show("No Credentials Found");
                            }
                            else
                            {
                                // Rows are handled in the order the service returns them, each
                                // with its own lookup by Username followed by one add or one
                                // update call. An empty list makes the loop do nothing and writes
                                // no log line for credentials.
                                foreach (CredentialResults cred in credentialList)
                                {

                                    // Credentials are matched by Username alone. A matching local
                                    // login is overwritten with every field from the service,
                                    // including Password and Salt as delivered.
                                    if (businessLayer.GetCredentialLogin(cred.Username) == null)
                                    {
                                        // Every field of the service row is copied, so the local
                                        // login takes the online CreatedDate, ModifiedBy and
                                        // ModifiedDate rather than values from this download. The
                                        // entity is marked Added before it is passed to
                                        // AddCredential.
                                        DomainModel.Model.tblCredential newCredential = new DomainModel.Model.tblCredential();
                                        newCredential.Active = cred.Active;
                                        newCredential.Address1 = cred.Address1;
                                        newCredential.Address2 = cred.Address2;
                                        newCredential.Admin = cred.Admin;
                                        newCredential.City = cred.City;
                                        newCredential.Country = cred.Country;
                                        newCredential.CreatedDate = cred.CreatedDate;
                                        newCredential.CredentialDescription = cred.CredentialDescription;
                                        newCredential.ModifiedBy = cred.ModifiedBy;
                                        newCredential.ModifiedDate = cred.ModifiedDate;
                                        newCredential.Name = cred.Name;
                                        newCredential.Password = cred.Password;
                                        newCredential.PostalCode = cred.PostalCode;
                                        newCredential.Providence = cred.Providence;
                                        newCredential.Salt = cred.Salt;
                                        newCredential.Username = cred.Username;
                                        newCredential.EntityState = EntityState.Added;

                                        // If AddCredential throws, the log line below is not
                                        // written and the outer handler ends the whole import.
                                        // Credentials passed to the business layer earlier in this
                                        // loop are not undone.
                                        businessLayer.AddCredential(newCredential);
                                        // Each entry goes in front of the log, so the latest
                                        // action is at the top. The whole text is rebuilt each
                                        // time, so the cost grows with the number of lines already
                                        // shown.
                                        tbCompletedList.Text = "Credential Added (" + cred.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;

                                    }
                                    else
                                    {
                                        // The login is fetched again to get the record to modify.
                                        // The record found by the check above is not kept.
                                        DomainModel.Model.tblCredential existingCredential = businessLayer.GetCredentialLogin(cred.Username);

                                        // Every field is overwritten, Username included. It
                                        // already equals the lookup key, so the row keeps its
                                        // login, while all other values, any local edits among
                                        // them, are replaced by the online ones.
                                        existingCredential.Active = cred.Active;
                                        existingCredential.Address1 = cred.Address1;
                                        existingCredential.Address2 = cred.Address2;
                                        existingCredential.Admin = cred.Admin;
                                        existingCredential.City = cred.City;
                                        existingCredential.Country = cred.Country;
                                        existingCredential.CreatedDate = cred.CreatedDate;
                                        existingCredential.CredentialDescription = cred.CredentialDescription;
                                        existingCredential.ModifiedBy = cred.ModifiedBy;
                                        existingCredential.ModifiedDate = cred.ModifiedDate;
                                        existingCredential.Name = cred.Name;
                                        existingCredential.Password = cred.Password;
                                        existingCredential.PostalCode = cred.PostalCode;
                                        existingCredential.Providence = cred.Providence;
                                        existingCredential.Salt = cred.Salt;
                                        existingCredential.Username = cred.Username;
                                        existingCredential.EntityState = EntityState.Modified;

                                        // The object passed here is the row fetched by Username
                                        // just above, now holding the online values and marked
                                        // Modified.
                                        businessLayer.UpdateCredential(existingCredential);
                                        tbCompletedList.Text = "Credential Updated (" + cred.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;

                                    }
                                }
                            }
                            // Close runs for both the null and the non-null result. When an
                            // exception skips it, the using block still disposes the client as the
                            // exception leaves.
                            c.Close();
                        }
                    }
                    // Besides saving the contest record, this section resolves the local contest
                    // id that the later sections reuse and imports the contest's class list. It is
                    // the only section that can stop with the message saying the contest did not
                    // download correctly.
                    if (cbContest.Checked)
                    {
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            // The service returns one contest object for the selected online id
                            // rather than a list, so there is no loop here. A null result is the
                            // only case the code treats as not found.
                            ContestResults contest = c.returnContestResult(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // A null contest skips the save, the id lookup and the class import.
                            // Later ticked sections still run and each resolves the id on its own,
                            // which succeeds only if a local contest with this online id already
                            // exists.
                            if (contest == null)
                            {
                                MessageBox.Show("No Valid Contest Found");
                            }
                            else
                            {

                                // A contest is matched by MainContestID, which holds the online
                                // ContestID. At most one local contest may carry it, because the
                                // update branch uses Single.
                                IList<DomainModel.Model.tblContest> tempContest = businessLayer.GetAllContests().Where(x => x.MainContestID.Equals(contest.ContestID)).ToList();
                                // A count of zero means no local contest carries this online id
                                // yet. For example, the first download of online contest 12
                                // inserts a row with MainContestID 12; the next download finds
                                // that row and takes the update branch instead.
                                if (tempContest.Count == 0)
                                {
                                    DomainModel.Model.tblContest newContest = new DomainModel.Model.tblContest();

                                    // Every setting, such as the judge counts, the interview and
                                    // speech times and the various flags, is copied exactly as
                                    // sent. Nothing here checks ranges or converts values, so
                                    // whatever the service holds becomes the local setting.
                                    newContest.Active = contest.Active;
                                    newContest.AssignRooms = contest.AssignRooms;
                                    newContest.City = contest.City;
                                    newContest.CoachAsProctor = contest.CoachAsProctor;
                                    newContest.CreatedDate = contest.CreatedDate;
                                    newContest.EndDate = contest.EndDate;
                                    newContest.InterviewEndTimeDay1 = contest.InterviewEndTimeDay1;
                                    newContest.InterviewEndTimeDay2 = contest.InterviewEndTimeDay2;
                                    newContest.InterviewStartTimeDay1 = contest.InterviewStartTimeDay1;
                                    newContest.InterviewStartTimeDay2 = contest.InterviewStartTimeDay2;
                                    newContest.InterviewTimeBetweenRounds = contest.InterviewTimeBetweenRounds;
                                    newContest.InterviewTimePerStudent = contest.InterviewTimePerStudent;
                                    newContest.LockEvent = contest.LockEvent;
                                    newContest.Logo = contest.Logo;
                                    // The online ContestID is stored as MainContestID. The local
                                    // ContestID is the database's own key and is what the other
                                    // tables reference.
                                    newContest.MainContestID = contest.ContestID;
                                    newContest.ManualEnterStudentID = contest.ManualEnterStudentID;
                                    newContest.MasterID = contest.MasterID;
                                    newContest.ModifiedBy = contest.ModifiedBy;
                                    newContest.ModifiedDate = contest.ModifiedDate;
                                    newContest.Name = contest.Name;
                                    newContest.NumberOfJudgesEssay = contest.NumberOfJudgesEssay;
                                    newContest.NumberOfJudgesInterview = contest.NumberOfJudgesInterview;
                                    newContest.NumberOfJudgesSpeech = contest.NumberOfJudgesSpeech;
                                    newContest.OrganizationName = contest.OrganizationName;
                                    newContest.SpeechEndTimeDay1 = contest.SpeechEndTimeDay1;
                                    newContest.SpeechEndTimeDay2 = contest.SpeechEndTimeDay2;
                                    newContest.SpeechStartTimeDay1 = contest.SpeechStartTimeDay1;
                                    newContest.SpeechStartTimeDay2 = contest.SpeechStartTimeDay2;
                                    newContest.SpeechTimeBetweenRounds = contest.SpeechTimeBetweenRounds;
                                    newContest.SpeechTimePerStudent = contest.SpeechTimePerStudent;
                                    newContest.StartDate = contest.StartDate;
                                    newContest.State = contest.State;
                                    newContest.Theme = contest.Theme;
                                    newContest.ThreeDigitTeamNumber = contest.ThreeDigitTeamNumber;
                                    newContest.UseTestRoomForEssay = contest.UseTestRoomForEssay;
                                    newContest.FourthRead = contest.FourthRead;
                                    newContest.EntityState = EntityState.Added;

                                    // The local ContestID is not read back from newContest. It is
                                    // found a few lines below through GetAllContests by the online
                                    // id, which works the same for a contest added here and one
                                    // that already existed.
                                    businessLayer.AddContest(newContest);
                                    tbCompletedList.Text = "Contest Added (" + contest.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                }
                                else
                                {
                                    // Single throws if more than one local contest shares this
                                    // online id.
                                    DomainModel.Model.tblContest existingContest = businessLayer.GetAllContests().Where(x => x.MainContestID.Equals(contest.ContestID)).Single();

                                    // Every setting is overwritten with the online value, so any
                                    // change made to this contest locally is replaced each time a
                                    // download includes the contest section. MainContestID is
                                    // rewritten with the same value it was matched on.
                                    existingContest.Active = contest.Active;
                                    existingContest.AssignRooms = contest.AssignRooms;
                                    existingContest.City = contest.City;
                                    existingContest.CoachAsProctor = contest.CoachAsProctor;
                                    existingContest.CreatedDate = contest.CreatedDate;
                                    existingContest.EndDate = contest.EndDate;
                                    existingContest.InterviewEndTimeDay1 = contest.InterviewEndTimeDay1;
                                    existingContest.InterviewEndTimeDay2 = contest.InterviewEndTimeDay2;
                                    existingContest.InterviewStartTimeDay1 = contest.InterviewStartTimeDay1;
                                    existingContest.InterviewStartTimeDay2 = contest.InterviewStartTimeDay2;
                                    existingContest.InterviewTimeBetweenRounds = contest.InterviewTimeBetweenRounds;
                                    existingContest.InterviewTimePerStudent = contest.InterviewTimePerStudent;
                                    existingContest.LockEvent = contest.LockEvent;
                                    existingContest.Logo = contest.Logo;
                                    existingContest.MainContestID = contest.ContestID;
                                    existingContest.ManualEnterStudentID = contest.ManualEnterStudentID;
                                    existingContest.MasterID = contest.MasterID;
                                    existingContest.ModifiedBy = contest.ModifiedBy;
                                    existingContest.ModifiedDate = contest.ModifiedDate;
                                    existingContest.Name = contest.Name;
                                    existingContest.NumberOfJudgesEssay = contest.NumberOfJudgesEssay;
                                    existingContest.NumberOfJudgesInterview = contest.NumberOfJudgesInterview;
                                    existingContest.NumberOfJudgesSpeech = contest.NumberOfJudgesSpeech;
                                    existingContest.OrganizationName = contest.OrganizationName;
                                    existingContest.SpeechEndTimeDay1 = contest.SpeechEndTimeDay1;
                                    existingContest.SpeechEndTimeDay2 = contest.SpeechEndTimeDay2;
                                    existingContest.SpeechStartTimeDay1 = contest.SpeechStartTimeDay1;
                                    existingContest.SpeechStartTimeDay2 = contest.SpeechStartTimeDay2;
                                    existingContest.SpeechTimeBetweenRounds = contest.SpeechTimeBetweenRounds;
                                    existingContest.SpeechTimePerStudent = contest.SpeechTimePerStudent;
                                    existingContest.StartDate = contest.StartDate;
                                    existingContest.State = contest.State;
                                    existingContest.Theme = contest.Theme;
                                    existingContest.ThreeDigitTeamNumber = contest.ThreeDigitTeamNumber;
                                    existingContest.UseTestRoomForEssay = contest.UseTestRoomForEssay;
                                    existingContest.FourthRead = contest.FourthRead;
                                    existingContest.EntityState = EntityState.Modified;

                                    // The row found by Single is passed back with the Modified
                                    // state, carrying every online value set above.
                                    businessLayer.UpdateContest(existingContest);
                                    tbCompletedList.Text = "Contest updated (" + contest.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;

                                }
                                // Only the list used for the exists check is cleared. The saved
                                // contest is unaffected.
                                tempContest.Clear();
                                // Resolved right after the contest record is saved, so a contest
                                // added in this same run is found. SelectedValue is the online
                                // contest id and is matched against MainContestID, not against the
                                // local ContestID.
                                if (intContestID == 0)
                                {
                                    // SingleOrDefault returns null when no local contest has this
                                    // online id and throws when two do, and the outer handler then
                                    // ends the import. Both sides pass through Convert.ToInt32, so
                                    // the match is by number whatever types the stored field and
                                    // SelectedValue have.
                                    DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault(); 
                                    if (foundContest == null)
                                    {
                                        // Reaching this box means the contest just handed to the
                                        // business layer cannot be found again by its online id,
                                        // so no local contest id is available for the classes.
                                        MessageBox.Show("Contest did not download correctly.  Try again.", "Contest Not Found", MessageBoxButtons.OK);
                                        // This return ends the import before the class list and
                                        // every later section, even if other boxes are checked.
                                        return;
                                    }

                                    // This repeats the query above and returns the same row. Its
                                    // ContestID, the database's own key, is what the later
                                    // sections write into the ContestID of classes, teams, rooms
                                    // and tests, and what scopes the category and division
                                    // lookups.
                                    intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;

                                }

                                // Classes come from the same student call that the student section
                                // uses. With both boxes checked, they are imported twice, and the
                                // second pass reports updates.
                                IList<srSyncData.ClassResults> classResultsList = new List<srSyncData.ClassResults>();

                                //get tblclass
                                srSyncData.FullStudentResults fr = c.returnStudentResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));
                                // This call also returns the students, but this section uses only
                                // the classes.
                                classResultsList = fr.Classes;

                                // An empty class list shows a message and the section ends
                                // normally. The contest record was already handed to the business
                                // layer and intContestID stays set, so later sections skip their
                                // own contest lookup.
                                if (classResultsList.Count == 0)
                                {
                                    MessageBox.Show("No valid classes found for the selected contest.");
                                }
                                else
                                {
                                    // Each class is matched by MainClassID across the whole class
                                    // table, not just this contest's classes. A matching class
                                    // from another local contest therefore takes this contest's id
                                    // through the ContestID assignment below.
                                    foreach (srSyncData.ClassResults classResults in classResultsList)
                                    {
                                        // A new object is built for every row and replaced by the
                                        // stored row when one exists, so the assignments below
                                        // land on whichever object is current and the state
                                        // decides between insert and update.
                                        DomainModel.Model.tblClass newClass = new DomainModel.Model.tblClass();
                                        // Classes are matched by MainClassID. Their ContestID is
                                        // always set to the local contest id, never the online
                                        // one.
                                        if (businessLayer.GetAlltblClasss().Where(x => Convert.ToInt32(x.MainClassID).Equals(classResults.MainClassID)).Count() == 0)
                                        {
                                            newClass.EntityState = EntityState.Added;
                                        }
                                        else
                                        {
                                            // Single throws when two local classes share this
                                            // MainClassID, and the outer handler then ends the
                                            // import with the classes before it kept.
                                            newClass = businessLayer.GetAlltblClasss().Where(x => Convert.ToInt32(x.MainClassID).Equals(classResults.MainClassID)).Single();
                                            newClass.EntityState = EntityState.Modified;
                                        }
                                        newClass.Active = classResults.Active;
                                        newClass.ContestID = intContestID;
                                        // CreatedDate, ModifiedBy and ModifiedDate come from the
                                        // service, so an updated class shows the online editor and
                                        // time, not this download's user or clock.
                                        newClass.CreatedDate = classResults.CreatedDate;
                                        newClass.ModifiedBy = classResults.ModifiedBy;
                                        newClass.ModifiedDate = classResults.ModifiedDate;
                                        newClass.Name = classResults.Name;
                                        // Writing MainClassID back lets the lookup above find a
                                        // class added now on the next download, which then takes
                                        // the update branch. The student section resolves each
                                        // student's ClassID through this same value.
                                        newClass.MainClassID = classResults.MainClassID;

                                        // The same call saves new and existing classes. The
                                        // EntityState set above tells them apart and also selects
                                        // the log text below.
                                        businessLayer.UpdatetblClass(newClass);
                                        // The state is read after the save to choose the log text.
                                        // A row that existed before is reported as updated even
                                        // when none of its values changed.
                                        if (newClass.EntityState == EntityState.Added)
                                        {
                                            tbCompletedList.Text = "HSV Added (" + newClass.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            // Refresh repaints now, because the form cannot redraw
                                            // itself while this handler holds the UI thread.
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "HSV Updated (" + newClass.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                    }
                                }

                            }
                            // Reached only when the section ran to its end. After the early return
                            // above or an exception, the using block disposes the client without
                            // this Close.
                            c.Close();
                        }
                    }
                    // Teams are matched by their online id and written with the local contest id.
                    // Each team's category and division are found by name within the contest or
                    // created on the spot, so those tables grow from the team list alone.
                    if (cbTeam.Checked)
                    {
                        // When the contest section did not run, the contest must have been
                        // imported in an earlier session. Otherwise this section and every later
                        // one are skipped by the return.
                        if (intContestID == 0)
                        {
                            // This is the same contest resolution as in the contest section,
                            // repeated at the top of every later section so each can run alone.
                            // Only the first section that still finds intContestID at 0 runs it;
                            // the ones after reuse the value it set.
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading team data", "Contest Not Found", MessageBoxButtons.OK);
                                // The return leaves the rest of the import undone. Anything saved
                                // by earlier sections stays saved, and "Update Complete" is not
                                // shown.
                                return;
                            }
                            // SingleOrDefault above allows at most one local contest per online
                            // id, so this query returns the same record.
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }

                        // Teams need the local contest id, resolved above, both for ContestID and
                        // to scope category and division lookups.
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            //Teams

                            IList<TeamResults> team = c.returnTeamResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // An empty team list shows a message, and the import moves on to the
                            // coach section.
                            if (team.Count == 0)
                            {
                                // The box waits for OK. Then the client is disposed and the coach
                                // section, if ticked, starts; coaches whose teams were never
                                // imported will each be reported there.
                                MessageBox.Show("No Valid Teams Found");
                            }
                            else
                            {
                                // Teams are handled in the order the service lists them, each with
                                // its own existence check, category lookup, division lookup and
                                // save.
                                foreach (srSyncData.TeamResults t in team)
                                {
                                    // A fresh object is kept for a new team and replaced by the
                                    // stored team when its online id is already present, so the
                                    // same assignments serve both cases.
                                    DomainModel.Model.tblTeam newTeam = new DomainModel.Model.tblTeam();

                                    // Teams are matched by MainTeamID, the online team id.
                                    if (businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(t.MainTeamID)).Count() == 0)
                                    {
                                        newTeam.EntityState = EntityState.Added;
                                    }
                                    else
                                    {
                                        // Single throws if two local teams share the online id,
                                        // and the outer handler ends the import; teams handled
                                        // earlier in the loop stay as they were saved.
                                        newTeam = businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(t.MainTeamID)).Single();
                                        newTeam.EntityState = EntityState.Modified;

                                    }
                                    // Scalar fields are taken straight from the service row.
                                    // CategoryID and DivisionID are the exceptions: they are local
                                    // ids found or created by name below.
                                    newTeam.Active = t.Active;
                                    newTeam.Address1 = t.Address1;
                                    newTeam.Address2 = t.Address2;
                                    newTeam.CanBumpMedalWinner = t.CanBumpMedalWinner;
                                    newTeam.CanMedal = t.CanMedal;
                                    // Categories are looked up by name within the local contest. A
                                    // name not yet present creates a new category, so names that
                                    // differ in any way become separate categories.
                                    DomainModel.Model.tblCategory category = businessLayer.GetCategoryIDByName(t.CategoryName, intContestID);
                                    if (category == null)
                                    {
                                        //add category because it doesnt exist
                                        category = new DomainModel.Model.tblCategory();
                                        // A created category is Active and carries the local
                                        // contest id, the same id later teams in this loop pass to
                                        // GetCategoryIDByName. For example, three teams in a
                                        // category named Varsity lead to one lookup miss, one
                                        // insert and two hits, provided the save makes the new row
                                        // visible to that lookup.
                                        category.Active = true;
                                        category.ContestID = intContestID;
                                        // DateTime.Now is read separately for CreatedDate and
                                        // ModifiedDate, so the two stamps can differ slightly.
                                        // These are local times, unlike the online stamps copied
                                        // onto teams.
                                        category.CreatedDate = DateTime.Now;
                                        // The new category is stamped with the login name typed on
                                        // this form and the local time, since the service sends no
                                        // category record.
                                        category.ModifiedBy = tbUserName.Text;
                                        category.ModifiedDate = DateTime.Now;
                                        category.Name = t.CategoryName;
                                        category.EntityState = EntityState.Added;

                                        // There is no separate add call for categories: the new
                                        // entity goes to UpdatetblCategory carrying the Added
                                        // state set above.
                                        businessLayer.UpdatetblCategory(category);
                                    }

                                    // CategoryID is read after the save, so for a new category the
                                    // save must have filled in its generated key before this line.
                                    newTeam.CategoryID = category.CategoryID;

                                    // Divisions follow the same rule as categories: looked up by
                                    // name within the contest and created when absent.
                                    DomainModel.Model.tblDivision division = businessLayer.GetDivisionIDByName(t.DivisionName, intContestID);
                                    if (division == null)
                                    {
                                        //add division because it doesnt exist
                                        division = new DomainModel.Model.tblDivision();
                                        // Divisions get the same defaults as categories: Active,
                                        // the local contest id, local timestamps and the typed
                                        // username as ModifiedBy.
                                        division.Active = true;
                                        division.ContestID = intContestID;
                                        division.CreatedDate = DateTime.Now;
                                        division.ModifiedBy = tbUserName.Text;
                                        division.ModifiedDate = DateTime.Now;
                                        division.Name = t.DivisionName;
                                        division.EntityState = EntityState.Added;

                                        businessLayer.UpdatetblDivision(division);
                                    }

                                    // DivisionID is read after the save, so a new division must
                                    // have its generated key by this point.
                                    newTeam.DivisionID = division.DivisionID;
                                    newTeam.City = t.City;
                                    // ContestID is the local id, not the contest id sent by the
                                    // service.
                                    newTeam.ContestID = intContestID;
                                    newTeam.Country = t.Country;
                                    newTeam.CreatedDate = t.CreatedDate;
                                    // MainTeamID keeps the online id so the next download updates
                                    // this row, and so the coach and student sections of this run
                                    // can map their online team ids to it.
                                    newTeam.MainTeamID = t.MainTeamID;
                                    newTeam.ModifiedBy = t.ModifiedBy;
                                    newTeam.ModifiedDate = t.ModifiedDate;
                                    newTeam.Name = t.Name;
                                    newTeam.Notes = t.Notes;
                                    newTeam.PostalCode = t.PostalCode;
                                    newTeam.Providence = t.Providence;
                                    newTeam.Region = t.Region;
                                    newTeam.TeamNumber = t.TeamNumber;

                                    // One call saves new and existing teams. The category and
                                    // division it points to were already passed to the business
                                    // layer above, so their ids are set before the team is saved.
                                    businessLayer.UpdateTeam(newTeam);
                                    if (newTeam.EntityState == EntityState.Added)
                                    {
                                        tbCompletedList.Text = "Team Added (" + t.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Team Updated (" + t.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }

                                }
                            }
                        }
                    }
                    // Coaches are saved with the local id of their team, so teams must have been
                    // imported in this run or an earlier one. A coach whose team is absent is
                    // reported and skipped rather than saved without a team.
                    if (cbCoach.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading coach data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            //Coaches

                            IList<CoachResults> coaches = c.returnCoachResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // An empty coach list shows a message and the import moves on to
                            // rooms.
                            if (coaches.Count == 0)
                            {
                                MessageBox.Show("No Valid Coaches Found");
                            }
                            else
                            {
                                // A missing team is checked per coach: the coach is reported and
                                // skipped and the loop goes on, so one missing team never stops
                                // the import.
                                foreach (srSyncData.CoachResults coach in coaches)
                                {
                                    //check for team 0
                                    if (businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(coach.TeamID)).Count() == 0)
                                    {
                                        // The box waits for OK each time, so a list with many
                                        // coaches lacking teams shows one box per coach during the
                                        // import.
                                        MessageBox.Show("Missing Team for coach " + coach.Name);
                                    }
                                    else
                                    {
                                        DomainModel.Model.tblCoach newCoach = new DomainModel.Model.tblCoach();
                                        // Coaches are matched by MainCoachID.
                                        if (businessLayer.GetAllCoachs().Where(x => x.MainCoachID.Equals(coach.MainCoachID)).Count() == 0)
                                        {
                                            newCoach.EntityState = EntityState.Added;
                                        }
                                        else
                                        {
                                            // Single throws if two local coaches share this online
                                            // id, ending the import through the outer handler.
                                            newCoach = businessLayer.GetAllCoachs().Where(x => x.MainCoachID.Equals(coach.MainCoachID)).Single();
                                            newCoach.EntityState = EntityState.Modified;
                                        }

                                        // Contact, phone and description fields are copied as
                                        // sent; only TeamID is translated from the online id to a
                                        // local one below.
                                        newCoach.Active = coach.Active;
                                        newCoach.Address1 = coach.Address1;
                                        newCoach.Address2 = coach.Address2;
                                        newCoach.City = coach.City;
                                        newCoach.CoachDescription = coach.CoachDescription;
                                        newCoach.Country = coach.Country;
                                        newCoach.CreatedDate = coach.CreatedDate;
                                        newCoach.CoachNumber = coach.CoachNumber;
                                        newCoach.Email = coach.Email;
                                        newCoach.Ext = coach.Ext;
                                        newCoach.Fax = coach.Fax;
                                        newCoach.HeadCoach = coach.HeadCoach;
                                        newCoach.ModifiedBy = coach.ModifiedBy;
                                        newCoach.ModifiedDate = coach.ModifiedDate;
                                        newCoach.Name = coach.Name;
                                        newCoach.PhoneNumber = coach.PhoneNumber;
                                        newCoach.PostalCode = coach.PostalCode;
                                        newCoach.Providence = coach.Providence;
                                        // The local TeamID is stored so that the foreign key
                                        // points at the local team row, not at the online id.
                                        int intTeamID = businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(coach.TeamID)).Single().TeamID;
                                        newCoach.TeamID = intTeamID;
                                        // MainCoachID keeps the online id, so the next download
                                        // finds this row and updates it instead of adding a second
                                        // coach.
                                        newCoach.MainCoachID = coach.MainCoachID;

                                        // The coach reaches the save with a TeamID that points at
                                        // the local team row found just above, and the state
                                        // chosen at the top decides insert or update.
                                        businessLayer.UpdatetblCoach(newCoach);

                                        if (newCoach.EntityState == EntityState.Added)
                                        {
                                            tbCompletedList.Text = "Coach Added (" + newCoach.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "Coach Updated (" + newCoach.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // Rooms depend only on the contest. The student section maps each of a
                    // student's five room ids through MainRoomID, so rooms must be imported before
                    // students in this run or an earlier one, or students naming those rooms are
                    // skipped.
                    if (cbRoom.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading Room data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            IList<srSyncData.RoomResults> roomList = new List<srSyncData.RoomResults>();

                            //get tblroom
                            roomList = c.returnRoomResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // An empty room list shows a message. Students that name rooms will
                            // then be skipped unless those rooms were saved by an earlier
                            // download.
                            if (roomList.Count == 0)
                            {
                                MessageBox.Show("No valid rooms found for the selected contest.");
                            }
                            else
                            {
                                foreach (srSyncData.RoomResults rmr in roomList)
                                {
                                    // A fresh object is kept for a new room and replaced by the
                                    // stored room when its online id matches.
                                    DomainModel.Model.tblRoom newRoom = new DomainModel.Model.tblRoom();
                                    // Rooms are matched by MainRoomID. ContestID is set to the
                                    // local contest id, and TestTypeID is copied as sent.
                                    if (businessLayer.GetAllRooms().Where(x => x.MainRoomID.Equals(rmr.MainRoomID)).Count() == 0)
                                    {
                                        newRoom.EntityState = EntityState.Added;
                                    }
                                    else
                                    {
                                        // Single throws if two local rooms share this MainRoomID,
                                        // ending the import through the outer handler.
                                        newRoom = businessLayer.GetAllRooms().Where(x => x.MainRoomID.Equals(rmr.MainRoomID)).Single();
                                        newRoom.EntityState = EntityState.Modified;
                                    }

                                    newRoom.Active = rmr.Active;
                                    newRoom.AllSeatsUsed = rmr.AllSeatsUsed;
                                    newRoom.BadgeColor = rmr.BadgeColor;
                                    // Capacity, LastSeat and AllSeatsUsed are copied as sent, so a
                                    // download overwrites whatever these fields held locally for
                                    // this room.
                                    newRoom.Capacity = rmr.Capacity;
                                    newRoom.ContestID = intContestID;
                                    newRoom.CreatedDate = rmr.CreatedDate;
                                    newRoom.LastSeat = rmr.LastSeat;
                                    newRoom.ModifiedBy = rmr.ModifiedBy;
                                    newRoom.ModifiedDate = rmr.ModifiedDate;
                                    newRoom.Name = rmr.Name;
                                    newRoom.RoomNumber = rmr.RoomNumber;
                                    newRoom.TestTypeID = rmr.TestTypeID;
                                    // MainRoomID keeps the online id that the student section
                                    // compares each student's room ids with.
                                    newRoom.MainRoomID = rmr.MainRoomID;

                                    // One call saves new and existing rooms, told apart by the
                                    // EntityState set at the top of the loop.
                                    businessLayer.UpdateRoom(newRoom);
                                    if (newRoom.EntityState == EntityState.Added)
                                    {
                                        tbCompletedList.Text = "Room Added (" + newRoom.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Room Updated (" + newRoom.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }
                        }
                    }
                    // Students need local teams, classes and rooms. The class list is imported
                    // again here from the same service call that returns the students, so the
                    // class lookup for each student can succeed even when the contest section was
                    // not ticked.
                    if (cbStudent.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading Student data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            // Both lists come from one service call. Classes are saved first
                            // because each student's ClassID is resolved through them.
                            IList<srSyncData.ClassResults> classResultsList = new List<srSyncData.ClassResults>();
                            // Both lists are replaced by parts of fr, the one result of the
                            // returnStudentResults call below.
                            IList<srSyncData.StudentResults> studentResultsList = new List<srSyncData.StudentResults>();

                            //get tblclass
                            srSyncData.FullStudentResults fr = c.returnStudentResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));
                            classResultsList = fr.Classes;

                            // An empty class list only shows a message. The student loop still
                            // runs and then needs classes saved by an earlier download.
                            if (classResultsList.Count == 0)
                            {
                                MessageBox.Show("No valid classes found for the selected contest.");
                            }
                            else
                            {
                                foreach (srSyncData.ClassResults classResults in classResultsList)
                                {
                                    DomainModel.Model.tblClass newClass = new DomainModel.Model.tblClass();
                                    if (businessLayer.GetAlltblClasss().Where(x => Convert.ToInt32(x.MainClassID).Equals(classResults.MainClassID)).Count() == 0)
                                    {
                                        newClass.EntityState = EntityState.Added;
                                    }
                                    else
                                    {
                                        newClass = businessLayer.GetAlltblClasss().Where(x => Convert.ToInt32(x.MainClassID).Equals(classResults.MainClassID)).Single();
                                        newClass.EntityState = EntityState.Modified;
                                    }
                                    newClass.Active = classResults.Active;
                                    newClass.ContestID = intContestID;
                                    newClass.CreatedDate = classResults.CreatedDate;
                                    newClass.ModifiedBy = classResults.ModifiedBy;
                                    newClass.ModifiedDate = classResults.ModifiedDate;
                                    newClass.Name = classResults.Name;
                                    newClass.MainClassID = classResults.MainClassID;
                                    
                                    businessLayer.UpdatetblClass(newClass);
                                    if (newClass.EntityState == EntityState.Added)
                                    {
                                        tbCompletedList.Text = "HSV Added (" + newClass.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "HSV Updated (" + newClass.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }

                            //get tblstudent
                            studentResultsList = fr.Students;

                            // An empty student list shows a message and the section ends; the
                            // classes saved above are kept.
                            if (studentResultsList.Count == 0)
                            {
                                MessageBox.Show("No valid Students found for the selected contest.");
                            }
                            else
                            {
                                // Each student is checked for a team and then for each room it
                                // names, and is saved only if all of these resolve; a failed team
                                // or room check skips just that student and the loop continues.
                                foreach (srSyncData.StudentResults studentResults in studentResultsList)
                                {
                                    //check for team 0
                                    if (businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(studentResults.TeamID)).Count() == 0)
                                    {
                                        // The message box waits for OK, and the else branch
                                        // holding the save is not entered for this student.
                                        MessageBox.Show("Missing Team for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                    }
                                    else
                                    {
                                        DomainModel.Model.tblStudent newStudent = new DomainModel.Model.tblStudent();
                                        // Students are matched by MainStudentID.
                                        if (businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(studentResults.MainStudentID)).Count() == 0)
                                        {
                                            newStudent.EntityState = EntityState.Added;
                                        }
                                        else
                                        {
                                            // Single throws if two local students share this
                                            // online id, ending the import through the outer
                                            // handler.
                                            newStudent = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(studentResults.MainStudentID)).Single();
                                            newStudent.EntityState = EntityState.Modified;
                                        }

                                        // Scalar fields are copied as sent. ClassID, TeamID and
                                        // the five room ids are the ones translated to local ids
                                        // below.
                                        newStudent.Active = studentResults.Active;
                                        newStudent.Alternate = studentResults.Alternate;
                                        newStudent.CanMedal = studentResults.CanMedal;
                                        // The student's class is found by its online id. The class
                                        // list imported at the top of this section is what makes
                                        // it present.
                                        newStudent.ClassID = businessLayer.GetAlltblClasss().Where(x => x.MainClassID.Equals(studentResults.ClassID)).Single().ClassID;
                                        newStudent.ConductCode = studentResults.ConductCode;
                                        newStudent.CountScore = studentResults.CountScore;
                                        newStudent.CreatedDate = studentResults.CreatedDate;
                                        newStudent.FirstName = studentResults.FirstName;
                                        newStudent.GradeLevel = studentResults.GradeLevel;
                                        newStudent.Individual = studentResults.Individual;
                                        // InterviewTime and SpeechTime are copied as sent; this
                                        // form computes no schedule and does not compare them with
                                        // the contest's times.
                                        newStudent.InterviewTime = studentResults.InterviewTime;
                                        newStudent.IsActive = studentResults.IsActive;
                                        newStudent.LastName = studentResults.LastName;
                                        newStudent.ModifiedBy = studentResults.ModifiedBy;
                                        newStudent.ModifiedDate = studentResults.ModifiedDate;
                                        newStudent.Permission = studentResults.Permission;
                                        newStudent.Pronunciation = studentResults.Pronunciation;
                                        newStudent.SeatNumber = studentResults.SeatNumber;
                                        newStudent.SpeechTime = studentResults.SpeechTime;
                                        newStudent.StatusID = studentResults.StatusID;
                                        newStudent.StudentNumber = studentResults.StudentNumber;
                                        newStudent.SuperQuizRound = studentResults.SuperQuizRound;
                                        newStudent.TeamID = studentResults.TeamID;
                                        newStudent.Transcript = studentResults.Transcript;

                                        //Check Testing Room
                                        if (studentResults.TestingRoomID != null)
                                        {
                                            // A null room id assigns nothing: a new student keeps
                                            // the default value, and an existing student keeps the
                                            // room it already had. A non-null id must match a
                                            // local room's MainRoomID, or the student is skipped.
                                            if (businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.TestingRoomID).SingleOrDefault() == null)
                                            {
                                                // Each missing room shows its own box. The continue
                                                // leaves the loop body at the first missing room, so
                                                // rooms checked later for this student are not
                                                // reported in the same pass.
                                                MessageBox.Show("Missing testing room for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                                // continue skips UpdateStudent for this student, and
                                                // the loop goes on with the next one.
                                                continue;
                                            }
                                            else
                                            {
                                                // The local RoomID replaces the online id. For
                                                // example, a service row with TestingRoomID 40 and a
                                                // local room whose MainRoomID is 40 and RoomID is 3
                                                // stores TestingRoomID 3.
                                                newStudent.TestingRoomID = businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.TestingRoomID).Single().RoomID;
                                            }
                                        }
                                        //check SQ Room
                                        if (studentResults.SQRoomID != null)
                                        {
                                            // The super quiz room follows the same rule. Together
                                            // the five checks mean a student is saved only when
                                            // every non-null room id resolves to a local room.
                                            if (businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.SQRoomID).SingleOrDefault() == null)
                                            {
                                                MessageBox.Show("Missing super quiz room for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                                continue;
                                            }
                                            else
                                            {
                                                // As with the testing room, the local RoomID is
                                                // stored, not the online id.
                                                newStudent.SQRoomID = businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.SQRoomID).Single().RoomID;
                                            }
                                        }
                                        //check Speech Room
                                        if (studentResults.SpeechRoomID != null)
                                        {
                                            // The speech room follows the same rule; reaching it
                                            // means the testing and super quiz rooms, where given,
                                            // were found.
                                            if (businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.SpeechRoomID).SingleOrDefault() == null)
                                            {
                                                MessageBox.Show("Missing speech room for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                                continue;
                                            }
                                            else
                                            {
                                                newStudent.SpeechRoomID = businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.SpeechRoomID).Single().RoomID;
                                            }
                                        }

                                        //check Interview Room
                                        if (studentResults.InterviewRoomID != null)
                                        {
                                            // The interview room follows the same rule; reaching
                                            // it means each earlier non-null room id was found.
                                            if (businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.InterviewRoomID).SingleOrDefault() == null)
                                            {
                                                MessageBox.Show("Missing interview room for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                                continue;
                                            }
                                            else
                                            {
                                                newStudent.InterviewRoomID = businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.InterviewRoomID).Single().RoomID;
                                            }
                                        }

                                        //check Essay Room
                                        if (studentResults.EssayRoomID != null)
                                        {
                                            // The essay room is the last of the five checks, so
                                            // passing it means every room the student names exists
                                            // locally.
                                            if (businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.EssayRoomID).SingleOrDefault() == null)
                                            {
                                                MessageBox.Show("Missing essay room for student " + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ". Student not added");
                                                continue;
                                            }
                                            else
                                            {
                                                newStudent.EssayRoomID = businessLayer.GetAllRooms().Where(x => Convert.ToInt32(x.MainRoomID) == studentResults.EssayRoomID).Single().RoomID;
                                            }
                                        }

                                        // The local TeamID replaces the online team id written to
                                        // TeamID earlier in this block.
                                        int intTeamID = businessLayer.GetAllTeams().Where(x => x.MainTeamID.Equals(studentResults.TeamID)).Single().TeamID;
                                        newStudent.TeamID = intTeamID;
                                        // MainStudentID keeps the online id, so the next import
                                        // finds this row and the score section can map answers to
                                        // it.
                                        newStudent.MainStudentID = studentResults.MainStudentID;

                                        // UpdateStudent is reached only after the team, the class
                                        // and every named room resolved, so TeamID, ClassID and
                                        // the room ids all hold local keys when the student is
                                        // saved.
                                        businessLayer.UpdateStudent(newStudent);
                                        if (newStudent.EntityState == EntityState.Added)
                                        {
                                            tbCompletedList.Text = "Student Added (" + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "Student Updated (" + studentResults.FirstName + " " + studentResults.LastName + " - " + studentResults.StudentNumber + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                    }
                                    
                                }
                            }
                        }

                    }
                    // Tests depend only on the contest. Answer keys and all four answer kinds look
                    // tests up by MainTestID, so tests must be imported before them in this run or
                    // an earlier one.
                    if (cbTests.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading Test data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            IList<srSyncData.TestResults> testList = new List<srSyncData.TestResults>();

                            //get tbltest
                            testList = c.returnTestResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // An empty test list shows a message and the import moves on to answer
                            // keys.
                            if (testList.Count == 0)
                            {
                                MessageBox.Show("No valid test found for the selected contest.");
                            }
                            else
                            {
                                foreach (srSyncData.TestResults testResults in testList)
                                {
                                    DomainModel.Model.tblTest newTest = new DomainModel.Model.tblTest();
                                    // Tests are matched by MainTestID. ContestID is set to the
                                    // local contest id.
                                    if (businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(testResults.MainTestID)).Count() == 0)
                                    {
                                        newTest.EntityState = EntityState.Added;
                                    }
                                    else
                                    {
                                        // Single throws if two local tests share this online id,
                                        // ending the import through the outer handler.
                                        newTest = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(testResults.MainTestID)).Single();
                                        newTest.EntityState = EntityState.Modified;
                                    }
                                    newTest.Active = testResults.Active;
                                    newTest.Abbreviation = testResults.Abbreviation;
                                    // Multiplier, NumberOfQuestions, PointsPerQuestion and
                                    // TotalPoints are copied as sent. This form neither checks nor
                                    // recomputes them, so a TotalPoints that differs from
                                    // questions times points is stored as it came.
                                    newTest.Multiplier = testResults.Multiplier;
                                    newTest.NumberOfQuestions = testResults.NumberOfQuestions;
                                    newTest.PointsPerQuestion = testResults.PointsPerQuestion;
                                    newTest.ScannerID = testResults.ScannerID;
                                    newTest.TestNumber = testResults.TestNumber;
                                    newTest.TestTypeID = testResults.TestTypeID;
                                    newTest.TotalPoints = testResults.TotalPoints;
                                    newTest.ContestID = intContestID;
                                    newTest.CreatedDate = testResults.CreatedDate;
                                    newTest.ModifiedBy = testResults.ModifiedBy;
                                    newTest.ModifiedDate = testResults.ModifiedDate;
                                    newTest.Name = testResults.Name;
                                    // MainTestID is the value that answer keys and all four answer
                                    // kinds in the score section use to find this test's local
                                    // row.
                                    newTest.MainTestID = testResults.MainTestID;

                                    businessLayer.UpdateTest(newTest);

                                    if (newTest.EntityState == EntityState.Added)
                                    {
                                        tbCompletedList.Text = "Test Added (" + newTest.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Test Updated (" + newTest.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }
                        }

                    }
                    // Each answer key is stored against the local id of its test, found through
                    // the test's online id, so tests must already be local.
                    if (cbAnswerKey.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading AnswerKey data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            IList<srSyncData.AnswerKeyResults> answerKeyResultList = new List<srSyncData.AnswerKeyResults>();

                            //get tblanswerkey
                            answerKeyResultList = c.returnAnswerKeyResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            // An empty answer key list shows a message and the import moves on to
                            // scores.
                            if (answerKeyResultList.Count == 0)
                            {
                                MessageBox.Show("No valid answer keys found");
                            }
                            else
                            {
                                // Each row is one question's answer for one test and is saved on
                                // its own; answer keys are not grouped into runs the way score
                                // answers are.
                                foreach (srSyncData.AnswerKeyResults answerKey in answerKeyResultList)
                                {
                                    DomainModel.Model.tblAnswerKey newAnswerKey = new DomainModel.Model.tblAnswerKey();

                                    // Answer keys are matched by MainAnswerKeyID.
                                    if (businessLayer.GetAllAnswerKeys().Where(x => Convert.ToInt32(x.MainAnswerKeyID).Equals(answerKey.MainAnswerKeyID)).Count() == 0)
                                    {
                                        newAnswerKey.EntityState = EntityState.Added;
                                    }
                                    else
                                    {
                                        newAnswerKey = businessLayer.GetAllAnswerKeys().Where(x => x.MainAnswerKeyID.Equals(answerKey.MainAnswerKeyID)).Single();
                                        newAnswerKey.EntityState = EntityState.Modified;
                                    }

                                    // Only the key's own fields are copied; TestID is translated
                                    // from the online test id below.
                                    newAnswerKey.Active = answerKey.Active;
                                    newAnswerKey.CreatedDate = answerKey.CreatedDate;
                                    newAnswerKey.ModifiedBy = answerKey.ModifiedBy;
                                    newAnswerKey.ModifiedDate = answerKey.ModifiedDate;
                                    newAnswerKey.Answer = answerKey.Answer;
                                    newAnswerKey.QuestionNumber = answerKey.QuestionNumber;
                                    // answerKey.TestID is the online test id. The key is stored
                                    // with the local TestID, so the test must be imported before
                                    // its answer keys.
                                    newAnswerKey.TestID = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(answerKey.TestID)).SingleOrDefault().TestID;
                                    // MainAnswerKeyID keeps the online id so the next download
                                    // updates this row instead of adding another.
                                    newAnswerKey.MainAnswerKeyID = answerKey.MainAnswerKeyID;
                                    // If no local test matched above, SingleOrDefault returned
                                    // null and reading its TestID threw before this save, which
                                    // ends the import through the outer handler.
                                    businessLayer.UpdateAnswerKey(newAnswerKey);

                                    if (newAnswerKey.EntityState == EntityState.Added)
                                    {
                                        // For an added key, the test name is looked up again by
                                        // online test id. For an updated key, it comes through the
                                        // tblTest navigation property.
                                        tbCompletedList.Text = "AnswerKey Added for (Question: " + newAnswerKey.QuestionNumber + " Test: " + businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(answerKey.TestID)).SingleOrDefault().Name + ")" + System.Environment.NewLine + tbCompletedList.Text;

                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "AnswerKey Updated (Question: " + newAnswerKey.QuestionNumber + " Test: " + newAnswerKey.tblTest.Name + ")" + System.Environment.NewLine + tbCompletedList.Text;

                                        Refresh();
                                    }

                                }
                            }
                        }
                    }
                    // All score answers arrive in one call. Rows are grouped into runs, and each
                    // run is handed to a stored procedure as one comma-joined string together with
                    // the local student and test ids and the typed username. For example, ten
                    // objective rows in a row for one student and test become a single call
                    // carrying ten answers.
                    if (cbScores.Checked)
                    {
                        if (intContestID == 0)
                        {
                            DomainModel.Model.tblContest foundContest = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).SingleOrDefault();
                            if (foundContest == null)
                            {
                                MessageBox.Show("Contest Not Found.  Re-download contest before downloading Student data", "Contest Not Found", MessageBoxButtons.OK);
                                return;
                            }
                            intContestID = businessLayer.GetAllContests().Where(x => Convert.ToInt32(x.MainContestID).Equals(Convert.ToInt32(cbxContest.SelectedValue))).Single().ContestID;
                        }
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {

                            //Score Information
                            IList<srSyncData.AnswerResults> answerResults = new List<srSyncData.AnswerResults>();
                            // These start empty and are replaced by the matching lists in fr
                            // before use.
                            IList<srSyncData.AnswerEssayResults> answerEssayResults = new List<srSyncData.AnswerEssayResults>();
                            IList<srSyncData.AnswerSpeechResults> answerSpeechResults = new List<srSyncData.AnswerSpeechResults>();
                            IList<srSyncData.AnswerInterviewResults> answerInterviewResults = new List<srSyncData.AnswerInterviewResults>();

                            //get Answer Objective
                            srSyncData.FullAnswerResults fr = c.returnAnswerResults(tbUserName.Text, tbPassword.Text, Convert.ToInt16(cbxContest.SelectedValue));

                            //process objective answers
                            string strAnswers = "";
                            // Run state for grouping answer rows. The same variables are reused by
                            // all four answer kinds below, so each kind resets them before its
                            // loop.
                            int intPreviousStudentID = 0;
                            int intPreviousTestID = 0;
                            // Stays 0 for objective answers, which carry no judge; the essay,
                            // speech and interview kinds set it from each row.
                            int intJudgeCount = 0;
                            // These four strings only feed the log line for the run just saved and
                            // are overwritten before each use.
                            string strFirstName = "";
                            string strLastName = "";
                            string strStudentNumber = "";
                            string strTestName = "";
                            // fr.Answer holds the objective answers. The essay, speech and
                            // interview lists from the same call are processed after it, in that
                            // order.
                            answerResults = fr.Answer;
                            if (answerResults.Count == 0)
                            {
                                MessageBox.Show("No valid objective answers found for the selected contest.");
                            }
                            else
                            {
                                // These resets repeat the values set just above. The essay, speech
                                // and interview branches reset the same variables after the
                                // previous kind has changed them.
                                strAnswers = "";
                                intPreviousStudentID = 0;
                                intPreviousTestID = 0;
                                // Holds the local TestID of the run being saved; it is set from
                                // the found test right before each save.
                                int intTestID = 0;
                                // Answer rows are folded into one comma-joined string for each run
                                // of consecutive rows that share StudentID and TestID. Each run is
                                // saved with a single call. For rows (student 5, test 2, "A"), (5,
                                // 2, "C"), (6, 2, "B"), the string "A,C" is saved for 5/2 when the
                                // row for student 6 arrives, and "B" is saved by the block after
                                // the loop. The rows must arrive grouped by student and test. If a
                                // pair reappears after other rows, it is saved again in a separate
                                // call with only the later answers.
                                foreach (srSyncData.AnswerResults answerResult in answerResults)
                                {
                                    // A previous student id of 0 means no run has started yet, so
                                    // the first row seeds the keys. The keys then match, so the
                                    // else branch below appends that row's answer as the first
                                    // item of the run.
                                    if (intPreviousStudentID == 0)
                                    {
                                        intPreviousStudentID = answerResult.StudentID;
                                        intPreviousTestID = answerResult.TestID;
                                    }
                                    // The keys changed, so the string built so far belongs to the
                                    // previous student and test, not to the current row. It has to
                                    // be saved before the keys move on, or it would be stored
                                    // under the wrong pair.
                                    if (intPreviousStudentID != answerResult.StudentID || intPreviousTestID != answerResult.TestID)
                                    {
                                        // StudentID and TestID in the answer rows are online ids.
                                        // They are matched against MainTestID and MainStudentID to
                                        // find the local rows, whose own TestID and StudentID the
                                        // stored procedure takes. Both records must already be in
                                        // the local database, which is why tests and students are
                                        // imported by earlier sections.
                                        DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                        // SingleOrDefault gives null when the student was never
                                        // imported, which sends the run to the not-found branch.
                                        // It throws if two local students share the online id, and
                                        // the outer handler then ends the import.
                                        DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                        // If either record is missing, the run's answers are
                                        // dropped and only a not-found line is logged. For rows
                                        // (9, 2, "A"), (9, 2, "B") where student 9 was never
                                        // imported, "A,B" is discarded. The keys still advance
                                        // below, so later runs are unaffected.
                                        if (test != null && student != null)
                                        {
                                            // intTestID is overwritten for each save, so at each
                                            // call it holds the local test id of the run in hand.
                                            intTestID = test.TestID;
                                            // ID is the local StudentID that the stored procedure
                                            // takes, not the online id from the answer rows.
                                            int ID = student.StudentID;
                                            // The names are read before the save, so the log line
                                            // below can be built whether the save succeeds or
                                            // fails.
                                            strFirstName = student.FirstName;
                                            strLastName = student.LastName;
                                            strStudentNumber = student.StudentNumber;
                                            strTestName = test.Name;

                                            // Each save sits in its own try. A failing student or test
                                            // is reported and logged while the remaining runs are
                                            // still saved.
                                            try
                                            {
                                                //save previous entry
                                                businessLayer.stp_Insert_Answers_Objective(ID, intTestID, tbUserName.Text, strAnswers);
                                            }
                                            catch (Exception ex)
                                            {
                                                // The error box waits for OK, so several failing
                                                // runs show several boxes during one import.
                                                MessageBox.Show("Error loading Objective results for student #: " + student.StudentNumber, "Error loading Objective answers");
                                                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Objective answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                            }


                                            // This line is written whether or not the save above
                                            // succeeded.
                                            tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTestName + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            // The not-found line names neither the student nor the
                                            // test, since neither was found locally.
                                            tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }

                                        // The keys advance in both branches, so a missing student
                                        // or test affects only its own run. For rows (5, 2) then
                                        // (7, 2), the keys move here from 5/2 to 7/2.
                                        intPreviousStudentID = answerResult.StudentID;
                                        intPreviousTestID = answerResult.TestID;
                                        // The current row opens the new run, so the string
                                        // restarts with its answer alone instead of being appended
                                        // to the saved one.
                                        strAnswers = answerResult.Answer.ToString();

                                    }
                                    else
                                    {
                                        // The comma goes only between items, so a run with a
                                        // single answer has no separator. Three answers give
                                        // "A,B,C".
                                        if (strAnswers != "")
                                        {
                                            strAnswers = strAnswers + ",";
                                        }
                                        strAnswers = strAnswers + answerResult.Answer;
                                    }
                                }

                                // The loop saves a run only when the next run begins, so the final
                                // run is still pending here. It is saved once after the loop. An
                                // empty string here means no row carried an answer, and nothing is
                                // saved.
                                if (strAnswers.Length != 0)
                                {
                                    // The final run's keys are those of the last row, left in the
                                    // previous-key variables when the loop ended.
                                    DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                    DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                    // The same not-found rule applies to the final run: a missing
                                    // student or test drops its answers and logs one line.
                                    if (test != null && student != null)
                                    {
                                        intTestID = test.TestID;
                                        // ID is the local StudentID of the final run, passed to
                                        // the stored procedure in place of the online student id.
                                        int ID = student.StudentID;
                                        strFirstName = student.FirstName;
                                        strLastName = student.LastName;
                                        strStudentNumber = student.StudentNumber;
                                        strTestName = test.Name;

                                        try
                                        {
                                            //save last entry
                                            businessLayer.stp_Insert_Answers_Objective(ID, intTestID, tbUserName.Text, strAnswers);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Error loading Objective results for student #: " + student.StudentNumber, "Error loading Objective answers");
                                            BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Objective answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                        }


                                        tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " for Test " + strTestName + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }

                            //process Essay answers
                            answerEssayResults = fr.Essay;
                            // An empty essay, speech or interview list only adds a log line,
                            // whereas empty objective answers show a message box. Neither case
                            // stops the remaining kinds.
                            if (answerEssayResults.Count == 0)
                            {
                                tbCompletedList.Text = "No valid essay answers found for the selected contest." + System.Environment.NewLine + tbCompletedList.Text;
                                Refresh();

                            }
                            else
                            {
                                // The run state must be reset here. Otherwise the first essay row
                                // would be compared with the keys of the last objective run, and
                                // the leftover string would be joined to essay answers.
                                strAnswers = "";
                                intPreviousStudentID = 0;
                                intPreviousTestID = 0;
                                intJudgeCount = 0;
                                // Essay rows are grouped like the objective answers, but
                                // JudgeNumber is part of the key. Each judge's answers for a
                                // student and test therefore form a separate run and a separate
                                // save. For rows (5, 2, judge 1, "8"), (5, 2, judge 1, "7"), (5,
                                // 2, judge 2, "9"), "8,7" is saved with judge 1 and "9" with judge
                                // 2.
                                foreach (srSyncData.AnswerEssayResults answerEssayResult in answerEssayResults)
                                {
                                    // A student key of 0 means no essay run has started. The first
                                    // essay row seeds all three keys, so it joins its own run
                                    // rather than closing an empty one.
                                    if (intPreviousStudentID == 0)
                                    {
                                        // For a first row (5, 2, judge 1), the keys become 5, 2
                                        // and 1 here, and the append branch then makes that row's
                                        // answer the run's first item.
                                        intPreviousStudentID = answerEssayResult.StudentID;
                                        intPreviousTestID = answerEssayResult.TestID;
                                        // intJudgeCount holds the judge number of the current run,
                                        // not a count. It is the value passed to the save and
                                        // shown in the log.
                                        intJudgeCount = answerEssayResult.JudgeNumber;
                                    }
                                    // A change in student, test or judge closes the run, so rows
                                    // for one judge must be adjacent to be saved together.
                                    if (intPreviousStudentID != answerEssayResult.StudentID || intPreviousTestID != answerEssayResult.TestID || intJudgeCount != answerEssayResult.JudgeNumber)
                                    {
                                        // intJudgeCount still holds the judge of the run being
                                        // closed, so the save below gets that judge; the keys move
                                        // to the current row only after the save.
                                        DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                        DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                        if (test != null && student != null)
                                        {
                                            // A new local holds the test id for each essay save;
                                            // the objective branch's intTestID belongs to that
                                            // branch's block and is not visible here.
                                            var intTestID = test.TestID;
                                            int ID = student.StudentID;
                                            try
                                            {
                                                //save previous entry
                                                businessLayer.stp_Insert_Answers_Essay(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Error loading Essay results for student #: " + student.StudentNumber, "Error loading Essay answers");
                                                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Essay answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                            }

                                            // In the essay branch the names are read after the
                                            // save, while the objective branch reads them before;
                                            // in both, the log line comes after the save attempt.
                                            strFirstName = student.FirstName;
                                            strLastName = student.LastName;
                                            strStudentNumber = student.StudentNumber;
                                            strTestName = test.Name;
                                            tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }

                                        // Student, test and judge all advance to the current row,
                                        // which then starts the next run with its own answer.
                                        intPreviousStudentID = answerEssayResult.StudentID;
                                        intPreviousTestID = answerEssayResult.TestID;
                                        intJudgeCount = answerEssayResult.JudgeNumber;
                                        strAnswers = answerEssayResult.Answer.ToString();

                                    }
                                    else
                                    {
                                        if (strAnswers != "")
                                        {
                                            strAnswers = strAnswers + ",";
                                        }
                                        strAnswers = strAnswers + answerEssayResult.Answer;
                                    }
                                }

                                // The last essay run is pending after the loop and is saved here
                                // with the judge number it was built under.
                                if (strAnswers.Length != 0)
                                {
                                    // After the loop, the keys and intJudgeCount still describe
                                    // the final essay run, so it is saved under its own judge.
                                    DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                    DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                    if (test != null && student != null)
                                    {
                                        // The final essay save uses the same kind of ids as a save
                                        // inside the loop: the local TestID and StudentID found by
                                        // the online keys.
                                        var intTestID = test.TestID;
                                        int ID = student.StudentID;
                                        strFirstName = student.FirstName;
                                        strLastName = student.LastName;
                                        strStudentNumber = student.StudentNumber;
                                        strTestName = test.Name;
                                        try
                                        {
                                            //save last entry
                                            businessLayer.stp_Insert_Answers_Essay(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Error loading Essay results for student #: " + student.StudentNumber, "Error loading Essay answers");
                                            BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Essay answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                        }


                                        tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }

                            //process Speech answers
                            answerSpeechResults = fr.Speech;
                            // An empty speech list only adds a log line, and processing goes on
                            // with the interview answers.
                            if (answerSpeechResults.Count == 0)
                            {
                                tbCompletedList.Text = "No valid speech answers found for the selected contest." + System.Environment.NewLine + tbCompletedList.Text;
                                Refresh();
                            }
                            else
                            {
                                // Speech answers use the same grouping as essays, keyed by
                                // student, test and judge, and the run state is reset first for
                                // the same reason.
                                strAnswers = "";
                                // The reset drops the last essay run's keys and string, which were
                                // already saved after the essay loop.
                                intPreviousStudentID = 0;
                                intPreviousTestID = 0;
                                intJudgeCount = 0;
                                foreach (srSyncData.AnswerSpeechResults answerSpeechResult in answerSpeechResults)
                                {
                                    // The first speech row seeds student, test and judge, then
                                    // falls through to the append branch.
                                    if (intPreviousStudentID == 0)
                                    {
                                        intPreviousStudentID = answerSpeechResult.StudentID;
                                        intPreviousTestID = answerSpeechResult.TestID;
                                        intJudgeCount = answerSpeechResult.JudgeNumber;
                                    }

                                    // A change in student, test or judge closes the current speech
                                    // run.
                                    if (intPreviousStudentID != answerSpeechResult.StudentID || intPreviousTestID != answerSpeechResult.TestID || intJudgeCount != answerSpeechResult.JudgeNumber)
                                    {
                                        // The lookups use the keys of the speech run being closed,
                                        // not those of the current row.
                                        DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                        DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                        if (test != null && student != null)
                                        {
                                            var intTestID = test.TestID;
                                            int ID = student.StudentID;
                                            try
                                            {
                                                //save previous entry
                                                businessLayer.stp_Insert_Answers_Speech(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Error loading Speech results for student #: " + student.StudentNumber, "Error loading Speech answers");
                                                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Speech answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                            }

                                            strFirstName = student.FirstName;
                                            strLastName = student.LastName;
                                            strStudentNumber = student.StudentNumber;
                                            strTestName = test.Name;
                                            tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }

                                        // All three keys advance to the current row before its
                                        // answer starts the new string.
                                        intPreviousStudentID = answerSpeechResult.StudentID;
                                        intPreviousTestID = answerSpeechResult.TestID;
                                        intJudgeCount = answerSpeechResult.JudgeNumber;
                                        strAnswers = answerSpeechResult.Answer.ToString();

                                    }
                                    else
                                    {
                                        if (strAnswers != "")
                                        {
                                            strAnswers = strAnswers + ",";
                                        }
                                        strAnswers = strAnswers + answerSpeechResult.Answer;
                                    }
                                }

                                // The last speech run is saved here after the loop.
                                if (strAnswers.Length != 0)
                                {
                                    // The final speech run, still pending after the loop, is
                                    // looked up by the keys the last row left.
                                    DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                    DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                    if (test != null && student != null)
                                    {
                                        var intTestID = test.TestID;
                                        int ID = student.StudentID;
                                        strFirstName = student.FirstName;
                                        strLastName = student.LastName;
                                        strStudentNumber = student.StudentNumber;
                                        strTestName = test.Name;
                                        try
                                        {
                                            //save last entry
                                            businessLayer.stp_Insert_Answers_Speech(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Error loading Speech results for student #: " + student.StudentNumber, "Error loading Speech answers");
                                            BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Speech answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                        }

                                        tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }

                            //process Interview answers
                            answerInterviewResults = fr.Interview;
                            // An empty interview list only adds a log line; the score section then
                            // ends and its client is disposed.
                            if (answerInterviewResults.Count == 0)
                            {
                                tbCompletedList.Text = "No valid interview answers found for the selected contest." + System.Environment.NewLine + tbCompletedList.Text;
                                Refresh();
                            }
                            else
                            {
                                // Interview answers use the same grouping as essays and speeches,
                                // keyed by student, test and judge.
                                strAnswers = "";
                                // The reset clears the last speech run's keys and string before
                                // the first interview row is read.
                                intPreviousStudentID = 0;
                                intPreviousTestID = 0;
                                intJudgeCount = 0;
                                foreach (srSyncData.AnswerInterviewResults answerInterviewResult in answerInterviewResults)
                                {
                                    // The first interview row seeds student, test and judge, then
                                    // falls through to the append branch.
                                    if (intPreviousStudentID == 0)
                                    {
                                        intPreviousStudentID = answerInterviewResult.StudentID;
                                        intPreviousTestID = answerInterviewResult.TestID;
                                        intJudgeCount = answerInterviewResult.JudgeNumber;
                                    }

                                    // A change in student, test or judge closes the current
                                    // interview run.
                                    if (intPreviousStudentID != answerInterviewResult.StudentID || intPreviousTestID != answerInterviewResult.TestID || intJudgeCount != answerInterviewResult.JudgeNumber)
                                    {
                                        // The lookups use the keys of the interview run being
                                        // closed.
                                        DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                        DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                        if (test != null && student != null)
                                        {
                                            var intTestID = test.TestID;
                                            int ID = student.StudentID;
                                            try
                                            {
                                                //save previous entry
                                                businessLayer.stp_Insert_Answers_Interview(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Error loading Interview results for student #: " + student.StudentNumber, "Error loading Speech answers");
                                                BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Interview answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                            }

                                            strFirstName = student.FirstName;
                                            strLastName = student.LastName;
                                            strStudentNumber = student.StudentNumber;
                                            strTestName = test.Name;
                                            tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }
                                        else
                                        {
                                            tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                            Refresh();
                                        }

                                        // The keys advance so the current row opens the next
                                        // interview run.
                                        intPreviousStudentID = answerInterviewResult.StudentID;
                                        intPreviousTestID = answerInterviewResult.TestID;
                                        intJudgeCount = answerInterviewResult.JudgeNumber;
                                        strAnswers = answerInterviewResult.Answer.ToString();

                                    }
                                    else
                                    {
                                        if (strAnswers != "")
                                        {
                                            strAnswers = strAnswers + ",";
                                        }
                                        strAnswers = strAnswers + answerInterviewResult.Answer;
                                    }
                                }

                                // The last interview run is saved here after the loop.
                                if (strAnswers.Length != 0)
                                {
                                    // The final interview run is saved here; after it the score
                                    // section, the last in the order, is done.
                                    DomainModel.Model.tblTest test = businessLayer.GetAllTests().Where(x => x.MainTestID.Equals(intPreviousTestID)).SingleOrDefault();
                                    DomainModel.Model.tblStudent student = businessLayer.GetAllStudents().Where(x => x.MainStudentID.Equals(intPreviousStudentID)).SingleOrDefault();

                                    if (test != null && student != null)
                                    {
                                        var intTestID = test.TestID;
                                        int ID = student.StudentID;
                                        strFirstName = student.FirstName;
                                        strLastName = student.LastName;
                                        strStudentNumber = student.StudentNumber;
                                        strTestName = test.Name;
                                        try
                                        {
                                            //save last entry
                                            businessLayer.stp_Insert_Answers_Interview(ID, intTestID, intJudgeCount, tbUserName.Text, strAnswers);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Error loading Interview results for student #: " + student.StudentNumber, "Error loading Speech answers");
                                            BusinessLayer.Classes.clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error loading Interview answers" + student.StudentNumber + ".  Error = " + ex.StackTrace);
                                        }

                                        tbCompletedList.Text = "Student score added (" + strFirstName + " " + strLastName + " - " + strStudentNumber + " Test: " + strTestName + " Judge: " + intJudgeCount + ")" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                    else
                                    {
                                        tbCompletedList.Text = "Student or test not found, score not added" + System.Environment.NewLine + tbCompletedList.Text;
                                        Refresh();
                                    }
                                }
                            }
                        }
                    }
                }

                // Shown only when every checked section ran to its end. Early returns and
                // exceptions skip it.
                MessageBox.Show("Update Complete.");
            }
            catch (Exception ex)
            {
                // Any exception not caught inside a section ends the whole import at that point.
                // Records saved before it stay in the local database.
                MessageBox.Show("Error. " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Logs in to the sync service and loads the contest list into the combo box; Enter in the
        /// password box runs it too. The import later reads the login from the text boxes again, so
        /// values changed after a refresh are sent with the old list still shown.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Same empty-field check as the import; the service is not called when either
                // field is empty.
                if (tbUserName.Text.Length == 0 || tbPassword.Text.Length == 0)
                {
                    MessageBox.Show("The username and password fields must be filled out.");
                }
                else
                {
                    using (new Global.WithoutSynchronizationContext()) // Mono hands the service's replies back through the UI thread, which these calls block
                    using (new BusinessLayer.Classes.HourGlass())
                    {
                        // The client lives only for this one call and is disposed when the using
                        // block ends, on every path out of it.
                        using (SyncDataClient c = new winPRIRATORScannerDesktopApplication.srSyncData.SyncDataClient())
                        {
                            // The empty list is replaced by the service result on the next line.
                            IList<srSyncData.Contest> contestList = new List<srSyncData.Contest>();
                            // The call takes only the login; the contest currently selected plays
                            // no part in it.
                            contestList = c.returnContestList(tbUserName.Text, tbPassword.Text);
                            // A single entry whose idps is 0 is how the service reports a failed
                            // login. contestNameps then carries the message to show, and the
                            // contest list is left unchanged.
                            if (contestList.Count == 1)
                            {
                                // Count is 1 here, so Single returns that entry. A single real
                                // contest has a nonzero idps and is bound exactly like a longer
                                // list.
                                if (contestList.Single().idps == 0)
                                {
                                    // The service's own text is shown as the message under a fixed
                                    // caption, and the combo box keeps its earlier list.
                                    MessageBox.Show(contestList.Single().contestNameps, "Login Failed", MessageBoxButtons.OK);
                                    // Close runs before the early return, and the using block then
                                    // disposes the client as the return leaves it.
                                    c.Close();
                                    return;

                                }
                                else
                                {
                                    // A new BindingSource is built on each refresh, so the
                                    // previous list is replaced rather than merged with the new
                                    // one.
                                    BindingSource list = new BindingSource();

                                    // Sorted by name for display. ValueMember idps makes
                                    // SelectedValue the online contest id, which the import sends
                                    // to the service and matches against MainContestID.
                                    list.DataSource = contestList.OrderBy(x => x.contestNameps).ToList();

                                    // The combo box is bound to the sorted copy, so its items
                                    // follow contestNameps order rather than the order the service
                                    // sent.
                                    cbxContest.DataSource = list;
                                    cbxContest.DisplayMember = "contestNameps";
                                    // SelectedValue goes through Convert.ToInt16 for every service
                                    // call of the import and through Convert.ToInt32 when it is
                                    // matched against local contests.
                                    cbxContest.ValueMember = "idps";


                                }
                            }
                            else
                            {

                                // Any other count, including zero, replaces the list. With zero
                                // entries the import refuses to run until a refresh returns
                                // contests.
                                BindingSource list = new BindingSource();

                                // Same sorting and binding as the single-contest branch, so both
                                // paths show the list ordered by contestNameps.
                                list.DataSource = contestList.OrderBy(x => x.contestNameps).ToList();

                                cbxContest.DataSource = list;
                                cbxContest.DisplayMember = "contestNameps";
                                cbxContest.ValueMember = "idps";
                            }
                            // Reached by both binding paths; the login-failure path closes the
                            // client itself before returning.
                            c.Close();
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown and nothing is logged, unlike the load and close
                // handlers, which log the stack trace.
                MessageBox.Show("There was an issue logging in.  " + ex.Message);
            }
        }

        /// <summary>
        /// Close raises FormClosing, which drops the business layer references.
        /// </summary>
        private void bnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only Enter triggers anything; every other key is left alone.
        /// </summary>
        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) in the password box loads the contest list, so the user can log
            // in without the mouse.
            if (e.KeyChar == 13)
            {
                // PerformClick runs btnRefresh_Click as if the button were clicked, so the same
                // empty-field check applies. The key press is not marked handled.
                btnRefresh.PerformClick();
            }
        }

        /// <summary>
        /// Reads only cbSelectAll, so whichever control raises this handler, the nine section boxes
        /// end up matching Select All.
        /// </summary>
        private void selectDeselect(object sender, EventArgs e)
        {
            // Every box is set to match Select All. Changing a single box afterwards does not
            // update Select All.
            if (cbSelectAll.Checked == true)
            {
                // Ticking every box selects all nine sections for the next import, which still
                // runs them in its fixed order.
                cbAnswerKey.Checked = true;
                cbCoach.Checked = true;
                cbContest.Checked = true;
                cbCredentials.Checked = true;
                cbRoom.Checked = true;
                cbScores.Checked = true;
                cbStudent.Checked = true;
                cbTeam.Checked = true;
                cbTests.Checked = true;
            }
            else
            {
                // With every box cleared, a submit that passes the login and contest-list checks
                // runs no section and still shows Update Complete.
                cbAnswerKey.Checked = false;
                cbCoach.Checked = false;
                cbContest.Checked = false;
                cbCredentials.Checked = false;
                cbRoom.Checked = false;
                cbScores.Checked = false;
                cbStudent.Checked = false;
                cbTeam.Checked = false;
                cbTests.Checked = false;
            }
        }
    }
}
