/*
 * Builds three report objects the way their forms do and fills them from business-layer queries on
 * a fresh contest, without showing a form. Each test turns the query result into a DataTable with
 * clsCollectionHelper.ConvertTo, hands it to the report and checks the rows. The overall team
 * scores report is also exported to PDF, and its text is read back to check the row count and
 * order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Reports.PostReports.Team;
using winPRIRATORScannerDesktopApplication.Reports.PreReports;
using winPRIRATORScannerDesktopApplication.Reports.PreSlugReports;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// Reports > Pre-Competition, Reports > Post-Competition and Scoring > Preslug/Print Forms: the calls each form
    /// makes to fill its report (the forms themselves need a display).
    /// </summary>
    public class ReportFormTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so each test gets its own
        /// contest from this initializer.
        /// </summary>
        readonly clsCollectionHelper ch = new clsCollectionHelper();
        readonly tblContest contest = Contest();

        [Fact]
        public void PreCompetition_TeamTestingItinerariesByStudentNumber_BindsOneRowPerStudent()
        {
            var team = Team(contest.ContestID);
            int classID = Class(contest.ContestID).ClassID;
            Student(team.TeamID, classID, "2202");
            Student(team.TeamID, classID, "2201");

            // frmPreCompetition.bnPrint_Click, case "Team Testing Itineraries By Student Number".
            var report = new rptTeamTestingItinerariesByStudentNumber();
            DataTable dt = ch.ConvertTo(Bll.GetTeamItinerary(contest.ContestID).Select(x => x).ToList());
            report.Database.Tables[0].SetDataSource(dt);

            // Students were added as 2202, then 2201; the itinerary must come back in
            // student-number order.
            Assert.Equal(new[] { "2201", "2202" }, dt.Rows.Cast<DataRow>().Select(r => r["StudentNumber"]));
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal(team.Name, r["TeamName"]));
        }

        [Fact]
        public void PostCompetition_OverallTeamScoresExport_HoldsTheTeamsHighestFirst()
        {
            var low = Team(contest.ContestID);
            var high = Team(contest.ContestID);
            int classID = Class(contest.ContestID).ClassID;
            var test = Test(contest.ContestID, 6, 1);
            AnswerKey(test.TestID, "A", "B", "C", "D");
            // Against the key A,B,C,D, "A,A,A,A" has one answer right and "A,B,C,D" has all four,
            // so high must outrank low.
            Bll.stp_Insert_Answers_Objective(Student(low.TeamID, classID).StudentID, test.TestID, "test", "A,A,A,A");
            Bll.stp_Insert_Answers_Objective(Student(high.TeamID, classID).StudentID, test.TestID, "test", "A,B,C,D");

            // frmPostCompetition.fnTeamReports(true), case "Overall Team Scores", Holding unchecked.
            var report = new rptTeamOverall();
            // Rows with Category "IND" are dropped before binding, leaving the team rows.
            report.SetDataSource(ch.ConvertTo(Bll.GetTeamOverallScore(contest.ContestID, false).Where(x => x.Category != "IND").ToList()));
            string file = Path.Combine(Path.GetTempPath(), Unique("Overall Team Scores ") + ".pdf");
            report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, file);

            // The page's text lines, joined, as a PDF reader shows them.
            string text = string.Concat(Regex.Matches(File.ReadAllText(file), @"\(((?:\\.|[^\\)])*)\) Tj").Cast<Match>()
                .Select(m => Regex.Unescape(m.Groups[1].Value)));
            File.Delete(file);
            // "2 row(s)": both teams and nothing more.
            Assert.Contains("2 row(s)", text);
            // The range 0 to low's index minus one holds only if high's name is found and comes
            // before low's.
            Assert.InRange(text.IndexOf(high.Name + " "), 0, text.IndexOf(low.Name + " ") - 1);
        }

        [Fact]
        public void PreslugInterview_SelectsTheCheckedJudgesOnly()
        {
            var room = new tblRoom { ContestID = contest.ContestID, TestTypeID = 8, Name = "Int-A", RoomNumber = "1", Active = true,
                CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddRoom(room);
            var student = Student(Team(contest.ContestID).TeamID, Class(contest.ContestID).ClassID, "3101");
            student.InterviewRoomID = room.RoomID;
            student.InterviewTime = DateTime.Today.AddHours(10);
            student.EntityState = EntityState.Modified;
            Bll.UpdateStudent(student);
            var test = Test(contest.ContestID, 8, 21);

            // frmPreSlugPrintForms.BuildReport(true), Renvivik Interview, judges 1 and 3 checked of 3.
            var report = new rptRenvivikInterviewSlug();
            // Student range 3101 to 3101 and room range Int-A to Int-A pick the one student; the
            // judge list "1,3" yields one row per listed judge.
            DataTable dt = ch.ConvertTo((from x in Bll.SelectInterviewPreslug(contest.ContestID, test.TestID.ToString(), "3101", "3101", "Int-A", "Int-A", "1,3") select x).ToList());
            report.SetDataSource(dt);

            Assert.Equal(new[] { "1", "3" }, dt.Rows.Cast<DataRow>().Select(r => r["JudgeNumber"]));
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("Int-A", r["InterviewRoom"]));
        }
    }
}
