/*
 * Exercises the business layer's entity calls against the database, using the TestData helpers to
 * make a fresh contest, team, class and student in each test. Each save or removal is preceded by
 * setting the object's EntityState, which the second test shows the business layer follows when it
 * writes an object graph. The tests check the round trip through the finders, that each object in
 * a saved graph is written by its own state, and that a contest's student list keeps only active
 * students of that contest's teams.
 */
using System;
using System.Linq;
using clsPRIRATORScannerDomainModel.Model;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void TeamAndStudent_AddFindChangeRemove_ThroughBusinessLayer()
        {
            var contest = Contest();
            var team = Team(contest.ContestID);
            var student = Student(team.TeamID, Class(contest.ContestID).ClassID);

            // The team read back here, not the one the helper returned, is the object renamed and
            // later removed.
            var found = Bll.GetTeamByID(team.TeamID);
            Assert.Equal(team.Name, found.Name);
            Assert.Equal(contest.ContestID, Bll.GetContestByID(contest.ContestID).ContestID);
            Assert.Equal("H", Bll.GetStudentByID(student.StudentID).ClassName);

            // EntityState is set before each update or removal call, since the save is driven by
            // that state rather than by the changed fields.
            found.Name = "Renamed";
            found.EntityState = EntityState.Changed;
            Bll.UpdateTeam(found);
            Assert.Equal("Renamed", Bll.GetTeamByID(team.TeamID).Name);

            // The student, which holds the team's TeamID, is removed before the team; both
            // NoInclude finders must then return null.
            student.EntityState = EntityState.Deleted;
            Bll.RemoveStudent(student);
            found.EntityState = EntityState.Deleted;
            Bll.RemoveTeam(found);
            Assert.Null(Bll.GetTeamByIDNoIncludes(team.TeamID));
            Assert.Null(Bll.GetStudentByIDNoInclude(student.StudentID));
        }

        [Fact]
        public void Update_SavesEachEntityByItsOwnState()
        {
            var contest = Contest();
            var team = Team(contest.ContestID);
            var cls = Class(contest.ContestID);
            // An unchanged team in a new student's graph is neither inserted again nor changed.
            team.Name = "Not saved";
            team.EntityState = EntityState.Unchanged;
            var student = new tblStudent { TeamID = team.TeamID, ClassID = cls.ClassID, FirstName = "A", LastName = "B",
                StudentNumber = Unique(""), StatusID = 1, Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                ModifiedBy = "test", tblTeam = team, EntityState = EntityState.Created };
            Bll.AddStudent(student);

            // AddStudent fills StudentID on the object passed in, and the update below reuses that
            // same object.
            Assert.NotEqual(0, student.StudentID);
            Assert.NotEqual("Not saved", Bll.GetTeamByID(team.TeamID).Name);
            // Single: the unchanged team in the student's graph was not inserted a second time.
            Assert.Single(Bll.GetTeamByContestID(contest.ContestID));
            student.FirstName = "Changed";
            student.EntityState = EntityState.Updated;
            Bll.UpdateStudent(student);
            Assert.Equal("Changed", Bll.GetStudentByIDNoInclude(student.StudentID).FirstName);
        }

        [Fact]
        public void StudentsOfContest_AreActiveOnes_WithTheirRooms()
        {
            var contest = Contest();
            var team = Team(contest.ContestID);
            var cls = Class(contest.ContestID);
            var room = new tblRoom { ContestID = contest.ContestID, TestTypeID = 6, Name = "R1", RoomNumber = "1", Active = true,
                CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddRoom(room);
            var seated = Student(team.TeamID, cls.ClassID);
            seated.TestingRoomID = room.RoomID;
            seated.EntityState = EntityState.Modified;
            Bll.UpdateStudent(seated);
            var gone = Student(team.TeamID, cls.ClassID);
            gone.Active = false;
            gone.EntityState = EntityState.Modified;
            Bll.UpdateStudent(gone);
            // A third student shares the class but sits on a team of another contest, so the list
            // leaves it out, as it does the inactive one.
            Student(Team(Contest().ContestID).TeamID, cls.ClassID);

            var students = Bll.GetAllStudentsByContest(contest.ContestID);
            var only = Assert.Single(students);
            Assert.Equal(seated.StudentID, only.StudentID);
            // The room set through TestingRoomID comes back as ObjectiveRoom, here "R1".
            Assert.Equal("R1", only.ObjectiveRoom);
            Assert.Equal(team.Name, only.TeamName);
        }
    }
}
