/*
 * Tests the per-sheet validators of clsFunctions against one contest with a student, an objective
 * test and an essay test built through the TestData helpers. Each validator returns whether the
 * sheet is accepted and reports through static clsVariables fields: the matched student and test
 * IDs, the judge number, and an error text that later calls append to. Those fields are shared
 * statics, so the constructor, which xUnit runs again for every test, resets the contest, the
 * scanned test type and the error text before each case.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// The checks clsScan runs on each scanned sheet before storing it (clsFunctions.fnboolValidate…Form):
    /// a refused sheet is not stored and its reason goes to strScannerErrors, which the scan form lists.
    /// </summary>
    public class ScanValidationTests
    {
        readonly tblContest contest;
        readonly tblStudent student;
        readonly tblTest objective, essay;

        public ScanValidationTests()
        {
            contest = Contest();
            // Judge counts per judged test type: the judge test below relies on essay allowing
            // judge 2 while speech allows only judge 1.
            contest.NumberOfJudgesEssay = 2;
            contest.NumberOfJudgesSpeech = 1;
            contest.EntityState = EntityState.Modified;
            Bll.UpdateContest(contest);
            var team = Team(contest.ContestID);
            student = Student(team.TeamID, Class(contest.ContestID).ClassID);
            objective = Test(contest.ContestID, 6, 7);
            essay = Test(contest.ContestID, 10, 8);
            // The validators read the contest and the scanned test type from these statics; type
            // 10 is the type of the essay test created above.
            clsVariables.intContestID = contest.ContestID;
            clsVariables.intScanner_TestTypeID = 10;
            clsVariables.strScannerErrors = "";
        }

        [Fact]
        public void ObjectiveSheet_OfAStudentAndTestOfTheContest_IsAccepted_AndNamesThem()
        {
            Assert.True(clsFunctions.fnboolValidateObjectiveForm(student.StudentNumber, "07", new[] { "", "", "A", "B" }, 2));

            Assert.Equal(student.StudentID, clsVariables.intStudent_StudentID);
            Assert.Equal(objective.TestID, clsVariables.intTest_TestID);
            Assert.Equal("", clsVariables.strScannerErrors);
        }

        [Fact]
        public void Sheet_OfAnUnknownOrInactiveStudent_IsRefusedWithTheReason()
        {
            Assert.False(clsFunctions.fnboolValidateObjectiveForm("x" + student.StudentNumber, "07", new[] { "", "", "A" }, 2));
            Assert.Equal("Student x" + student.StudentNumber + " was not found. ", clsVariables.strScannerErrors);

            student.IsActive = false;
            student.EntityState = EntityState.Modified;
            Bll.UpdateStudent(student);
            // EndsWith rather than Equal, because the not-found message from the first call is
            // still in strScannerErrors.
            Assert.False(clsFunctions.fnboolValidateEssayForm(student.StudentNumber, "1", new[] { "4" }, 0));
            Assert.EndsWith("Student " + student.StudentNumber + " is inactive. ", clsVariables.strScannerErrors);
        }

        [Fact]
        public void ObjectiveSheet_WhoseTestNumberIsNoObjectiveTestOfTheContest_IsRefused()
        {
            // An essay test numbered 8 does exist, so the refusal shows that only tests of the
            // objective type are matched.
            Assert.False(clsFunctions.fnboolValidateObjectiveForm(student.StudentNumber, "08", new[] { "", "", "A" }, 2));
            Assert.Contains("objective test 08 was not found", clsVariables.strScannerErrors);
        }

        [Fact]
        public void JudgedSheet_TakesTheTestOfTheScannedType_AndAJudgeWithinThatTypesJudgeCount()
        {
            Assert.True(clsFunctions.fnboolValidateEssayForm(student.StudentNumber, "2", new[] { "4", "3" }, 0));
            Assert.Equal(essay.TestID, clsVariables.intTest_TestID);
            Assert.Equal(2, clsVariables.intScanner_JudgeNumber);

            // The contest has two essay judges but one speech judge.
            clsVariables.intScanner_TestTypeID = 7;
            // A speech test is created so that the refusal can only come from judge 2 exceeding
            // the speech judge count of 1.
            Test(contest.ContestID, 7, 9);
            Assert.False(clsFunctions.fnboolValidateSpeechForm(student.StudentNumber, "2", new[] { "4", "3" }, 0));
            Assert.Contains("judge number 2 is not allowed", clsVariables.strScannerErrors);
        }

        [Fact]
        public void Sheet_WithMultipleMarks_IsRefused_NamingTheAnswersCountedFromTheFirstAnswer()
        {
            // With 2 as the last argument the first two entries are skipped, so the leading "?" is
            // not reported; "A" is answer 1, "B?" answer 2, "C" answer 3 and the final "?" answer
            // 4, which gives answers 2 and 4.
            Assert.False(clsFunctions.fnboolValidateObjectiveForm(student.StudentNumber, "07", new[] { "?", "", "A", "B?", "C", "?" }, 2));
            Assert.Contains("answers 2, 4 contain multiple answers", clsVariables.strScannerErrors);
        }
    }
}
