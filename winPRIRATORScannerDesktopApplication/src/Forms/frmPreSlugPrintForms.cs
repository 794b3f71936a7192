/*
 * Lets the user print blank answer sheets or pre-filled slug sheets as Crystal reports, either to
 * an on-screen viewer or to a chosen printer. On load, the form fills the printer, scanner, test
 * type, room and student selectors, the test grid and the judge checklist from the business layer,
 * always for the contest in clsVariables.intContestID. Changing the test type reloads the rooms,
 * the grid and the judges, and changing the scanner reloads the judges. All four print buttons go
 * through BuildReport. It reads every selector, picks a report class by scanner name, test type
 * and the PreSlug flag, binds the preslug query rows for slug reports, and shifts the page margins
 * by the two adjustment controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Reports.PreSlugReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using winPRIRATORScannerDesktopApplication.Forms.ReportViewer;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using clsPRIRATORScannerBLL.Interface;
using System.Data.SqlClient;
using System.Reflection;
using System.Drawing.Printing;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    public partial class frmPreSlugPrintForms : Form
    {
        /// <summary>
        /// Every read in this form goes through this one business layer instance: test types,
        /// scanners, rooms, students, tests, the contest record and the four preslug queries. It is
        /// created in the constructor, before any control exists.
        /// </summary>
        IBusinessLayer businessLayer;
        clsLogging cls;
        clsFunctions fnc;

        /// <summary>
        /// The business layer is created before InitializeComponent wires the event handlers. Any
        /// handler that is raised later, including those raised when the selectors are bound during
        /// Load, can therefore use it.
        /// </summary>
        public frmPreSlugPrintForms()
        {
            this.businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
            this.cls = new clsPRIRATORScannerBLL.Classes.clsLogging();
            this.fnc = new clsPRIRATORScannerBLL.Classes.clsFunctions();
            // InitializeComponent never assigns components, so it stays null. The designer Dispose
            // then skips it and only calls the base Dispose.
            this.components = null;
            // Creates the controls and attaches the Load, click and selection-change handlers. The
            // scanner combo gets two literal items here, but nothing is selected yet, so no
            // selection event fires at this point.
            InitializeComponent();
            
        }

        /// <summary>
        /// Fills every selector in a fixed order and then maximizes the window. Each loader catches
        /// and reports its own errors, so one failing list does not stop the others from loading.
        /// </summary>
        private void frmPreSlugPrintForms_Load(object sender, EventArgs e)
        {
            // Catches what escapes the individual loaders, such as a failure while setting the
            // adjustment text or the window state, or an error from clbNumberOfJudges_Load, which
            // has no catch of its own.
            try
            {
                
                // Both adjustments start at 0, so the margins begin at the 300 default.
                nudHorizontal.Text = "0";
                nudVertical.Text = "0";

                // Test types must load first, because the room list, test grid and judge list read
                // cbTestType's selection. Binding its data source also raises
                // cbTestTypeIndexChange_Click, which loads rooms, grid and judges once before the
                // explicit calls below.
                cbTestType_Load();
                // Binding the scanner list raises cbScannerType_SelectedIndexChanged, which
                // rebuilds the judge list for the selected scanner.
                cbScannerType_Load();
                // Runs the room load explicitly even though the binding event may already have
                // done it. The rooms are then built against the final test type selection, and
                // they are still loaded when binding raised no event, for example when the type
                // list is empty.
                cbRoomNumber_Load();
                // Student numbers depend only on the contest and not on the test type. This is
                // therefore the only place they are loaded, and a test type change leaves the
                // student range as it was.
                cbStudentNumber_Load();
                // Rebuilds the test grid for the final test type. Gridview_Values_Load clears its
                // columns first, so this repeat of the load done by the binding event leaves no
                // duplicate columns.
                Gridview_Values_Load();
                // Loading the printers last gives the default printer its preselection after
                // everything else is ready.
                cbPrinterSelect_Load();
                // The form is maximized only after all lists are filled, so the window appears at
                // full size already populated.
                this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                // Only the stack trace is written to the log, not the exception message. The user
                // sees a generic message box instead.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading PreSlugPrint page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the PreSlugPrint  page.  Contact support.", "Error Loading PreSlugPrint  Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Shows a blank answer sheet for the selected scanner and test type in a viewer window.
        /// BuildReport is called with its default PreSlug false, so no student data is bound.
        /// </summary>
        private void btPrintToScreen_Click(object sender, EventArgs e)
        {
            try
            {

                // The wait cursor covers the report construction, which can be slow because
                // Crystal report classes are instantiated.
                Cursor.Current = Cursors.WaitCursor;
                // This document is replaced right away by the result of BuildReport. Only that
                // result is shown.
                ReportDocument _rptDocs = new ReportDocument();

                _rptDocs = BuildReport();
                // BuildReport returns null only after it has shown its own message, so nothing
                // more is needed here.
                if (_rptDocs == null) return;
                // The viewer is a separate form whose crViewer control displays whatever
                // ReportDocument is assigned to its ReportSource.
                Forms.ReportViewer.frmReportViewer frmView = new winPRIRATORScannerDesktopApplication.Forms.ReportViewer.frmReportViewer();

                frmView = new Forms.ReportViewer.frmReportViewer();
                frmView.WindowState = FormWindowState.Maximized;
                // Handing the document to the viewer is the only step needed to display it. The
                // viewer renders it with the margins BuildReport has already applied.
                frmView.crViewer.ReportSource = _rptDocs;
                // The cursor is reset before Show, so the viewer opens with the normal cursor.
                Cursor.Current = Cursors.Default;
                // Show is not modal. This form stays usable, and each click opens a further viewer
                // window.
                frmView.Show();
            }
            catch (Exception ex)
            {
                // Any error from building the viewer or assigning the report ends here. Errors
                // raised inside BuildReport are caught there and never reach this catch.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Could not print to screen.  Error = " + ex.StackTrace);
                MessageBox.Show("Could not print.  Please try again.", "Error Could not print", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Sends a blank answer sheet for the current scanner and test type straight to the
        /// selected printer, with no preview.
        /// </summary>
        private void btPrintToPrinter_Click(object sender, EventArgs e)
        {
            try
            {
                // The document is overwritten by the result of BuildReport on the next line. A
                // null result means BuildReport has already informed the user.
                ReportDocument _rptDocs = new ReportDocument();
                _rptDocs = BuildReport();
                // Only a non-null report reaches the printer. The margins and the page-size
                // setting were fixed inside BuildReport before it returned.
                if (_rptDocs != null)
                {
                    // The report goes to the printer chosen in cbPrinterSelect. If nothing is
                    // selected, SelectedItem is null and the exception is handled by the catch
                    // below.
                    _rptDocs.PrintOptions.PrinterName = cbPrinterSelect.SelectedItem.ToString();
                    // Prints one copy, uncollated; start and end page 0 mean all pages.
                    _rptDocs.PrintToPrinter(1, false, 0, 0);
                }
                else return;
                // Shown only after PrintToPrinter returns. A null report returns earlier without
                // this message, because BuildReport has already shown its own.
                MessageBox.Show("Page printed.");
            }
            catch (Exception ex)
            {
                // Errors from the printer step, including a missing printer selection or a printer
                // that rejects the job, are logged and reported here.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Could not Print.  Error = " + ex.StackTrace);
                MessageBox.Show("Could not Print.  Contact support.", "Error Could not Print", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Previews the slug report, which is the sheet pre-filled with student rows from the
        /// preslug query filtered by the current selections. This button is disabled by
        /// cbRoomNumber_Load when the selected type has no rooms.
        /// </summary>
        private void bnPrintToScreenSlug_Click(object sender, EventArgs e)
        {
            try
            {

                // The wait cursor spans the data query and the report build. Both happen inside
                // BuildReport(true).
                Cursor.Current = Cursors.WaitCursor;
                ReportDocument _rptDocs = new ReportDocument();
                // true selects the pre-filled slug report instead of the blank sheet.
                _rptDocs = BuildReport(true);
                if (_rptDocs == null) return;
                Forms.ReportViewer.frmReportViewer frmView = new winPRIRATORScannerDesktopApplication.Forms.ReportViewer.frmReportViewer();

                frmView = new Forms.ReportViewer.frmReportViewer();
                frmView.WindowState = FormWindowState.Maximized;
                frmView.crViewer.ReportSource = _rptDocs;
                Cursor.Current = Cursors.Default;
                frmView.Show();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Could not print to screen.  Error = " + ex.StackTrace);
                MessageBox.Show("Could not print.  Please try again.", "Error Could not print", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Prints the pre-filled slug report without a preview. It uses the same printer, copy
        /// count and page range as the blank-sheet print.
        /// </summary>
        private void bnPrintToPrinterSlug_Click(object sender, EventArgs e)
        {
            try
            {

                // The cursor stays in its wait state through the query and the print call. It is
                // reset only after PrintToPrinter returns.
                Cursor.Current = Cursors.WaitCursor;
                ReportDocument _rptDocs = new ReportDocument();
                // true selects the pre-filled slug report instead of the blank sheet.
                _rptDocs = BuildReport(true);
                if (_rptDocs == null) return;
                // Printed like the blank sheets: to the printer chosen in cbPrinterSelect.
                _rptDocs.PrintOptions.PrinterName = cbPrinterSelect.SelectedItem.ToString();
                _rptDocs.PrintToPrinter(1, false, 0, 0);
                // Reached only when printing has returned without an exception. The confirmation
                // follows immediately after.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Page printed.");
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Could not print to screen.  Error = " + ex.StackTrace);
                MessageBox.Show("Could not print.  Please try again.", "Error Could not print", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Rebuilds the printer list on demand, so a printer installed while the form is open can
        /// be chosen without reopening the form.
        /// </summary>
        private void bnRefreshPrinter_Click(object sender, EventArgs e)
        {
            // PrinterLoad clears the list and selects the system default printer again, so any
            // earlier printer choice is lost.
            PrinterLoad();
        }

        /// <summary>
        /// A test type change refreshes everything that depends on it: the rooms, the test grid and
        /// the judge list.
        /// </summary>
        private void cbTestTypeIndexChange_Click(object sender, EventArgs e)
        {
            // The catch covers all three reloads. A failure in any of them skips the reloads that
            // follow it and shows a single message.
            try
            {
                // Rooms are filtered by the selected TestTypeID, with Essay New mapped to Essay.
                // The slug buttons are enabled or disabled here.
                cbRoomNumber_Load();
                // The test grid lists only tests of the selected type, so the checked TestIDs sent
                // to the preslug query always belong to that type.
                Gridview_Values_Load();
                // The judge count comes from a different contest field for each type, and
                // Objective hides the checklist, so it must follow the type.
                clbNumberOfJudges_Load();
            }
            catch (Exception ex)
            {
                // Errors from clbNumberOfJudges_Load, which has no catch of its own, also surface
                // here when the test type changes.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on selected index change.  Error = " + ex.StackTrace);
                MessageBox.Show("Error on Test Type Changes.  Contact support.", "Error on Test Type Change", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A scanner change affects only the judge list and whether the Grouping box is shown.
        /// </summary>
        private void cbScannerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During Load this runs when the scanner list is bound. A failure there is caught by
            // the Load handler, because this handler has no catch.
            clbNumberOfJudges_Load();
        }

        private void tbHorizontal_TextChanged(object sender, EventArgs e)
        {

        }

        #region "Print Method"

        /// <summary>
        /// Builds the Crystal report for the current selections, or shows a message and returns
        /// null. PreSlug false gives a blank sheet. PreSlug true gives a slug report bound to rows
        /// chosen by the checked tests, the room and student ranges and, except for objective, the
        /// checked judges. Page margins are adjusted on every report that is returned.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument BuildReport(bool PreSlug = false)
        {
            // The outer catch covers the margin step and the report constructors. The query step
            // inside each slug branch has its own catch with a separate message.
            try
            {
                // 300 is the base margin applied to every side before the horizontal and vertical
                // adjustments.
                int _default = 300;
                // The judge string starts empty. That way the first checked judge is added without
                // a leading comma, and an empty checklist sends "".
                string judge = "";
                // The test string works the same way: it stays "" when no grid row is checked, and
                // that value is passed as is to the preslug query.
                string tests = "";
                
                // If the scanner text matches none of the three names below, no branch replaces
                // this document, and it goes on to the margin step as created here.
                CrystalDecisions.CrystalReports.Engine.ReportDocument _rptDocs = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                // The combo uses the DropDownList style, so Text is empty only when nothing is
                // selected, for example when no active test types were loaded.
                if (cbTestType.Text.ToString() == "")
                {
                    MessageBox.Show("Please select test", "Invalid test selected", MessageBoxButtons.OK);
                    cbTestType.Focus();
                    return null;

                }

                // Checked after the test type, so when both are empty only the test type message
                // appears.
                if (cbScannerType.Text.ToString() == "")
                {
                    MessageBox.Show("Please select scanner type", "Invalid test selected", MessageBoxButtons.OK);
                    cbScannerType.Focus();
                    return null;
                }


                // Both adjustments must parse as whole numbers here, because the margin step below
                // converts them with Convert.ToInt32. outd is only a parse target; the text is
                // read again later.
                int outd = 0;
                // TryParse rejects an empty string and a decimal such as "2.5". Either case
                // returns null before any report object is chosen.
                if (!(int.TryParse(nudHorizontal.Text, out outd)))
                {
                    MessageBox.Show("Please enter numeric values");
                    nudHorizontal.Focus();
                    return null;
                }
                // The vertical check runs only after the horizontal one has passed, so only one
                // field is reported and focused at a time.
                if (!(int.TryParse(nudVertical.Text, out outd)))
                {
                    MessageBox.Show("Please enter numeric values");
                    nudVertical.Focus();
                    return null;
                }

                // The report is chosen by scanner name, then by test type, then by PreSlug. The
                // names are compared lower-cased, so they must match the names stored for scanners
                // and test types.
                if (cbScannerType.Text.ToString().ToLower() == "renvivik")

                {


                    // For Renvivik, interview and speech have two slug layouts each, chosen by the
                    // Grouping radio buttons. The other scanners have one layout per type.
                    if (cbTestType.Text.ToString().ToLower() == "interview")
                    {
                        // The blank Renvivik interview sheet is returned with no data source, so
                        // only the printed layout with its margins is output.
                        if (!PreSlug)
                        {
                            // The report class itself defines the form layout. Choosing another
                            // class is the only difference between the blank-sheet branches.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptRenvivikInterview();
                            _rptDocs = report;
                        }
                        else
                        {
                            // data holds the DataTable built from the query rows. It is declared
                            // per branch because every slug branch builds its own.
                            DataTable data;
                            // clsCollectionHelper turns the typed query list into the DataTable
                            // that SetDataSource needs.
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();

                            // rbJudge selects the judge-grouped layout. It is read only for
                            // Renvivik interview and speech, which are also the only cases where
                            // clbNumberOfJudges_Load shows the grouping box.
                            if (!rbJudge.Checked)
                            {
                                // With rbTime checked, which is its designer default, the
                                // room/time/judge layout is used.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikInterviewSlug();
                                _rptDocs = reportSlug;
                            }
                            else
                            {
                                // With rbJudge checked, the room/judge/time layout is used.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikInterviewSlugByJudge();
                                _rptDocs = reportSlug;
                            }

                                    // tests becomes a comma-separated list of the TestID values of
                                    // checked rows. For example, checked rows with IDs 4, 7 and 9
                                    // give "4,7,9". A null or unchecked cell is skipped, so with
                                    // nothing checked the list is "".
                                    foreach (DataGridViewRow row in dgvTest.Rows)
                                    {
                                        // The cell is found by the column Name "Active" that
                                        // Gridview_Values_Load gives the check box column. The
                                        // "as" cast yields null if that cell is not a check box
                                        // cell.
                                        DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                        // The null tests run before the cast, so a missing or
                                        // unset cell counts as unchecked and does not throw.
                                        bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                        if (value)
                                        {
                                            if (tests != "")
                                                tests = tests + ",";
                                            // The hidden TestID column supplies the value. For
                                            // example, a third checked test with ID 12 turns "4,7"
                                            // into "4,7,12".
                                            tests = tests + row.Cells["TestID"].Value.ToString();
                                        }
                                    }

                            // This inner try is what makes query and binding failures show the
                            // judge message rather than the generic print message.
                            try
                            {
                                // judge joins the checked judge numbers the same way. For example,
                                // judges 1 and 3 checked give "1,3". An empty checklist gives "".
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    // The comma is added only between entries. Three checked
                                    // judges give "1,2,3" with no trailing comma.
                                    if (judge != "")
                                        judge = judge + ",";
                                    // The items are the strings "1", "2" or "3" added by
                                    // clbNumberOfJudges_Load, so ToString returns the judge number
                                    // itself.
                                    judge = judge + items.ToString();

                                }

                                // The room and student bounds are passed as the display text of
                                // their combo boxes; for rooms that text is the room Name.
                                var values = (from x in businessLayer.SelectInterviewPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                // data is reset before the conversion. The report receives only
                                // the DataTable made from this query.
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    // The converted table becomes the report's data, so the report
                                    // prints one slug per row returned for the chosen tests,
                                    // ranges and judges.
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while building the judge list, querying or binding
                                // ends the build with null. The caller then shows and prints
                                // nothing.
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                // The message names judges, but it appears for any failure in this
                                // block, including a failure of the interview preslug query.
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                // Returning null stops the margin step, and the calling button
                                // shows and prints nothing further.
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "speech")
                    {
                        // Renvivik speech follows the same pattern as interview: a blank sheet
                        // without data, or one of two slug layouts.
                        if (!PreSlug)
                        {
                            // The blank speech sheet has no bound rows.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptRenvivikSpeech();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();

                            // The radio buttons are read whether or not the Grouping box is
                            // visible. For Renvivik speech, clbNumberOfJudges_Load shows the box.
                            if (!rbJudge.Checked)
                            {
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikSpeechSlug();
                                _rptDocs = reportSlug;
                            }
                            else
                            {
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikSpeechSlugByJudge();
                            _rptDocs = reportSlug;
                            }
                            // Collects the checked speech TestIDs exactly as in the interview
                            // branch.
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                // The speech judges come from the same checklist, which was filled
                                // with NumberOfJudgesSpeech entries for this type.
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                // The speech query takes the same seven arguments as the interview
                                // query: contest, tests, the student range, the room range and the
                                // judges.
                                var values = (from x in businessLayer.SelectSpeechPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                // Binds the speech rows to whichever of the two speech slug
                                // layouts was chosen above.
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Speech query or binding failures are reported under the same
                                // judge message.
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower().Contains("essay") )
                    {
                        // Contains("essay") sends every Renvivik type whose name includes "essay"
                        // into this branch. With the check box at its designer default, unchecked
                        // and hidden, only the exact name "essay new" selects the second layout.
                        if (cBNewEssay.Checked.Equals(true) || cbTestType.Text.ToString().ToLower() == "essay new")
                        {
                            if (!PreSlug)
                            {
                                // The new-layout blank essay sheet has no data source.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptRenvivikEssay2();
                                _rptDocs = report;
                            }
                            else
                            {
                                DataTable data;
                                clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                                // The new-layout slug report still takes its rows from
                                // SelectEssayPreslug, the same query as the older essay layout.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikEssaySlug2();
                                _rptDocs = reportSlug;
                                foreach (DataGridViewRow row in dgvTest.Rows)
                                {
                                    DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                    bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                    if (value)
                                    {
                                        if (tests != "")
                                            tests = tests + ",";
                                        tests = tests + row.Cells["TestID"].Value.ToString();
                                    }
                                }
                                try
                                {
                                    foreach (object items in clbNumberOfJudges.CheckedItems)
                                    {
                                        if (judge != "")
                                            judge = judge + ",";
                                        judge = judge + items.ToString();

                                    }

                                    // Essay rows are filtered by tests, the student range, the
                                    // room range and judges. The room names come from Essay rooms,
                                    // because cbRoomNumber_Load maps Essay New to Essay.
                                    var values = (from x in businessLayer.SelectEssayPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                    data = null;
                                    if (values != null || values.Count() == 0)
                                    {
                                        data = clsCollectionHandler.ConvertTo(values);
                                        _rptDocs.SetDataSource(data);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                    MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            if (!PreSlug)
                            {
                                // Any other Renvivik type containing "essay", such as plain
                                // "Essay", uses this older layout.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptRenvivikEssay();
                                _rptDocs = report;
                            }
                            else
                            {
                                DataTable data;
                                clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                                // The older essay slug layout has no judge-grouped variant, so
                                // rbJudge is not read for essays.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikEssaySlug();
                                _rptDocs = reportSlug;
                                foreach (DataGridViewRow row in dgvTest.Rows)
                                {
                                    DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                    bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                    if (value)
                                    {
                                        if (tests != "")
                                            tests = tests + ",";
                                        tests = tests + row.Cells["TestID"].Value.ToString();
                                    }
                                }
                                try
                                {
                                    foreach (object items in clbNumberOfJudges.CheckedItems)
                                    {
                                        if (judge != "")
                                            judge = judge + ",";
                                        judge = judge + items.ToString();

                                    }

                                    // The same essay query as the new layout. Only the report
                                    // class that receives the rows differs.
                                    var values = (from x in businessLayer.SelectEssayPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                    data = null;
                                    if (values != null || values.Count() == 0)
                                    {
                                        data = clsCollectionHandler.ConvertTo(values);
                                        _rptDocs.SetDataSource(data);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                    MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                    return null;
                                }
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "objective")
                    {
                        // Both objective reports are bound to data, so the helper is created
                        // before the PreSlug choice.
                        DataTable data;
                        clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();

                        if (!PreSlug)
                        {

                            // Unlike the other blank Renvivik sheets, the blank objective sheet is
                            // bound to test type rows before it is returned.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptRenvivikObjective();
                            _rptDocs = report;
                            // The blank objective sheet is bound to at most the first two test
                            // types returned, regardless of contest or selection.
                            var contest = (from x in businessLayer.GetAllTestTypes() select x).Take<tblTestType>(2).ToList();

                            data = null;
                            // Binds the at most two test type rows to the blank objective sheet.
                            if (contest != null || contest.Count() == 0)
                            {
                                data = clsCollectionHandler.ConvertTo(contest);
                                _rptDocs.SetDataSource(data);
                            }
                        }
                        else
                        {
                            // Objective has a single slug layout. The Grouping box is never shown
                            // for it, and rbJudge is not read.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptRenvivikObjectiveSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            // Objective slugs are filtered by tests, students and rooms only; no
                            // judge list is passed.
                            var values = (from x in businessLayer.SelectObjectivePreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text) select x).ToList();
                            data = null;
                            if (values != null || values.Count() == 0)
                            {
                                data = clsCollectionHandler.ConvertTo(values);
                                _rptDocs.SetDataSource(data);
                            }
                        }
                    }
                    else
                    {
                        // Any other Renvivik test type name ends the build here. For example, a
                        // newly added type named "Oral" returns null with this message.
                        MessageBox.Show("Error report type is not set up.  Contact support.", "Error report type is not set up", MessageBoxButtons.OK);
                        return null;
                    }
                }
                else if (cbScannerType.Text.ToString().ToLower() == "apperson")

                {

                    // Apperson interview has one slug layout. The Grouping radio buttons are not
                    // read for this scanner.
                    if (cbTestType.Text.ToString().ToLower() == "interview")
                    {
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptAppersonInterview();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // Apperson slugs use the same interview query as Renvivik. Only the
                            // report class differs.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptAppersonInterviewSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                // The filter arguments are identical to the Renvivik interview
                                // call.
                                var values = (from x in businessLayer.SelectInterviewPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "essay" || cbTestType.Text.ToString().ToLower() == "essay new")
                    {
                        // For Apperson, both "essay" and "essay new" use the same pair of essay
                        // reports. The New Essay check box is not read here.
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptAppersonEssay();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // The Apperson essay slug uses SelectEssayPreslug with the same
                            // arguments as the Renvivik essay branches.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptAppersonEssaySlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                var values = (from x in businessLayer.SelectEssayPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "speech")
                    {
                        // Apperson speech uses a blank sheet or a single slug layout.
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptAppersonSpeech();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // Filled from SelectSpeechPreslug with the checked tests, ranges and
                            // judges.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptAppersonSpeechSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                var values = (from x in businessLayer.SelectSpeechPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "objective")
                    {
                        // The Apperson objective branch mirrors the Renvivik one. The blank sheet
                        // is also bound to at most two test type rows.
                        DataTable data;
                        clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();

                        if (!PreSlug)
                        {

                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptAppersonObjective();
                            _rptDocs = report;
                            // Take(2) keeps only the first two test types, in the order
                            // GetAllTestTypes returns them.
                            var contest = (from x in businessLayer.GetAllTestTypes() select x).Take<tblTestType>(2).ToList();

                            data = null;
                            if (contest != null || contest.Count() == 0)
                            {
                                data = clsCollectionHandler.ConvertTo(contest);
                                _rptDocs.SetDataSource(data);
                            }
                        }
                        else
                        {
                            // The objective slug takes no judge list, matching the five-filter
                            // SelectObjectivePreslug call below.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptAppersonObjectiveSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            var values = (from x in businessLayer.SelectObjectivePreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text) select x).ToList();
                            data = null;
                            if (values != null || values.Count() == 0)
                            {
                                data = clsCollectionHandler.ConvertTo(values);
                                _rptDocs.SetDataSource(data);
                            }
                        }
                    }
                    else
                    {
                        // An Apperson test type that matches none of the four names above returns
                        // null with this message.
                        MessageBox.Show("Error report type is not set up.  Contact support.", "Error report type is not set up", MessageBoxButtons.OK);
                        return null;
                    }
                }
                else if (cbScannerType.Text.ToString().ToLower() == "apperson 3000")

                {

                    // Apperson 3000 matches test types by exact name only. "essay new" matches
                    // none of its branches, so it reaches the final else and returns null with the
                    // not-set-up message.
                    if (cbTestType.Text.ToString().ToLower() == "interview")
                    {
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptApperson3000Interview();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // Apperson 3000 interview uses its own report pair but the shared
                            // interview query.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptApperson3000InterviewSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                var values = (from x in businessLayer.SelectInterviewPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "essay")
                    {
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptApperson3000Essay();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // Filled from SelectEssayPreslug like the other essay slugs. It is
                            // reached only for the exact type name "essay".
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptApperson3000EssaySlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                var values = (from x in businessLayer.SelectEssayPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "speech")
                    {
                        if (!PreSlug)
                        {
                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptApperson3000Speech();
                            _rptDocs = report;
                        }
                        else
                        {
                            DataTable data;
                            clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();
                            // Apperson 3000 speech slugs use the shared speech query with the
                            // judge list.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptApperson3000SpeechSlug();
                            _rptDocs = reportSlug;
                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            try
                            {
                                foreach (object items in clbNumberOfJudges.CheckedItems)
                                {
                                    if (judge != "")
                                        judge = judge + ",";
                                    judge = judge + items.ToString();

                                }

                                var values = (from x in businessLayer.SelectSpeechPreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text, judge) select x).ToList();
                                data = null;
                                if (values != null || values.Count() == 0)
                                {
                                    data = clsCollectionHandler.ConvertTo(values);
                                    _rptDocs.SetDataSource(data);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Error on Judge Number.  Error = " + ex.StackTrace);
                                MessageBox.Show("Error on Judge Number.  Contact support.", "Error on Judge Number", MessageBoxButtons.OK);
                                return null;
                            }
                        }
                    }
                    else if (cbTestType.Text.ToString().ToLower() == "objective")
                    {
                        DataTable data;
                        clsCollectionHelper clsCollectionHandler = new clsCollectionHelper();

                        // The blank Apperson 3000 objective sheet gets no data source, unlike the
                        // objective sheets of the other two scanners.
                        if (!PreSlug)
                        {

                            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new rptApperson3000Objective();
                            _rptDocs = report;
                            
                        }
                        else
                        {
                            // The Apperson 3000 objective slug is bound to the objective query
                            // rows like the other objective slugs.
                            CrystalDecisions.CrystalReports.Engine.ReportDocument reportSlug = new rptApperson3000ObjectiveSlug();
                            _rptDocs = reportSlug;


                            foreach (DataGridViewRow row in dgvTest.Rows)
                            {
                                DataGridViewCheckBoxCell chk = row.Cells["Active"] as DataGridViewCheckBoxCell;
                                bool value = (chk != null && chk.Value != null && (bool)chk.Value);
                                if (value)
                                {
                                    if (tests != "")
                                        tests = tests + ",";
                                    tests = tests + row.Cells["TestID"].Value.ToString();
                                }
                            }
                            var values = (from x in businessLayer.SelectObjectivePreslug(clsVariables.intContestID, tests, cbStartingStudentNumber.Text, cbEndingStudentNumber.Text, cbStartingRoomNumber.Text, cbEndingRoomNumber.Text) select x).ToList();
                            data = null;
                            if (values != null || values.Count() == 0)
                            {
                                data = clsCollectionHandler.ConvertTo(values);
                                _rptDocs.SetDataSource(data);
                            }
                        }
                    }
                    else
                    {
                        // Reached for any Apperson 3000 type name other than the four matched
                        // above, including "essay new".
                        MessageBox.Show("Error report type is not set up.  Contact support.", "Error report type is not set up", MessageBoxButtons.OK);
                        return null;
                    }

                }
                // Margins start at 300 on every side. The two adjustments shift the printed
                // content rather than resize it: whatever is added to one side is taken from the
                // opposite side, so each pair always sums to 600. The up-down controls are limited
                // to -300..300, which keeps each margin within 0..600.
                CrystalDecisions.Shared.PageMargins Margins = _rptDocs.PrintOptions.PageMargins;

                // Both adjustments are read as text again here, and the text is already known to
                // parse as an integer. The sign is handled by the prefix check that follows rather
                // than by the parse.
                string vertical = nudVertical.Text;
                string horizontal = nudHorizontal.Text;
                // Vertical example: "25" gives bottom 325 and top 275, which moves the content up.
                // "-25" gives bottom 275 and top 325, which moves it down. "0" leaves both at 300.
                if (vertical == "0")
                {
                    // Zero is matched as the literal text "0". Another zero spelling such as "00"
                    // falls through to the last branch and gives the same 300/300 result.
                    Margins.bottomMargin = _default;
                    Margins.topMargin = _default;
                }
                else if (vertical.StartsWith("-"))
                {
                    // The minus sign is stripped so Convert.ToInt32 sees the magnitude. The
                    // subtraction and addition below then apply the direction; "-25" becomes "25".
                    vertical = vertical.ToString().Substring(1);
                    Margins.bottomMargin = _default - (Convert.ToInt32(vertical));
                    Margins.topMargin = _default + (Convert.ToInt32(vertical));

                }
                else
                {
                    // A positive value enlarges the bottom margin and shrinks the top by the same
                    // amount.
                    Margins.bottomMargin = _default + (Convert.ToInt32(vertical));
                    Margins.topMargin = _default - (Convert.ToInt32(vertical));

                }
                // Horizontal example: "40" gives left 340 and right 260, which moves the content
                // right. "-40" gives left 260 and right 340.
                if (horizontal == "0")
                {
                    // A zero horizontal adjustment centers the content with 300 on both sides.
                    Margins.leftMargin = _default;
                    Margins.rightMargin = _default;
                }
                else if (horizontal.StartsWith("-"))
                {
                    // Same handling as the vertical case. "-40" becomes "40" and is subtracted
                    // from the left margin.
                    horizontal = horizontal.ToString().Substring(1);
                    Margins.leftMargin = _default - (Convert.ToInt32(horizontal));
                    Margins.rightMargin = _default + (Convert.ToInt32(horizontal));

                }
                else
                {
                    // A positive value widens the left margin and narrows the right by the same
                    // amount.
                    Margins.leftMargin = _default + (Convert.ToInt32(horizontal));
                    Margins.rightMargin = _default - (Convert.ToInt32(horizontal));

                }
                // The adjusted margins take effect on the report only through ApplyPageMargins.
                _rptDocs.PrintOptions.ApplyPageMargins(Margins);
                // Apperson 3000 sheets follow the printer's paper size. Every other scanner's
                // report keeps its own page size, separate from the paper the printer reports.
                if (cbScannerType.Text.ToString().ToLower() != "apperson 3000")
                {
                    _rptDocs.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                }

                // Every successful build returns a report with its margins already applied, ready
                // for a viewer or for PrintToPrinter.
                return _rptDocs;
            }
            catch (Exception ex)
            {
                // Failures in report construction or in the margin step end here with null. The
                // callers then show and print nothing more.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "Could not build report.  Error = " + ex.StackTrace);
                MessageBox.Show("Could not Print.  Contact support.", "Error Could not Print", MessageBoxButtons.OK);
                return null;
            }
        }
        #endregion
        #region "Combo box loads "

        /// <summary>
        /// Lists only active test types, sorted by Name. The TestTypeID value is what the room list
        /// and test grid filter on.
        /// </summary>
        public void cbTestType_Load()
        {
            // Binding the data source below raises the selection change, so an exception from the
            // room, grid or judge reload reaches cbTestTypeIndexChange_Click's own catch, not this
            // one.
            try
            {
                // Inactive types are left out, so they can be neither selected nor printed. The
                // ordering by Name also sets which type is selected first.
                IList<tblTestType> _testType = (from x in businessLayer.GetAllTestTypes()
                                                orderby x.Name
                                                where x.Active.Equals(true)
                                                select x).ToList();

                BindingSource bsPaperSize = new BindingSource();
                bsPaperSize.DataSource = _testType;
                // ValueMember and DisplayMember are set before DataSource. When binding selects
                // the first item and raises the change event, SelectedValue is already the
                // TestTypeID.
                cbTestType.ValueMember = "TestTypeID";
                cbTestType.DisplayMember = "Name";
                cbTestType.DataSource = bsPaperSize;
                // Refresh only repaints the combo. The data is already bound by the assignment
                // above.
                cbTestType.Refresh();

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading the test types.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the test types.  Contact support.", "Error Loading the test types", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// ScannerType is shown as Text, and BuildReport matches that text against "renvivik",
        /// "apperson" and "apperson 3000".
        /// </summary>
        public void cbScannerType_Load()
        {
            // Scanners are not filtered by any active flag. Every scanner returned by the business
            // layer is listed.
            try
            {
                // Sorting by ScannerType text decides which scanner is selected first when the
                // source is bound.
                IList<tblScanner> _scaner = (from x in businessLayer.GetAllScanners()
                                             orderby x.ScannerType
                                             select x).ToList();

                BindingSource bsPaperSize = new BindingSource();
                bsPaperSize.DataSource = _scaner;
                // Only the Text, which is the ScannerType, is read by BuildReport and
                // clbNumberOfJudges_Load. The ScannerID value is not read in this form.
                cbScannerType.ValueMember = "ScannerID";
                cbScannerType.DisplayMember = "ScannerType";
                // Binding replaces the two designer-time items with the scanners from the business
                // layer and raises the scanner change handler.
                cbScannerType.DataSource = bsPaperSize;

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading the scanner types.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the scanner types.  Contact support.", "Error Loading the Scanner Types", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the starting and ending room selectors with the contest's rooms for the selected
        /// test type, ordered by RoomNumber. With no such rooms, it clears both selectors and
        /// disables the slug buttons.
        /// </summary>
        public void cbRoomNumber_Load()
        {
            try
            {
                // All rooms of the contest are fetched once. The type filter is applied in memory
                // below.
                IList<tblRoom> _room = businessLayer.GetAllRoomsByContest(clsVariables.intContestID);
                // Only the zero test uses this count. The ordering inside its query does not
                // affect the result.
                int _cnt = 0;




                // intTestID is the type id the rooms must match. Which source it comes from
                // depends on the type name.
                int intTestID = 0;
                // "Essay New" shares the Essay rooms. FindString matches the first item whose text
                // starts with "Essay", ignoring case. The list is sorted by Name, so "Essay" comes
                // before "Essay New" and its TestTypeID is the one used. If there is no such item,
                // FindString returns -1, the indexer throws, and the catch below reports the
                // error.
                if (cbTestType.Text == "Essay New")
                {
                    intTestID = ((tblTestType)cbTestType.Items[cbTestType.FindString("Essay")]).TestTypeID;
                }
                else
                {
                    // SelectedValue is the TestTypeID. With nothing selected, Convert.ToInt32 of
                    // null gives 0, so only rooms stored with type id 0 would match.
                    intTestID = Convert.ToInt32(cbTestType.SelectedValue);
                }

                _cnt = (from i in _room
                        orderby i.RoomNumber
                        where i.TestTypeID.Equals(intTestID)
                        select i).Count();

                // With no rooms for the type, the slug buttons are disabled and both labels
                // explain why. The blank-sheet buttons stay enabled.
                if (_cnt == 0)
                {
                    // Clearing both data sources removes the previous type's rooms, so a slug
                    // range cannot carry over to a type that has no rooms.
                    cbStartingRoomNumber.DataSource = null;
                    cbEndingRoomNumber.DataSource = null;
                    var _textval = cbTestType.SelectedValue.ToString();
                    var _text = cbTestType.Text.ToString();
                    // The label text is rebuilt from the type name on every load. For example,
                    // "Speech has no rooms created."
                    lbMakeRooms.Text = _text + " has no rooms created.";
                    lbCreateRooms.Text = "Create some " + _text + " rooms before pre-slugging.";
                    lbMakeRooms.Visible = true;
                    lbCreateRooms.Visible = true;
                    // Disabling both slug buttons stops a slug print for a type with no rooms.
                    bnPrintToScreenSlug.Enabled = false;
                    bnPrintToPrinterSlug.Enabled = false;
                    

                }
                else
                {
                    // The buttons are enabled again when the new type has rooms. Without this,
                    // they would stay disabled after the user visited a type with none.
                    bnPrintToScreenSlug.Enabled = true;
                    bnPrintToPrinterSlug.Enabled = true;
                    lbMakeRooms.Visible = false;
                    lbCreateRooms.Visible = false;
                    // Each room combo gets its own list and its own BindingSource. Two combo boxes
                    // on one source would share a current position, so picking a starting room
                    // would also move the ending room.
                    BindingSource bsPaperSize = new BindingSource();

                    // The same filter and order as the count above, materialized as a list for the
                    // starting combo.
                    bsPaperSize.DataSource = (from i in _room
                                              orderby i.RoomNumber
                                              where i.TestTypeID.Equals(intTestID)
                                              select i).ToList();

                    BindingSource bsPaper = new BindingSource();

                    // A second, independent list for the ending combo.
                    bsPaper.DataSource = (from i in _room
                                          orderby i.RoomNumber
                                          where i.TestTypeID.Equals(intTestID)
                                          select i).ToList();


                    // ValueMember is TestTypeID, so SelectedValue is the same for every room. The
                    // chosen room is read from Text, which is the room Name.
                    cbStartingRoomNumber.ValueMember = "TestTypeID";
                    cbStartingRoomNumber.DisplayMember = "Name";
                    // Binding selects the first room, so the starting room defaults to the lowest
                    // RoomNumber.
                    cbStartingRoomNumber.DataSource = bsPaperSize;

                    cbEndingRoomNumber.ValueMember = "TestTypeID";
                    cbEndingRoomNumber.DisplayMember = "Name";
                    // Binding selects the first item in the ending combo as well, until the next
                    // line moves it to the last room.
                    cbEndingRoomNumber.DataSource = bsPaper;
                    // The ending room defaults to the last room, so the initial range covers every
                    // room of the type.
                    cbEndingRoomNumber.SelectedIndex = cbEndingRoomNumber.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading the Room Numbers.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the room numbers.  Contact support.", "Error Loading the Room Numbers", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the starting and ending student selectors with every student of the contest,
        /// ordered by StudentNumber. Test type plays no part.
        /// </summary>
        public void cbStudentNumber_Load()
        {
            try
            {
                // All students of the contest are fetched once and filtered in memory below.
                IList<tblStudent> _student = businessLayer.GetAllStudentsByContest(clsVariables.intContestID);
                int _cnt = 0;


                // Only the zero test uses this count.
                _cnt = (from i in _student
                        orderby i.StudentNumber
                        select i).Count();

                // With no students in the contest, both combos keep whatever they held before.
                if (_cnt == 0)
                {
                    // Returning early leaves the combos unchanged. With an empty first load they
                    // stay empty, and BuildReport then passes empty Text as the student bounds.
                    return;

                }
                else
                {
                    // These are separate lists and sources for the same reason as the room combos:
                    // the starting and ending student must not move together.
                    BindingSource bsPaperSize = new BindingSource();

                    // Ordered by StudentNumber, so the first item is the lowest number and becomes
                    // the default starting student.
                    bsPaperSize.DataSource = (from i in _student
                                              orderby i.StudentNumber
                                              select i).ToList();

                    BindingSource bsPaper = new BindingSource();

                    bsPaper.DataSource = (from i in _student
                                          orderby i.StudentNumber
                                          select i).ToList();


                    // ValueMember and DisplayMember are both StudentNumber, so the Text that
                    // BuildReport passes to the preslug queries is the student number itself.
                    cbStartingStudentNumber.ValueMember = "StudentNumber";
                    cbStartingStudentNumber.DisplayMember = "StudentNumber";
                    cbStartingStudentNumber.DataSource = bsPaperSize;

                    cbEndingStudentNumber.ValueMember = "StudentNumber";
                    cbEndingStudentNumber.DisplayMember = "StudentNumber";
                    // Binding the ending combo to its own source keeps its selection independent
                    // of the starting combo.
                    cbEndingStudentNumber.DataSource = bsPaper;
                    // The ending student defaults to the last number, so the initial range covers
                    // all students.
                    cbEndingStudentNumber.SelectedIndex = cbEndingStudentNumber.Items.Count - 1;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading the Room Numbers.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the room numbers.  Contact support.", "Error Loading the Room Numbers", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Kept as a public entry point. It does exactly what the Refresh Printer button does.
        /// </summary>
        public void cbPrinterSelect_Load()
        {
            PrinterLoad();
        }

        /// <summary>
        /// Shows the contest's tests of the selected type, ordered by TestNumber, in four
        /// hand-built columns. The check boxes decide which TestIDs BuildReport sends.
        /// </summary>
        private void Gridview_Values_Load()
        {
            try
            {
                // Columns are added by hand on every load, so they are cleared first; otherwise
                // each reload would stack duplicates. If the contest has no tests, the grid is
                // left without columns.
                dgvTest.Columns.Clear();
                // The business layer is called once here for the count and again below for the
                // list.
                int _cnt = businessLayer.GetTestByContestID(clsVariables.intContestID).Count;
                if (_cnt == 0)
                {
                    return;
                }
                else
                {
                    // The same list of the contest's tests, which is filtered by type in memory.
                    IList<tblTest> _student = businessLayer.GetTestByContestID(clsVariables.intContestID);

                    // A new BindingSource per load, so the grid never keeps rows from the previous
                    // type.
                    BindingSource GridValues = new BindingSource();

                    // No Essay substitution happens here, unlike in cbRoomNumber_Load. So "Essay
                    // New" lists the tests filed under its own type id, while its rooms come from
                    // Essay.
                    GridValues.DataSource = (from i in _student
                                             orderby i.TestNumber
                                             where i.TestTypeID.Equals(cbTestType.SelectedValue)
                                             select i).ToList();

                    // Automatic columns are off, so only the four columns below appear.
                    // BuildReport reads cells by the names "Active" and "TestID", so those Name
                    // values must not change.
                    dgvTest.AutoGenerateColumns = false;
                    // The data source is set before the columns are added. Each column then binds
                    // through its DataPropertyName.
                    dgvTest.DataSource = GridValues;
                    // Users cannot add or delete rows, so the grid always mirrors the type's tests
                    // exactly, and the TestID cell read in BuildReport is never empty because of a
                    // new-row placeholder.
                    dgvTest.AllowUserToAddRows = false;
                    dgvTest.AllowUserToDeleteRows = false;
                    // A read-only, sortable test name column. The user can reorder rows by name
                    // without changing which tests are checked.
                    DataGridViewTextBoxColumn txtName = new DataGridViewTextBoxColumn();
                    txtName.HeaderText = "Test Name";
                    txtName.DataPropertyName = "Name";
                    txtName.SortMode = DataGridViewColumnSortMode.Automatic;
                    txtName.ReadOnly = true;
                    txtName.Name = "Name";
                    dgvTest.Columns.Add(txtName);

                    // Test numbers are shown read-only next to the names.
                    txtName = new DataGridViewTextBoxColumn();
                    txtName.HeaderText = "Test Number";
                    txtName.DataPropertyName = "TestNumber";
                    txtName.ReadOnly = true;
                    txtName.Name = "TestNumber";
                    txtName.Visible = true;
                    dgvTest.Columns.Add(txtName);

                    // This hidden column holds the ID that BuildReport joins for the checked rows.
                    txtName = new DataGridViewTextBoxColumn();
                    txtName.DataPropertyName = "TestID";
                    txtName.ReadOnly = true;
                    txtName.Name = "TestID";
                    txtName.Visible = false;
                    dgvTest.Columns.Add(txtName);

                    // The check column is bound to each test's Active property, so it starts
                    // checked for active tests.
                    DataGridViewCheckBoxColumn chkBox = new DataGridViewCheckBoxColumn();
                    chkBox.HeaderText = "Check box to print text";
                    chkBox.DataPropertyName = "Active";
                    // This is the only editable column. Toggling a box here changes which TestIDs
                    // BuildReport joins into its test list.
                    chkBox.ReadOnly = false;
                    chkBox.Name = "Active";
                    dgvTest.Columns.Add(chkBox);
                    chkBox.Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while querying or building the columns leaves the grid as far as it
                // got, after the clear at the top.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading the Test list.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the Test List.  Contact support.", "Error loading Test List", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the judge checklist from the contest's judge count for the selected type. Also
        /// shows the Grouping box for Renvivik speech and interview. Type names are compared with
        /// case here, unlike in BuildReport.
        /// </summary>
        private void clbNumberOfJudges_Load()
        {
            // The Grouping box is hidden first. Only the Renvivik speech and interview branches
            // below show it again.
            gbSorting.Visible = false;
            // 3 is the fallback when the type is not Essay, Speech or Interview, for example
            // "Essay New".
            int _cnt = 3;
            // "Objective" is compared exactly. For Objective the checklist is hidden and not
            // cleared, and no objective branch of BuildReport reads judges.
            if (cbTestType.Text != "Objective")
            {
                lbJudges.Visible = true;
                clbNumberOfJudges.Visible = true;

                // The contest record holds one judge count per type: essay, speech and interview.
                tblContest contest = businessLayer.GetContestByID(clsVariables.intContestID);
                if (cbTestType.Text == "Essay")
                {
                    // Only the exact name "Essay" reads the essay count. "Essay New" keeps the
                    // fallback of 3.
                    _cnt = contest.NumberOfJudgesEssay;
                }
                else if (cbTestType.Text == "Speech")
                {
                    _cnt = contest.NumberOfJudgesSpeech;
                    // The scanner name is lower-cased here, while the type names above are
                    // compared with exact case.
                    if (cbScannerType.Text.ToLower() == "renvivik")
                    {
                        gbSorting.Visible = true;
                    }
                    
                }
                else if (cbTestType.Text == "Interview")
                {
                    _cnt = contest.NumberOfJudgesInterview;
                    if (cbScannerType.Text.ToLower() == "renvivik")
                    {
                        gbSorting.Visible = true;
                    }
                }




                // Only counts of 1, 2 and 3 add items, all checked. Any other count leaves the
                // list empty, and BuildReport then sends an empty judge string.
                clbNumberOfJudges.Items.Clear();
                // For example, a speech count of 2 gives two checked items, "1" and "2", and
                // BuildReport sends "1,2".
                if (_cnt == 3)
                {
                    clbNumberOfJudges.Items.Add("1", true);
                    clbNumberOfJudges.Items.Add("2", true);
                    clbNumberOfJudges.Items.Add("3", true);
                }
                if (_cnt == 2)
                {
                    clbNumberOfJudges.Items.Add("1", true);
                    clbNumberOfJudges.Items.Add("2", true);
                }
                if (_cnt == 1)
                {
                    clbNumberOfJudges.Items.Add("1", true);
                }

            }
            else
            {
                lbJudges.Visible = false;
                clbNumberOfJudges.Visible = false;

            }



        }
        #endregion


        /// <summary>
        /// Rebuilds the printer selector from the installed printers and preselects the system
        /// default.
        /// </summary>
        private void PrinterLoad()
        {
            try
            {
                // The list is cleared first so Refresh Printer does not append duplicates.
                cbPrinterSelect.Items.Clear();

                // A new PrintDocument starts on the system default printer, which is preselected
                // in the list if it is installed.
                PrintDocument pd = new PrintDocument();

                // The default printer name is read once, before the loop, for the comparison
                // below.
                string defaultPrinter = pd.PrinterSettings.PrinterName;
                // Printers appear in the order InstalledPrinters returns them.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    cbPrinterSelect.Items.Add(printer);
                    if (printer == defaultPrinter)
                    {
                        // If the default printer is not among the installed printers, no item is
                        // selected. A later print then fails on the missing selection and is
                        // reported by the print handler's catch.
                        cbPrinterSelect.SelectedIndex = cbPrinterSelect.Items.IndexOf(printer);
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves the printers added so far in the list, with no
                // selection if the default printer had not yet been reached.
                clsLogging.WriteLog(MethodInfo.GetCurrentMethod().ToString(), "There was an error loading printers.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading printers.  Contact support.", "Error Loading Printers", MessageBoxButtons.OK);
            }
        }
    }
}
