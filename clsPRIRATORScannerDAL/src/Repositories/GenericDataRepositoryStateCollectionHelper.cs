/*
 * Loads students with their related records, runs contest maintenance and answer-upsert commands,
 * and returns the many per-contest report and download lists, each call on its own Entities
 * context. Two student loaders use raw SQL and then fill the team, division, category, class and
 * room properties by hand with follow-up queries on the same context. A third loads one student
 * through eager Includes. The Clean*, CreateNewContest, UpsertCredentialTeam and
 * stp_Insert_Answers_* methods execute commands and return nothing. Most other methods run one
 * stored procedure and return its rows fully buffered.
 */
namespace clsPRIRATORScannerDAL.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Validation;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using clsPRIRATORScannerDomainModel.Model;

    public partial class GenericDataRepository<T> : IGenericDataRepository<T> where T : class, IEntity
    {
        /// <summary>
        /// Selects the active students of the contest's active teams. Rows from Database.SqlQuery
        /// carry no related objects, so the loop below assigns each navigation property itself,
        /// which has to happen before the context is disposed.
        /// </summary>
        public virtual IList<tblStudent> GetFullStudentsByContest(int intContestID)
        {
            List<tblStudent> items;

            using (Entities context = new Entities())
            {

                // As in the other readers, the typeof argument goes to the value-taking
                // constructor and is replaced on the next line. The parameter's SQL type therefore
                // comes from the integer.
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                // Select * fills tblStudent by matching result column names to its property names.
                IQueryable<tblStudent> dbQuery =
                    context.Database.SqlQuery<tblStudent>(@"Select * from tblStudent where TeamID in (Select TeamID from tblTeam where ContestID =  @intContestID and Active = 1) and Active = 1", param).AsQueryable();


                // THIS LIST STILL DOES NOT HAVE PROPERTIES FOR TBLTEAM or TBLROOM - FILL THOSE OUT MANUALLY
                items = dbQuery.ToList<tblStudent>();

                // Each student costs up to eight more round trips: team, division, category, class
                // and four rooms. For a contest of 30 students that is at most 1 + 30 × 8 = 241
                // queries.
                foreach(tblStudent s in items)
                {
                    // SingleOrDefault returns null when no team matches and throws when more than
                    // one does. Teams come through the context's set, so students on the same team
                    // share one tracked tblTeam instance within this call.
                    s.tblTeam = context.Set<tblTeam>()
                                    .Where(x => x.TeamID.Equals(s.TeamID))
                                    .SingleOrDefault();

                    // This line and the category lookup dereference s.tblTeam, so they rely on the
                    // team lookup above having found a row.
                    s.tblTeam.tblDivision = context.Set<tblDivision>()
                                                .Where(x => x.DivisionID.Equals(s.tblTeam.DivisionID))
                                                .SingleOrDefault();

                    s.tblTeam.tblCategory = context.Set<tblCategory>()
                                                .Where(x => x.CategoryID.Equals(s.tblTeam.CategoryID))
                                                .SingleOrDefault();

                    s.tblClass = context.Set<tblClass>()
                                .Where(x => x.ClassID.Equals(s.ClassID))
                                .SingleOrDefault();

                    // For a Nullable<int> with no value, ToString returns an empty string, so this
                    // check skips the room query when the ID is null. Any present value, including
                    // 0, runs the query.
                    if (!string.IsNullOrEmpty(s.TestingRoomID.ToString()))
                    {

                        // A fresh parameter object is built for every query, because a
                        // SqlParameter can belong to only one command's parameter collection at a
                        // time.
                        SqlParameter param1 = new SqlParameter("intTestingRoomID", typeof(System.Int32));
                        param1.Value = s.TestingRoomID;

                        // Rooms are read through Database.SqlQuery, so they are not tracked or
                        // shared. Each student gets its own tblRoom object even when two students
                        // use the same room.
                        s.tblRoom = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intTestingRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.SpeechRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intSpeechRoomID", typeof(System.Int32));
                        param1.Value = s.SpeechRoomID;

                        // The speech room goes to tblRoom1; below, the essay room goes to tblRoom3
                        // and the interview room to tblRoom4.
                        s.tblRoom1 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intSpeechRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.EssayRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intEssayRoomID", typeof(System.Int32));
                        param1.Value = s.EssayRoomID;

                        s.tblRoom3 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intEssayRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.InterviewRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intInterviewRoomID", typeof(System.Int32));
                        param1.Value = s.InterviewRoomID;

                        s.tblRoom4 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intInterviewRoomID", param1).SingleOrDefault();
                    }
                }
            }           

            return items;
        }

        /// <summary>
        /// Same enrichment as GetFullStudentsByContest. The first query, however, picks the active
        /// students of one team without checking whether that team itself is active.
        /// </summary>
        public virtual IList<tblStudent> GetFullStudentsByTeam(int intTeamID)
        {
            List<tblStudent> items;

            using (Entities context = new Entities())
            {


                SqlParameter param = new SqlParameter("intTeamID", typeof(System.Int32));
                param.Value = intTeamID;

                IQueryable<tblStudent> dbQuery =
                    context.Database.SqlQuery<tblStudent>(@"Select * from tblStudent where TeamID =  @intTeamID and Active = 1", param).AsQueryable();
                
                // The list is materialized before the loop. Otherwise the loop's further queries
                // would run while the first reader is still open on the same connection, which a
                // connection without multiple active result sets rejects.
                items = dbQuery.ToList<tblStudent>();

                foreach(tblStudent s in items)
                {
                    s.tblTeam = context.Set<tblTeam>()
                                    .Where(x => x.TeamID.Equals(s.TeamID))
                                    .SingleOrDefault();

                    s.tblTeam.tblDivision = context.Set<tblDivision>()
                                                .Where(x => x.DivisionID.Equals(s.tblTeam.DivisionID))
                                                .SingleOrDefault();

                    s.tblTeam.tblCategory = context.Set<tblCategory>()
                                                .Where(x => x.CategoryID.Equals(s.tblTeam.CategoryID))
                                                .SingleOrDefault();

                    s.tblClass = context.Set<tblClass>()
                                .Where(x => x.ClassID.Equals(s.ClassID))
                                .SingleOrDefault();

                    if (!string.IsNullOrEmpty(s.TestingRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intTestingRoomID", typeof(System.Int32));
                        param1.Value = s.TestingRoomID;

                        s.tblRoom = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intTestingRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.SpeechRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intSpeechRoomID", typeof(System.Int32));
                        param1.Value = s.SpeechRoomID;

                        s.tblRoom1 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intSpeechRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.EssayRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intEssayRoomID", typeof(System.Int32));
                        param1.Value = s.EssayRoomID;

                        s.tblRoom3 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intEssayRoomID", param1).SingleOrDefault();
                    }

                    if (!string.IsNullOrEmpty(s.InterviewRoomID.ToString()))
                    {

                        SqlParameter param1 = new SqlParameter("intInterviewRoomID", typeof(System.Int32));
                        param1.Value = s.InterviewRoomID;

                        s.tblRoom4 = context.Database.SqlQuery<tblRoom>(@"Select * from tblRoom where RoomID = @intInterviewRoomID", param1).SingleOrDefault();
                    }
                }

            }           

            return items;
        }


        /// <summary>
        /// Loads one student with its team, class, the team's division and category, and all five
        /// room properties in a single eagerly loaded query. It returns null when the ID is
        /// unknown, the student is inactive or its team is inactive, and throws if more than one
        /// row matches.
        /// </summary>
        public virtual tblStudent GetFullStudentsByID(int intStudentID)
        {
            tblStudent item;

            using (Entities context = new Entities())
            {
                IQueryable<tblStudent> dbQuery = context.Set<tblStudent>();

                // The Equals calls inside Where are translated into SQL equality, so filtering
                // runs in the database, unlike the Func filters in GetList. AsNoTracking returns
                // the graph detached from the context.
                item = dbQuery.Include<tblStudent, tblTeam>(x => x.tblTeam)
                                .Include(cl => cl.tblClass)
                                .Include(td => td.tblTeam.tblDivision)
                                .Include(td => td.tblTeam.tblCategory)
                                .Include(tte => tte.tblRoom)
                                .Include(tte1 => tte1.tblRoom1)
                                .Include(tte2 => tte2.tblRoom2)
                                .Include(tte3 => tte3.tblRoom3)
                                .Include(tte4 => tte4.tblRoom4)
                    .Where(s => s.StudentID.Equals(intStudentID) && s.Active.Equals(true) && s.tblTeam.Active.Equals(true))
                    .AsNoTracking()
                    .SingleOrDefault();

            }           

            return item;

        }

        public virtual tblStudent GetStudentsByNumberAndContestSQL(int intStudentID, string strContestID)
        {
            tblStudent item;

            using (Entities context = new Entities())
            {


                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intStudentID;

                SqlParameter param2 = new SqlParameter("strStudentNumber", typeof(System.String));
                param2.Value = strContestID;

                // SingleOrDefault gives null when no such student exists. It throws when the
                // number matches more than one active student on the contest's active teams.
                item =
                    context.Database.SqlQuery<tblStudent>(@"Select * from tblStudent where TeamID in (Select TeamID from tblTeam where ContestID =  @intContestID and Active = 1) and StudentNumber = @strStudentNumber and Active = 1", param, param2).SingleOrDefault();

            }

            return item;
        }

        /// <summary>
        /// Arguments are inlined in the order student, team, judge. For student 15, team 3 and
        /// judge 2 the command is 'EXEC stp_Clear_Answers_By_Student_Test 15, 3, 2'.
        /// </summary>
        public virtual void CleanStudentTestAnswers(int intStudentID, int intTeamID, int intJudgeNumber)
        {

            using (Entities context = new Entities())
            {
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Clear_Answers_By_Student_Test " + intStudentID.ToString() + ", " + intTeamID.ToString() + ", " + intJudgeNumber.ToString() + "");
            }

        }

        /// <summary>
        /// Executes stp_Delete_Contest_Information with the contest ID as its only argument. The
        /// method returns once the command completes; a database error surfaces as an exception.
        /// </summary>
        public virtual void CleanCompetition(int intContestID)
        {

            using (Entities context = new Entities())
            {
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Delete_Contest_Information " + intContestID.ToString() + "");
            }

        }

        /// <summary>
        /// Executes stp_Delete_Scores for one contest. For contest 8 the text is 'EXEC
        /// stp_Delete_Scores 8'.
        /// </summary>
        public virtual void CleanScores(int intContestID)
        {

            using (Entities context = new Entities())
            {
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Delete_Scores " + intContestID.ToString() + "");
            }

        }

        /// <summary>
        /// The order here is test, student, judge, which differs from CleanStudentTestAnswers where
        /// the student comes first. For test 4, student 15 and judge 2 the text is 'EXEC
        /// stp_Delete_Test_Answers 4, 15, 2'.
        /// </summary>
        public virtual void CleanStudentTestScore(int intTestID, int intStudentID, int intJudgeNumber)
        {

            using (Entities context = new Entities())
            {
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Delete_Test_Answers " + intTestID.ToString() + ", " + intStudentID.ToString() + ", " + intJudgeNumber.ToString() + "");
            }

        }

        /// <summary>
        /// Both strings are bound as named parameters in the order name, then modifier. Neither may
        /// be null, because ToString is called on each before binding.
        /// </summary>
        public virtual void CreateNewContest(string strContestName, string strModifyBy)
        {

            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strContestName", typeof(string));
                param.Value = strContestName.ToString();

                SqlParameter param1 = new SqlParameter("strModifyBy", typeof(string));
                param1.Value = strModifyBy.ToString();

                int result = context.Database.ExecuteSqlCommand("EXEC stp_Create_New_Contest @strContestName, @strModifyBy", param, param1);
            }

        }

        /// <summary>
        /// Each call runs a plain INSERT of one row with both IDs written as quoted literals, for
        /// example SELECT '12', '3'. Whether a repeated pair is rejected depends on the table's
        /// constraints, not on this method.
        /// </summary>
        public virtual void UpsertCredentialTeam(int intCredentialID, int intTeamID)
        {
            using (Entities context = new Entities())
            {
                int result = context.Database.ExecuteSqlCommand("INSERT INTO tblCredential_Team_Xref (CredentialID, TeamID) SELECT '" + intCredentialID.ToString() + "', '" + intTeamID.ToString() + "'");
            }
        }

        /// <summary>
        /// Returns the rows of stp_Select_AnswersKey_Download for one contest. The ID is inlined,
        /// so the text for contest 5 is 'exec stp_Select_AnswersKey_Download 5'.
        /// </summary>
        public virtual IList<stp_Select_AnswersKey_Download_Result> GetAnswerKeyDownload(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_AnswersKey_Download_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_AnswersKey_Download_Result>(@"exec stp_Select_AnswersKey_Download " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_AnswersKey_Download_Result> list = dbQuery
                    .ToList<stp_Select_AnswersKey_Download_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the objective download rows for one contest, buffered in memory before the
        /// context is disposed.
        /// </summary>
        public virtual IList<stp_Select_Objective_Download_Result> GetObjectiveDownload(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Objective_Download_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Objective_Download_Result>(@"exec stp_Select_Objective_Download " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Objective_Download_Result> list = dbQuery
                    .ToList<stp_Select_Objective_Download_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the speech download rows for one contest, mapped by column name onto
        /// stp_Select_Speech_Download_Result.
        /// </summary>
        public virtual IList<stp_Select_Speech_Download_Result> GetSpeechDownload(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Speech_Download_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Speech_Download_Result>(@"exec stp_Select_Speech_Download " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Speech_Download_Result> list = dbQuery
                    .ToList<stp_Select_Speech_Download_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the interview download rows for one contest. An empty list comes back when the
        /// procedure selects nothing.
        /// </summary>
        public virtual IList<stp_Select_Interview_Download_Result> GetInterviewDownload(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Interview_Download_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Interview_Download_Result>(@"exec stp_Select_Interview_Download " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Interview_Download_Result> list = dbQuery
                    .ToList<stp_Select_Interview_Download_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the essay download rows for one contest, read in a single round trip and fully
        /// buffered before return.
        /// </summary>
        public virtual IList<stp_Select_Essay_Download_Result> GetEssayDownload(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Essay_Download_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Essay_Download_Result>(@"exec stp_Select_Essay_Download " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Essay_Download_Result> list = dbQuery
                    .ToList<stp_Select_Essay_Download_Result>();
                return list;
            }
        }

        /// <summary>
        /// A null modifier or answer key becomes an empty string rather than throwing, unlike
        /// CreateNewContest, which needs both values non-null. The objective procedure takes no
        /// judge number.
        /// </summary>
        public virtual void stp_Insert_Answers_Objective(int intStudentID, int intTestID, string strModifiedBy, string strAnswerKey)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy ?? string.Empty;

                SqlParameter param1 = new SqlParameter("strAnswerKey", typeof(string));
                param1.Value = strAnswerKey ?? string.Empty;

                // For student 15 and test 4 the text is 'EXEC stp_Upsert_AnswersObjective 15, 4,
                // @strModifiedBy, @strAnswerKey'. The strings are bound by name after the inlined
                // IDs.
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersObjective " + intStudentID.ToString() + ", " + intTestID.ToString() + ", @strModifiedBy, @strAnswerKey", param, param1);
            }
        }

        /// <summary>
        /// This five-argument form sends no divergent flag to stp_Upsert_AnswersEssay, only
        /// student, test, judge, modifier and answer key.
        /// </summary>
        public virtual void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy ?? string.Empty;

                SqlParameter param1 = new SqlParameter("strAnswerKey", typeof(string));
                param1.Value = strAnswerKey ?? string.Empty;

                int result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersEssay " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy, @strAnswerKey", param, param1);
            }
        }

        /// <summary>
        /// This overload appends a literal 1 or 0 as the sixth procedure argument, depending on
        /// boolDivergent. Apart from that it matches the five-argument form.
        /// </summary>
        public virtual void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey, bool boolDivergent)
        {
            using (Entities context = new Entities())
            {
                int result = 0;

                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy ?? string.Empty;

                SqlParameter param1 = new SqlParameter("strAnswerKey", typeof(string));
                param1.Value = strAnswerKey ?? string.Empty;

                // With boolDivergent true, student 15, test 4 and judge 2 produce 'EXEC
                // stp_Upsert_AnswersEssay 15, 4, 2, @strModifiedBy, @strAnswerKey, 1'.
                if(boolDivergent)
                    result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersEssay " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy, @strAnswerKey, 1", param, param1);
                else
                    result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersEssay " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy, @strAnswerKey, 0", param, param1);
            }
        }

        /// <summary>
        /// Speech answers take a judge number as the third inlined value. Null strings are turned
        /// into empty strings before binding.
        /// </summary>
        public virtual void stp_Insert_Answers_Speech(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy ?? string.Empty;

                SqlParameter param1 = new SqlParameter("strAnswerKey", typeof(string));
                param1.Value = strAnswerKey ?? string.Empty;

                int result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersSpeech " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy, @strAnswerKey", param, param1);
            }
        }

        /// <summary>
        /// Same argument order and null handling as stp_Insert_Answers_Speech, sent to
        /// stp_Upsert_AnswersInterview.
        /// </summary>
        public virtual void stp_Insert_Answers_Interview(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy ?? string.Empty;

                SqlParameter param1 = new SqlParameter("strAnswerKey", typeof(string));
                param1.Value = strAnswerKey ?? string.Empty;

                int result = context.Database.ExecuteSqlCommand("EXEC stp_Upsert_AnswersInterview " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy, @strAnswerKey", param, param1);
            }
        }

        /// <summary>
        /// The rows are materialized as tblAnswer entities but come from Database.SqlQuery. They
        /// are therefore untracked and, after return, not attached to any context.
        /// </summary>
        public virtual IList<tblAnswer> GetObjectiveAnswersByContest(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<tblAnswer> dbQuery =
                    context.Database.SqlQuery<tblAnswer>(@"exec stp_Select_tblAnswers " + intContestID.ToString(), param).AsQueryable();

                IList<tblAnswer> list = dbQuery
                    .ToList<tblAnswer>();
                return list;
            }
        }

        /// <summary>
        /// Fills tblAnswerEssay by column name from stp_Select_tblAnswersEssay for one contest, as
        /// untracked objects.
        /// </summary>
        public virtual IList<tblAnswerEssay> GetEssayAnswersByContest(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<tblAnswerEssay> dbQuery =
                    context.Database.SqlQuery<tblAnswerEssay>(@"exec stp_Select_tblAnswersEssay " + intContestID.ToString(), param).AsQueryable();

                IList<tblAnswerEssay> list = dbQuery
                    .ToList<tblAnswerEssay>();
                return list;
            }
        }

        /// <summary>
        /// Fills tblAnswerInterview from stp_Select_tblAnswersInterview. The contest ID is its only
        /// argument.
        /// </summary>
        public virtual IList<tblAnswerInterview> GetInterviewAnswersByContest(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<tblAnswerInterview> dbQuery =
                    context.Database.SqlQuery<tblAnswerInterview>(@"exec stp_Select_tblAnswersInterview " + intContestID.ToString(), param).AsQueryable();

                IList<tblAnswerInterview> list = dbQuery
                    .ToList<tblAnswerInterview>();
                return list;
            }
        }

        /// <summary>
        /// Fills tblAnswerSpeech from stp_Select_tblAnswersSpeech. An empty list comes back when
        /// the contest has no rows.
        /// </summary>
        public virtual IList<tblAnswerSpeech> GetSpeechAnswersByContest(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<tblAnswerSpeech> dbQuery =
                    context.Database.SqlQuery<tblAnswerSpeech>(@"exec stp_Select_tblAnswersSpeech " + intContestID.ToString(), param).AsQueryable();

                IList<tblAnswerSpeech> list = dbQuery
                    .ToList<tblAnswerSpeech>();
                return list;
            }
        }

        /// <summary>
        /// Calls stp_Select_Answers with test, then contest, and maps the rows to
        /// stp_Objectives_Answers_Result. For test 4 in contest 5 the text is 'exec
        /// stp_Select_Answers 4, 5'.
        /// </summary>
        public virtual IList<stp_Objectives_Answers_Result> GetAnswersByTest(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Objectives_Answers_Result> dbQuery =
                    context.Database.SqlQuery<stp_Objectives_Answers_Result>(@"exec stp_Select_Answers " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Objectives_Answers_Result> list = dbQuery
                    .ToList<stp_Objectives_Answers_Result>();
                return list;

            }
        }

        /// <summary>
        /// Keyed by test and student, with no contest ID. For test 4 and student 15 the text is
        /// 'exec stp_ObjectiveScore 4, 15'.
        /// </summary>
        public virtual IList<stp_ObjectiveScore_Result> GetObjectiveScoresByTestandStudent(int intTestID, int intStudentID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                IQueryable<stp_ObjectiveScore_Result> dbQuery =
                    context.Database.SqlQuery<stp_ObjectiveScore_Result>(@"exec stp_ObjectiveScore " + intTestID.ToString() + ", " + intStudentID.ToString(), param, param1).AsQueryable();

                IList<stp_ObjectiveScore_Result> list = dbQuery
                    .ToList<stp_ObjectiveScore_Result>();
                return list;
            }

        }

        /// <summary>
        /// Returns all rows of stp_AllTestScores for the contest in one buffered list.
        /// </summary>
        public virtual IList<stp_AllTestScores_Result> GetAllTestScoresByContestID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_AllTestScores_Result> dbQuery =
                    context.Database.SqlQuery<stp_AllTestScores_Result>(@"exec stp_AllTestScores " + intContestID.ToString(), param).AsQueryable();

                IList<stp_AllTestScores_Result> list = dbQuery
                    .ToList<stp_AllTestScores_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the rows of stp_TestSelector for the contest, mapped by column name onto
        /// stp_TestSelector_Result.
        /// </summary>
        public virtual IList<stp_TestSelector_Result> GetTestSelectorByContestID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_TestSelector_Result> dbQuery =
                    context.Database.SqlQuery<stp_TestSelector_Result>(@"exec stp_TestSelector " + intContestID.ToString(), param).AsQueryable();

                IList<stp_TestSelector_Result> list = dbQuery
                    .ToList<stp_TestSelector_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the stp_Select_AnswersByTestTypeID rows for one contest. The ID is inlined into
        /// the EXEC text.
        /// </summary>
        public virtual IList<stp_Select_AnswersByTestTypeID_Result> GetAllAnswersByTestTypeID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_AnswersByTestTypeID_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_AnswersByTestTypeID_Result>(@"exec stp_Select_AnswersByTestTypeID " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_AnswersByTestTypeID_Result> list = dbQuery
                    .ToList<stp_Select_AnswersByTestTypeID_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the stp_Select_Registration rows for the contest, read while the context is open
        /// and returned after it is disposed.
        /// </summary>
        public virtual IList<stp_Select_Registration_Result> GetRegistration(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Registration_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Registration_Result>(@"exec stp_Select_Registration " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Registration_Result> list = dbQuery
                    .ToList<stp_Select_Registration_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the rows stp_CheatingReport selects for one contest; for contest 5 the text is
        /// 'exec stp_CheatingReport 5'.
        /// </summary>
        public virtual IList<stp_CheatingReport_Result> GetCheatingTeams(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_CheatingReport_Result> dbQuery =
                    context.Database.SqlQuery<stp_CheatingReport_Result>(@"exec stp_CheatingReport " + intContestID.ToString(), param).AsQueryable();

                IList<stp_CheatingReport_Result> list = dbQuery
                    .ToList<stp_CheatingReport_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the stp_Select_Student_Badge rows for the contest as untracked objects.
        /// </summary>
        public virtual IList<stp_Select_Student_Badge_Result> GetStudentBadge(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Student_Badge_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Student_Badge_Result>(@"exec stp_Select_Student_Badge " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Student_Badge_Result> list = dbQuery
                    .ToList<stp_Select_Student_Badge_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the rows of stp_Select_Student_CheckIn_Speech for one contest, with an empty
        /// list when none come back.
        /// </summary>
        public virtual IList<stp_Select_Student_CheckIn_Speech_Result> GetStudentCheckInSpeech(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Student_CheckIn_Speech_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Student_CheckIn_Speech_Result>(@"exec stp_Select_Student_CheckIn_Speech " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Student_CheckIn_Speech_Result> list = dbQuery
                    .ToList<stp_Select_Student_CheckIn_Speech_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the rows of stp_Select_Team_Checkin_Speech for one contest, fully buffered.
        /// </summary>
        public virtual IList<stp_Select_Team_Checkin_Speech_Result> GetTeamCheckInSpeech(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Team_Checkin_Speech_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Team_Checkin_Speech_Result>(@"exec stp_Select_Team_Checkin_Speech " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Team_Checkin_Speech_Result> list = dbQuery
                    .ToList<stp_Select_Team_Checkin_Speech_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the stp_Select_Team_Itinerary rows for the contest in a single round trip.
        /// </summary>
        public virtual IList<stp_Select_Team_Itinerary_Result> GetTeamItinerary(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Team_Itinerary_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Team_Itinerary_Result>(@"exec stp_Select_Team_Itinerary " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Team_Itinerary_Result> list = dbQuery
                    .ToList<stp_Select_Team_Itinerary_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the interview roster rows for one contest, mapped onto
        /// stp_Select_Interview_Roster_Result by column name.
        /// </summary>
        public virtual IList<stp_Select_Interview_Roster_Result> GetInterviewRoster(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Interview_Roster_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Interview_Roster_Result>(@"exec stp_Select_Interview_Roster " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Interview_Roster_Result> list = dbQuery
                    .ToList<stp_Select_Interview_Roster_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the objective roster rows for one contest. The contest ID is its only argument.
        /// </summary>
        public virtual IList<stp_Select_Objective_Roster_Result> GetObjectiveRoster(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Objective_Roster_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Objective_Roster_Result>(@"exec stp_Select_Objective_Roster " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Objective_Roster_Result> list = dbQuery
                    .ToList<stp_Select_Objective_Roster_Result>();
                return list;
            }
        }

        /// <summary>
        /// The order here is student, test, contest, unlike the test-first readers. For student 15,
        /// test 4 and contest 5 the text is 'exec stp_Select_Score_Objective 15, 4, 5', so
        /// reordering the method's arguments needs the same change in this string.
        /// </summary>
        public virtual IList<stp_Select_Score_Objective_Result> GetScoreObjectives(int intStudentID, int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intStudentID", typeof(System.Int32));
                param.Value = intStudentID;

                SqlParameter param1 = new SqlParameter("intTestID", typeof(System.Int32));
                param1.Value = intTestID;

                SqlParameter param2 = new SqlParameter("intContestID", typeof(System.Int32));
                param2.Value = intContestID;

                IQueryable<stp_Select_Score_Objective_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Score_Objective_Result>(@"exec stp_Select_Score_Objective " + intStudentID.ToString() + ", " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1, param2).AsQueryable();

                IList<stp_Select_Score_Objective_Result> list = dbQuery
                    .ToList<stp_Select_Score_Objective_Result>();
                return list;
            }

        }

        /// <summary>
        /// Returns the stp_Select_Team_Credentials rows for the contest, buffered in memory before
        /// the context is disposed.
        /// </summary>
        public virtual IList<stp_Select_Team_Credentials_Result> GetTeamCredentialsResults(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Team_Credentials_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Team_Credentials_Result>(@"exec stp_Select_Team_Credentials " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Team_Credentials_Result> list = dbQuery
                    .ToList<stp_Select_Team_Credentials_Result>();
                return list;
            }
        }
    }
}
