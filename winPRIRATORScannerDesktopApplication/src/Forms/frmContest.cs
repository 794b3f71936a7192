/*
 * Loads one contest into editable controls, lists its locations and coordinators in two grids, and
 * writes the contest back when Save is confirmed. frmContest_Load reads the contest by the shared
 * clsVariables.intContestID and fills every control, using fallbacks for null times and intervals.
 * It then calls fnLoadLocations and fnLoadCoordinators, which throw away all grid columns and
 * rebuild them on each call. Clicks on a grid's Edit or Delete button are routed by column header
 * text to handlers that read the grid's CurrentRow. Those handlers open a modal dialog or mark the
 * record inactive, then reload the grid. bnSave_Click copies name and dates, has
 * fnc.strVerifyContest check them, copies everything else only if that passes, and then calls
 * UpdateContest once.
 */
using System;
using System.Windows.Forms;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Forms.Contest;
using winPRIRATORScannerDesktopApplication.Global;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerBLL.Interface;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Data.Entity.Validation;
using System.Reflection;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmContest : Form
    {
        /// <summary>
        /// Edits the contest selected by clsVariables.intContestID and lists its locations and
        /// coordinators. Locations and coordinators change through their own dialogs, which reload
        /// the grid. Contest fields are written only by Save.
        /// </summary>
        IBusinessLayer businessLayer;
        /// <summary>
        /// Set in the constructor and cleared on closing. Every log write in this form calls the
        /// static clsLogging.WriteLog instead of going through this instance.
        /// </summary>
        clsLogging cls;
        /// <summary>
        /// Used for strConvertNullToString, which turns grid cell values into text for the edit
        /// dialogs, and for strVerifyContest, which Save uses as its check.
        /// </summary>
        clsFunctions fnc;
        clsComboBox cbx;
        /// <summary>
        /// Filled in frmContest_Load and changed in place by Save before UpdateContest. It stays
        /// null when no contest is found and is set to null again on closing.
        /// </summary>
        tblContest contest;

        /// <summary>
        /// Stays false until the start date first changes. Until then dpStartDateHasChanged does
        /// not copy into the end date.
        /// </summary>
        bool dateChanged;

        /// <summary>
        /// The business layer and helpers are created before InitializeComponent, so they already
        /// exist when any designer-wired handler first runs.
        /// </summary>
        public frmContest()
        {
            // Each form instance gets its own business layer, and every query and update on this
            // form goes through it.
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();
            cbx = new clsComboBox();
            dateChanged = false;
            // Creates the controls and wires the designer's handlers. No control exists before
            // this call, so nothing above touches one.
            InitializeComponent();

        }

        /// <summary>
        /// Runs once, before the form is first shown. It fills the contest fields, then builds both
        /// grids, then maximizes the window. An exception anywhere stops the sequence at that
        /// point, logs the stack trace and shows a generic message. The form stays open with
        /// whatever had been filled by then.
        /// </summary>
        private void frmContest_Load(object sender, EventArgs e)

        {
            try
            {
              
                // Everything on the form keys off the globally selected contest id.
                contest = businessLayer.GetContestByID(clsVariables.intContestID);

                // Subscribed after InitializeComponent, so on every change it runs after
                // dpStartDateHasChanged, which the designer subscribed first. The change that
                // first sets dateChanged copies nothing. Only later start-date changes copy into
                // the end date.
                dpStartDate.ValueChanged += new System.EventHandler(dpStartDate_ValueChanged);


                if (contest == null)
                {
                    // With no contest the fields stay blank, but the grids below still load by the
                    // same id.
                    MessageBox.Show("No Contest found.", "No Contest Found", MessageBoxButtons.OK);
                }
                else
                {
                    // Assigning null to a TextBox's Text leaves the box empty, so a contest with
                    // null strings shows blank fields rather than throwing.
                    tbOrganizationName.Text = contest.OrganizationName;
                    tbContestName.Text = contest.Name;
                    tbTheme.Text = contest.Theme;
                    tbCity.Text = contest.City;
                    tbState.Text = contest.State;
                    // If this differs from the picker's current value, ValueChanged fires. That
                    // first change only sets dateChanged, so the end date loaded next is kept.
                    dpStartDate.Value = contest.StartDate;
                    // Set after the start date so that the stored end date is what shows.
                    dpEndDate.Value = contest.EndDate;
                    // The judge pickers allow 0 to 5. A stored count above 5 makes the Value
                    // setter throw ArgumentOutOfRangeException, and the catch below then skips
                    // every later field and both grids.
                    nmSpeechJudges.Value = contest.NumberOfJudgesSpeech;
                    nmInterviewJudges.Value = contest.NumberOfJudgesInterview;
                    // InitializeComponent disables this box, cbxCoaches, cbxManualEnterStudent and
                    // cbxUseTest, so they only show stored values. Save still copies them back,
                    // which writes the stored values unchanged.
                    cbxAssign.Checked = contest.AssignRooms;
                    cbxCoaches.Checked = contest.CoachAsProctor;
                    cbxManualEnterStudent.Checked = contest.ManualEnterStudentID;
                    cbxUseTest.Checked = contest.UseTestRoomForEssay;
                    cbxLockEvent.Checked = contest.LockEvent;
                    cbxThreeDigitTeam.Checked = contest.ThreeDigitTeamNumber;
                    cbxEssayFourthRead.Checked = contest.FourthRead;

                    // Three-digit numbering can only be switched while the contest has no teams.
                    // Once any team exists, the box is locked to its stored value.
                    if (businessLayer.GetTeamByContestID(clsVariables.intContestID).Count() == 0)
                    {
                        cbxThreeDigitTeam.Enabled = true;
                    }
                    else
                    {
                        cbxThreeDigitTeam.Enabled = false;
                    }

                    // A null interval becomes 0 minutes. These pickers allow 0 to 60, and a stored
                    // value outside that range throws just as the judge counts do.
                    nmInterviewBetweenRounds.Value = contest.InterviewTimeBetweenRounds.GetValueOrDefault();
                    // Each of the three lines below follows the same rule as the line above: null
                    // becomes 0, and the value must lie between 0 and 60.
                    nmSpeechBetweenRounds.Value = contest.SpeechTimeBetweenRounds.GetValueOrDefault();
                    nmInterviewTimePerStudent.Value = contest.InterviewTimePerStudent.GetValueOrDefault();
                    nmSpeechTimePerStudent.Value = contest.SpeechTimePerStudent.GetValueOrDefault();

                    // A missing start time falls back to 8:00 AM and a missing end time to 5:00
                    // PM. Convert.ToDateTime parses with the current culture and gives today's
                    // date with that time. The pickers show only hh:mm tt, so the date part is
                    // hidden, but it is saved back with the time.
                    if (contest.InterviewStartTimeDay1 == null)
                        dpInterviewStartTimeDay1.Value = Convert.ToDateTime("8:00 AM");
                    else
                        dpInterviewStartTimeDay1.Value = Convert.ToDateTime(contest.InterviewStartTimeDay1);

                    // Each remaining pair follows the same pattern: the stored value if present,
                    // otherwise the 8:00 AM start or 5:00 PM end fallback.
                    if (contest.InterviewEndTimeDay1 == null)
                        dpInterviewEndTimeDay1.Value = Convert.ToDateTime("5:00 PM");
                    else
                        dpInterviewEndTimeDay1.Value = Convert.ToDateTime(contest.InterviewEndTimeDay1);

                    if (contest.InterviewStartTimeDay2 == null)
                        dpInterviewStartTimeDay2.Value = Convert.ToDateTime("8:00 AM");
                    else
                        dpInterviewStartTimeDay2.Value = Convert.ToDateTime(contest.InterviewStartTimeDay2);

                    if (contest.InterviewEndTimeDay2 == null)
                        dpInterviewEndTimeDay2.Value = Convert.ToDateTime("5:00 PM");
                    else
                        dpInterviewEndTimeDay2.Value = Convert.ToDateTime(contest.InterviewEndTimeDay2);

                    if (contest.SpeechStartTimeDay1 == null)
                        dpSpeechStartTimeDay1.Value = Convert.ToDateTime("8:00 AM");
                    else
                        dpSpeechStartTimeDay1.Value = Convert.ToDateTime(contest.SpeechStartTimeDay1);

                    if (contest.SpeechEndTimeDay1 == null)
                        dpSpeechEndTimeDay1.Value = Convert.ToDateTime("5:00 PM");
                    else
                        dpSpeechEndTimeDay1.Value = Convert.ToDateTime(contest.SpeechEndTimeDay1);

                    if (contest.SpeechStartTimeDay2 == null)
                        dpSpeechStartTimeDay2.Value = Convert.ToDateTime("8:00 AM");
                    else
                        dpSpeechStartTimeDay2.Value = Convert.ToDateTime(contest.SpeechStartTimeDay2);

                    if (contest.SpeechEndTimeDay2 == null)
                        dpSpeechEndTimeDay2.Value = Convert.ToDateTime("5:00 PM");
                    else
                        dpSpeechEndTimeDay2.Value = Convert.ToDateTime(contest.SpeechEndTimeDay2);

                    // A null logo leaves pbLogo empty. Save writes a logo only when pbLogo has an
                    // image, so the stored null is kept.
                    if (contest.Logo != null)
                    {
                        byte[] pic = new byte[0];
                        pic = contest.Logo;
                        // Must stay open while pbLogo shows the image, because Image.FromStream
                        // needs its stream for the image's lifetime.
                        MemoryStream ms = new MemoryStream(pic);
                        pbLogo.Image = Image.FromStream(ms);
                    }
                }

                // Each loader has its own try/catch. A failure while building the location grid is
                // reported there, and the coordinator grid and maximizing still go ahead.
                fnLoadLocations();
                fnLoadCoordinators();

                // Reached only when nothing above threw. After a load error the window keeps its
                // designer size of 973 by 669.
                this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                // Only the stack trace goes to the log, not ex.Message, so the entry shows where
                // the failure happened but not its message text.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading contest page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the contest page.  Contact support.", "Error Loading Contest Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs whenever the form starts closing, whether from bnClose_Click or the window's close
        /// box. It never sets e.Cancel, so closing always goes on.
        /// </summary>
        private void frmContest_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any handler reached after this finds these references null.
                contest = null;
                cls = null;
                businessLayer = null;
                fnc = null;
                cbx = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the contest page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the contest page.  Contact support.", "Error disposing Contest Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// CellContentClick fires for a click on a cell's content, such as a button cell's button.
        /// Clicks on text in the other columns also arrive here, and their header text matches
        /// neither case of the switch.
        /// </summary>
        private void dgvLocation_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Column index -1 is the row header, which has no Edit or Delete button.
                if (e.ColumnIndex == -1) return;

                // Dispatch goes by header text, so it must match the "Edit" and "Delete" headers
                // set in fnLoadLocations. The handlers read CurrentRow, which the click has
                // already moved to the clicked row.
                string colHeader = dgvLocation.Columns[e.ColumnIndex].HeaderText;

                switch (colHeader)
                {
                    case "Edit":
                        bnLocationEdit_Click();
                        break;
                    case "Delete":
                        bnLocationDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error in location cell click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error in location cell click.  Contact support.", "Error in location cell click", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// This runs after dpStartDateHasChanged on each change, so the flag only affects the next
        /// change.
        /// </summary>
        private void dpStartDate_ValueChanged(object sender, System.EventArgs e)
        {
            dateChanged = true;
        }

        /// <summary>
        /// The designer wires this handler, so it runs before dpStartDate_ValueChanged. Once
        /// dateChanged is true, each new start date overwrites the end date, so the end date has to
        /// be picked after the start date.
        /// </summary>
        private void dpStartDateHasChanged(object sender, EventArgs e)
        {
            // Example: if the end date was two days after the start, moving the start by one day
            // leaves both pickers on the same date instead of keeping the two-day gap.
            if (dateChanged)
            {
                // Value includes the time of day, so the end picker takes the start's time as well
                // as its date.
                DateTime theValue = dpStartDate.Value;
                dpEndDate.Value = theValue;
            }
        }

        /// <summary>
        /// Routed the same way as dgvLocation_CellContentClick, with its own try/catch so an error
        /// here is reported as a coordinator error.
        /// </summary>
        private void dgvCoordinator_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == -1) return;

                // Same dispatch as the location grid. The header texts must match those set in
                // fnLoadCoordinators.
                string colHeader = dgvCoordinator.Columns[e.ColumnIndex].HeaderText;

                switch (colHeader)
                {
                    case "Edit":
                        bnCoordinatorEdit_Click();
                        break;
                    case "Delete":
                        bnCoordinatorDelete_Click();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error in coordinator cell click.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error in coordinator cell click.  Contact support.", "Error in coordinator cell click", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills a new frmContestEditLocation from the current location row, binds its country
        /// list, shows it modally and reloads the grid only on OK. This method writes nothing
        /// itself. Any save happens inside the dialog, and this method only refreshes afterward.
        /// </summary>
        private void bnLocationEdit_Click()
        {
            try
            {
                // Cells are looked up by the column Name set in fnLoadLocations, so renaming a
                // column there breaks these lookups. "Providence" is the column that holds the
                // state.
                DataGridViewRow row = this.dgvLocation.CurrentRow;
                frmContestEditLocation frmContestEditLocation = new frmContestEditLocation();

                // The window title and header differ from the add path. The same dialog class
                // serves both, and the add path leaves tbLocationID blank.
                frmContestEditLocation.Text = "Edit Location for Contest";
                frmContestEditLocation.lbHeader.Text = "Update current Location";

                frmContestEditLocation.tbLocationID.Text = fnc.strConvertNullToString(row.Cells["LocationID"].Value);
                frmContestEditLocation.tbName.Text = fnc.strConvertNullToString(row.Cells["Name"].Value);
                frmContestEditLocation.tbAddress1.Text = fnc.strConvertNullToString(row.Cells["Address1"].Value);
                frmContestEditLocation.tbAddress2.Text = fnc.strConvertNullToString(row.Cells["Address2"].Value);
                frmContestEditLocation.tbCity.Text = fnc.strConvertNullToString(row.Cells["City"].Value);
                frmContestEditLocation.tbState.Text = fnc.strConvertNullToString(row.Cells["Providence"].Value);
                frmContestEditLocation.tbZipCode.Text = fnc.strConvertNullToString(row.Cells["PostalCode"].Value);

                // A new BindingSource and a new country query are made each time the dialog opens,
                // so the list reflects countries at that moment and nothing is cached.
                BindingSource bsCountry = new BindingSource();

                // The list is sorted by Country and bound by that same property for both display
                // and value.
                bsCountry.DataSource = businessLayer.GetAllCountrys().OrderBy(x => x.Country).ToList(); 
                frmContestEditLocation.cbCountry.DataSource = bsCountry;
                frmContestEditLocation.cbCountry.DisplayMember = "Country";
                frmContestEditLocation.cbCountry.ValueMember = "Country";

                // Rows with no country default to US. Text is set after binding so that it selects
                // the matching list item.
                if (fnc.strConvertNullToString(row.Cells["Country"].Value) == "")
                {
                    frmContestEditLocation.cbCountry.Text = "US";
                }
                else
                {
                    frmContestEditLocation.cbCountry.Text = fnc.strConvertNullToString(row.Cells["Country"].Value);
                }


                // The grid's MM/dd/yyyy and hh:mm tt formats do not apply here. The pickers
                // receive the cell values themselves as text.
                frmContestEditLocation.dtpStartDate.Text = fnc.strConvertNullToString(row.Cells["StartDate"].Value);
                frmContestEditLocation.dtpEndDate.Text = fnc.strConvertNullToString(row.Cells["EndDate"].Value);
                // Each picker takes the cell's converted text. A blank cell gives an empty string,
                // and that assignment is what the picker receives.
                frmContestEditLocation.dtpStartTime.Text = fnc.strConvertNullToString(row.Cells["StartTime"].Value);
                frmContestEditLocation.dtpEndTime.Text = fnc.strConvertNullToString(row.Cells["EndTime"].Value);


                // Only OK reloads the grid. Any other result leaves it as it was.
                DialogResult result = frmContestEditLocation.ShowDialog();

                if (result == DialogResult.OK)
                {
                    fnLoadLocations();
                }

                // A form shown with ShowDialog is not disposed by closing it, so it is disposed
                // here.
                frmContestEditLocation.Dispose();

            }
            catch (Exception ex)
            {
                const string message = "There was an error loading the edit location screen";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Loading Location Edit Page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Asks for confirmation and, on OK only, marks the current location inactive, saves it and
        /// reloads the grid. Closing the confirmation any other way changes nothing.
        /// </summary>
        private void bnLocationDelete_Click()
        {

            try
            {

                DataGridViewRow row = this.dgvLocation.CurrentRow;

                frmConfirmDelete frmConfirmDelete = new frmConfirmDelete();
                // The Name cell is joined into the text as it is, and a null value becomes an
                // empty string in the concatenation.
                frmConfirmDelete.lbMessage.Text = "Are you sure you want to location " + row.Cells["Name"].Value + "?";
                frmConfirmDelete.Text = "Delete Location?";

                DialogResult result = frmConfirmDelete.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The unboxing cast needs the cell to hold an int. Any other type throws
                    // InvalidCastException, which the catch below reports.
                    tblLocation location = businessLayer.GetLocationByID((int)row.Cells["LocationID"].Value);

                    // Delete only deactivates. The row is kept with Active false and stamped with
                    // who changed it and when.
                    location.Active = false;
                    location.ModifiedBy = clsVariables.strUsername;
                    location.ModifiedDate = DateTime.Now;
                    location.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;


                    // The grid reloads only after UpdateLocation returns. If the update throws,
                    // the catch reports it and the grid is not rebuilt.
                    businessLayer.UpdateLocation(location);
                    
                    fnLoadLocations();

                    // Shown only after the update and the reload have both run without throwing.
                    MessageBox.Show("Your location has been deleted.");

                }

            }
            catch (Exception ex)
            {
                const string message = "There was an error removing the location";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Removing Location", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Opens the same location dialog with blank fields for a new location and reloads the grid
        /// only if the dialog returns OK.
        /// </summary>
        private void bnAddNewLocation_Click(object sender, EventArgs e)
        {
            try
            {
                frmContestEditLocation frmContestEditLocation = new frmContestEditLocation();

                frmContestEditLocation.Text = "New Location for Contest";
                frmContestEditLocation.lbHeader.Text = "Enter a New Location";
                // Only the add path changes the header alignment. The edit path keeps whatever
                // alignment the dialog itself sets.
                frmContestEditLocation.lbHeader.TextAlign = ContentAlignment.TopCenter;
                frmContestEditLocation.tbLocationID.Text = "";


                BindingSource bsCountry = new BindingSource();
               bsCountry.DataSource = businessLayer.GetAllCountrys().OrderBy(x => x.Country).ToList();
                frmContestEditLocation.cbCountry.DataSource = bsCountry;
                frmContestEditLocation.cbCountry.DisplayMember = "Country";
                frmContestEditLocation.cbCountry.ValueMember = "Country";
                // There is no row to read here, so the country always starts at US once the list
                // is bound.
                frmContestEditLocation.cbCountry.Text = "US";

                DialogResult result = frmContestEditLocation.ShowDialog();

                if (result == DialogResult.OK)
                {
                    fnLoadLocations();
                }

                frmContestEditLocation.Dispose();

            }
            catch (Exception ex)
            {
                const string message = "There was an error loading the new location screen";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Loading New Location Page", MessageBoxButtons.OK);
            }



        }

        /// <summary>
        /// Builds a frmContestEditCoordinator from the current coordinator row, in the same order
        /// as the location edit. It adds Title and JobDescription, which only coordinators have,
        /// and reloads the coordinator grid on OK.
        /// </summary>
        private void bnCoordinatorEdit_Click()
        {

            try
            {

                DataGridViewRow row = this.dgvCoordinator.CurrentRow;

                // A row with no CoordinatorID has nothing to edit, so the click is ignored.
                if (row.Cells["CoordinatorID"].Value == null)
                {
                    return;
                }

                frmContestEditCoordinator frmContestEditCoordinator = new frmContestEditCoordinator();

                frmContestEditCoordinator.Text = "Edit Coordinator for Contest";
                frmContestEditCoordinator.lbHeader.Text = "Update Current Coordinator";

                // Cells are read by the column Names given in fnLoadCoordinators. State comes from
                // the column named Providence, as in the location grid.
                frmContestEditCoordinator.tbCoordinatorID.Text = fnc.strConvertNullToString(row.Cells["CoordinatorID"].Value);
                frmContestEditCoordinator.tbTitle.Text = fnc.strConvertNullToString(row.Cells["Title"].Value);
                frmContestEditCoordinator.tbName.Text = fnc.strConvertNullToString(row.Cells["Name"].Value);
                frmContestEditCoordinator.tbAddress1.Text = fnc.strConvertNullToString(row.Cells["Address1"].Value);
                frmContestEditCoordinator.tbAddress2.Text = fnc.strConvertNullToString(row.Cells["Address2"].Value);
                frmContestEditCoordinator.tbCity.Text = fnc.strConvertNullToString(row.Cells["City"].Value);
                frmContestEditCoordinator.tbState.Text = fnc.strConvertNullToString(row.Cells["Providence"].Value);
                frmContestEditCoordinator.tbZipCode.Text = fnc.strConvertNullToString(row.Cells["PostalCode"].Value);
                frmContestEditCoordinator.tbJobDescription.Text = fnc.strConvertNullToString(row.Cells["JobDescription"].Value);

                BindingSource bsCountry = new BindingSource();
                bsCountry.DataSource = businessLayer.GetAllCountrys().OrderBy(x => x.Country).ToList();

                frmContestEditCoordinator.cbCountry.DataSource = bsCountry;
                frmContestEditCoordinator.cbCountry.DisplayMember = "Country";
                frmContestEditCoordinator.cbCountry.ValueMember = "Country";


                if (fnc.strConvertNullToString(row.Cells["Country"].Value) == "")
                {
                    frmContestEditCoordinator.cbCountry.Text = "US";
                }
                else
                {
                    frmContestEditCoordinator.cbCountry.Text = fnc.strConvertNullToString(row.Cells["Country"].Value);
                }

                // Modal, so this handler waits here until the dialog closes. The grid reload and
                // Dispose both come after.
                DialogResult result = frmContestEditCoordinator.ShowDialog();

                if (result == DialogResult.OK)
                {
                    fnLoadCoordinators();
                }

                frmContestEditCoordinator.Dispose();

            }
            catch (Exception ex)
            {
                const string message = "There was an error loading the edit coordinator screen";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Loading Coordinator Edit Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Confirms, then marks the coordinator record inactive and reloads the grid. The link row
        /// that puts the coordinator in this contest's list is not touched here.
        /// </summary>
        private void bnCoordinatorDelete_Click()
        {
            try
            {

                DataGridViewRow row = this.dgvCoordinator.CurrentRow;

                frmConfirmDelete frmConfirmDelete = new frmConfirmDelete();
                // As with locations, a null Name cell becomes an empty string in the message.
                frmConfirmDelete.lbMessage.Text = "Are you sure you want delete coordinator " + row.Cells["Name"].Value + "?";
                frmConfirmDelete.Text = "Delete Coordinator?";

                DialogResult result = frmConfirmDelete.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // As with locations, the coordinator is set inactive rather than removed. The
                    // cast needs the hidden CoordinatorID cell to hold an int.
                    tblCoordinator coordinator = businessLayer.GetCoordinatorByID((int)row.Cells["CoordinatorID"].Value);

                    coordinator.Active = false;
                    coordinator.ModifiedBy = clsVariables.strUsername;
                    coordinator.ModifiedDate = DateTime.Now;
                    coordinator.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;

                   // The reload and the success message run only if this call returns without
                   // throwing.
                   businessLayer.UpdateCoordinator(coordinator);

                    fnLoadCoordinators();

                    MessageBox.Show("Your coordinator has been deleted.");

                }

            }
            catch (Exception ex)
            {
                const string message = "There was an error removing the coordinator";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Removing Coordinator", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Opens the coordinator dialog for a new entry. Unlike the location add path, it does not
        /// clear tbCoordinatorID or change the header alignment, so both keep the dialog's own
        /// defaults.
        /// </summary>
        private void bnAddNewCoordinator_Click(object sender, EventArgs e)
        {
            try
            {
                frmContestEditCoordinator frmContestEditCoordinator = new frmContestEditCoordinator();

                frmContestEditCoordinator.Text = "New Coordinator for Contest";
                frmContestEditCoordinator.lbHeader.Text = "Enter a New Coordinator";
                BindingSource bsCountry = new BindingSource();
                bsCountry.DataSource = businessLayer.GetAllCountrys().OrderBy(x => x.Country).ToList();

                frmContestEditCoordinator.cbCountry.DataSource = bsCountry;
                frmContestEditCoordinator.cbCountry.DisplayMember = "Country";
                frmContestEditCoordinator.cbCountry.ValueMember = "Country";
                frmContestEditCoordinator.cbCountry.Text = "US";


                DialogResult result = frmContestEditCoordinator.ShowDialog();

                if (result == DialogResult.OK)
                {
                    fnLoadCoordinators();
                }

                frmContestEditCoordinator.Dispose();

            }
            catch (Exception ex)
            {
                const string message = "There was an error loading the Add Coordinator Page";
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), message + ".  Error = " + ex.StackTrace);
                MessageBox.Show(message + ".  Contact support.", "Error Adding New Coordinator Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Saves the form's contest fields after a Yes answer. Name and dates are copied first and
        /// checked, and on success every other field is copied and one UpdateContest call writes
        /// them. Validation errors from the data layer are logged per property, and any other
        /// exception is shown to the user with its stack trace.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            try
            {
                var Message = string.Empty;
                Message = "Are you sure you want to save to current changes?";

                // Only Yes saves. No and Cancel both leave the contest untouched.
                if (MessageBox.Show(Message, "Save Changes", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {

                    // Needs the contest loaded in frmContest_Load; with none, this line throws and
                    // the general catch reports it. Name and dates go onto the contest before
                    // strVerifyContest so it can check them. If the check fails they stay on the
                    // in-memory object, and the remaining fields are only copied after it passes.
                    contest.Name = tbContestName.Text.ToString();
                    // Convert.ToDateTime on a DateTime returns it unchanged, so the picker's time
                    // of day is stored in StartDate and EndDate too.
                    contest.StartDate = Convert.ToDateTime(dpStartDate.Value);
                    contest.EndDate = Convert.ToDateTime(dpEndDate.Value);

                    {
                        var verifyResult = fnc.strVerifyContest(contest);
                        // An empty result means the contest passed. Any other text is the message
                        // shown to the user.
                        if (verifyResult == "")
                        {

                            // From here on, values are copied only after verification passed, so a
                            // failed check leaves these fields of contest as they were loaded.
                            contest.OrganizationName = tbOrganizationName.Text;

                            // Convert.ToByte always fits, since the pickers cap the judge counts
                            // at 5.
                            contest.NumberOfJudgesInterview = Convert.ToByte(nmInterviewJudges.Value);
                      
                            // Checked is already bool, so these casts change nothing. The four
                            // boxes InitializeComponent disables still write their loaded values
                            // here.
                            contest.UseTestRoomForEssay = (bool)cbxUseTest.Checked;
                            contest.ManualEnterStudentID = (bool)cbxManualEnterStudent.Checked;
                            contest.CoachAsProctor = (bool)cbxCoaches.Checked;
                            contest.AssignRooms = (bool)cbxAssign.Checked;
                            contest.ThreeDigitTeamNumber = (bool)cbxThreeDigitTeam.Checked;
                            // These shared flags change here, before UpdateContest runs, and are
                            // not restored if it throws.
                            clsVariables.boolThreeDigitTeams = (bool)cbxThreeDigitTeam.Checked;
                            // Like boolThreeDigitTeams, this shared flag changes before
                            // UpdateContest runs.
                            clsVariables.boolLockEvent = (bool)cbxLockEvent.Checked;
                            contest.LockEvent = (bool)cbxLockEvent.Checked;
                            contest.ThreeDigitTeamNumber = (bool)cbxThreeDigitTeam.Checked;
                            contest.NumberOfJudgesSpeech = Convert.ToByte(nmSpeechJudges.Value);
                            // Local time from DateTime.Now, the same clock the location and
                            // coordinator deactivations use.
                            contest.ModifiedDate = DateTime.Now;
                            contest.ModifiedBy = clsVariables.strUsername;

                            contest.FourthRead = (bool)cbxEssayFourthRead.Checked;
                            contest.Theme = tbTheme.Text;
                            contest.City = tbCity.Text;
                            contest.State = tbState.Text;

                            // Each time is saved as the picker's full DateTime, date part
                            // included.
                            contest.SpeechStartTimeDay1 = dpSpeechStartTimeDay1.Value;
                            contest.SpeechEndTimeDay1 = dpSpeechEndTimeDay1.Value;

                            contest.SpeechStartTimeDay2 = dpSpeechStartTimeDay2.Value;
                            contest.SpeechEndTimeDay2 = dpSpeechEndTimeDay2.Value;

                            // NumericUpDown.Value is a decimal. With DecimalPlaces left at its
                            // default of 0 the value is whole, so a picker showing 15 stores 15.
                            contest.SpeechTimePerStudent = (int)nmSpeechTimePerStudent.Value;
                            contest.SpeechTimeBetweenRounds = (int)nmSpeechBetweenRounds.Value;


                            contest.InterviewStartTimeDay1 = dpInterviewStartTimeDay1.Value;
                            contest.InterviewEndTimeDay1 = dpInterviewEndTimeDay1.Value;

                            contest.InterviewStartTimeDay2 = dpInterviewStartTimeDay2.Value;
                            contest.InterviewEndTimeDay2 = dpInterviewEndTimeDay2.Value;

                            contest.InterviewTimePerStudent = (int)nmInterviewTimePerStudent.Value;
                            contest.InterviewTimeBetweenRounds = (int)nmInterviewBetweenRounds.Value;




                            // The picture is redrawn into a new Bitmap and re-encoded on every
                            // save, even when the logo did not change. With no image, the stored
                            // logo is left as it was.
                            if (pbLogo.Image != null)
                            {
                                Bitmap bmp = new Bitmap(pbLogo.Image);
                                contest.Logo = clsVariables.ImageToByte(bmp);
                            }

                            // EntityState is set only after every field has been copied, just
                            // before the single write this method makes.
                            contest.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;
                            businessLayer.UpdateContest(contest);
                        }
                        else
                        {
                            // The verifier's text becomes the message body. Nothing is written,
                            // and the controls keep the user's edits for another try.
                            MessageBox.Show(verifyResult,
                     "There was an issue saving the data", MessageBoxButtons.OK);
                            return;
                        }
                    }
                }

            }
            catch (DbEntityValidationException ex)
            {
                // Validation errors are logged per entity and per property. This catch must stay
                // ahead of the general one, because C# rejects a catch for a derived type placed
                // after catch (Exception).
                foreach (var entityValidationErrors in ex.EntityValidationErrors)
                {
                    // One header line per failing entity, naming its type and state, goes to both
                    // the log and Console. Console output shows only when the process has a
                    // console attached.
                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Entity of type " + entityValidationErrors.Entry.Entity.GetType().Name + " in state " + entityValidationErrors.Entry.State+ " has the following validation errors:");
                  
                    Console.WriteLine("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:", entityValidationErrors.Entry.Entity.GetType().Name, entityValidationErrors.Entry.State);
               
                    // Each property error gets its own line, so an entity with three failing
                    // properties writes one header and three detail lines.
                    foreach (var validationError in entityValidationErrors.ValidationErrors)
                    {
                        Console.WriteLine("- Property: \"{0}\", Error: \"{1}\"", validationError.PropertyName, validationError.ErrorMessage);
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "- Property: " + validationError.PropertyName + ", Error: " + validationError.ErrorMessage);
                    }

                }
                // Shown once after every error has been logged, not once per error.
                MessageBox.Show("There was an error saving the team data.  Verify the data and try again.", "Error Saving Team Data", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                // The stack trace is shown in the message box first, and the same trace is then
                // written to the log.
                MessageBox.Show("There was a critical error saving the data.  " + ex.StackTrace,
                        "There was an issue saving the data", MessageBoxButtons.OK);
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error saving the data.  Error = " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Lets the user pick an image file and shows a copy of it in pbLogo. Nothing is saved
        /// here, and the picture reaches the contest only when Save runs and re-encodes it.
        /// </summary>
        private void bnEditLogo_Click(object sender, EventArgs e)
        {

            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // The dialog starts in the root of drive C, whatever folder was used last.
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "BMP|*.bmp|GIF|*.gif|JPG|*.jpg;*.jpeg|PNG|*.png|TIFF|*.tif;*.tiff|" +
     "All Graphics Types|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
            // FilterIndex counts the filter pairs from 1: 1 BMP, 2 GIF, 3 JPG, 4 PNG, 5 TIFF, 6
            // All Graphics Types. So the dialog opens on GIF.
            openFileDialog1.FilterIndex = 2;
            // Puts the process's current directory back after the dialog closes.
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // OpenFile opens the chosen file read-only. The null check guards the using
                    // block below.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            Image img = Image.FromStream(myStream);
                            // new Bitmap(img) copies the pixels, so pbLogo no longer depends on
                            // img or the file stream. Both can then be released: img right after
                            // this line and the stream when the using block ends.
                            pbLogo.Image = new Bitmap(img);
                            img.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also reached when the file is not a readable image, because Image.FromStream
                    // throws ArgumentException for such data. pbLogo then keeps its previous
                    // picture.
                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Could not read file from disk.  Error = " + ex.StackTrace);
                    MessageBox.Show("Could not read file from disk.  Contact support.",
                            "Error Could not read file from disk", MessageBoxButtons.OK);
                }
            }

        }

        /// <summary>
        /// Close raises FormClosing, which clears the form's references. Unsaved edits are dropped
        /// without a prompt.
        /// </summary>
        private void bnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the location grid: it clears the current cell and all columns, queries the
        /// contest's locations, turns them into a DataTable and binds it. It then adds columns in
        /// display order. Load calls it, as do the location add, edit and delete handlers after a
        /// change.
        /// </summary>
        public void fnLoadLocations()
        {
            try
            {

                // Columns are cleared first so a reload does not stack a second set of columns.
                if (dgvLocation.RowCount > 0) dgvLocation.CurrentCell = dgvLocation[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvLocation.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvLocation.Columns.Clear();

                // With no locations the grid is left with no columns, so nothing shows. The query
                // runs again below to fetch the rows.
                int CountLocations = businessLayer.GetLocationByContestID(clsVariables.intContestID).Count();

                if (CountLocations == 0)
                {
                    return;
                }
                var locationList = businessLayer.GetLocationByContestID(clsVariables.intContestID);

                // The query selects each item unchanged. ToList below materializes it for the
                // conversion.
                var results = (from x in locationList
                               select x);

                clsCollectionHelper clh = new clsCollectionHelper();
                DataTable dataTable = new DataTable();

                // The DataTable's column names come from the conversion, and each DataPropertyName
                // below has to match one of them for its cells to fill.
                dataTable = clh.ConvertTo(results.ToList());

                // Only the columns added below appear. Each DataPropertyName must match a column
                // name in the DataTable built by ConvertTo.
                dgvLocation.AutoGenerateColumns = false;
                // Binding comes before the columns exist. With AutoGenerateColumns off, no columns
                // appear until the ones below are added, and they pick up data by
                // DataPropertyName.
                dgvLocation.DataSource = dataTable;

                // The Edit and Delete header texts are what the CellContentClick handler switches
                // on.
                DataGridViewButtonColumn editButtonCol = new DataGridViewButtonColumn();
                // With UseColumnTextForButtonValue, every row's button reads Edit whatever the
                // cell value, and the Text also gives the column its label.
                editButtonCol.HeaderText = "Edit";
                editButtonCol.Text = "Edit";
                editButtonCol.UseColumnTextForButtonValue = true;
                this.dgvLocation.Columns.Add(editButtonCol);

                // Every data column is ReadOnly, so the grid cannot change the bound DataTable.
                // Changes go only through the dialogs.
                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Name";
                colName.DataPropertyName = "Name";
                colName.Name = "Name";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Address1";
                colName.DataPropertyName = "Address1";
                colName.Name = "Address1";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Address2";
                colName.DataPropertyName = "Address2";
                colName.Name = "Address2";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "City";
                colName.DataPropertyName = "City";
                colName.Name = "City";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "State";
                // Shown as State but bound to and named Providence. The edit handlers read it by
                // that name.
                colName.DataPropertyName = "Providence";
                colName.Name = "Providence";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Zip Code";
                colName.DataPropertyName = "PostalCode";
                colName.Name = "PostalCode";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Country";
                colName.DataPropertyName = "Country";
                colName.Name = "Country";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Start Date";
                colName.DataPropertyName = "StartDate";
                colName.Name = "StartDate";
                // Dates show as two-digit month, two-digit day and four-digit year. The underlying
                // value keeps any time part.
                colName.DefaultCellStyle.Format = "MM/dd/yyyy";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "End Date";
                colName.DataPropertyName = "EndDate";
                colName.Name = "EndDate";
                colName.DefaultCellStyle.Format = "MM/dd/yyyy";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Start Time";
                colName.DataPropertyName = "StartTime";
                colName.Name = "StartTime";
                // Display format only: a time of 14:30 shows as 02:30 PM. Edit reads the cell
                // value, not this text.
                colName.DefaultCellStyle.Format = "hh:mm tt";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "End Time";
                colName.DataPropertyName = "EndTime";
                colName.Name = "EndTime";
                colName.DefaultCellStyle.Format = "hh:mm tt";
                colName.ReadOnly = true;
                dgvLocation.Columns.Add(colName);


                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "LocationID";
                colName.DataPropertyName = "LocationID";
                colName.Name = "LocationID";
                colName.ReadOnly = true;
                // Hidden, but edit and delete read the location id from it, so it must stay in the
                // grid.
                colName.Visible = false;
                dgvLocation.Columns.Add(colName);



                // The variable is reused for the Delete column, which comes last, after the hidden
                // LocationID column.
                editButtonCol = new DataGridViewButtonColumn();
                editButtonCol.HeaderText = "Delete";
                editButtonCol.Text = "Delete";
                editButtonCol.UseColumnTextForButtonValue = true;
                dgvLocation.Columns.Add(editButtonCol);

                // Sorting only reorders rows. Edit and delete read CurrentRow, so they follow the
                // sorted order.
                foreach (DataGridViewColumn column in dgvLocation.Columns)
                {
                    dgvLocation.Columns[column.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading location grid.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Location grid.  Contact support.", "Error Loading Contest Page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Rebuilds the coordinator grid the same way fnLoadLocations rebuilds its grid, but from
        /// the contest's coordinator cross-reference rows. Load calls it, as do the coordinator
        /// add, edit and delete handlers after a change.
        /// </summary>
        public void fnLoadCoordinators()
        {
            try
            {
                if (dgvCoordinator.RowCount > 0) dgvCoordinator.CurrentCell = dgvCoordinator[0, 0]; // Mono keeps a scrolled grid's first column once all columns are cleared
                dgvCoordinator.CurrentCell = null; // Mono's Columns.Clear throws while a button cell is current
                dgvCoordinator.Columns.Clear();

                // Coordinators come through the contest's cross-reference rows. With none, the
                // grid is left with no columns.
                int CountCoordinators = businessLayer.GetAllContest_Coordinator_XRefsByContest(clsVariables.intContestID).Count();

                if (CountCoordinators == 0)
                {
                    return;
                }

                // The same query as the count above, run again to fetch the rows.
                var results1 = businessLayer.GetAllContest_Coordinator_XRefsByContest(clsVariables.intContestID);

                // Each cross-reference row is projected to its coordinator, so the grid shows
                // coordinator fields, not the link rows.
                var results = (from x in results1
                               select x.tblCoordinator);

                clsCollectionHelper clh = new clsCollectionHelper();
                DataTable dataTable = new DataTable();

                // Converted from the coordinator objects, so column names come from coordinator
                // fields, and CoordinatorID is what the hidden column binds to.
                dataTable = clh.ConvertTo(results.ToList());

                dgvCoordinator.AutoGenerateColumns = false;
                dgvCoordinator.DataSource = dataTable;

                DataGridViewButtonColumn editButtonCol = new DataGridViewButtonColumn();
                editButtonCol.HeaderText = "Edit";
                editButtonCol.Text = "Edit";
                editButtonCol.UseColumnTextForButtonValue = true;
                this.dgvCoordinator.Columns.Add(editButtonCol);

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Title";
                colName.DataPropertyName = "Title";
                colName.Name = "Title";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Name";
                colName.DataPropertyName = "Name";
                colName.Name = "Name";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Address 1";
                colName.DataPropertyName = "Address1";
                colName.Name = "Address1";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Address 2";
                colName.DataPropertyName = "Address2";
                colName.Name = "Address2";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "City";
                colName.DataPropertyName = "City";
                colName.Name = "City";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "State";
                colName.DataPropertyName = "Providence";
                colName.Name = "Providence";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Zip Code";
                colName.DataPropertyName = "PostalCode";
                colName.Name = "PostalCode";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Country";
                colName.DataPropertyName = "Country";
                colName.Name = "Country";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "Job Description";
                colName.DataPropertyName = "JobDescription";
                colName.Name = "JobDescription";
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);

                colName = new DataGridViewTextBoxColumn();
                colName.HeaderText = "CoordinatorID";
                colName.DataPropertyName = "CoordinatorID";
                colName.Name = "CoordinatorID";
                // Hidden, but edit skips rows where it is empty and delete casts it to int.
                colName.Visible = false;
                colName.ReadOnly = true;
                dgvCoordinator.Columns.Add(colName);


                editButtonCol = new DataGridViewButtonColumn();
                editButtonCol.HeaderText = "Delete";
                editButtonCol.Text = "Delete";
                editButtonCol.UseColumnTextForButtonValue = true;
                this.dgvCoordinator.Columns.Add(editButtonCol);

                // Forces a repaint after the columns are rebuilt. The location loader does not
                // call this.
                dgvCoordinator.Refresh();

                // Same sorting as the location grid, so edit and delete here also follow the
                // sorted row order through CurrentRow.
                foreach (DataGridViewColumn column in dgvCoordinator.Columns)
                {
                    dgvCoordinator.Columns[column.Name].SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading coordinator grid.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the coordinator grid.  Contact support.", "Error Loading Contest Page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Stays null unless something assigns a container, and InitializeComponent here never
        /// does.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only when one exists. base.Dispose then disposes the
        /// form and the controls it contains.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check matters because components is never assigned in this form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out every control and wires the Save, Add Logo, Close and both add
        /// buttons. It also wires both grids' CellContentClick, dpStartDate's first ValueChanged
        /// handler, and the form's Load and FormClosing. It sets the limits that frmContest_Load
        /// relies on: judge pickers capped at 5, time pickers at 60, and four rule checkboxes
        /// disabled. Every control is anchored only to the top.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bnSave = new System.Windows.Forms.Button();
            this.cbxUseTest = new System.Windows.Forms.CheckBox();
            this.cbxManualEnterStudent = new System.Windows.Forms.CheckBox();
            this.cbxAssign = new System.Windows.Forms.CheckBox();
            this.cbxCoaches = new System.Windows.Forms.CheckBox();
            this.lbContestRules = new System.Windows.Forms.Label();
            this.lbEndDate = new System.Windows.Forms.Label();
            this.lbStartDate = new System.Windows.Forms.Label();
            this.lbContestName = new System.Windows.Forms.Label();
            this.lbInterview = new System.Windows.Forms.Label();
            this.lbSpeech = new System.Windows.Forms.Label();
            this.lbSpeechSection = new System.Windows.Forms.Label();
            this.bnEditLogo = new System.Windows.Forms.Button();
            this.lbLocation = new System.Windows.Forms.Label();
            this.dgvLocation = new System.Windows.Forms.DataGridView();
            this.lbCoordinator = new System.Windows.Forms.Label();
            this.dgvCoordinator = new System.Windows.Forms.DataGridView();
            this.bnAddNewLocation = new System.Windows.Forms.Button();
            this.bnAddNewCoordinator = new System.Windows.Forms.Button();
            this.tbContestName = new System.Windows.Forms.TextBox();
            this.dpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dpEndDate = new System.Windows.Forms.DateTimePicker();
            this.nmSpeechJudges = new Global.TypedNumericUpDown();
            this.nmInterviewJudges = new Global.TypedNumericUpDown();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnClose = new System.Windows.Forms.Button();
            this.lbInterviewSection = new System.Windows.Forms.Label();
            this.nmSpeechTimePerStudent = new Global.TypedNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nmSpeechBetweenRounds = new Global.TypedNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.dpSpeechStartTimeDay2 = new System.Windows.Forms.DateTimePicker();
            this.dpSpeechStartTimeDay1 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dpSpeechEndTimeDay2 = new System.Windows.Forms.DateTimePicker();
            this.dpSpeechEndTimeDay1 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dpInterviewEndTimeDay2 = new System.Windows.Forms.DateTimePicker();
            this.dpInterviewEndTimeDay1 = new System.Windows.Forms.DateTimePicker();
            this.dpInterviewStartTimeDay2 = new System.Windows.Forms.DateTimePicker();
            this.dpInterviewStartTimeDay1 = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nmInterviewBetweenRounds = new Global.TypedNumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.nmInterviewTimePerStudent = new Global.TypedNumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.tbTheme = new System.Windows.Forms.TextBox();
            this.lbTheme = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.tbOrganizationName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cbxLockEvent = new System.Windows.Forms.CheckBox();
            this.cbxThreeDigitTeam = new System.Windows.Forms.CheckBox();
            this.cbxEssayFourthRead = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoordinator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechJudges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewJudges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechTimePerStudent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechBetweenRounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewBetweenRounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewTimePerStudent)).BeginInit();
            this.SuspendLayout();
            // 
            // bnSave
            // 
            this.bnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnSave.Location = new System.Drawing.Point(620, 46);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(107, 25);
            this.bnSave.TabIndex = 30;
            this.bnSave.Text = "Save Contest";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // cbxUseTest
            // 
            this.cbxUseTest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxUseTest.AutoSize = true;
            this.cbxUseTest.Enabled = false;
            this.cbxUseTest.Location = new System.Drawing.Point(43, 289);
            this.cbxUseTest.Name = "cbxUseTest";
            this.cbxUseTest.Size = new System.Drawing.Size(136, 17);
            this.cbxUseTest.TabIndex = 10;
            this.cbxUseTest.Text = "Use test room for essay";
            this.cbxUseTest.UseVisualStyleBackColor = true;
            // 
            // cbxManualEnterStudent
            // 
            this.cbxManualEnterStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxManualEnterStudent.AutoSize = true;
            this.cbxManualEnterStudent.Enabled = false;
            this.cbxManualEnterStudent.Location = new System.Drawing.Point(43, 265);
            this.cbxManualEnterStudent.Name = "cbxManualEnterStudent";
            this.cbxManualEnterStudent.Size = new System.Drawing.Size(185, 17);
            this.cbxManualEnterStudent.TabIndex = 9;
            this.cbxManualEnterStudent.Text = "Allow manual entry of student ID's";
            this.cbxManualEnterStudent.UseVisualStyleBackColor = true;
            // 
            // cbxAssign
            // 
            this.cbxAssign.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxAssign.AutoSize = true;
            this.cbxAssign.Enabled = false;
            this.cbxAssign.Location = new System.Drawing.Point(43, 241);
            this.cbxAssign.Name = "cbxAssign";
            this.cbxAssign.Size = new System.Drawing.Size(152, 17);
            this.cbxAssign.TabIndex = 8;
            this.cbxAssign.Text = "Assign rooms automatically";
            this.cbxAssign.UseVisualStyleBackColor = true;
            // 
            // cbxCoaches
            // 
            this.cbxCoaches.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxCoaches.AutoSize = true;
            this.cbxCoaches.Enabled = false;
            this.cbxCoaches.Location = new System.Drawing.Point(43, 217);
            this.cbxCoaches.Name = "cbxCoaches";
            this.cbxCoaches.Size = new System.Drawing.Size(155, 17);
            this.cbxCoaches.TabIndex = 7;
            this.cbxCoaches.Text = "Coaches allowed to proctor";
            this.cbxCoaches.UseVisualStyleBackColor = true;
            this.cbxCoaches.Visible = false;
            // 
            // lbContestRules
            // 
            this.lbContestRules.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbContestRules.AutoSize = true;
            this.lbContestRules.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbContestRules.Location = new System.Drawing.Point(40, 191);
            this.lbContestRules.Name = "lbContestRules";
            this.lbContestRules.Size = new System.Drawing.Size(123, 20);
            this.lbContestRules.TabIndex = 95;
            this.lbContestRules.Text = "Contest Rules";
            // 
            // lbEndDate
            // 
            this.lbEndDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbEndDate.AutoSize = true;
            this.lbEndDate.Location = new System.Drawing.Point(41, 165);
            this.lbEndDate.Name = "lbEndDate";
            this.lbEndDate.Size = new System.Drawing.Size(55, 13);
            this.lbEndDate.TabIndex = 94;
            this.lbEndDate.Text = "End Date:";
            // 
            // lbStartDate
            // 
            this.lbStartDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbStartDate.AutoSize = true;
            this.lbStartDate.Location = new System.Drawing.Point(41, 139);
            this.lbStartDate.Name = "lbStartDate";
            this.lbStartDate.Size = new System.Drawing.Size(58, 13);
            this.lbStartDate.TabIndex = 89;
            this.lbStartDate.Text = "Start Date:";
            // 
            // lbContestName
            // 
            this.lbContestName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbContestName.AutoSize = true;
            this.lbContestName.Location = new System.Drawing.Point(41, 61);
            this.lbContestName.Name = "lbContestName";
            this.lbContestName.Size = new System.Drawing.Size(77, 13);
            this.lbContestName.TabIndex = 88;
            this.lbContestName.Text = "Contest Name:";
            // 
            // lbInterview
            // 
            this.lbInterview.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbInterview.AutoSize = true;
            this.lbInterview.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInterview.Location = new System.Drawing.Point(616, 212);
            this.lbInterview.Name = "lbInterview";
            this.lbInterview.Size = new System.Drawing.Size(145, 17);
            this.lbInterview.TabIndex = 124;
            this.lbInterview.Text = "# of Interview Judges:";
            // 
            // lbSpeech
            // 
            this.lbSpeech.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSpeech.AutoSize = true;
            this.lbSpeech.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSpeech.Location = new System.Drawing.Point(254, 212);
            this.lbSpeech.Name = "lbSpeech";
            this.lbSpeech.Size = new System.Drawing.Size(138, 17);
            this.lbSpeech.TabIndex = 123;
            this.lbSpeech.Text = "# of Speech Judges:";
            // 
            // lbSpeechSection
            // 
            this.lbSpeechSection.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbSpeechSection.AutoSize = true;
            this.lbSpeechSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSpeechSection.Location = new System.Drawing.Point(254, 191);
            this.lbSpeechSection.Name = "lbSpeechSection";
            this.lbSpeechSection.Size = new System.Drawing.Size(70, 20);
            this.lbSpeechSection.TabIndex = 122;
            this.lbSpeechSection.Text = "Speech";
            // 
            // bnEditLogo
            // 
            this.bnEditLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnEditLogo.Location = new System.Drawing.Point(894, 181);
            this.bnEditLogo.Name = "bnEditLogo";
            this.bnEditLogo.Size = new System.Drawing.Size(63, 25);
            this.bnEditLogo.TabIndex = 25;
            this.bnEditLogo.Text = "Add Logo";
            this.bnEditLogo.UseVisualStyleBackColor = true;
            this.bnEditLogo.Click += new System.EventHandler(this.bnEditLogo_Click);
            // 
            // lbLocation
            // 
            this.lbLocation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbLocation.AutoSize = true;
            this.lbLocation.Location = new System.Drawing.Point(41, 380);
            this.lbLocation.Name = "lbLocation";
            this.lbLocation.Size = new System.Drawing.Size(48, 13);
            this.lbLocation.TabIndex = 127;
            this.lbLocation.Text = "Location";
            // 
            // dgvLocation
            // 
            this.dgvLocation.AllowUserToAddRows = false;
            this.dgvLocation.AllowUserToDeleteRows = false;
            this.dgvLocation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvLocation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLocation.Location = new System.Drawing.Point(37, 397);
            this.dgvLocation.Name = "dgvLocation";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            this.dgvLocation.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLocation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLocation.Size = new System.Drawing.Size(798, 123);
            this.dgvLocation.TabIndex = 26;
            this.dgvLocation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLocation_CellContentClick);
            // 
            // lbCoordinator
            // 
            this.lbCoordinator.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbCoordinator.AutoSize = true;
            this.lbCoordinator.Location = new System.Drawing.Point(34, 523);
            this.lbCoordinator.Name = "lbCoordinator";
            this.lbCoordinator.Size = new System.Drawing.Size(148, 13);
            this.lbCoordinator.TabIndex = 129;
            this.lbCoordinator.Text = "Coordinator (Event Personnel)";
            // 
            // dgvCoordinator
            // 
            this.dgvCoordinator.AllowUserToAddRows = false;
            this.dgvCoordinator.AllowUserToDeleteRows = false;
            this.dgvCoordinator.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvCoordinator.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCoordinator.Location = new System.Drawing.Point(37, 539);
            this.dgvCoordinator.Name = "dgvCoordinator";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            this.dgvCoordinator.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCoordinator.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoordinator.Size = new System.Drawing.Size(800, 123);
            this.dgvCoordinator.TabIndex = 28;
            this.dgvCoordinator.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCoordinator_CellContentClick);
            // 
            // bnAddNewLocation
            // 
            this.bnAddNewLocation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnAddNewLocation.Location = new System.Drawing.Point(841, 392);
            this.bnAddNewLocation.Name = "bnAddNewLocation";
            this.bnAddNewLocation.Size = new System.Drawing.Size(123, 25);
            this.bnAddNewLocation.TabIndex = 27;
            this.bnAddNewLocation.Text = "Add New Location";
            this.bnAddNewLocation.UseVisualStyleBackColor = true;
            this.bnAddNewLocation.Click += new System.EventHandler(this.bnAddNewLocation_Click);
            // 
            // bnAddNewCoordinator
            // 
            this.bnAddNewCoordinator.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnAddNewCoordinator.Location = new System.Drawing.Point(843, 539);
            this.bnAddNewCoordinator.Name = "bnAddNewCoordinator";
            this.bnAddNewCoordinator.Size = new System.Drawing.Size(123, 25);
            this.bnAddNewCoordinator.TabIndex = 29;
            this.bnAddNewCoordinator.Text = "Add New Coordinator";
            this.bnAddNewCoordinator.UseVisualStyleBackColor = true;
            this.bnAddNewCoordinator.Click += new System.EventHandler(this.bnAddNewCoordinator_Click);
            // 
            // tbContestName
            // 
            this.tbContestName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbContestName.Location = new System.Drawing.Point(147, 61);
            this.tbContestName.MaxLength = 50;
            this.tbContestName.Name = "tbContestName";
            this.tbContestName.Size = new System.Drawing.Size(331, 20);
            this.tbContestName.TabIndex = 1;
            // 
            // dpStartDate
            // 
            this.dpStartDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpStartDate.Location = new System.Drawing.Point(147, 139);
            this.dpStartDate.Name = "dpStartDate";
            this.dpStartDate.Size = new System.Drawing.Size(104, 20);
            this.dpStartDate.TabIndex = 5;
            this.dpStartDate.ValueChanged += new System.EventHandler(this.dpStartDateHasChanged);
            // 
            // dpEndDate
            // 
            this.dpEndDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpEndDate.Location = new System.Drawing.Point(147, 165);
            this.dpEndDate.Name = "dpEndDate";
            this.dpEndDate.Size = new System.Drawing.Size(104, 20);
            this.dpEndDate.TabIndex = 6;
            // 
            // nmSpeechJudges
            // 
            this.nmSpeechJudges.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmSpeechJudges.Location = new System.Drawing.Point(435, 212);
            this.nmSpeechJudges.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nmSpeechJudges.Name = "nmSpeechJudges";
            this.nmSpeechJudges.Size = new System.Drawing.Size(61, 20);
            this.nmSpeechJudges.TabIndex = 11;
            // 
            // nmInterviewJudges
            // 
            this.nmInterviewJudges.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmInterviewJudges.Location = new System.Drawing.Point(798, 208);
            this.nmInterviewJudges.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nmInterviewJudges.Name = "nmInterviewJudges";
            this.nmInterviewJudges.Size = new System.Drawing.Size(61, 20);
            this.nmInterviewJudges.TabIndex = 18;
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbLogo.Location = new System.Drawing.Point(739, 46);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(221, 127);
            this.pbLogo.TabIndex = 139;
            this.pbLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(414, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 24);
            this.label1.TabIndex = 140;
            this.label1.Text = "Contest Page";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bnClose
            // 
            this.bnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bnClose.Location = new System.Drawing.Point(619, 75);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(107, 25);
            this.bnClose.TabIndex = 31;
            this.bnClose.Text = "Close";
            this.bnClose.UseVisualStyleBackColor = true;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // lbInterviewSection
            // 
            this.lbInterviewSection.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbInterviewSection.AutoSize = true;
            this.lbInterviewSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInterviewSection.Location = new System.Drawing.Point(616, 191);
            this.lbInterviewSection.Name = "lbInterviewSection";
            this.lbInterviewSection.Size = new System.Drawing.Size(81, 20);
            this.lbInterviewSection.TabIndex = 141;
            this.lbInterviewSection.Text = "Interview";
            // 
            // nmSpeechTimePerStudent
            // 
            this.nmSpeechTimePerStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmSpeechTimePerStudent.Location = new System.Drawing.Point(435, 240);
            this.nmSpeechTimePerStudent.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nmSpeechTimePerStudent.Name = "nmSpeechTimePerStudent";
            this.nmSpeechTimePerStudent.Size = new System.Drawing.Size(61, 20);
            this.nmSpeechTimePerStudent.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(254, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 17);
            this.label2.TabIndex = 143;
            this.label2.Text = "Time per student (Minutes)";
            // 
            // nmSpeechBetweenRounds
            // 
            this.nmSpeechBetweenRounds.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmSpeechBetweenRounds.Location = new System.Drawing.Point(435, 266);
            this.nmSpeechBetweenRounds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nmSpeechBetweenRounds.Name = "nmSpeechBetweenRounds";
            this.nmSpeechBetweenRounds.Size = new System.Drawing.Size(61, 20);
            this.nmSpeechBetweenRounds.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(254, 266);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 17);
            this.label3.TabIndex = 145;
            this.label3.Text = "Time between rounds";
            // 
            // dpSpeechStartTimeDay2
            // 
            this.dpSpeechStartTimeDay2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpSpeechStartTimeDay2.CustomFormat = "hh:mm tt";
            this.dpSpeechStartTimeDay2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpSpeechStartTimeDay2.Location = new System.Drawing.Point(346, 317);
            this.dpSpeechStartTimeDay2.Name = "dpSpeechStartTimeDay2";
            this.dpSpeechStartTimeDay2.ShowUpDown = true;
            this.dpSpeechStartTimeDay2.Size = new System.Drawing.Size(92, 20);
            this.dpSpeechStartTimeDay2.TabIndex = 16;
            // 
            // dpSpeechStartTimeDay1
            // 
            this.dpSpeechStartTimeDay1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpSpeechStartTimeDay1.CustomFormat = "hh:mm tt";
            this.dpSpeechStartTimeDay1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpSpeechStartTimeDay1.Location = new System.Drawing.Point(346, 291);
            this.dpSpeechStartTimeDay1.Name = "dpSpeechStartTimeDay1";
            this.dpSpeechStartTimeDay1.ShowUpDown = true;
            this.dpSpeechStartTimeDay1.Size = new System.Drawing.Size(92, 20);
            this.dpSpeechStartTimeDay1.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(254, 323);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 149;
            this.label4.Text = "Day 2: Start Time";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(254, 297);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 148;
            this.label5.Text = "Day 1: Start Time";
            // 
            // dpSpeechEndTimeDay2
            // 
            this.dpSpeechEndTimeDay2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpSpeechEndTimeDay2.CustomFormat = "hh:mm tt";
            this.dpSpeechEndTimeDay2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpSpeechEndTimeDay2.Location = new System.Drawing.Point(502, 317);
            this.dpSpeechEndTimeDay2.Name = "dpSpeechEndTimeDay2";
            this.dpSpeechEndTimeDay2.ShowUpDown = true;
            this.dpSpeechEndTimeDay2.Size = new System.Drawing.Size(92, 20);
            this.dpSpeechEndTimeDay2.TabIndex = 17;
            // 
            // dpSpeechEndTimeDay1
            // 
            this.dpSpeechEndTimeDay1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpSpeechEndTimeDay1.CustomFormat = "hh:mm tt";
            this.dpSpeechEndTimeDay1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpSpeechEndTimeDay1.Location = new System.Drawing.Point(502, 291);
            this.dpSpeechEndTimeDay1.Name = "dpSpeechEndTimeDay1";
            this.dpSpeechEndTimeDay1.ShowUpDown = true;
            this.dpSpeechEndTimeDay1.Size = new System.Drawing.Size(92, 20);
            this.dpSpeechEndTimeDay1.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(444, 319);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 153;
            this.label6.Text = "End Time";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(444, 293);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 152;
            this.label7.Text = "End Time";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(807, 319);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 165;
            this.label8.Text = "End Time";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(807, 293);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 164;
            this.label9.Text = "End Time";
            // 
            // dpInterviewEndTimeDay2
            // 
            this.dpInterviewEndTimeDay2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpInterviewEndTimeDay2.CustomFormat = "hh:mm tt";
            this.dpInterviewEndTimeDay2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpInterviewEndTimeDay2.Location = new System.Drawing.Point(865, 317);
            this.dpInterviewEndTimeDay2.Name = "dpInterviewEndTimeDay2";
            this.dpInterviewEndTimeDay2.ShowUpDown = true;
            this.dpInterviewEndTimeDay2.Size = new System.Drawing.Size(92, 20);
            this.dpInterviewEndTimeDay2.TabIndex = 24;
            // 
            // dpInterviewEndTimeDay1
            // 
            this.dpInterviewEndTimeDay1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpInterviewEndTimeDay1.CustomFormat = "hh:mm tt";
            this.dpInterviewEndTimeDay1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpInterviewEndTimeDay1.Location = new System.Drawing.Point(865, 291);
            this.dpInterviewEndTimeDay1.Name = "dpInterviewEndTimeDay1";
            this.dpInterviewEndTimeDay1.ShowUpDown = true;
            this.dpInterviewEndTimeDay1.Size = new System.Drawing.Size(92, 20);
            this.dpInterviewEndTimeDay1.TabIndex = 22;
            // 
            // dpInterviewStartTimeDay2
            // 
            this.dpInterviewStartTimeDay2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpInterviewStartTimeDay2.CustomFormat = "hh:mm tt";
            this.dpInterviewStartTimeDay2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpInterviewStartTimeDay2.Location = new System.Drawing.Point(709, 317);
            this.dpInterviewStartTimeDay2.Name = "dpInterviewStartTimeDay2";
            this.dpInterviewStartTimeDay2.ShowUpDown = true;
            this.dpInterviewStartTimeDay2.Size = new System.Drawing.Size(92, 20);
            this.dpInterviewStartTimeDay2.TabIndex = 23;
            // 
            // dpInterviewStartTimeDay1
            // 
            this.dpInterviewStartTimeDay1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dpInterviewStartTimeDay1.CustomFormat = "hh:mm tt";
            this.dpInterviewStartTimeDay1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpInterviewStartTimeDay1.Location = new System.Drawing.Point(709, 291);
            this.dpInterviewStartTimeDay1.Name = "dpInterviewStartTimeDay1";
            this.dpInterviewStartTimeDay1.ShowUpDown = true;
            this.dpInterviewStartTimeDay1.Size = new System.Drawing.Size(92, 20);
            this.dpInterviewStartTimeDay1.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(617, 323);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 161;
            this.label10.Text = "Day 2: Start Time";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(617, 297);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 160;
            this.label11.Text = "Day 1: Start Time";
            // 
            // nmInterviewBetweenRounds
            // 
            this.nmInterviewBetweenRounds.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmInterviewBetweenRounds.Location = new System.Drawing.Point(798, 262);
            this.nmInterviewBetweenRounds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nmInterviewBetweenRounds.Name = "nmInterviewBetweenRounds";
            this.nmInterviewBetweenRounds.Size = new System.Drawing.Size(61, 20);
            this.nmInterviewBetweenRounds.TabIndex = 20;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(617, 263);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(144, 17);
            this.label12.TabIndex = 157;
            this.label12.Text = "Time between rounds";
            // 
            // nmInterviewTimePerStudent
            // 
            this.nmInterviewTimePerStudent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nmInterviewTimePerStudent.Location = new System.Drawing.Point(798, 236);
            this.nmInterviewTimePerStudent.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nmInterviewTimePerStudent.Name = "nmInterviewTimePerStudent";
            this.nmInterviewTimePerStudent.Size = new System.Drawing.Size(61, 20);
            this.nmInterviewTimePerStudent.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(617, 237);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(178, 17);
            this.label13.TabIndex = 155;
            this.label13.Text = "Time per student (Minutes)";
            // 
            // tbTheme
            // 
            this.tbTheme.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbTheme.Location = new System.Drawing.Point(147, 87);
            this.tbTheme.MaxLength = 50;
            this.tbTheme.Name = "tbTheme";
            this.tbTheme.Size = new System.Drawing.Size(331, 20);
            this.tbTheme.TabIndex = 2;
            // 
            // lbTheme
            // 
            this.lbTheme.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbTheme.AutoSize = true;
            this.lbTheme.Location = new System.Drawing.Point(41, 87);
            this.lbTheme.Name = "lbTheme";
            this.lbTheme.Size = new System.Drawing.Size(43, 13);
            this.lbTheme.TabIndex = 167;
            this.lbTheme.Text = "Theme:";
            // 
            // tbCity
            // 
            this.tbCity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbCity.Location = new System.Drawing.Point(147, 113);
            this.tbCity.MaxLength = 30;
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(152, 20);
            this.tbCity.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(41, 113);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 13);
            this.label14.TabIndex = 169;
            this.label14.Text = "City/State:";
            // 
            // tbState
            // 
            this.tbState.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbState.Location = new System.Drawing.Point(305, 113);
            this.tbState.MaxLength = 50;
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(38, 20);
            this.tbState.TabIndex = 4;
            // 
            // tbOrganizationName
            // 
            this.tbOrganizationName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbOrganizationName.Location = new System.Drawing.Point(147, 35);
            this.tbOrganizationName.MaxLength = 100;
            this.tbOrganizationName.Name = "tbOrganizationName";
            this.tbOrganizationName.Size = new System.Drawing.Size(331, 20);
            this.tbOrganizationName.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(41, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 13);
            this.label15.TabIndex = 171;
            this.label15.Text = "Organization Name:";
            // 
            // cbxLockEvent
            // 
            this.cbxLockEvent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxLockEvent.AutoSize = true;
            this.cbxLockEvent.Location = new System.Drawing.Point(43, 312);
            this.cbxLockEvent.Name = "cbxLockEvent";
            this.cbxLockEvent.Size = new System.Drawing.Size(187, 17);
            this.cbxLockEvent.TabIndex = 10;
            this.cbxLockEvent.Text = "Lock contest (Testing has started)";
            this.cbxLockEvent.UseVisualStyleBackColor = true;
            // 
            // cbxThreeDigitTeam
            // 
            this.cbxThreeDigitTeam.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxThreeDigitTeam.AutoSize = true;
            this.cbxThreeDigitTeam.Location = new System.Drawing.Point(43, 335);
            this.cbxThreeDigitTeam.Name = "cbxThreeDigitTeam";
            this.cbxThreeDigitTeam.Size = new System.Drawing.Size(153, 17);
            this.cbxThreeDigitTeam.TabIndex = 10;
            this.cbxThreeDigitTeam.Text = "Three Digit Team Numbers";
            this.cbxThreeDigitTeam.UseVisualStyleBackColor = true;
            // 
            // cbxEssayFourthRead
            // 
            this.cbxEssayFourthRead.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxEssayFourthRead.AutoSize = true;
            this.cbxEssayFourthRead.Location = new System.Drawing.Point(43, 358);
            this.cbxEssayFourthRead.Name = "cbxEssayFourthRead";
            this.cbxEssayFourthRead.Size = new System.Drawing.Size(101, 17);
            this.cbxEssayFourthRead.TabIndex = 172;
            this.cbxEssayFourthRead.Text = "Essay 4th Read";
            this.cbxEssayFourthRead.UseVisualStyleBackColor = true;
            // 
            // frmContest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(973, 669);
            this.Controls.Add(this.cbxEssayFourthRead);
            this.Controls.Add(this.cbxThreeDigitTeam);
            this.Controls.Add(this.cbxLockEvent);
            this.Controls.Add(this.tbOrganizationName);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tbState);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbTheme);
            this.Controls.Add(this.lbTheme);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dpInterviewEndTimeDay2);
            this.Controls.Add(this.dpInterviewEndTimeDay1);
            this.Controls.Add(this.dpInterviewStartTimeDay2);
            this.Controls.Add(this.dpInterviewStartTimeDay1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.nmInterviewBetweenRounds);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.nmInterviewTimePerStudent);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dpSpeechEndTimeDay2);
            this.Controls.Add(this.dpSpeechEndTimeDay1);
            this.Controls.Add(this.dpSpeechStartTimeDay2);
            this.Controls.Add(this.dpSpeechStartTimeDay1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nmSpeechBetweenRounds);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nmSpeechTimePerStudent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbInterviewSection);
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.nmInterviewJudges);
            this.Controls.Add(this.nmSpeechJudges);
            this.Controls.Add(this.dpEndDate);
            this.Controls.Add(this.dpStartDate);
            this.Controls.Add(this.tbContestName);
            this.Controls.Add(this.bnAddNewCoordinator);
            this.Controls.Add(this.bnAddNewLocation);
            this.Controls.Add(this.dgvCoordinator);
            this.Controls.Add(this.lbCoordinator);
            this.Controls.Add(this.dgvLocation);
            this.Controls.Add(this.lbLocation);
            this.Controls.Add(this.bnEditLogo);
            this.Controls.Add(this.lbInterview);
            this.Controls.Add(this.lbSpeech);
            this.Controls.Add(this.lbSpeechSection);
            this.Controls.Add(this.bnSave);
            this.Controls.Add(this.cbxUseTest);
            this.Controls.Add(this.cbxManualEnterStudent);
            this.Controls.Add(this.cbxAssign);
            this.Controls.Add(this.cbxCoaches);
            this.Controls.Add(this.lbContestRules);
            this.Controls.Add(this.lbEndDate);
            this.Controls.Add(this.lbStartDate);
            this.Controls.Add(this.lbContestName);
            this.Name = "frmContest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PRIRATOR Contest";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContest_FormClosing);
            this.Load += new System.EventHandler(this.frmContest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoordinator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechJudges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewJudges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechTimePerStudent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmSpeechBetweenRounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewBetweenRounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmInterviewTimePerStudent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bnSave;
        /// <summary>
        /// Disabled in InitializeComponent, as are cbxManualEnterStudent, cbxAssign and cbxCoaches,
        /// so the user cannot change these rules here.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxUseTest;
        private System.Windows.Forms.CheckBox cbxManualEnterStudent;
        private System.Windows.Forms.CheckBox cbxAssign;
        /// <summary>
        /// Also hidden, so this rule is neither visible nor editable on this form, though Load and
        /// Save still carry its value.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxCoaches;
        private System.Windows.Forms.Label lbContestRules;
        private System.Windows.Forms.Label lbEndDate;
        private System.Windows.Forms.Label lbStartDate;
        private System.Windows.Forms.Label lbContestName;
        private System.Windows.Forms.Label lbInterview;
        private System.Windows.Forms.Label lbSpeech;
        private System.Windows.Forms.Label lbSpeechSection;
        private System.Windows.Forms.Button bnEditLogo;
        private System.Windows.Forms.Label lbLocation;
        /// <summary>
        /// The user cannot add or delete rows here directly, and clicking a cell selects the whole
        /// row. Its columns are built in code by fnLoadLocations.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLocation;
        private System.Windows.Forms.Label lbCoordinator;
        /// <summary>
        /// Configured like dgvLocation, with its columns built by fnLoadCoordinators.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCoordinator;
        private System.Windows.Forms.Button bnAddNewLocation;
        private System.Windows.Forms.Button bnAddNewCoordinator;
        /// <summary>
        /// MaxLength 50 limits typing only. Text assigned in code from a longer stored name is not
        /// cut.
        /// </summary>
        private System.Windows.Forms.TextBox tbContestName;
        /// <summary>
        /// Carries two ValueChanged handlers: dpStartDateHasChanged, wired in InitializeComponent,
        /// and dpStartDate_ValueChanged, added in frmContest_Load. They run in that order.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dpStartDate;
        private System.Windows.Forms.DateTimePicker dpEndDate;
        /// <summary>
        /// Created as Global.TypedNumericUpDown in InitializeComponent, but used here only through
        /// NumericUpDown members. Maximum is 5, and Minimum is left at its default of 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nmSpeechJudges;
        private System.Windows.Forms.NumericUpDown nmInterviewJudges;
        /// <summary>
        /// SizeMode is left at its default, so an image larger than 221 by 127 pixels is clipped,
        /// not scaled.
        /// </summary>
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnClose;
        private System.Windows.Forms.Label lbInterviewSection;
        /// <summary>
        /// Maximum 60 with the default Minimum of 0. The same range applies to the other three
        /// per-student and between-round pickers.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nmSpeechTimePerStudent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nmSpeechBetweenRounds;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Custom format hh:mm tt with up-down arrows, so only the time is shown and edited. The
        /// date part still travels in Value.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dpSpeechStartTimeDay2;
        private System.Windows.Forms.DateTimePicker dpSpeechStartTimeDay1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dpSpeechEndTimeDay2;
        private System.Windows.Forms.DateTimePicker dpSpeechEndTimeDay1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dpInterviewEndTimeDay2;
        private System.Windows.Forms.DateTimePicker dpInterviewEndTimeDay1;
        private System.Windows.Forms.DateTimePicker dpInterviewStartTimeDay2;
        private System.Windows.Forms.DateTimePicker dpInterviewStartTimeDay1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nmInterviewBetweenRounds;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown nmInterviewTimePerStudent;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbTheme;
        private System.Windows.Forms.Label lbTheme;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbState;
        /// <summary>
        /// MaxLength 100, twice the limit on the contest name and theme boxes.
        /// </summary>
        private System.Windows.Forms.TextBox tbOrganizationName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cbxLockEvent;
        /// <summary>
        /// Its Enabled state is reset on every load by the team count check in frmContest_Load, not
        /// fixed in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxThreeDigitTeam;
        /// <summary>
        /// Loaded from and saved to the contest's FourthRead field. Unlike the disabled rule boxes,
        /// the user can change it.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxEssayFourthRead;
    }

}
