/*
 * Drives the Setup import and export routines in clsFunctions on fresh contests. The Import helper
 * passes CSV lines through the same check, flag, existence check and upload sequence as the import
 * form, and returns the first refusal message or an empty string. Most tests import a row, then a
 * second row with the same key, to show the second updates rather than adds, and end with a bad
 * line refused with its line number. The export test closes the loop: files written for one
 * contest are imported into another, whose export must match file for file.
 */
using System;
using System.IO;
using System.Linq;
using clsPRIRATORScannerBLL.Classes;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// Setup > Import (frmImportChanges) and Setup > Export (frmExpotForms, clsFunctions.Contest_Download).
    /// The import reads and sets clsVariables, so the class runs in the collection of tests that share it.
    /// </summary>
    [Collection("clsVariables")]
    public class ImportExportTests
    {
        /// <summary>
        /// What frmImportChanges' Upload button does with the lines of a file of one type: the type's check
        /// (the first refused line stops the import and its reason is returned), then the type's flag,
        /// ImportExistsCheck and the upload. The contest is passed on rather than read back from clsVariables.
        /// </summary>
        static string Import(string kind, int contestID, params string[] lines)
        {
            // All six upload flags are cleared first, so a flag left by an earlier call or another
            // kind cannot change how ImportExistsCheck treats this row.
            clsVariables.boolUpload_Teams = clsVariables.boolUpload_Coaches = clsVariables.boolUpload_Student = false;
            clsVariables.boolUpload_Tests = clsVariables.boolUpload_AnswerKey = clsVariables.boolUpload_StopDownload = false;
            for (int j = 1; j <= lines.Length; j++)
            {
                string[] row = lines[j - 1].Split(',');
                // The contest goes into clsVariables before every check, because the import code
                // reads clsVariables rather than only its arguments.
                clsVariables.intContestID = contestID;
                // Only teams, coaches, students and answers have a check; the other kinds get ""
                // and go straight to upload. A kind matching no case passes the check and then
                // does nothing.
                string strVerify = kind == "teams" ? clsFunctions.strVerifyTeamData(row, j) : kind == "coaches" ? clsFunctions.strVerifyCoachData(row, j)
                    : kind == "students" ? clsFunctions.strVerifyStudentData(row, j) : kind == "answers" ? clsFunctions.strVerifyStudentAnswerData(row, j) : "";
                // Returning here leaves earlier rows uploaded: when the second of two lines is
                // refused, the first is already saved.
                if (strVerify != "")
                    return strVerify;
                switch (kind)
                {
                    case "teams": clsVariables.boolUpload_Teams = true; clsFunctions.ImportExistsCheck(row, contestID); clsFunctions.Team_Upload(row, contestID); break;
                    case "coaches": clsVariables.boolUpload_Coaches = true; clsFunctions.ImportExistsCheck(row, contestID); clsFunctions.Coach_Upload(row, contestID); break;
                    case "students": clsVariables.boolUpload_Student = true; clsFunctions.ImportExistsCheck(row, contestID); clsFunctions.Student_Upload(row, contestID); break;
                    // Answer rows set no flag and skip ImportExistsCheck.
                    case "answers": clsFunctions.StudentAnswers_Upload(row, contestID); break;
                    case "tests":
                        // One row carries both a test and its answer key. boolUpload_Tests is
                        // cleared before boolUpload_AnswerKey is set, so the second
                        // ImportExistsCheck sees only the answer-key flag.
                        clsVariables.boolUpload_Tests = true; clsFunctions.ImportExistsCheck(row, contestID); clsFunctions.Tests_Upload(row, contestID);
                        clsVariables.boolUpload_Tests = false;
                        clsVariables.boolUpload_AnswerKey = true; clsFunctions.ImportExistsCheck(row, contestID); clsFunctions.TestAnswerKey_Upload(row, contestID);
                        break;
                    case "essay": clsFunctions.AnswerEssay_Upload(row, contestID); break;
                    case "interview": clsFunctions.AnswerInterview_Upload(row, contestID); break;
                    case "speech": clsFunctions.AnswerSpeech_Upload(row, contestID); break;
                }
            }
            return "";
        }

        [Fact]
        public void Teams_AreAddedThenUpdatedByNumber_WithMissingDivisionAdded_AndARowWithoutSchoolIsRefused()
        {
            int c = Contest().ContestID;
            // This row stops after the state column; the team's CanMedal and CanBumpMedalWinner
            // are still expected to read true.
            Assert.Equal("", Import("teams", c, "07,THS,123 N. Main,,Memphis,TN,72063,MEDIUM,SMALL,Texas"));
            var team = Bll.GetTeamByNumber("07", c);
            Assert.Equal("MEDIUM", Bll.GetDivisionByID(team.DivisionID).Name);
            Assert.True(team.CanMedal && team.CanBumpMedalWinner);

            // Same team number 07, a new name and the extra columns False,True: the existing team
            // keeps its TeamID, and the MEDIUM division is found, not added again.
            Assert.Equal("", Import("teams", c, "07,THS High,123 N. Main,,Memphis,TN,72063,MEDIUM,SMALL,Texas,False,True"));
            var updated = Assert.Single(Bll.GetTeamByContestID(c));
            Assert.Equal(team.TeamID, updated.TeamID);
            Assert.Equal("THS High", updated.Name);
            Assert.False(updated.CanMedal);
            Assert.Single(Bll.GetDivisionByContestID(c));

            Assert.Equal("Line 2: School name is required", Import("teams", c, "08,Oakmont,,,,,,MEDIUM,SMALL,", "09,,,,,,,MEDIUM,SMALL,"));
            Assert.Null(Bll.GetTeamByNumber("09", c));
        }

        [Fact]
        public void Coaches_GoToTheirTeam_AndAreUpdatedByName_AndACoachOfAnUnknownTeamIsRefused()
        {
            int c = Contest().ContestID;
            var team = Team(c);
            // The second row keeps team and name but changes the email, so the one coach read back
            // has the new address; first and last names are joined in Name.
            Import("coaches", c, team.TeamNumber + ",Alex,Carter,a@district.example,5550100101,,5550100201,www.district.example");
            Import("coaches", c, team.TeamNumber + ",Alex,Carter,b@district.example,5550100101,,5550100201,");

            var coach = Assert.Single(Bll.GetCoachByTeam(team.TeamID));
            Assert.Equal("Alex Carter", coach.Name);
            Assert.Equal("b@district.example", coach.Email);
            // Team 99999 is not in this contest, so the first line is refused before any upload.
            Assert.Equal("Line 1: Team 99999 is not in this contest.  Import or add the team first",
                Import("coaches", c, "99999,Sam,Reed,,,,,"));
        }

        [Fact]
        public void Students_FindOrAddTheirClassAndRooms_AndAreUpdatedByNumber_AndANonNumericNumberIsRefused()
        {
            int c = Contest().ContestID;
            var team = Team(c);
            string number = Unique("");
            // Both rows carry the same student number and differ only in the seat column (1, then
            // 8), so the second updates the student and the seat reads 8; the " DOE" column is
            // expected back as "DOE".
            Import("students", c, number + "," + team.TeamNumber + ",Joe,Doe,Sp-A,17:00:00,Int-A,17:30:00,RD-A,1,EA1,H,12,True,False,True,False, DOE");
            Import("students", c, number + "," + team.TeamNumber + ",Joe,Doe,Sp-A,17:00:00,Int-A,17:30:00,RD-A,8,EA1,H,12,True,False,True,False, DOE");

            var student = Assert.Single(Bll.GetAllStudentsByContest(c));
            Assert.Equal(new object[] { "H", "Sp-A", "Int-A", "RD-A", "EA1", 8, "DOE" },
                new object[] { student.ClassName, student.SpeechRoom, student.InterviewRoom, student.ObjectiveRoom, student.EssayRoom, student.SeatNumber, student.Pronunciation });
            Assert.Equal(new TimeSpan(17, 30, 0), student.InterviewTime.Value.TimeOfDay);
            // The four True/False columns, True, False, True, False, land in Transcript,
            // Permission, ConductCode and CanMedal in that order.
            Assert.True(student.Transcript && !student.Permission && student.ConductCode && student.CanMedal);
            Assert.Equal(team.TeamID, student.TeamID);

            Assert.Equal("Line 1: Student number must be numeric",
                Import("students", c, "11A1," + team.TeamNumber + ",Jane,Doe,,,,,,,,H,12,False,False,False,False"));
        }

        [Fact]
        public void TestsWithAnswerKeys_AreAddedThenUpdated_AndObjectiveAnswersAreStored_AndAShortStudentTestFieldIsRefused()
        {
            int c = Contest().ContestID;
            var student = Student(Team(c).TeamID, Class(c).ClassID);
            // Test 3 with 4 questions, then the four key answers; the second import changes the
            // last answer from D to E, and the stored key must read A B C E.
            Import("tests", c, "3 - Science,3,4,25,100,A,B,C,D");
            Import("tests", c, "3 - Science,3,4,25,100,A,B,C,E");

            var test = Bll.GetTestByNumberandContestID(3, c);
            Assert.Equal(4, test.NumberOfQuestions);
            Assert.Equal("A B C E", string.Join(" ", Bll.GetAnswersByTestID(test.TestID).OrderBy(k => k.QuestionNumber).Select(k => k.Answer)));

            // The second column is the student number, a space and the two-digit test number 03;
            // the blank third answer is stored empty, so the join shows two spaces between C and
            // D.
            Assert.Equal("", Import("answers", c, "T," + student.StudentNumber + " 03 ,A,C, ,D"));
            Assert.Equal("A C  D", string.Join(" ", Bll.GetAnswerByStudentIDandTestID(student.StudentID, test.TestID).OrderBy(a => a.QuestionNumber).Select(a => a.Answer)));
            // "03" alone lacks the student number, so the check refuses the line.
            Assert.StartsWith("Line 1: the second column must hold the student number and a two-digit test number", Import("answers", c, "T,03,A"));
        }

        [Fact]
        public void Export_WritesTheFilesImportReads_SoAnotherContestImportedFromThemExportsTheSame()
        {
            int source = Contest().ContestID;
            string number = Unique("");
            // The source contest gets rows of every kind, tied together by team 05 and one unique
            // student number; the tests call holds four tests, one per line.
            Import("teams", source, "05,Pine Ridge,456 Oak Street,,Monte,NC,73580,MEDIUM,LARGE,New York,True,False");
            Import("coaches", source, "05,Maria,Lopez,LopezM@district.example,5550100102,12,5550100202,");
            Import("students", source, number + ",05,Jane,Doe,Sp-B,17:00:00,Int-B,17:30:00,RD-C,8,EA1,H,11,False,True,False,False,JA-NE");
            Import("tests", source, "1 - Lang,1,3,20,60,A,B,D", "Essay,20,0,25,1000", "Interview,21,0,1,1000", "Speech,22,0,1,1000");
            Import("answers", source, "T," + number + " 01,A,,D");
            Import("essay", source, "E," + number + ",,1,4,4,4,4,1,2,3,4,2,1");
            Import("interview", source, "I," + number + ",,2,09,10,09,09,10,10,09,09,09,09");
            Import("speech", source, "S," + number + ",,3,08,07,08,08,09,08,08,07,06,06,001");

            // files[i] is imported as kinds[i]; teams come before coaches and students, as a coach
            // of an unknown team is refused, and the tests before the answer files.
            string[] files = { "TeamImportData.csv", "CoachImport.csv", "StudentRooms.csv", "AnswerKey.csv", "Objectiv.csv", "Essay.csv", "Intrview.csv", "Speech.csv" };
            string[] kinds = { "teams", "coaches", "students", "tests", "answers", "essay", "interview", "speech" };
            // Two unique temp directories keep the two exports apart from each other and from
            // other runs.
            string first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Unique("export"))).FullName;
            string second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Unique("export"))).FullName;
            clsFunctions.Contest_Download(first, source);
            // Spot checks that the export writes rows in the layout the import reads.
            Assert.Equal("T," + number + " 01,A,,D", File.ReadAllText(Path.Combine(first, "Objectiv.csv")).Trim());
            Assert.Equal("05,Maria,Lopez,LopezM@district.example,5550100102,12,5550100202,", File.ReadAllText(Path.Combine(first, "CoachImport.csv")).Trim());

            // A second fresh contest takes every exported file, and each must import with no
            // refusal.
            int copy = Contest().ContestID;
            for (int i = 0; i < files.Length; i++)
                Assert.Equal("", Import(kinds[i], copy, File.ReadAllLines(Path.Combine(first, files[i]))));
            clsFunctions.Contest_Download(second, copy);
            foreach (string file in files)
            {
                // The non-empty check keeps the equality below from passing on two empty files.
                Assert.NotEqual("", File.ReadAllText(Path.Combine(first, file)));
                Assert.Equal(File.ReadAllText(Path.Combine(first, file)), File.ReadAllText(Path.Combine(second, file)));
            }
            Directory.Delete(first, true);
            Directory.Delete(second, true);
        }
    }
}
