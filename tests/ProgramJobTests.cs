/*
 * Drives the program's business layer and forms against the test database through the TestData
 * helpers and Bll. It covers sign-in hashing and remembering the last contest, resetting a
 * contest, setting up a test and its answer key, the Review All Scores form, and the verify
 * functions. Most tests make their own contest and query only by its id. Changes go through the
 * BLL's update or remove calls with the entity's EntityState set first, and are then read back
 * with a new lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using winPRIRATORScannerDesktopApplication.Forms;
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
            // The stored password must equal the salted hash of "admin" and differ from the hash
            // of any other word, so only the seed password signs in.
            Assert.Equal(credential.Password, frmLogin.strHashPassword(credential.Salt, "admin"));
            Assert.NotEqual(credential.Password, frmLogin.strHashPassword(credential.Salt, "wrong"));

            var contest = Contest();
            credential.LastContestID = contest.ContestID;
            credential.EntityState = EntityState.Modified;
            Bll.UpdateCredential(credential);
            // A new lookup reads the id from the stored row, not from the object that was just
            // updated.
            Assert.Equal(contest.ContestID, Bll.GetCredentialLogin("admin").LastContestID);
        }

        [Fact]
        public void ResetContest_ClearsTeamsAndStudents_KeepsContest()
        {
            var contest = Contest();
            var team = Team(contest.ContestID);
            Student(team.TeamID, Class(contest.ContestID).ClassID);

            // After the reset, the contest's teams and students are gone but the contest row can
            // still be found.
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
            // Three answers give key rows for questions 1 to 3. Deleting question 3 below leaves
            // the two rows counted at the end.
            AnswerKey(test.TestID, "", "", "");
            // frmAddTests refuses a test number the contest already has.
            Assert.Equal(test.TestID, Bll.GetTestByNumberandContestID(1, contest.ContestID).TestID);
            Assert.Null(Bll.GetTestByNumberandContestID(2, contest.ContestID));

            // Fewer questions: frmAddTests removes the key rows above the new count.
            var last = Bll.GetAnswerKeyByTestIDandQuestion(test.TestID, 3);
            last.EntityState = EntityState.Deleted;
            Bll.RemoveAnswerKey(last);
            // frmTestAnswerKey saves a typed answer by its row's id.
            var key = Bll.GetAnswerByID(Bll.GetAnswerKeyByTestIDandQuestion(test.TestID, 1).AnswerKeyID);
            key.Answer = "B";
            key.EntityState = EntityState.Changed;
            Bll.UpdateAnswerKey(key);

            var answers = Bll.GetAnswersByTestID(test.TestID);
            Assert.Equal(2, answers.Count);
            Assert.Equal("B", answers.Single(x => x.QuestionNumber == 1).Answer);
        }

        /// <summary>
        /// Review All Scores for a contest of an objective and a speech test, shown as the program shows it: with no test
        /// chosen the scores grid has a column for each (the speech test's among the last three), and View on a row of
        /// the speech answers opens that answer's view. The boxes that come up are closed as they come.
        /// </summary>
        [Fact]
        public void ReviewAllScores_WithNoTestChosen_HasEachTestsColumn_AndViewOpensASpeechAnswer()
        {
            var contest = Contest();
            var student = Student(Team(contest.ContestID).TeamID, Class(contest.ContestID).ClassID);
            var objective = Test(contest.ContestID, 6, 1);
            var speech = Test(contest.ContestID, 7, 2);
            Bll.stp_Insert_Answers_Speech(student.StudentID, speech.TestID, 1, "test", "5,4");
            // frmEditScoresandAnswers is built with no arguments, so the contest reaches it
            // through the static clsVariables.intContestID, which is set before the form is made.
            clsVariables.intContestID = contest.ContestID;
            var shown = new List<string>();
            string[] headers = null;
            Exception error = null;
            // The second delegate looks up the form's controls by name. The last delegate records
            // the title of each form handed to it and then closes that form.
            ShowForm(() => new frmEditScoresandAnswers(), control =>
            {
                try
                {
                    ((ComboBox)control("cmbTests")).SelectedIndex = -1;
                    headers = ((DataGridView)control("dgvScores")).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                    var answers = (DataGridView)control("dgvAnswersSpeech");
                    int view = answers.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "View").Index;
                    answers.CurrentCell = answers[view, 0];
                    // The View click handler is private, so it is called by reflection with the
                    // View column of the first speech answer row, just as a click on that cell
                    // would call it.
                    typeof(frmEditScoresandAnswers).GetMethod("dgvAnswersSpeech_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(answers.FindForm(), new object[] { answers, new DataGridViewCellEventArgs(view, 0) });
                }
                catch (Exception e1)
                {
                    // The exception is kept so that Assert.Null, after ShowForm returns, reports
                    // it.
                    error = e1;
                }
            }, f => { shown.Add(f.Text); f.Close(); });

            Assert.Null(error);
            Assert.Contains(objective.Name, headers);
            Assert.Contains(speech.Name, headers);
            // "Edit Tests" is the title of the form that View opened and the last delegate closed.
            Assert.Contains("Edit Tests", shown);
        }

        [Fact]
        public void VerifyRules_RefuseEmptyOrWrongFields()
        {
            var fnc = new clsFunctions();
            var contest = new tblContest { Name = "C", StartDate = DateTime.Today, EndDate = DateTime.Today };
            // Each verify function returns an empty string when the entity passes, and one message
            // otherwise.
            Assert.Equal("", fnc.strVerifyContest(contest));
            contest.EndDate = DateTime.Today.AddDays(-1);
            Assert.Equal("Contest start date must fall on or before the end date", fnc.strVerifyContest(contest));
            // The end date is still before the start date here, yet the name message comes back,
            // so the name check takes precedence over the date check.
            contest.Name = " ";
            Assert.Equal("Contest name is required", fnc.strVerifyContest(contest));

            Assert.Equal("School name is required", fnc.strVerifyTeam(new tblTeam { Name = "", Country = "US" }));
            Assert.Equal("You must enter a value for Country", fnc.strVerifyTeam(new tblTeam { Name = "S", Country = "" }));

            var student = new tblStudent { FirstName = "A", LastName = "B", StudentNumber = "12a" };
            Assert.Equal("Student number must be numeric", fnc.strVerifyStudent(student));
            // The number "12a" is still not numeric, so getting the last-name message shows that
            // this check takes precedence.
            student.LastName = "";
            Assert.Equal("Student last name is required", fnc.strVerifyStudent(student));

            Assert.Equal("Coordinator title is required", fnc.strVerifyCoordinator(new tblCoordinator { Title = "", Name = "N" }));
        }
    }
}
