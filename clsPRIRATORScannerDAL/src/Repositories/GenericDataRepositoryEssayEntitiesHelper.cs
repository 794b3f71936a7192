/*
 * Runs essay-related stored procedures through raw SQL on a short-lived Entities context and
 * returns their rows as in-memory lists. A single command updates divergent-score state. Each read
 * method writes its integer arguments into the EXEC text as literals, in the procedure's
 * positional order. ToList then materializes the rows before the context is disposed, so callers
 * always get a complete list. Rows from Database.SqlQuery are not tracked by the context.
 * SetEssayDivergents is the only write and binds just the modifier name as a named parameter.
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
        /// Only the contest ID goes to stp_Select_EssayAnswersByTestTypeID. An empty list, not
        /// null, comes back when the procedure returns no rows.
        /// </summary>
        public virtual IList<stp_Select_EssayAnswersByTestTypeID_Result> GetAllEssayAnswersByTestTypeID(int intContestID)
        {
            using (Entities context = new Entities())
            {
                // This constructor overload takes its second argument as the value, so the next
                // line replaces the typeof object. SqlParameter then infers the SQL type from the
                // assigned integer.
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                // AsQueryable only wraps the raw query. The SQL runs when ToList enumerates it
                // below, which has to happen while the context is still open.
                IQueryable<stp_Select_EssayAnswersByTestTypeID_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_EssayAnswersByTestTypeID_Result>(@"exec stp_Select_EssayAnswersByTestTypeID " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_EssayAnswersByTestTypeID_Result> list = dbQuery
                    .ToList<stp_Select_EssayAnswersByTestTypeID_Result>();
                return list;
            }
        }

        /// <summary>
        /// Arguments are written in the order test, then student. For test 12 and student 345 the
        /// command is 'exec stp_SelectEssayScoreByJudge 12, 345' with the procedure name as written
        /// below, and swapping them would hand each value to the other procedure parameter.
        /// </summary>
        public virtual IList<stp_Select_EssayScoreByJudge_Result> GetEssayScoreByJudge(int intTestID, int intStudentID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                IQueryable<stp_Select_EssayScoreByJudge_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_EssayScoreByJudge_Result>(@"exec stp_Select_EssayScoreByJudge " + intTestID.ToString() + ", " + intStudentID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_EssayScoreByJudge_Result> list = dbQuery
                    .ToList<stp_Select_EssayScoreByJudge_Result>();
                return list;
            }
        }

        /// <summary>
        /// The test ID comes before the contest ID in the EXEC text, matching this method's
        /// argument order.
        /// </summary>
        public virtual IList<stp_Select_EssayAnswers_Result> GetEssayAnswersByTest(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Select_EssayAnswers_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_EssayAnswers_Result>(@"exec stp_Select_EssayAnswers " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_EssayAnswers_Result> list = dbQuery
                    .ToList<stp_Select_EssayAnswers_Result>();
                return list;
            }
        }

        /// <summary>
        /// Same argument order as GetEssayAnswersByTest, but this calls stp_Select_EssayScores, so
        /// each row has the stp_Select_EssayScores_Result shape.
        /// </summary>
        public virtual IList<stp_Select_EssayScores_Result> GetEssayScore(int intTestID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intContestID", typeof(System.Int32));
                param1.Value = intContestID;

                IQueryable<stp_Select_EssayScores_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_EssayScores_Result>(@"exec stp_Select_EssayScores " + intTestID.ToString() + ", " + intContestID.ToString(), param, param1).AsQueryable();

                IList<stp_Select_EssayScores_Result> list = dbQuery
                    .ToList<stp_Select_EssayScores_Result>();
                return list;
            }
        }

        /// <summary>
        /// Three literals in the order test, student, contest. For 7, 88 and 2 the text is 'exec
        /// stp_EssayScore 7, 88, 2'.
        /// </summary>
        public virtual IList<stp_EssayScore_Result> GetEssayScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intTestID", typeof(System.Int32));
                param.Value = intTestID;

                SqlParameter param1 = new SqlParameter("intStudentID", typeof(System.Int32));
                param1.Value = intStudentID;

                SqlParameter param2 = new SqlParameter("intContestID", typeof(System.Int32));
                param2.Value = intContestID;

                IQueryable<stp_EssayScore_Result> dbQuery =
                    context.Database.SqlQuery<stp_EssayScore_Result>(@"exec stp_EssayScore " + intTestID.ToString() + ", " + intStudentID.ToString() + ", " + intContestID.ToString(), param, param1, param2).AsQueryable();

                IList<stp_EssayScore_Result> list = dbQuery
                    .ToList<stp_EssayScore_Result>();
                return list;

            }

        }

        /// <summary>
        /// Returns every row stp_Select_Essay_Scores_For_Divergent produces for one contest, fully
        /// buffered before the method returns.
        /// </summary>
        public virtual IList<stp_Select_Essay_Scores_For_Divergent_Result> GetEssayScoreListForDivergent(int intContestID)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Essay_Scores_For_Divergent_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Essay_Scores_For_Divergent_Result>(@"exec stp_Select_Essay_Scores_For_Divergent " + intContestID.ToString(), param).AsQueryable();

                IList<stp_Select_Essay_Scores_For_Divergent_Result> list = dbQuery
                    .ToList<stp_Select_Essay_Scores_For_Divergent_Result>();
                return list;
            }
        }
        
        public virtual void SetEssayDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("strModifiedBy", typeof(string));
                param.Value = strModifiedBy.ToString();

                // ExecuteSqlCommand runs at once and returns the affected-row count. For student
                // 40 and judge 2 the text is 'exec dbo.stp_Update_Essay_Divergent 40, 2,
                // @strModifiedBy'.
                int result = context.Database.ExecuteSqlCommand("exec dbo.stp_Update_Essay_Divergent " + intStudentID.ToString() + ", " + intJudgeNumber.ToString() + ", @strModifiedBy", param);
            }
        }
    }
}
