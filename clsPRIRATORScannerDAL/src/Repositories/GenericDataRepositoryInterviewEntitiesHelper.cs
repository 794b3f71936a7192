/*
 * Runs interview-judging stored procedures through raw SQL and returns their rows as lists,
 * creating and disposing an Entities context inside each call. Integer arguments are concatenated
 * into the EXEC text as positional literals. ToList executes each query while the context is open,
 * so the caller receives fully materialized, untracked rows. SetInterviewDivergents is the one
 * write and sends only the modifier name as a bound parameter.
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
        /// Calls stp_Select_InterviewScores with the test ID and then the contest ID as positional
        /// literals. For test 4 in contest 9 the text is 'exec stp_Select_InterviewScores 4, 9'.
        /// </summary>
        public virtual IList<stp_Select_InterviewScores_Result> GetInterviewScore(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                // The query object is deferred. ToList below runs it and copies every row into
                // memory before the using block disposes the context.
                IQueryable<stp_Select_InterviewScores_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_InterviewScores_Result>(@"exec stp_Select_InterviewScores " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_InterviewScores_Result> list = dbQuery
                    .ToList<stp_Select_InterviewScores_Result>();
                return list;
            }
        }

        /// <summary>
        /// Only the contest ID is needed. The list is empty rather than null when the procedure
        /// yields no rows.
        /// </summary>
        public virtual IList<stp_Select_InterviewAnswersByTestTypeID_Result> GetAllInterviewAnswersByTestTypeID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_InterviewAnswersByTestTypeID_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_InterviewAnswersByTestTypeID_Result>(@"exec stp_Select_InterviewAnswersByTestTypeID " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_InterviewAnswersByTestTypeID_Result> list = dbQuery
                    .ToList<stp_Select_InterviewAnswersByTestTypeID_Result>();
                return list;
            }
        }

        /// <summary>
        /// Keyed by test and student, not by contest, so the procedure receives exactly two
        /// literals, test first. For test 4 and student 210 the text is 'exec
        /// stp_Select_InterviewScoreByJudge 4, 210'.
        /// </summary>
        public virtual IList<stp_Select_InterviewScoreByJudge_Result> GetInterviewScoreByJudge(int intTestID, int intStudentID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                IQueryable<stp_Select_InterviewScoreByJudge_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_InterviewScoreByJudge_Result>(@"exec stp_Select_InterviewScoreByJudge " + intTestID.ToString() + ", " + intStudentID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_InterviewScoreByJudge_Result> list = dbQuery
                    .ToList<stp_Select_InterviewScoreByJudge_Result>();
                return list;

            }

        }

        /// <summary>
        /// Same argument order as GetInterviewScore, but the rows come from
        /// stp_Select_InterviewAnswers and map to stp_Select_InterviewAnswers_Result.
        /// </summary>
        public virtual IList<stp_Select_InterviewAnswers_Result> GetInterviewAnswersByTest(int intTestID, int intContestID)
        {

            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Select_InterviewAnswers_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_InterviewAnswers_Result>(@"exec stp_Select_InterviewAnswers " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_InterviewAnswers_Result> list = dbQuery
                    .ToList<stp_Select_InterviewAnswers_Result>();
                return list;

            }

        }

        /// <summary>
        /// Three positional values in the order test, student, contest; for 4, 210 and 9 the text
        /// is 'exec stp_InterviewScore 4, 210, 9'. Changing the method's parameter order requires
        /// the same change in the EXEC string.
        /// </summary>
        public virtual IList<stp_InterviewScore_Result> GetInterviewScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                SqlParameter param2 = new SqlParameter("intContestID", typeof(System.Int32));
                param2.Value = intContestID;


                IQueryable<stp_InterviewScore_Result> dbQuery =
                    context.Database.SqlQuery<stp_InterviewScore_Result>(@"exec stp_InterviewScore " + intTestID.ToString() + ", " + intStudentID.ToString() + ", " + intContestID.ToString(), param, param1, param2).AsQueryable();

                IList<stp_InterviewScore_Result> list = dbQuery
                    .ToList<stp_InterviewScore_Result>();
                return list;

            }

        }

        /// <summary>
        /// All rows for the contest are buffered, so a large contest yields one large list in a
        /// single round trip.
        /// </summary>
        public virtual IList<stp_Select_Interview_Scores_For_Divergent_Result> GetInterviewScoreListForDivergent(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Interview_Scores_For_Divergent_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Interview_Scores_For_Divergent_Result>(@"exec stp_Select_Interview_Scores_For_Divergent " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Interview_Scores_For_Divergent_Result> list = dbQuery
                    .ToList<stp_Select_Interview_Scores_For_Divergent_Result>();
                return list;
            }
        }
        
        /// <summary>
        /// A null strModifiedBy throws NullReferenceException before any SQL runs, since ToString
        /// is called on it. The modifier is sent as a string parameter, while the student and judge
        /// numbers are inlined.
        /// </summary>
        public virtual void SetInterviewDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy.ToString();

                // The name has no schema prefix, so SQL Server resolves it through the caller's
                // default schema and then dbo. For student 210 and judge 1 the text is 'EXEC
                // stp_Update_Interview_Divergent 210, 1, @strModifiedBy'.
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Update_Interview_Divergent " + intStudentID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy", param);
            }
        }
    }
}
