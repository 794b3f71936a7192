using System;
using System.Linq;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Forms.Login_Forms;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    public class ProgramJobTests
    {
        [Fact]
        public void SignIn_AcceptsSeedPasswordOnly_AndChangeContestIsRemembered()
        {
            var credential = Bll.GetCredentialLogin("admin");
            // The seed login "admin" has the password "admin". Passwords are compared as salted
            // hashes using the stored salt.
            Assert.Equal(credential.Password, frmLogin.strHashPassword(credential.Salt, "admin"));
            Assert.NotEqual(credential.Password, frmLogin.strHashPassword(credential.Salt, "wrong"));

            var contest = Contest();
            // LastContestID is how the chosen contest is remembered for the next sign-in.
            credential.LastContestID = contest.ContestID;
            credential.EntityState = EntityState.Modified;
            Bll.UpdateCredential(credential);
            Assert.Equal(contest.ContestID, Bll.GetCredentialLogin("admin").LastContestID);
        }

        [Fact]
        public void ResetContest_ClearsTeamsAndStudents_KeepsContest()
        {
            var contest = Contest();
            var team = Team(contest.ContestID);
            Student(team.TeamID, Class(contest.ContestID).ClassID);

            // Teams and students of the contest are removed, but the contest row stays.
            Bll.CleanCompetition(contest.ContestID);

            Assert.Empty(Bll.GetTeamByContestID(contest.ContestID));
            Assert.Empty(Bll.GetAllStudentsByContest(contest.ContestID));
            Assert.NotNull(Bll.GetContestByIDNoInclude(contest.ContestID));
        }

        [Fact]
        public void TestSetup_NumberInUseIsFound_FewerQuestionsShrinkTheKey_AnswerIsSaved()
        {
            var contest = Contest();
            var test = Test(contest.ContestID, 6, 1);
            // Three key rows, questions 1 to 3, all with empty answers.
            AnswerKey(test.TestID, "", "", "");
            // frmAddTests refuses a test number the contest already has.
            Assert.Equal(test.TestID, Bll.GetTestByNumberandContestID(1, contest.ContestID).TestID);
            // A free number returns null, and that is how a number in use is told apart.
            Assert.Null(Bll.GetTestByNumberandContestID(2, contest.ContestID));

            // Fewer questions: frmAddTests removes the key rows above the new count.
            var last = Bll.GetAnswerKeyByTestIDandQuestion(test.TestID, 3);
            // Removing question 3 leaves the 2 rows asserted below.
            last.EntityState = EntityState.Deleted;
            Bll.RemoveAnswerKey(last);
            // frmTestAnswerKey saves a typed answer by its row's id.
            var key = Bll.GetAnswerByID(Bll.GetAnswerKeyByTestIDandQuestion(test.TestID, 1).AnswerKeyID);
            // GetAnswerByID takes the key row's AnswerKeyID and returns that key row.
            key.Answer = "B";
            key.EntityState = EntityState.Changed;
            Bll.UpdateAnswerKey(key);

            var answers = Bll.GetAnswersByTestID(test.TestID);
            Assert.Equal(2, answers.Count);
            Assert.Equal("B", answers.Single(x => x.QuestionNumber == 1).Answer);
        }

        [Fact]
        public void VerifyRules_RefuseEmptyOrWrongFields()
        {
            var fnc = new clsFunctions();
            var contest = new tblContest { Name = "C", StartDate = DateTime.Today, EndDate = DateTime.Today };
            Assert.Equal("", fnc.strVerifyContest(contest));
            contest.EndDate = DateTime.Today.AddDays(-1);
            // The end date may equal the start date but not come before it.
            Assert.Equal("Contest start date must fall on or before the end date", fnc.strVerifyContest(contest));
            contest.Name = " ";
            // The name check runs before the date check: a blank name reports the name even though
            // the dates are still wrong.
            Assert.Equal("Contest name is required", fnc.strVerifyContest(contest));

            Assert.Equal("School name is required", fnc.strVerifyTeam(new tblTeam { Name = "", Country = "US" }));
            Assert.Equal("You must enter a value for Country", fnc.strVerifyTeam(new tblTeam { Name = "S", Country = "" }));

            var student = new tblStudent { FirstName = "A", LastName = "B", StudentNumber = "12a" };
            Assert.Equal("Student number must be numeric", fnc.strVerifyStudent(student));
            student.LastName = "";
            // The last name check runs before the number check, so the blank name is reported and
            // "12a" is not.
            Assert.Equal("Student last name is required", fnc.strVerifyStudent(student));

            Assert.Equal("Coordinator title is required", fnc.strVerifyCoordinator(new tblCoordinator { Title = "", Name = "N" }));
        }
    }
}
