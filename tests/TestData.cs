/*
 * Creates the rows the tests need through the business layer, with names made distinct by one
 * shared counter, and shows Windows Forms on a thread of their own so a test can drive them.
 * Contest, Team, Class, Student and Test each build an entity, hand it to the business layer and
 * return it, so callers chain them: a contest first, then a team and class with its ID, then a
 * student with theirs. Tests in this assembly run one at a time, so the static counter and
 * business layer are not used by two tests at once.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PRIRATORScanner.Tests
{
    /// <summary>Rows the tests make through the business layer, in a contest of their own.</summary>
    static class TestData
    {
        public static readonly IBusinessLayer Bll = new BuinessLayer();
        /// <summary>
        /// Seeded from the low 16 bits of the tick count, so separate runs on the same database
        /// usually start apart; for example a tick count of 0x12345 gives 9029.
        /// </summary>
        static int counter = Environment.TickCount & 0xFFFF;

        /// <summary>
        /// Increments before use, so the first value is seed plus one; with seed 9029, Unique("Team
        /// ") gives "Team 9030".
        /// </summary>
        public static string Unique(string prefix) { return prefix + (++counter); }

        public static tblContest Contest()
        {
            var contest = new tblContest { Name = Unique("Contest "), StartDate = DateTime.Today, EndDate = DateTime.Today,
                MasterID = 1, Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test",
                EntityState = EntityState.Added };
            Bll.AddContest(contest);
            return contest;
        }

        public static tblTeam Team(int contestID)
        {
            var division = new tblDivision { ContestID = contestID, Name = "Varsity", Active = true, CreatedDate = DateTime.Now,
                ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddtblDivision(division);
            var category = new tblCategory { ContestID = contestID, Name = "Large", Active = true, CreatedDate = DateTime.Now,
                ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddtblCategory(category);
            // DivisionID and CategoryID are read after the two Add calls, so they hold whatever
            // those calls leave on the objects.
            var team = new tblTeam { ContestID = contestID, DivisionID = division.DivisionID, CategoryID = category.CategoryID, Name = Unique("Team "), TeamNumber = Unique(""), Country = "US",
                Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.New };
            Bll.AddTeam(team);
            return team;
        }

        public static tblClass Class(int contestID)
        {
            var cls = new tblClass { ContestID = contestID, Name = "H", Active = true, CreatedDate = DateTime.Now,
                ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddtblClass(cls);
            return cls;
        }

        public static tblStudent Student(int teamID, int classID, string number = null)
        {
            // A null number gets a unique one, so two students in one test do not share a number
            // unless the caller passes it.
            var student = new tblStudent { TeamID = teamID, ClassID = classID, FirstName = "Ann", LastName = Unique("Lee"),
                StudentNumber = number ?? Unique(""), StatusID = 1, CountScore = true, Active = true, IsActive = true, CreatedDate = DateTime.Now,
                ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddStudent(student);
            return student;
        }

        public static tblTest Test(int contestID, int testTypeID, int number, int multiplier = 1)
        {
            var test = new tblTest { ContestID = contestID, TestTypeID = testTypeID, ScannerID = 1, Name = Unique("Test "), TestNumber = number,
                NumberOfQuestions = 10, PointsPerQuestion = 1, TotalPoints = 10, Multiplier = multiplier, Active = true, CreatedDate = DateTime.Now,
                ModifiedDate = DateTime.Now, ModifiedBy = "test", EntityState = EntityState.Added };
            Bll.AddTest(test);
            return test;
        }

        /// <summary>
        /// Shows the form that make creates on an STA thread of its own, as the program shows it, runs shown once it is on
        /// screen (with a finder of its controls by name) and then closes it; meanwhile, every 50 ms, the other forms
        /// that are open (message boxes, dialogs) are handed to other. Returns once the form has closed.
        /// </summary>
        public static void ShowForm(Func<Form> make, Action<Func<string, Control>> shown, Action<Form> other)
        {
            var thread = new Thread(() =>
            {
                var form = make();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                // Runs on the form's thread; ToList copies the open forms first, so other can
                // close one without changing the collection being enumerated.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(other);
                form.Shown += (s, e) =>
                {
                    // Find searches nested controls, and Single throws when a name matches no
                    // control or more than one.
                    shown(name => form.Controls.Find(name, true).Single());
                    // Closing the main form after shown returns ends Application.Run and so the
                    // thread.
                    form.Close();
                };
                timer.Start();
                Application.Run(form);
            }) { IsBackground = true };
            // The apartment must be set before Start; Windows Forms needs STA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Xunit.Assert.True(thread.Join(120000), "The form did not close within 120 s.");
        }

        /// <summary>The test's answer key, question 1 on, as frmTestAnswerKey saves it.</summary>
        public static void AnswerKey(int testID, params string[] answers)
        {
            // Question numbers start at 1; AnswerKey(id, "A", "C") saves question 1 as A and 2 as
            // C, all in one call.
            Bll.AddAnswerKey(answers.Select((a, i) => new tblAnswerKey { TestID = testID, QuestionNumber = i + 1, Answer = a,
                Active = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, ModifiedBy = "test",
                EntityState = EntityState.Added }).ToArray());
        }
    }
}
