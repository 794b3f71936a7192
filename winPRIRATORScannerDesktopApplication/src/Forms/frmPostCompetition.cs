/*
 * Builds the post-competition reports for the current contest and either shows each one in a
 * viewer window or writes it out as PDFs. A click handler first runs the essay divergence check
 * and ignores any failure. It then calls fnTeamReports, fnIndividualRanking or fnTeamComprehensive
 * with a flag for view or export. Each of those switches on the text chosen in its dropdown, asks
 * the business layer for rows for clsVariables.intContestID, turns the list into a DataTable and
 * binds it to a typed Crystal Reports document. Export handlers must call GetTeams first, because
 * the export branches loop over the cached `teams` list to build one folder per team under the
 * application's startup directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using clsPRIRATORScannerDomainModel.Model;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using winPRIRATORScannerDesktopApplication.Reports;
using winPRIRATORScannerDesktopApplication.Reports.PostReports.Team;
using winPRIRATORScannerDesktopApplication.Reports.PostReports.Comprehensive;
using winPRIRATORScannerDesktopApplication.Reports.PostReports.Student;
using winPRIRATORScannerDesktopApplication.Forms.ReportViewer;
using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmPostCompetition : Form
    {
        /// <summary>
        /// Shared by every report query on this form. The Closing handler sets it to null, so
        /// nothing should query through it once the form starts closing.
        /// </summary>
        IBusinessLayer businessLayer = new BuinessLayer();
        clsLogging cls = new clsLogging();
        /// <summary>
        /// Used only to run the essay divergence check before a report is built.
        /// </summary>
        clsFunctions fnc = new clsFunctions();
        /// <summary>
        /// Starts as null and is filled on first use by GetTeams. After that the same list is
        /// reused for every later export for as long as this form instance lives, so teams added to
        /// the contest in the meantime are not picked up.
        /// </summary>
        private IList<tblTeam> teams = null;
        /// <summary>
        /// Joined after Application.StartupPath and "/", so a team folder becomes, for example,
        /// StartupPath + "//ReportsExport/" + region + "/" + "12_Name".
        /// </summary>
        private string strExportPath = "/ReportsExport/";
        /// <summary>
        /// The root for per-student folders, used only by the "Comprehensive Final Team Report By
        /// Division Individual" export.
        /// </summary>
        private string strExportIndPath = "/ReportsIndExport/";
        public frmPostCompetition()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens the form maximized. The hidden holding checkbox and the report-table rebuild
        /// button are shown only when the logged-in username is "reportadmin", compared without
        /// regard to case because both sides are lowercased.
        /// </summary>
        private void frmPostCompetition_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            if (clsVariables.strUsername.ToString().ToLower() == "reportadmin")
            {
                bnExportToHolding.Visible = true;
                cbHolding.Visible = true;
            }
        }
        /// <summary>
        /// Releases the helper objects when the form closes. Any handler that still ran after this
        /// would find businessLayer and fnc null.
        /// </summary>
        private void frmPostCompetition_FormClosing(object sender, FormClosingEventArgs e)
        {
            cls = null;
            businessLayer = null;
            fnc = null;
        }
        /// <summary>
        /// Views the selected team report. The divergence check runs first, inside its own empty
        /// catch, so a failure there never stops the report. fnTeamReports catches its own errors,
        /// so this outer catch handles only what escapes that method.
        /// </summary>
        private void bnPrint_TeamReports_Click(object sender, EventArgs e)
        {
            try
            {
                // Refreshes essay scores that disagree between graders before ranking, as the
                // form's on-screen note asks. Skipping it could leave reports built on stale essay
                // totals.
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            try
            {
                fnTeamReports(false);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Same two steps as the team-report print handler, but for the individual ranking
        /// dropdown: divergence check with errors ignored, then view mode (false).
        /// </summary>
        private void bnPrint_IndividualRanking_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            try
            {
                fnIndividualRanking(false);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Same pattern for the comprehensive dropdown. The finally block puts the cursor back even
        /// after success. This is needed because fnTeamComprehensive can throw from its data load
        /// before it has set the wait cursor or any of its own catch blocks apply.
        /// </summary>
        private void bnPrint_TeamComprehensive_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            try
            {
                fnTeamComprehensive(false);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #region Export Code
        /// <summary>
        /// Export handlers have no try around the report call. GetTeams must come before
        /// fnTeamReports, because the export branch iterates `teams` and would fail if it were
        /// still null.
        /// </summary>
        private void bnExport_TeamReports_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            GetTeams();
            fnTeamReports(true);
        }
        /// <summary>
        /// Loads the team list, then exports the comprehensive report. An exception from the
        /// initial data load in fnTeamComprehensive is not caught here and reaches the click event.
        /// </summary>
        private void bnExport_TeamComprehensive_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            GetTeams();
            fnTeamComprehensive(true);
        }
        /// <summary>
        /// Loads the team list, then exports the selected individual ranking report as one shared
        /// PDF copied into every team folder.
        /// </summary>
        private void bnExport_IndividualRanking_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            GetTeams();
            fnIndividualRanking(true);
        }
        #endregion
        #region RESULTS lambda conversions
        /// <summary>
        /// Finds the rows holding a given division rank in one named test. The test slot (1 to 13)
        /// is chosen by the first row's TestName1..TestName13, so the table must have at least one
        /// row and every row must share the same test order. Rows are then filtered by Division, by
        /// that slot's DivisionClassRank equal to intRank, and by HSV containing strHSV after HSV
        /// is lowercased. The result is ordered by Region.
        /// </summary>
        private IEnumerable<stp_Select_Team_Individual_Rankings_Result> results(
            IEnumerable<stp_Select_Team_Individual_Rankings_Result> table, string strSubject, int intRank, string strDivisionName, string strHSV)
        {
            stp_Select_Team_Individual_Rankings_Result rowFirst = table.Select(x => x).FirstOrDefault();
            // Only the subject is lowercased here. strHSV is used as given, so it has to be passed
            // in lowercase to match the lowercased HSV.
            strSubject = strSubject.ToLower();
            // Slots are tried in order and the first match wins. The extra guard stops "science"
            // from matching a test named like "Social Science". For example, with TestName3
            // "Social Science" and TestName5 "Science", slot 3 is skipped and the filter uses
            // Test5DivisionClassRank.
            if (rowFirst.TestName1 != null && rowFirst.TestName1.ToLower().Contains(strSubject) &&
                !(strSubject == "science" && rowFirst.TestName1.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test1DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName2 != null && rowFirst.TestName2.ToLower().Contains(strSubject) &&
                !(strSubject == "science" && rowFirst.TestName2.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test2DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName3 != null && rowFirst.TestName3.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName3.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test3DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName4 != null && rowFirst.TestName4.ToLower().Contains(strSubject) && 
                !(strSubject == "science" && rowFirst.TestName4.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test4DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName5 != null && rowFirst.TestName5.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName5.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test5DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName6 != null && rowFirst.TestName6.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName6.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test6DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName7 != null && rowFirst.TestName7.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName7.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test7DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName8 != null && rowFirst.TestName8.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName8.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test8DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName9 != null && rowFirst.TestName9.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName9.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test9DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName10 != null && rowFirst.TestName10.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName10.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test10DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName11 != null && rowFirst.TestName11.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName11.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test11DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName12 != null && rowFirst.TestName12.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName12.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test12DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
            else if (rowFirst.TestName13 != null && rowFirst.TestName13.ToLower().Contains(strSubject) &&
                 !(strSubject == "science" && rowFirst.TestName13.ToLower().Contains("social")))
                return table.Where(x => x.Division.Equals(strDivisionName) &&
                x.Test13DivisionClassRank.Equals(Convert.ToInt64(intRank)) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);

            // Returns null, not an empty sequence, when no slot name contains the subject, so
            // callers must check for null before enumerating.
            return null;
        }
        /// <summary>
        /// Picks students whose overall DivisionClassDenseRank, converted to int, equals intRank
        /// within one division. It uses the same HSV substring filter and Region ordering as
        /// results.
        /// </summary>
        private IEnumerable<stp_Select_Team_Individual_Rankings_Result> resultsTopStudent(
          IEnumerable<stp_Select_Team_Individual_Rankings_Result> table, string strDivisionName, string strHSV, int intRank)
        {
            // A null DivisionClassDenseRank converts to 0, so such rows never match a rank of 1 or
            // more.
            return table.Where(x => x.Division.Equals(strDivisionName) &&
                 Convert.ToInt32(x.DivisionClassDenseRank).Equals(intRank) && x.HSV.ToLower().Contains(strHSV)).OrderBy(x => x.Region);
        }
        #endregion
        /// <summary>
        /// Gets the teams which will be used for export process
        /// </summary>
        public void GetTeams()
        {
            // Queries only while the cache is empty, and sorts by TeamNumber so export folders are
            // created in team-number order.
            if (teams == null)
                teams = businessLayer.GetTeamByContestID(clsVariables.intContestID).OrderBy(x => x.TeamNumber).ToList();
        }
        /// <summary>
        /// Handles export of team reports
        /// </summary>
        /// <param name="boolExport">Checks if this is an export process</param>
        public void fnTeamReports(bool boolExport)
        {
            // Acts as the fallback document. If the dropdown text matches no case, for example
            // when nothing is selected, this blank document is what gets viewed or exported.
            ReportDocument doc = new ReportDocument();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataTable dt;
                frmReportViewer frm = new frmReportViewer();
                frm = new frmReportViewer();
                clsCollectionHelper clcHelp = new clsCollectionHelper();
                // Matches the exact item strings set in the designer. Renaming or adding a
                // dropdown item without a matching case here falls through to the blank document.
                switch (cbxTeamReports.Text)
                {
                    case "Overall Team Scores":
                        rptTeamOverall rptTOSAttendees = new rptTeamOverall();
                        // Rows whose Category is "IND" are left out of the overall and by-division
                        // team lists, but the by-category report keeps them.
                        List<stp_Select_Team_OverAll_Score_By_Contest_Result> l = businessLayer.GetTeamOverallScore(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.Category != "IND").ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(l);
                        rptTOSAttendees.SetDataSource(dt);
                        doc = rptTOSAttendees;
                        break;
                    case "Overall Team Scores By Category":
                        rptTeamOverallByCategory rpt = new rptTeamOverallByCategory();
                        // Keeps every category, including "IND", so the category report can group
                        // all entries.
                        List<stp_Select_Team_OverAll_Score_By_Contest_Result> tbtbc =
                            businessLayer.GetTeamOverallScore(clsVariables.intContestID, cbHolding.Checked).Select(x => x).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(tbtbc);
                        rpt.SetDataSource(dt);
                        doc = rpt;
                        break;
                    case "Overall Team Scores By Division":
                        rptTeamOverallByDivision solr = new rptTeamOverallByDivision();
                        List<stp_Select_Team_OverAll_Score_By_Contest_Result> o = businessLayer.GetTeamOverallScore(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.Category != "IND").ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(o);
                        solr.SetDataSource(dt);
                        doc = solr;
                        break;
                    case "Overall Team Scores (Objective Only)":
                        rptTeamObjective obj = new rptTeamObjective();
                        List<stp_Select_Team_Objective_Score_By_Contest_Result> objs =
                            businessLayer.GetTeamObjectiveScore(clsVariables.intContestID, cbHolding.Checked).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(objs);
                        obj.SetDataSource(dt);
                        doc = obj;
                        break;
                }
                #region Viewer
                // View mode hands the bound document to a new viewer window and returns at once.
                // The window is shown non-modally, so several reports can be open together.
                if (!boolExport)
                {
                    frm.crViewer.ReportSource = doc;
                    frm.WindowState = FormWindowState.Maximized;
                    Cursor.Current = Cursors.Default;
                    frm.Show();
                }
                #endregion
                #region Export
                else
                {
                    // The single PDF is written to a relative path, so it goes into the process's
                    // current working directory, not under StartupPath. It is then copied from
                    // there, so every team gets the same full report.
                    doc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat,
                       cbxTeamReports.Text + ".pdf");
                    // For each team, the folder is created when missing and the PDF is copied in
                    // with overwrite on. Both branches do the same copy, so running an export
                    // again replaces earlier files.
                    foreach (var team in teams)
                    {
                        // Team names have colons removed, since a colon is not allowed inside a
                        // Windows folder name, and one long team name is shortened to a fixed
                        // form. The same string must be built the same way everywhere this folder
                        // is referenced.
                        if (!Directory.Exists(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University")))
                        {
                            Directory.CreateDirectory(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University"));
                            System.IO.File.Copy(cbxTeamReports.Text + ".pdf",
                                Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University") + "/" + cbxTeamReports.Text + ".pdf", true);
                        }
                        else
                        {
                            System.IO.File.Copy(cbxTeamReports.Text + ".pdf",
                                Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University") + "/" + cbxTeamReports.Text + ".pdf", true);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The error is logged with only the stack trace, and the user sees a generic
                // message. The selected report name and the team being exported are not recorded.
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Handles export of team comprehensive reports
        /// </summary>
        /// <param name="boolExport">Checks if this is an export process</param>
        public void fnTeamComprehensive(bool boolExport)
        {
            // The full team-with-individuals list is loaded before the try block and shared by
            // every case. An exception from this call therefore bypasses this method's catch and
            // goes to the caller.
            ReportDocument doc = new ReportDocument();
            DataTable dt = new DataTable();
            List<stp_Select_Team_Individual_Rankings_Result> comp =
                       businessLayer.GetTeamWithIndividuals(clsVariables.intContestID, cbHolding.Checked).Select(t => t).ToList();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                frmReportViewer frm = new frmReportViewer();
                frm = new frmReportViewer();
                clsCollectionHelper clcHelp = new clsCollectionHelper();
                // Every case binds the same comp rows, except "By Division", which drops Category
                // "IND". Each typed report then does its own grouping of the same data.
                switch (cbTeamComprehensive.Text)
                {
                    case "Team Report with Individual Rankings":
                        rptCompTeamWithStudentRankings rpt = new rptCompTeamWithStudentRankings();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        rpt.SetDataSource(dt);
                        doc = rpt;
                        break;
                    case "Team Report with Individual Rankings By Division":
                        rptCompTeamWithStudentRankingsByDivision rptByDivision = new rptCompTeamWithStudentRankingsByDivision();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        rptByDivision.SetDataSource(dt);
                        doc = rptByDivision;
                        break;
                    case "Comprehensive Final Team Report":
                        rptCompFinalTeamReport finalReport = new rptCompFinalTeamReport();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        finalReport.SetDataSource(dt);
                        doc = finalReport;
                        break;
                    case "Comprehensive Final Team Report By Division":
                        rptCompFinalTeamReportByDivision finalReportByDivision = new rptCompFinalTeamReportByDivision();
                        // Only this comprehensive variant excludes the "IND" category. The
                        // per-student "Division Individual" variants keep those rows.
                        List<stp_Select_Team_Individual_Rankings_Result> s =
                           comp.Where(t => t.Category != "IND").ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(s);
                        finalReportByDivision.SetDataSource(dt);
                        doc = finalReportByDivision;
                        break;
                    case "Comprehensive Final Team Report By Category":
                        rptCompFinalTeamReportByCategory finalReportByCategory = new rptCompFinalTeamReportByCategory();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        finalReportByCategory.SetDataSource(dt);
                        doc = finalReportByCategory;
                        break;
                    case "Team Competition Status Update":
                        rptCompStatusUpdate status = new rptCompStatusUpdate();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        status.SetDataSource(dt);
                        doc = status;
                        break;
                    case "Comprehensive Final Team Report By Division Individual":
                        rptCompFinalTeamReportByDivisionIndividual finalReportByDivisionIndividual = new rptCompFinalTeamReportByDivisionIndividual();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        finalReportByDivisionIndividual.SetDataSource(dt);
                        doc = finalReportByDivisionIndividual;
                        break;
                    case "Comprehensive Final Team Report By Division Individual No Names":
                        rptCompFinalTeamReportByDivisionIndividualNoLastName finalReportByDivisionIndividualNo = new rptCompFinalTeamReportByDivisionIndividualNoLastName();
                        dt = null;
                        dt = clcHelp.ConvertTo(comp);
                        finalReportByDivisionIndividualNo.SetDataSource(dt);
                        doc = finalReportByDivisionIndividualNo;
                        break;
                }
                #region Viewer
                // In view mode the whole contest is bound. In export mode, dt from the switch is
                // replaced below by a per-team or per-student subset.
                if (!boolExport)
                {
                    frm.crViewer.ReportSource = doc;
                    frm.WindowState = FormWindowState.Maximized;
                    Cursor.Current = Cursors.Default;
                    frm.Show();
                }
                #endregion
                #region Export
                else
                {
                    // The individual variant writes one PDF per student under strExportIndPath
                    // instead of per team. The "No Names" variant takes the per-team branch below.
                    if (cbTeamComprehensive.Text == "Comprehensive Final Team Report By Division Individual")
                    {
                        // Loops over the rows of the table bound in the switch, one row per result
                        // row. A student with several rows is exported once for each row, to the
                        // same path.
                        foreach (DataRow row in dt.Rows)
                        {
                            if (!Directory.Exists(Application.StartupPath + "/" + strExportIndPath + row["StudentNumber"].ToString() + "_"
                                + row["FirstName"].ToString() + "_" + row["LastName"].ToString()))
                                Directory.CreateDirectory(Application.StartupPath + "/" + strExportIndPath + row["StudentNumber"].ToString() + "_"
                                + row["FirstName"].ToString() + "_" + row["LastName"].ToString());
                            DataTable dtStudent = new DataTable();
                            // Rebinds the same document to just this student's rows. The match
                            // compares StudentNumber against the row's value as a string.
                            dtStudent = clcHelp.ConvertTo(comp.Where(x=>x.StudentNumber.Equals(row["StudentNumber"].ToString())).ToList());
                            doc.SetDataSource(dtStudent);
                            doc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat,
                             Application.StartupPath + "/" + strExportIndPath + row["StudentNumber"].ToString() + "_"
                                + row["FirstName"].ToString() + "_" + row["LastName"].ToString() + "/" + cbTeamComprehensive.Text + ".pdf");
                        }
                    }
                    else
                    {
                        // Rebinds one document to each team's rows in turn and exports it, so each
                        // folder holds only that team's data. This differs from the team-report
                        // export, which copies one shared file.
                        foreach (var team in teams)
                        {
                            // Besides the colon removal and the shortening used elsewhere, this
                            // path also shortens a second long team name. Folders from this export
                            // can therefore differ in name from those made by the other two
                            // exports for that team.
                            if (!Directory.Exists(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University")
                                .Replace("IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong University", "IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong")))
                                Directory.CreateDirectory(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University")
                                    .Replace("IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong University", "IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong"));
                            dt = null;
                            // TeamNumber in the result rows is compared as a string with
                            // team.TeamNumber.ToString(). A formatting difference such as leading
                            // zeros would leave the team's PDF with no rows.
                            dt = clcHelp.ConvertTo(comp.Where(x => x.TeamNumber.Equals(team.TeamNumber.ToString())).ToList());
                            doc.SetDataSource(dt);
                            // Writes each team name to the console as a progress trace during long
                            // exports.
                            Console.WriteLine(team.Name);
                            doc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat,
                                 Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University")
                                    .Replace("IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong University", "IB Curriculum Center of High School Affiliated to Shanghai Jiao Tong") + "/" + cbTeamComprehensive.Text + ".pdf");
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Handles export of individual ranking reports
        /// </summary>
        /// <param name="boolExport">Checks if this is an export process</param>
        public void fnIndividualRanking(bool boolExport)
        {
            ReportDocument doc = new ReportDocument();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataTable dt;
                frmReportViewer frm = new frmReportViewer();
                frm = new frmReportViewer();
                clsCollectionHelper clcHelp = new clsCollectionHelper();
                // Same view/export pattern as fnTeamReports, with each case choosing a query and a
                // rank filter for the selected ranking report.
                switch (cbIndividualRanking.Text)
                {
                    case "Ranking of All Students Competing":
                        rptStudentAllStudentsCompeting allStudents = new rptStudentAllStudentsCompeting();
                        List<stp_Select_Student_OverAll_Score_By_Contest_Result> l =
                     businessLayer.GetStudentOverallScore(clsVariables.intContestID, cbHolding.Checked).Select(x => x).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(l);
                        allStudents.SetDataSource(dt);
                        doc = allStudents;
                        break;
                    case "Top Scores for Decathlon":
                        rptStudentTopScores rpt = new rptStudentTopScores();
                        // nudNumberOfPlaces runs from 1 to 20, default 3, per the designer. With
                        // 3, every row whose ClassDenseRank is 1, 2 or 3 passes, so tied students
                        // sharing a rank all appear.
                        List<stp_Select_Student_OverAll_Score_By_Contest_Result> qs = businessLayer.GetStudentOverallScore(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.ClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qs);
                        rpt.SetDataSource(dt);
                        doc = rpt;
                        break;
                    case "Top Scorer By Team":
                        rptStudentTopScoresByTeam rpt3 = new rptStudentTopScoresByTeam();
                        // Keeps rows with TeamDenseRank equal to 1 and drops "IND" entries, since
                        // a top scorer per team only makes sense for rows in a team category.
                        List<stp_Select_Student_OverAll_Score_By_Contest_Result> qt = businessLayer.GetStudentOverallScore(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.TeamDenseRank == 1 && x.Category != "IND").ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qt);
                        rpt3.SetDataSource(dt);
                        doc = rpt3;
                        break;
                    case "Top Scores for Decathlon By Division":
                        rptStudentTopScoresByDivision rptByDivision = new rptStudentTopScoresByDivision();
                        // Uses the team-with-individuals query instead of the student overall
                        // query, because the division rank used here, DivisionClassDenseRank, is
                        // filtered from that result type.
                        List<stp_Select_Team_Individual_Rankings_Result> qu = businessLayer.GetTeamWithIndividuals(clsVariables.intContestID, cbHolding.Checked)
                         .Where(x => x.DivisionClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qu);
                        rptByDivision.SetDataSource(dt);
                        doc = rptByDivision;
                        break;
                    case "Top Scores for Decathlon By Category":
                        rptStudentTopScoresByCategory rptByCategory = new rptStudentTopScoresByCategory();
                        List<stp_Select_Student_OverAll_Score_By_Contest_Result> qv = businessLayer.GetStudentOverallScore(clsVariables.intContestID, cbHolding.Checked)
                       .Where(x => x.CategoryClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qv);
                        rptByCategory.SetDataSource(dt);
                        doc = rptByCategory;
                        break;
                    case "Top Scores By Event":
                        rptStudentTopScoreByEvent rptEvent = new rptStudentTopScoreByEvent();
                        // The per-test query returns rows per student per test, so the places
                        // limit applies inside each test. The same filter with 3 places yields up
                        // to the top three ranks in every event.
                        List<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> qw = businessLayer.GetStudentOverallScore_With_Test(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.ClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qw);
                        rptEvent.SetDataSource(dt);
                        doc = rptEvent;
                        break;
                    case "Top Scores By Event By Category":
                        rptStudentTopScoreByEventByCategory rptEventCategory = new rptStudentTopScoreByEventByCategory();
                        List<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> qw1 = businessLayer.GetStudentOverallScore_With_Test(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.CategoryClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qw1);
                        rptEventCategory.SetDataSource(dt);
                        doc = rptEventCategory;
                        break;
                    case "Top Scores By Event By Division":
                        rptStudentTopScoreByEventByDivision rptEventDivision = new rptStudentTopScoreByEventByDivision();
                        List<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> qw2 = businessLayer.GetStudentOverallScore_With_Test(clsVariables.intContestID, cbHolding.Checked)
                            .Where(x => x.DivisionClassDenseRank <= nudNumberOfPlaces.Value).ToList();
                        dt = null;
                        dt = clcHelp.ConvertTo(qw2);
                        rptEventDivision.SetDataSource(dt);
                        doc = rptEventDivision;
                        break;
                }
                // The cursor is reset right after the data is bound, before the export branch
                // runs. An export therefore proceeds with the normal cursor.
                Cursor.Current = Cursors.Default;
                #region Viewer
                if (!boolExport)
                {
                    frm.crViewer.ReportSource = doc;
                    frm.WindowState = FormWindowState.Maximized;
                    Cursor.Current = Cursors.Default;
                    frm.Show();
                }
                #endregion
                #region Export
                else
                {
                    // As in fnTeamReports, one PDF named after the selected item goes to the
                    // working directory and is copied unchanged into every team folder. Individual
                    // rankings are not filtered by team here.
                    doc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat,
                      cbIndividualRanking.Text + ".pdf");
                    foreach (var team in teams)
                    {
                        if (!Directory.Exists(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University")))
                        {
                            Directory.CreateDirectory(Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University"));
                            System.IO.File.Copy(cbIndividualRanking.Text + ".pdf",
                                Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University") + "/" + cbIndividualRanking.Text + ".pdf", true);
                        }
                        else
                        {
                            System.IO.File.Copy(cbIndividualRanking.Text + ".pdf",
                                Application.StartupPath + "/" + strExportPath + team.Region + "/" + team.TeamNumber + "_" + team.Name.Replace(":", "").Replace("Beijing Normal University international department", "Beijing Normal University") + "/" + cbIndividualRanking.Text + ".pdf", true);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the report.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the report.  Contact support.",
                                "Error Loading Report",
                                MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Runs the divergence check, then asks a separate business layer instance to build the
        /// report tables for this contest. The call is synchronous on the UI thread, so the window
        /// does not respond until it returns, which the button text warns can take up to an hour.
        /// Nothing here catches errors from the table build.
        /// </summary>
        private void bnExportToHolding_Click(object sender, EventArgs e)
        {
            try
            {
                fnc.fncFindDivergentScoresEssay(clsVariables.intContestID);
            }
            catch (Exception ex) { }
            // The wait cursor is set only after the divergence check, and it is reset only if
            // CreateReportTables returns normally.
            Cursor.Current = Cursors.WaitCursor;
            IBusinessLayer cbPRIRATORDeleg = new BuinessLayer();
            cbPRIRATORDeleg.CreateReportTables(clsVariables.intContestID);
            MessageBox.Show("Update Complete","Update Complete",MessageBoxButtons.OK);
            Cursor.Current = Cursors.Default;
        }

        private void bnBuildBanquet_Click(object sender, EventArgs e)
        {

        }
    }
}
