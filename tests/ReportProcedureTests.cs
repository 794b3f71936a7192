/*
 * Checks the stored report queries on one small contest, built in the constructor, which xUnit
 * runs again for each test. Objective scores come from the Sheet helper, which answers the first n
 * keys correctly, and 1001's essay from two judges' entries. The tests cover live rankings, the
 * held report tables made by CreateReportTables, the objective preslug filters and the objective
 * download.
 */
using System;
using System.Linq;
using clsPRIRATORScannerDomainModel.Model;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// Post-competition reports, pre-slugged sheets and downloads on a small contest: team A has student 1001
    /// (objective 6 + essay 3) and 1002 (no sheets), team B has 1003 (objective 9) and 1004 (objective 4).
    /// </summary>
    public class ReportProcedureTests
    {
        /// <summary>
        /// Nine answers, so a sheet can score 0 to 9.
        /// </summary>
        static readonly string[] key = { "A", "B", "C", "D", "A", "B", "C", "D", "A" };
        readonly tblContest contest = Contest();
        readonly tblTeam teamA, teamB;
        readonly tblStudent s1001, s1002, s1003, s1004;
        readonly tblTest objective, essay;

        public ReportProcedureTests()
        {
            teamA = Team(contest.ContestID);
            teamB = Team(contest.ContestID);
            int classID = Class(contest.ContestID).ClassID;
            s1001 = Student(teamA.TeamID, classID, "1001");
            s1002 = Student(teamA.TeamID, classID, "1002");
            s1003 = Student(teamB.TeamID, classID, "1003");
            s1004 = Student(teamB.TeamID, classID, "1004");
            objective = Test(contest.ContestID, 6, 1);
            essay = Test(contest.ContestID, 10, 2);
            AnswerKey(objective.TestID, key);
            Sheet(s1001, 6);
            Sheet(s1003, 9);
            Sheet(s1004, 4);
            // Two judges' essay entries for 1001; with them 1001's total is 6 + 3 = 9.
            Bll.stp_Insert_Answers_Essay(s1001.StudentID, essay.TestID, 1, "test", "2,1");
            Bll.stp_Insert_Answers_Essay(s1001.StudentID, essay.TestID, 2, "test", "1,2");
        }

        /// <summary>An objective sheet with the first <paramref name="correct"/> answers right.</summary>
        void Sheet(tblStudent student, int correct)
        {
            // key.Take(correct) sends only the first answers: correct 4 sends "A,B,C,D", and later
            // questions are not sent.
            Bll.stp_Insert_Answers_Objective(student.StudentID, objective.TestID, "test", string.Join(",", key.Take(correct)));
        }

        [Fact]
        public void Rankings_AreHighestFirst_WithTiesSharingADenseRank()
        {
            var teams = Bll.GetTeamOverallScore(contest.ContestID);
            // Team B: 9 + 4 = 13; team A: 9 + nothing for 1002 = 9, so B leads.
            Assert.Equal(new[] { teamB.Name, teamA.Name }, teams.Select(t => t.TeamName));
            Assert.Equal(new decimal?[] { 13, 9 }, teams.Select(t => t.TeamScore));

            var students = Bll.GetStudentOverallScore(contest.ContestID);
            Assert.Equal(new[] { "1001", "1003", "1004", "1002" }, students.Select(s => s.StudentNumber));
            // 1001 and 1003 both have 9 and share dense rank 1; 1004 with 4 gets 2, not 3; 1002
            // has no sheets and comes last with null rank and score.
            Assert.Equal(new long?[] { 1, 1, 2, null }, students.Select(s => s.DenseRank));
            Assert.Equal(new decimal?[] { 9, 9, 4, null }, students.Select(s => s.StudentScore));
        }

        [Fact]
        public void ReportTables_HoldTheScoresAsTheyStoodWhenMade()
        {
            // The tables are made before the override is added, so the held queries (true) keep
            // the old figures while the live ones take the override.
            Bll.CreateReportTables(contest.ContestID);
            Bll.AddtblStudentTestOverride(new tblStudentTestOverride { TestID = objective.TestID, StudentID = s1004.StudentID,
                Score = 20, Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test",
                EntityState = EntityState.Created });

            // Held: 9 + 4 = 13. Live: 1004's override of 20 replaces its 4, giving 9 + 20 = 29 and
            // putting 1004 alone at rank 1.
            Assert.Equal(13m, Bll.GetTeamOverallScore(contest.ContestID, true).Single(t => t.TeamName == teamB.Name).TeamScore);
            Assert.Equal(29m, Bll.GetTeamOverallScore(contest.ContestID).Single(t => t.TeamName == teamB.Name).TeamScore);
            var held = Bll.GetStudentOverallScore(contest.ContestID, true).Single(s => s.StudentID == s1004.StudentID);
            Assert.Equal(2, held.DenseRank);
            Assert.Equal(1, Bll.GetStudentOverallScore(contest.ContestID).Single(s => s.StudentID == s1004.StudentID).DenseRank);
            // 8 rows = 4 students × 2 tests; 4 = 2 teams × 2 tests.
            Assert.Equal(8, Bll.GetStudentOverallScore_With_Test(contest.ContestID, true).Count);
            Assert.Equal(4, Bll.GetTeamOverallScore_With_Test(contest.ContestID, true).Count);
            Assert.Equal(2, Bll.GetTeamObjectiveScore(contest.ContestID, true).Count);
            Assert.Equal(4, Bll.GetTeamWithIndividuals(contest.ContestID, true).Count);
            // dtTempDate must be the time the tables were just made, within a minute.
            Assert.InRange(Bll.dtTempDate(contest.ContestID), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ObjectivePreslug_IsNarrowedByTests_StudentNumbers_AndRoomsInRoomNumberOrder()
        {
            var gym = Room("Gym", "1");
            var lab = Room("Lab", "2");
            var annex = Room("Annex", "3");
            Seat(s1001, gym);
            Seat(s1002, lab);
            Seat(s1003, annex);
            Seat(s1004, lab);

            // Both tests listed and no student or room filter: 4 students × 2 tests = 8 rows.
            Assert.Equal(8, Bll.SelectObjectivePreslug(contest.ContestID, objective.TestID + ", " + essay.TestID, "", "", "", "").Count);
            // Students 1001 to 1003 and rooms Lab to Annex: 1001 sits in Gym (room 1), outside the
            // room range, and 1004 is outside the number range, leaving 1002 in Lab and 1003 in
            // Annex, in room-number order 2 then 3.
            var rows = Bll.SelectObjectivePreslug(contest.ContestID, objective.TestID.ToString(), "1001", "1003", "Lab", "Annex");
            Assert.Equal(new[] { "1002", "1003" }, rows.Select(r => r.StudentNumber));
            Assert.Equal(new[] { "Lab", "Annex" }, rows.Select(r => r.RoomName));
            Assert.All(rows, r => Assert.Equal(objective.TestID, r.TestID));
            // The four digit fields concatenate back to the student number.
            Assert.Equal("1003", rows[1].FirstDigit + rows[1].SecondDigit + rows[1].ThirdDigit + rows[1].FourthDigit);
        }

        [Fact]
        public void ObjectiveDownload_HoldsTheContestsAnswers()
        {
            var rows = Bll.GetObjectiveDownload(contest.ContestID);
            // One row per answered question, 6 + 9 + 4 = 19; 1002 has no sheet and no rows.
            Assert.Equal(6 + 9 + 4, rows.Count);
            Assert.Equal(new[] { s1001.StudentID, s1003.StudentID, s1004.StudentID }, rows.Select(r => r.StudentID).Distinct());
            // 1003 answered the first nine keys, so question 4 holds key[3], "D".
            Assert.Equal("D", rows.Single(r => r.StudentID == s1003.StudentID && r.QuestionNumber == 4).Answer);
        }

        tblRoom Room(string name, string number)
        {
            var room = new tblRoom { ContestID = contest.ContestID, TestTypeID = 6, Name = name, RoomNumber = number, Active = true,
                CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddRoom(room);
            return room;
        }

        void Seat(tblStudent student, tblRoom room)
        {
            student.TestingRoomID = room.RoomID;
            student.EntityState = EntityState.Modified;
            Bll.UpdateStudent(student);
        }
    }
}
