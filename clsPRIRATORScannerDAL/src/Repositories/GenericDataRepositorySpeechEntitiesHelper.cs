/*
 * Runs speech-judging stored procedures through raw SQL and returns their rows as in-memory lists,
 * opening and disposing an Entities context within each call. Integer arguments are written into
 * the EXEC text as literals in the procedure's positional order, and ToList runs each query before
 * the context closes. The roster procedure backs both GetSpeechRoster and GetSpeechTiming.
 * SetSpeechDivergents is the only write and binds just the modifier name as a named parameter.
 */
namespace clsPRIRATORScannerDAL.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.Validation;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using clsPRIRATORScannerDomainModel.Model;

    public partial class GenericDataRepository<T> : IGenericDataRepository<T> where T : class, IEntity
    {
        /// <summary>
        /// For test 6 in contest 2 the command text is 'exec stp_Select_SpeechScores 6, 2'. The
        /// test ID has to stay first.
        /// </summary>
        public virtual IList<stp_Select_SpeechScores_Result> GetSpeechScore(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Select_SpeechScores_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_SpeechScores_Result>(@"exec stp_Select_SpeechScores " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                // ToList enumerates the raw query. The rows stay usable after the using block
                // because they are plain objects, not tied to the disposed context.
                IList<stp_Select_SpeechScores_Result> list = dbQuery
                    .ToList<stp_Select_SpeechScores_Result>();
                return list;
            }
        }

        /// <summary>
        /// Returns the contest-wide speech roster. An empty list, not null, comes back when the
        /// procedure yields no rows.
        /// </summary>
        public virtual IList<stp_Select_Speech_Roster_Result> GetSpeechRoster(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Speech_Roster_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Speech_Roster_Result>(@"exec stp_Select_Speech_Roster " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Speech_Roster_Result> list = dbQuery
                    .ToList<stp_Select_Speech_Roster_Result>();
                return list;
            }
        }

        /// <summary>
        /// Runs the same procedure, with the same argument and result type, as GetSpeechRoster. At
        /// any given moment both methods return the same rows for a contest.
        /// </summary>
        public virtual IList<stp_Select_Speech_Roster_Result> GetSpeechTiming(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Speech_Roster_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Speech_Roster_Result>(@"exec stp_Select_Speech_Roster " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Speech_Roster_Result> list = dbQuery
                    .ToList<stp_Select_Speech_Roster_Result>();
                return list;
            }
        }

        /// <summary>
        /// Per-judge rows are selected by test and student only, with no contest ID sent. For test
        /// 6 and student 120 the text is 'exec stp_Select_SpeechScoreByJudge 6, 120'.
        /// </summary>
        public virtual IList<stp_Select_SpeechScoreByJudge_Result> GetSpeechScoreByJudge(int intTestID, int intStudentID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                IQueryable<stp_Select_SpeechScoreByJudge_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_SpeechScoreByJudge_Result>(@"exec stp_Select_SpeechScoreByJudge " + intTestID.ToString() + ", " + intStudentID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_SpeechScoreByJudge_Result> list = dbQuery
                    .ToList<stp_Select_SpeechScoreByJudge_Result>();
                return list;
            }
        }

        /// <summary>
        /// Takes one contest ID and returns every row stp_Select_SpeechAnswersByTestTypeID produces
        /// for it.
        /// </summary>
        public virtual IList<stp_Select_SpeechAnswersByTestTypeID_Result> GetAllSpeechAnswersByTestTypeID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_SpeechAnswersByTestTypeID_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_SpeechAnswersByTestTypeID_Result>(@"exec stp_Select_SpeechAnswersByTestTypeID " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_SpeechAnswersByTestTypeID_Result> list = dbQuery
                    .ToList<stp_Select_SpeechAnswersByTestTypeID_Result>();
                return list;
            }
        }

        /// <summary>
        /// Uses test, then contest, the same order as GetSpeechScore, but the rows come from
        /// stp_Select_SpeechAnswers.
        /// </summary>
        public virtual IList<stp_Select_SpeechAnswers_Result> GetSpeechAnswersByTest(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Select_SpeechAnswers_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_SpeechAnswers_Result>(@"exec stp_Select_SpeechAnswers " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_SpeechAnswers_Result> list = dbQuery
                    .ToList<stp_Select_SpeechAnswers_Result>();
                return list;

            }
        }

        /// <summary>
        /// Three positional values in the order test, student, contest; for 6, 120 and 2 the text
        /// becomes 'exec stp_SpeechScore 6, 120, 2'. Reordering the method's arguments without
        /// reordering this text would send each value to the wrong procedure parameter.
        /// </summary>
        public virtual IList<stp_SpeechScore_Result> GetSpeechScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                SqlParameter param2 = new SqlParameter("intContestID", typeof(System.Int32));
                param2.Value = intContestID;

                IQueryable<stp_SpeechScore_Result> dbQuery =
                    context.Database.SqlQuery<stp_SpeechScore_Result>(@"exec stp_SpeechScore " + intTestID.ToString() + ", " + intStudentID.ToString() + ", " + intContestID.ToString(), param, param1, param2).AsQueryable();

                IList<stp_SpeechScore_Result> list = dbQuery
                    .ToList<stp_SpeechScore_Result>();
                return list;
            }

        }

        /// <summary>
        /// Buffers the full stp_Select_Speech_Scores_For_Divergent result for the contest in one
        /// round trip.
        /// </summary>
        public virtual IList<stp_Select_Speech_Scores_For_Divergent_Result> GetSpeechScoreListForDivergent(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Speech_Scores_For_Divergent_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Speech_Scores_For_Divergent_Result>(@"exec stp_Select_Speech_Scores_For_Divergent " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Speech_Scores_For_Divergent_Result> list = dbQuery
                    .ToList<stp_Select_Speech_Scores_For_Divergent_Result>();
                return list;
            }
        }

        public virtual void SetSpeechDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy.ToString();

                // ExecuteSqlCommand runs at once and returns the affected-row count. For student
                // 120 and judge 3 the text is 'EXEC stp_Update_Speech_Divergent 120, 3,
                // @strModifiedBy'.
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Update_Speech_Divergent " + intStudentID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy", param);
            }
        }
    }
}
