/*
 * Pre-competition reports are produced from a single Print button: the user picks a report name in
 * the combo box, and the click handler matches that exact text to a report class. The handler then
 * fetches the current contest's rows (clsVariables.intContestID) through the business layer and
 * converts the lists to tables with clsCollectionHelper. It binds those tables to the report by
 * table or subreport index and shows it in a new maximized report viewer window. The business
 * layer, logging and helper objects are created in the constructor and released when the form
 * closes. The click handler reads only the combo box text, so the team number boxes and print
 * lists play no part in which report is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Reports.PreReports;
using winPRIRATORScannerDesktopApplication.Forms.ReportViewer;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System.Data.Entity;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmPreCompetition : Form
    {
        /// <summary>
        /// Every report query in bnPrint_Click goes through this interface; the constructor binds
        /// it to BuinessLayer and FormClosing sets it back to null.
        /// </summary>
        IBusinessLayer businessLayer = null;
        clsLogging cls = null;
        clsFunctions fnc = null;

        /// <summary>
        /// The collaborators are created before InitializeComponent, so they already exist by the
        /// time the designer-wired Load and Click handlers can run.
        /// </summary>
        public frmPreCompetition()
        {
            businessLayer = new BuinessLayer();
            cls = new clsLogging();
            fnc = new clsFunctions();
            InitializeComponent();
        }

        /// <summary>
        /// Load only maximizes the form; any exception is logged and reported in a message box
        /// instead of stopping the form from opening.
        /// </summary>
        private void frmPreCompetition_Load(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                // The log entry is keyed by the method signature taken through reflection, and it
                // records only the stack trace, not the exception message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading Pre-Competition page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Pre-Competition page.  Contact support.", "Error Loading Pre-Competition Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closing drops the form's references to its helpers so they can be collected; nothing is
        /// disposed explicitly here.
        /// </summary>
        private void frmPreCompetition_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                cls = null;
                businessLayer = null;
                fnc = null;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error disposing the PreCompetition page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error disposing the PreCompetition page.  Contact support.", "Error disposing PreCompetition Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The whole report is chosen by cbxReports.Text, which must equal one of the designer's
        /// combo item strings character for character. Text that matches no case falls through the
        /// switch and no viewer is shown. Each case follows the same steps: query by contest ID,
        /// convert, bind to the report, set it as crViewer.ReportSource, restore the cursor, and
        /// show the viewer.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the database fetch and conversion; each case, and the
                // catch block, sets it back to the default.
                Cursor.Current = Cursors.WaitCursor;

                frmReportViewer frm = new frmReportViewer();
                frm = new frmReportViewer();
                // The viewer is opened with Show rather than ShowDialog, so it is modeless, and
                // each click opens a separate viewer window.
                frm.WindowState = FormWindowState.Maximized;
                // ConvertTo turns each typed list into the table object that SetDataSource
                // receives; every case except Cheating Policy binds its main data through this
                // conversion.
                clsCollectionHelper ch = new clsCollectionHelper();
                
                switch (cbxReports.Text)
                {
                    // The main report gets the cheating-team list directly, without conversion.
                    // Subreport 0 gets the active coaches as a converted table, so the subreport
                    // order in rptCheatingPolicy must keep the coach subreport first.
                    case "Cheating Policy":
                        rptCheatingPolicy CheatingPolicy = new rptCheatingPolicy();
                        // Select(x => x) is an identity projection, so the ToList call is what
                        // runs the query and materializes the rows before they are bound.
                        var CheatingItems = businessLayer.GetCheatingTeams(clsVariables.intContestID).Select(x => x).ToList();
                        // Only coaches whose Active flag is true are kept; inactive coaches are
                        // left off the cheating policy subreport.
                        var lstCoaches = businessLayer.GetAllCoachs().Where(x => x.Active.Equals(true)).ToList();
                        var CheatingCoach = ch.ConvertTo(lstCoaches);

                        CheatingPolicy.SetDataSource(CheatingItems);
                        CheatingPolicy.Subreports[0].SetDataSource(CheatingCoach);

                        frm.crViewer.ReportSource = CheatingPolicy;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Coach Badge binds three tables by position: 0 holds the current contest, 1
                    // the active coaches and 2 the teams of this contest. The report's own table
                    // order has to match these indexes.
                    case "Coach Badge":
                        rptCoachBadge CoachBadge = new rptCoachBadge();
                        // GetAllContests returns every contest, and the Where keeps only those
                        // whose ContestID equals the selected one, so table 0 holds just the
                        // current contest's rows.
                        var Contests = businessLayer.GetAllContests().Where(x => x.ContestID.Equals(clsVariables.intContestID)).Select(x => x).ToList();
                        var lstCoachs = businessLayer.GetAllCoachs().Where(x => x.Active.Equals(true)).ToList();
                        var teams = businessLayer.GetTeamByContestID(clsVariables.intContestID).Select(x => x).ToList();
                        var dtContests = ch.ConvertTo(Contests);
                        var dtCoachs = ch.ConvertTo(lstCoachs);
                        var dtTeams = ch.ConvertTo(teams);
                        CoachBadge.Database.Tables[0].SetDataSource(dtContests);
                        CoachBadge.Database.Tables[1].SetDataSource(dtCoachs);
                        CoachBadge.Database.Tables[2].SetDataSource(dtTeams);
                        frm.crViewer.ReportSource = CoachBadge;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Interview Roster uses a single table filled from the contest's interview
                    // roster rows.
                    case "Interview Roster":
                        rptInterviewRoster Interview = new rptInterviewRoster();
                        var lstInterviews = businessLayer.GetInterviewRoster(clsVariables.intContestID).Select(x => x).ToList();
                        var dtInterviews = ch.ConvertTo(lstInterviews);
                        Interview.Database.Tables[0].SetDataSource(dtInterviews);
                        frm.crViewer.ReportSource = Interview;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Registration/Cheating and Registration fetch the same registration rows and
                    // active coaches; only the report class differs (rptRegistrationNew here,
                    // rptRegistration below). Coaches go into subreport 0 and registrations into
                    // table 0.
                    case "Registration/Cheating":
                        rptRegistrationNew RegistrationCheating = new rptRegistrationNew();
                        var Registrations = businessLayer.GetRegistration(clsVariables.intContestID).Select(x => x).ToList();
                        var RegCoachs = businessLayer.GetAllCoachs().Where(x => x.Active.Equals(true)).ToList();
                        var dtRegCoachs = ch.ConvertTo(RegCoachs);
                        var RegDt = ch.ConvertTo(Registrations);
                        RegistrationCheating.Database.Tables[0].SetDataSource(RegDt);
                        RegistrationCheating.Subreports[0].SetDataSource(dtRegCoachs);
                        frm.crViewer.ReportSource = RegistrationCheating;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Registration case has the same data and binding as the case above,
                    // applied to the rptRegistration layout.
                    case "Registration":
                        rptRegistration Registration = new rptRegistration();
                        var RegistrationsReg = businessLayer.GetRegistration(clsVariables.intContestID).Select(x => x).ToList();
                        var RegCoachsReg = businessLayer.GetAllCoachs().Where(x => x.Active.Equals(true)).ToList();
                        var dtRegCoachsReg = ch.ConvertTo(RegCoachsReg);
                        var RegDtReg = ch.ConvertTo(RegistrationsReg);
                        Registration.Database.Tables[0].SetDataSource(RegDtReg);
                        Registration.Subreports[0].SetDataSource(dtRegCoachsReg);
                        frm.crViewer.ReportSource = Registration;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Speech Roster binds table 0 to the speech roster rows of the current
                    // contest.
                    case "Speech Roster":
                        rptSpeechRoster Speech = new rptSpeechRoster();
                        var lstSpeechRoster = businessLayer.GetSpeechRoster(clsVariables.intContestID).Select(x => x).ToList();
                        var dtSpeechRoster = ch.ConvertTo(lstSpeechRoster);
                        Speech.Database.Tables[0].SetDataSource(dtSpeechRoster);
                        frm.crViewer.ReportSource = Speech;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Speech Timing Log binds table 0 to GetSpeechTiming rows; the Student
                    // Check In V2 case below reuses that same query.
                    case "Speech Timing Log":
                        rptSpeechTiming SpeechTim = new rptSpeechTiming();
                        var lstSpeechTiming = businessLayer.GetSpeechTiming(clsVariables.intContestID).Select(x => x).ToList();
                        var dtSpeechTiming = ch.ConvertTo(lstSpeechTiming);
                        SpeechTim.Database.Tables[0].SetDataSource(dtSpeechTiming);
                        frm.crViewer.ReportSource = SpeechTim;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // All seven student badge colours fetch the same GetStudentBadge rows for the
                    // contest; only the report class, and so the badge layout, changes between
                    // these cases.
                    case "Student Badge - Black":
                        rptStudentBadgeBlack StudBadB = new rptStudentBadgeBlack();
                        var lstsBadB = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadB = ch.ConvertTo(lstsBadB);
                        StudBadB.Database.Tables[0].SetDataSource(dtsBadB);
                        frm.crViewer.ReportSource = StudBadB;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Blue badge case has the same data and binding as the Black badge case,
                    // with rptStudentBadgeBlue.
                    case "Student Badge - Blue":
                        rptStudentBadgeBlue StudBadBl = new rptStudentBadgeBlue();
                        var lstsBadBl = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadBl = ch.ConvertTo(lstsBadBl);
                        StudBadBl.Database.Tables[0].SetDataSource(dtsBadBl);
                        frm.crViewer.ReportSource = StudBadBl;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Green badge case has the same data and binding, with
                    // rptStudentBadgeGreen.
                    case "Student Badge - Green":
                        rptStudentBadgeGreen StudBadG = new rptStudentBadgeGreen();
                        var lstsBadG = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadG = ch.ConvertTo(lstsBadG);
                        StudBadG.Database.Tables[0].SetDataSource(dtsBadG);
                        frm.crViewer.ReportSource = StudBadG;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Orange badge case has the same data and binding, with
                    // rptStudentBadgeOrange.
                    case "Student Badge - Orange":
                        rptStudentBadgeOrange StudBadO = new rptStudentBadgeOrange();
                        var lstsBadO = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadO = ch.ConvertTo(lstsBadO);
                        StudBadO.Database.Tables[0].SetDataSource(dtsBadO);
                        frm.crViewer.ReportSource = StudBadO;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Purple badge case has the same data and binding, with
                    // rptStudentBadgePurple.
                    case "Student Badge - Purple":
                        rptStudentBadgePurple StudBadP = new rptStudentBadgePurple();
                        var lstsBadP = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadP = ch.ConvertTo(lstsBadP);
                        StudBadP.Database.Tables[0].SetDataSource(dtsBadP);
                        frm.crViewer.ReportSource = StudBadP;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Red badge case has the same data and binding, with rptStudentBadgeRed.
                    case "Student Badge - Red":
                        rptStudentBadgeRed StudBadR = new rptStudentBadgeRed();
                        var lstsBadR = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadR = ch.ConvertTo(lstsBadR);
                        StudBadR.Database.Tables[0].SetDataSource(dtsBadR);
                        frm.crViewer.ReportSource = StudBadR;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The Yellow badge case has the same data and binding, with
                    // rptStudentBadgeYellow.
                    case "Student Badge - Yellow":
                        rptStudentBadgeYellow StudBadY = new rptStudentBadgeYellow();
                        var lstsBadY = businessLayer.GetStudentBadge(clsVariables.intContestID).Select(x => x).ToList();
                        var dtsBadY = ch.ConvertTo(lstsBadY);
                        StudBadY.Database.Tables[0].SetDataSource(dtsBadY);
                        frm.crViewer.ReportSource = StudBadY;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The first speech check-in report is filled from GetStudentCheckInSpeech
                    // rows.
                    case "Student Check In - Speech":
                        rptStudentCheckInSpeech StuChkIn = new rptStudentCheckInSpeech();
                        var lststuChk = businessLayer.GetStudentCheckInSpeech(clsVariables.intContestID).Select(x => x).ToList();
                        var dtstuChk = ch.ConvertTo(lststuChk);
                        StuChkIn.Database.Tables[0].SetDataSource(dtstuChk);
                        frm.crViewer.ReportSource = StuChkIn;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The V2 check-in is filled from GetSpeechTiming rather than
                    // GetStudentCheckInSpeech, so its table 0 has the same columns as the Speech
                    // Timing Log.
                    case "Student Check In - Speech V2":
                        rptStudentSpeechCheckin StuChkInV2 = new rptStudentSpeechCheckin();
                        var lstchkV2 = businessLayer.GetSpeechTiming(clsVariables.intContestID).Select(x => x).ToList();
                        var dtchekV2 = ch.ConvertTo(lstchkV2);
                        StuChkInV2.Database.Tables[0].SetDataSource(dtchekV2);
                        frm.crViewer.ReportSource = StuChkInV2;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Both team check-in reports fetch the same GetTeamCheckInSpeech rows; the
                    // by-division variant differs only in its report class.
                    case "Team Check In - Speech":
                        rptTeamCheckInSpeech TeamSpeechChk = new rptTeamCheckInSpeech();
                        var lstteamSpeech = businessLayer.GetTeamCheckInSpeech(clsVariables.intContestID).Select(x => x).ToList();
                        var dtteamSpeech = ch.ConvertTo(lstteamSpeech);
                        TeamSpeechChk.Database.Tables[0].SetDataSource(dtteamSpeech);
                        frm.crViewer.ReportSource = TeamSpeechChk;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The same team check-in rows go to rptTeamCheckInSpeechByDivision, so any
                    // division grouping comes from that report, not from this query.
                    case "Team Check In - Speech - By Division":
                        rptTeamCheckInSpeechByDivision TeamSpeechDiv = new rptTeamCheckInSpeechByDivision();
                        var lstteamSpDiv = businessLayer.GetTeamCheckInSpeech(clsVariables.intContestID).Select(x => x).ToList();
                        var dtteamSpDiv = ch.ConvertTo(lstteamSpDiv);
                        TeamSpeechDiv.Database.Tables[0].SetDataSource(dtteamSpDiv);
                        frm.crViewer.ReportSource = TeamSpeechDiv;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Team Contact Information binds four tables by index: 0 contest, 1 teams, 2
                    // divisions, 3 coaches. Contest and teams sit in the opposite positions from
                    // Coach Badge. Its coach list is not filtered by Active, so inactive coaches
                    // are included here.
                    case "Team Contact Information":
                        rptTeamContactInfo TeamContactInfo = new rptTeamContactInfo();
                        var Teams = businessLayer.GetTeamByContestID(clsVariables.intContestID).Select(x => x).ToList();
                        var Contest = businessLayer.GetAllContests().Where(x => x.ContestID.Equals(clsVariables.intContestID)).Select(x => x).ToList();
                        var Division = businessLayer.GetDivisionByContestID(clsVariables.intContestID).Select(x => x).ToList();
                        var Coach = businessLayer.GetAllCoachs().Select(x => x).ToList();
                        var dtContactTeams = ch.ConvertTo(Teams);
                        var dtContest = ch.ConvertTo(Contest);
                        var dtDivision = ch.ConvertTo(Division);
                        var dtCoach = ch.ConvertTo(Coach);
                        TeamContactInfo.Database.Tables[0].SetDataSource(dtContest);
                        TeamContactInfo.Database.Tables[1].SetDataSource(dtContactTeams);
                        TeamContactInfo.Database.Tables[2].SetDataSource(dtDivision);
                        TeamContactInfo.Database.Tables[3].SetDataSource(dtCoach);
                        frm.crViewer.ReportSource = TeamContactInfo;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Team List binds teams to table 0 and the contest to table 1, which is the
                    // reverse of Team Contact Information; each report's indexes must follow that
                    // report's own table order.
                    case "Team List":
                        rptTeamList TeamList = new rptTeamList();
                        var teams1 = businessLayer.GetTeamByContestID(clsVariables.intContestID).Select(x => x).ToList();
                        var Contests1 = businessLayer.GetAllContests().Where(x => x.ContestID.Equals(clsVariables.intContestID)).Select(x => x).ToList();
                        var dtTeams1 = ch.ConvertTo(teams1);
                        var dtContests1 = ch.ConvertTo(Contests1);
                        TeamList.Database.Tables[0].SetDataSource(dtTeams1);
                        TeamList.Database.Tables[1].SetDataSource(dtContests1);

                        frm.crViewer.ReportSource = TeamList;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // Both itinerary reports use the same GetTeamItinerary rows; ranking or
                    // ordering by student number is left to each report class.
                    case "Team Testing Itineraries By Rank":
                        rptTeamTestingItineraries TeamTstItin = new rptTeamTestingItineraries();
                        var lstitenraryRank = businessLayer.GetTeamItinerary(clsVariables.intContestID).Select(x => x).ToList();
                        var dtitenraryRank = ch.ConvertTo(lstitenraryRank);
                        TeamTstItin.Database.Tables[0].SetDataSource(dtitenraryRank);
                        frm.crViewer.ReportSource = TeamTstItin;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // The itinerary rows are the same as in the By Rank case and are bound to
                    // table 0 of rptTeamTestingItinerariesByStudentNumber.
                    case "Team Testing Itineraries By Student Number":
                        rptTeamTestingItinerariesByStudentNumber TtIBySN = new rptTeamTestingItinerariesByStudentNumber();
                        var lstitenraryByNum = businessLayer.GetTeamItinerary(clsVariables.intContestID).Select(x => x).ToList();
                        var dtitenraryBynum = ch.ConvertTo(lstitenraryByNum);
                        TtIBySN.Database.Tables[0].SetDataSource(dtitenraryBynum);
                        frm.crViewer.ReportSource = TtIBySN;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                    // This case sits last in the switch although it is fourth in the combo list;
                    // switch order has no effect, because each case matches by its exact string.
                    case "Objective Roster":
                        rptObjectiveRoster ObjRos = new rptObjectiveRoster();
                        var lstRoster = businessLayer.GetObjectiveRoster(clsVariables.intContestID).Select(x => x).ToList();
                        var dtRoster = ch.ConvertTo(lstRoster);
                        ObjRos.Database.Tables[0].SetDataSource(dtRoster);
                        frm.crViewer.ReportSource = ObjRos;
                        Cursor.Current = Cursors.Default;
                        frm.Show();
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception can skip the per-case cursor reset, so the cursor is restored here
                // before logging the stack trace and showing a generic message to the user.
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.", "Error Loading Report", MessageBoxButtons.OK);
            }
        }
    }
}
