/*
 * Runs the Start Scanning routine against a Python scanner process that feeds prepared sheets over
 * a linked serial port, then checks the answers saved to the database. The constructor builds a
 * contest with student 1001 and one test, and puts the contest and user into clsVariables. Scan
 * starts the device process, runs clsScan.StartFunction on its own thread beside a loading page,
 * and uses a timer to close message boxes and press Done once the expected sheets appear; the
 * tests then read the saved answers back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Forms;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// Scoring > Start Scanning: clsScan.StartFunction reads a stack of sheets from the scanner stand-in
    /// (stubs/ScannerDevice) as each scanner sends them, and saves the answers it parses. Needs a display and
    /// ptyserial.so preloaded (LD_PRELOAD), as .ci/run runs the tests.
    /// </summary>
    public class ScanParsingTests
    {
        /// <summary>
        /// Ten marks that each objective sheet carries and SavedObjective must read back unchanged.
        /// </summary>
        const string Marks = "A,B,C,D,A,B,C,D,A,B";
        readonly tblContest contest;
        readonly tblStudent student;
        readonly tblTest objective;

        public ScanParsingTests()
        {
            contest = Contest();
            // NumberOfJudgesEssay is saved as 2; the essay sheet in the second scan test is marked
            // for judge 2.
            contest.NumberOfJudgesEssay = 2;
            contest.EntityState = EntityState.Modified;
            Bll.UpdateContest(contest);
            var team = Team(contest.ContestID);
            student = Student(team.TeamID, Class(contest.ContestID).ClassID, "1001");
            objective = Test(contest.ContestID, 6, 7);
            clsVariables.intContestID = contest.ContestID;
            clsVariables.strUsername = "test";
        }

        string SavedObjective()
        {
            // Answers joined by commas in question order, so the result compares directly with
            // Marks.
            return string.Join(",", Bll.GetAnswerByStudentIDandTestID(student.StudentID, objective.TestID).OrderBy(a => a.QuestionNumber).Select(a => a.Answer));
        }

        [Fact]
        public void RenvivikUsb_ObjectiveStack_SavesTheAnswers()
        {
            // Scanner 1, one sheet: the run must end with a single "Complete" message box.
            var run = Scan(1, objective, 1, "objective 1001 07 - " + Marks);

            Assert.Equal(new[] { "Complete" }, run.Messages);
            Assert.Equal(Marks, SavedObjective());
        }

        [Fact]
        public void RenvivikEt1_ObjectiveTextStack_ListsTheUnknownStudentUnsaved_AndBinaryEssayStack_SavesItsScores()
        {
            // Two sheets expected: the 9999 line in lbErrors plus the shown 1001 sheet bring the
            // count to 2.
            var run = Scan(2, objective, 2, "objective 9999 07 - " + Marks, "objective 1001 07 - " + Marks);
            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "Student 9999 was not found. " }, run.Errors);
            Assert.Equal(Marks, SavedObjective());
            // Every answer row in the contest belongs to 1001, so nothing was saved for 9999.
            Assert.All(Bll.GetAllAnswersByContest(contest.ContestID), a => Assert.Equal(student.StudentID, a.StudentID));

            // The Essay New bubbles read 16, 8, 4, 2 for the scores 4 to 1, each byte with its high bit set.
            var essay = Test(contest.ContestID, 9, 8);
            // The 2 after the dash is the judge number the query below filters on; the last
            // bubble, 0, is saved as 0.
            run = Scan(2, essay, 1, "essay 1001 - 2 16,8,4,2,16,8,4,2,16,0");
            Assert.Empty(run.Messages);
            Assert.Empty(run.Errors);
            Assert.Equal("4,3,2,1,4,3,2,1,4,0", string.Join(",", Bll.GetAnswerEssayByStudentNumber(student.StudentID)
                .Where(a => a.TestID == essay.TestID && a.JudgeNumber == 2).OrderBy(a => a.QuestionNumber).Select(a => a.Answer)));
        }

        [Fact]
        public void Apperson3000_ObjectiveStack_SavesTheAnswers()
        {
            // Scanner 3, one sheet: no message box is expected.
            var run = Scan(3, objective, 1, "objective 1001 07 - " + Marks);

            Assert.Empty(run.Messages);
            Assert.Equal(Marks, SavedObjective());
        }

        class Run
        {
            /// <summary>
            /// Messages holds titles of forms other than the page that opened during the run;
            /// Errors holds the page's lbErrors lines when Done was pressed.
            /// </summary>
            public List<string> Messages = new List<string>(), Errors = new List<string>();
            /// <summary>
            /// An exception on the scan thread is kept here and asserted null on the test thread,
            /// rather than lost with the thread.
            /// </summary>
            public Exception Error;
        }

        /// <summary>
        /// Starts the stand-in with these sheets and runs Start Scanning as frmScannerSelect.bnStart_Click does, on
        /// its own thread; presses Done once `sheets` sheets are shown or listed as errors, or a message box came up.
        /// Returns the titles of the message boxes the run showed (each is closed) and its lbErrors lines.
        /// </summary>
        Run Scan(int scannerID, tblTest test, int sheets, params string[] lines)
        {
            // The port is a path beside the sheet file; the device process links it, announces
            // that on its first output line, and the path is deleted at the end.
            string file = Path.GetTempFileName(), port = file + ".tty";
            // The first line tells the device which scanner to act as; the sheet lines follow in
            // order.
            File.WriteAllLines(file, new[] { "scanner " + scannerID }.Concat(lines));
            // The script is found four directories up from the test output directory.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ScannerDevice/scanner_device.py"));
            var run = new Run();
            using (var device = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + file + "\" --port \"" + port + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    device.StandardOutput.ReadLine(); // "scanner stand-in on …" once the port is linked
                    // The form, the timer and the scan all live on this thread; a WinForms timer
                    // ticks on the thread that made it, so its handler runs only while
                    // StartFunction is pumping messages.
                    var thread = new Thread(() =>
                    {
                        try
                        {
                            clsVariables.intScanner_scannerID = scannerID;
                            clsVariables.intScanner_testID = clsVariables.intTest_TestID = test.TestID;
                            clsVariables.strScanner_testNumber = test.TestNumber.ToString();
                            clsVariables.intScanner_TestTypeID = test.TestTypeID;
                            clsVariables.strTestType = Bll.GetTestTypeByID(test.TestTypeID).Name;
                            clsVariables.intScanner_JudgeNumber = 1;
                            clsVariables.strThreshold = "0";
                            clsVariables.strDifference = "0";
                            clsVariables.strDelay = "150";
                            // The end flags are reset so a previous run's end state does not carry
                            // into this one.
                            clsVariables.boolScanner_RenvivikEnd = false;
                            clsVariables.DoneScanning = false;
                            // The path the device linked is given as the COM port.
                            clsVariables.strScanner_HotCOMPort = port;
                            var page = new frmPageLoading();
                            // clsScan is internal to the program.
                            var scan = typeof(frmPageLoading).Assembly.GetType("winPRIRATORScannerDesktopApplication.clsScan");
                            // The page goes into clsScan's static frmpageloading field, so the
                            // scan writes to this page, whose labels and lbErrors the timer
                            // counts.
                            scan.GetField("frmpageloading").SetValue(null, page);
                            var timer = new System.Windows.Forms.Timer { Interval = 100 };
                            timer.Tick += (s, e) =>
                            {
                                // ToList copies the open forms first, since closing a form changes
                                // Application.OpenForms during the loop.
                                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != page).ToList())
                                {
                                    run.Messages.Add(box.Text);
                                    box.Close();
                                }
                                var shown = new[] { page.label1, page.label2, page.label3, page.label4, page.label5, page.label6, page.label7, page.label8, page.label9, page.label10 };
                                // Done is pressed once any message box came up, or once filled
                                // labels plus error lines reach the expected count: with sheets 2,
                                // one label and one error line suffice. The IsDisposed check stops
                                // clicks after the page has closed.
                                if (!page.IsDisposed && (run.Messages.Count > 0 || shown.Count(l => l.Text != "") + page.lbErrors.Items.Count >= sheets))
                                {
                                    run.Errors = page.lbErrors.Items.Cast<string>().ToList();
                                    page.bnDone.PerformClick();
                                }
                            };
                            page.Show();
                            timer.Start();
                            // StartFunction is called as a static method with no arguments; the
                            // timer is stopped once it returns.
                            scan.GetMethod("StartFunction").Invoke(null, null);
                            timer.Stop();
                        }
                        catch (Exception e)
                        {
                            run.Error = e;
                        }
                        finally
                        {
                            // The serial port is closed even after a failure, so the next run can
                            // open its own.
                            if (clsVariables._serialPort.IsOpen)
                                clsVariables._serialPort.Close();
                        }
                    }) { IsBackground = true };
                    thread.Start();
                    // A 30-second limit; the thread is a background thread, so a hung run does not
                    // keep the test process alive.
                    Assert.True(thread.Join(30000), "The scan run did not end within 30 s.");
                    Assert.Null(run.Error);
                }
                finally
                {
                    // The device is killed and its sheet file and port path removed, whether or
                    // not the run succeeded.
                    device.Kill();
                    File.Delete(file);
                    File.Delete(port);
                }
            }
            return run;
        }
    }
}
