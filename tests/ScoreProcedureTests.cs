/*
 * Tests store answer sheets through the Bll stored-procedure wrappers and read the resulting
 * scores back. Each test instance gets its own contest, team and class; NewStudent adds a student
 * to them and Judge stores one essay sheet per judge. The essay cases store every judge's sheet
 * first, then run fncFindDivergentScoresEssay over the whole contest, and finally read back each
 * sheet's Divergent flag and the averaged score.
 */
using System;
using System.Linq;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>Answer sheets stored, scored, judged, overridden and cleared as the scan and score forms do it.</summary>
    public class ScoreProcedureTests
    {
        /// <summary>
        /// The contest comes from a field initializer, so the constructor can already use its ID to
        /// create the team and class.
        /// </summary>
        readonly tblContest contest = Contest();
        readonly int teamID, classID;

        public ScoreProcedureTests()
        {
            teamID = Team(contest.ContestID).TeamID;
            classID = Class(contest.ContestID).ClassID;
        }

        tblStudent NewStudent() { return Student(teamID, classID); }

        /// <summary>Each judge's sheet of the student, as the essay scan stores it.</summary>
        void Judge(tblStudent student, tblTest test, params string[] sheets)
        {
            // Judge numbers start at 1, so the first sheet string holds judge 1's comma-separated
            // scores.
            for (int j = 0; j < sheets.Length; j++)
                Bll.stp_Insert_Answers_Essay(student.StudentID, test.TestID, j + 1, "test", sheets[j]);
        }

        [Fact]
        public void ObjectiveSheet_Upserted_IsScoredAgainstTheAnswerKey_TimesTheMultiplier()
        {
            var student = NewStudent();
            var unscanned = NewStudent();
            var test = Test(contest.ContestID, 6, 1, multiplier: 2);
            AnswerKey(test.TestID, "A", "B", "C", "D", "");

            Bll.stp_Insert_Answers_Objective(student.StudentID, test.TestID, "test", "A,C,C,D,");
            // A rescanned sheet replaces the answers in place; a blank answer on a blank key question is no match.
            Bll.stp_Insert_Answers_Objective(student.StudentID, test.TestID, "test", "A,B,C,A,");

            // Five rows rather than ten show that the second call replaced the first sheet.
            // Against the key, A, B and C match and A against D does not, so 3 correct times
            // multiplier 2 gives the score of 6.
            Assert.Equal(5, Bll.GetAnswerByStudentIDandTestID(student.StudentID, test.TestID).Count);
            Assert.Equal(6m, Assert.Single(Bll.GetObjectiveScoresByTestandStudent(test.TestID, student.StudentID)).Score);
            // Passing 0 as the student returns a row for each student of the contest, including
            // one with no sheet, whose Score is null and whose HasAnswers is false.
            var rows = Bll.GetObjectiveScore(0, test.TestID, contest.ContestID);
            var scored = rows.Single(r => r.StudentID == student.StudentID);
            Assert.Equal(3, scored.CorrectAnswers);
            Assert.Equal(6m, scored.Score);
            Assert.True(scored.HasAnswers);
            var blank = rows.Single(r => r.StudentID == unscanned.StudentID);
            Assert.Null(blank.Score);
            Assert.False(blank.HasAnswers);
        }

        [Fact]
        public void EssayOfThreeJudges_TheJudgeOutsideTheClosestPairIsFlagged_AndLeftOutOfTheAverage()
        {
            var test = Test(contest.ContestID, 10, 2);
            var first = NewStudent();
            var last = NewStudent();
            Judge(first, test, "10,10", "40,40", "45,40");   // 20, 80, 85: judges 2 and 3 agree
            Judge(last, test, "40,40", "10,10", "45,40");    // 80, 20, 85: judges 1 and 3 agree

            new clsFunctions().fncFindDivergentScoresEssay(contest.ContestID);

            var sheets = Bll.GetEssayAnswersByTest(test.TestID, contest.ContestID);
            Func<tblStudent, int[]> flagged = s => sheets.Where(a => a.StudentID == s.StudentID && a.Divergent).Select(a => a.JudgeNumber).ToArray();
            // The second student has the outlier as judge 2, so the flag follows the scores rather
            // than a fixed judge position.
            Assert.Equal(new[] { 1 }, flagged(first));
            Assert.Equal(new[] { 2 }, flagged(last));
            // Only the two agreeing judges count toward the average: (80 + 85) / 2 = 82.5.
            Assert.Equal(82.5m, Bll.GetEssayScoresByTestandStudent(test.TestID, first.StudentID, contest.ContestID).Single().AvgScore);
        }

        [Fact]
        public void EssayWithFourthRead_ClosestPairTooFarApart_FlagsAllThreeJudges()
        {
            // The contest's FourthRead setting is stored before the divergence run, and these
            // expectations depend on it.
            contest.FourthRead = true;
            contest.EntityState = EntityState.Modified;
            Bll.UpdateContest(contest);
            var test = Test(contest.ContestID, 10, 1);
            var far = NewStudent();
            var near = NewStudent();
            Judge(far, test, "0", "300", "700");      // closest pair 300 apart: no agreement
            Judge(near, test, "100", "150", "500");   // closest pair 50 apart: judge 3 alone

            new clsFunctions().fncFindDivergentScoresEssay(contest.ContestID);

            var sheets = Bll.GetEssayAnswersByTest(test.TestID, contest.ContestID);
            Func<tblStudent, int[]> flagged = s => sheets.Where(a => a.StudentID == s.StudentID && a.Divergent).Select(a => a.JudgeNumber).ToArray();
            // For far the gaps are 300, 400 and 700, so even the closest pair is too far apart and
            // every judge is flagged. For near, 100 and 150 are 50 apart, so only judge 3 at 500
            // is flagged.
            Assert.Equal(new[] { 1, 2, 3 }, flagged(far));
            Assert.Equal(new[] { 3 }, flagged(near));
        }

        [Fact]
        public void EssayWithTiedGaps_TheLowestScoreIsFlagged()
        {
            var test = Test(contest.ContestID, 10, 1);
            var tied = NewStudent();
            var last = NewStudent();
            Judge(tied, test, "500", "600", "400");   // judge 1 is 100 from both others
            // A two-judge student is stored between the others; no flags are checked for it.
            Judge(last, test, "500", "500");
            var agreed = NewStudent();
            Judge(agreed, test, "600", "500", "500");   // the last student: a zero gap is no tie, judge 1 is alone

            new clsFunctions().fncFindDivergentScoresEssay(contest.ContestID);

            var sheets = Bll.GetEssayAnswersByTest(test.TestID, contest.ContestID);
            // Judge 1's gaps to judges 2 and 3 are both 100, which is a tie between two pairs; the
            // lowest score, judge 3's 400, is the one flagged.
            Assert.Equal(new[] { 3 }, sheets.Where(a => a.StudentID == tied.StudentID && a.Divergent).Select(a => a.JudgeNumber));
            // For agreed, judges 2 and 3 are 0 apart, which forms a single closest pair, so judge
            // 1 at 600 is flagged.
            Assert.Equal(new[] { 1 }, sheets.Where(a => a.StudentID == agreed.StudentID && a.Divergent).Select(a => a.JudgeNumber));
        }

        [Fact]
        public void EssayRecheck_AJudgeFlaggedWhileAlone_IsJudgedAgainOnceTheOthersScored()
        {
            var test = Test(contest.ContestID, 10, 1);
            var student = NewStudent();
            // With one judge there is no pair to agree with, so the sole sheet is flagged.
            Judge(student, test, "325");
            new clsFunctions().fncFindDivergentScoresEssay(contest.ContestID);
            Assert.True(Bll.GetEssayAnswersByTest(test.TestID, contest.ContestID).Single(a => a.StudentID == student.StudentID && a.JudgeNumber == 1).Divergent);

            Bll.stp_Insert_Answers_Essay(student.StudentID, test.TestID, 2, "test", "350");
            Bll.stp_Insert_Answers_Essay(student.StudentID, test.TestID, 3, "test", "175");   // judges 1 and 2 agree
            new clsFunctions().fncFindDivergentScoresEssay(contest.ContestID);

            var sheets = Bll.GetEssayAnswersByTest(test.TestID, contest.ContestID);
            // After the rerun the closest pair is 325 and 350, which are 25 apart. Judge 1's
            // earlier flag is cleared and only judge 3 at 175 stays flagged.
            Assert.Equal(new[] { 3 }, sheets.Where(a => a.StudentID == student.StudentID && a.Divergent).Select(a => a.JudgeNumber));
        }

        [Fact]
        public void ScoreOverride_ReplacesTheComputedScore()
        {
            var test = Test(contest.ContestID, 10, 2);
            var student = NewStudent();
            Judge(student, test, "20,30", "30,20");
            // Each judge totals 50, so the computed average is 50 before the override.
            Assert.Equal(50m, Bll.GetEssayScoresByTestandStudent(test.TestID, student.StudentID, contest.ContestID).Single().AvgScore);

            // An active override row for the student and test makes the essay score query return
            // 61.5 instead of the judges' average.
            Bll.AddtblStudentTestOverride(new tblStudentTestOverride { TestID = test.TestID, StudentID = student.StudentID,
                Score = 61.5m, Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test",
                EntityState = EntityState.Created });

            Assert.Equal(61.5m, Bll.GetEssayScoresByTestandStudent(test.TestID, student.StudentID, contest.ContestID).Single().AvgScore);
        }

        [Fact]
        public void ClearingAStudentsTest_RemovesOnlyThatSheet()
        {
            var objective = Test(contest.ContestID, 6, 1);
            var essay = Test(contest.ContestID, 10, 2);
            AnswerKey(objective.TestID, "A", "B");
            var cleared = NewStudent();
            var other = NewStudent();
            // Both students get identical sheets, so the other student's rows show what clearing
            // must leave untouched.
            foreach (var s in new[] { cleared, other })
            {
                Bll.stp_Insert_Answers_Objective(s.StudentID, objective.TestID, "test", "A,B");
                Judge(s, essay, "5", "6", "7");
            }

            // frmViewScores: student, test, judge; frmDivergentMissingScore: test, student, judge.
            Bll.CleanStudentTestAnswers(cleared.StudentID, objective.TestID, 0);
            // Only essay judge 2 of the cleared student is removed, as the judge list below
            // checks.
            Bll.CleanStudentTestScore(essay.TestID, cleared.StudentID, 2);

            Assert.Empty(Bll.GetAnswerByStudentIDandTestID(cleared.StudentID, objective.TestID));
            // The cleared student still gets a score row, now with a null Score. The other student
            // keeps a score of 2, with both key answers correct.
            Assert.Null(Bll.GetObjectiveScore(cleared.StudentID, objective.TestID, contest.ContestID).Single().Score);
            Assert.Equal(2m, Bll.GetObjectiveScore(other.StudentID, objective.TestID, contest.ContestID).Single().Score);
            Assert.Equal(new[] { 1, 3 }, Bll.GetEssayScoreByJudge(essay.TestID, cleared.StudentID).Select(j => j.judgenumber));
            Assert.Equal(3, Bll.GetEssayScoreByJudge(essay.TestID, other.StudentID).Count);
        }
    }
}
