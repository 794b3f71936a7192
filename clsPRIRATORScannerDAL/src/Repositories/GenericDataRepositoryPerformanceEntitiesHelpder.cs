/*
 * Reads preslug lists and contest score reports through raw SQL, each call on its own Entities
 * context. The four preslug methods inline the contest ID and bind the filter strings as named
 * parameters, turning null optional filters into empty strings. Each report method takes a
 * boolTempTable switch. When it is false, the method runs a stored procedure; when it is true, it
 * reads the matching tblSelect_ table filtered by contest. CreateTempTables runs
 * stp_Create_Report_Tables for a contest, and dtTempDate returns the single date
 * stp_Select_Temp_Report_Date yields.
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
        /// strTestID and strStudentNumberStart are passed as given. The end number and both room
        /// names are replaced by an empty string when null. Only intContestID is inlined; every
        /// other value is referenced by name, and its position in the EXEC text decides which
        /// procedure parameter receives it.
        /// </summary>
        public virtual IList<stp_Select_Preslug_Objective_Result> SelectObjectivePreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd)
        {
            using (Entities context = new Entities())
            {
                // The typeof argument lands in the value-taking constructor and is overwritten on
                // the next line, so the parameter's SQL type follows the integer value.
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                SqlParameter param1 = new SqlParameter("strTestID", typeof(string));
                param1.Value = strTestID;

                SqlParameter param2 = new SqlParameter("strStudentNumberStart", typeof(string));
                param2.Value = strStudentNumberStart;

                SqlParameter param3 = new SqlParameter("strStudentNumberEnd", typeof(string));
                // This and the next two lines apply ?? so that a null filter becomes an empty
                // string before binding.
                param3.Value = strStudentNumberEnd ?? string.Empty;

                SqlParameter param4 = new SqlParameter("strRoomNameStart", typeof(string));
                param4.Value = strRoomNameStart ?? string.Empty;

                SqlParameter param5 = new SqlParameter("strRoomNameEnd", typeof(string));
                param5.Value = strRoomNameEnd ?? string.Empty;

                // Example: contest 3, test '5', start '100' and the other filters null give 'exec
                // stp_Select_Preslug_Objective 3, @strTestID, @strStudentNumberStart,
                // @strStudentNumberEnd, @strRoomNameStart, @strRoomNameEnd', with the last three
                // parameters set to ''.
                IQueryable<stp_Select_Preslug_Objective_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Preslug_Objective_Result>(@"exec stp_Select_Preslug_Objective " + intContestID.ToString() + ", @strTestID"
                    + ", @strStudentNumberStart, @strStudentNumberEnd, @strRoomNameStart, @strRoomNameEnd"
                    , param, param1, param2, param3, param4, param5).AsQueryable();

                // ToList forces execution while the context is open. The buffered list is returned
                // after the context is disposed.
                IList<stp_Select_Preslug_Objective_Result> list = dbQuery
                    .ToList<stp_Select_Preslug_Objective_Result>();
                return list;
            }
        }

        /// <summary>
        /// Adds strJudgeNumbers as a seventh procedure argument, also turned into an empty string
        /// when null. The first six values follow the same rules as in SelectObjectivePreslug.
        /// </summary>
        public virtual IList<stp_Select_Preslug_Speech_Result> SelectSpeechPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                SqlParameter param1 = new SqlParameter("strTestID", typeof(string));
                param1.Value = strTestID;

                SqlParameter param2 = new SqlParameter("strStudentNumberStart", typeof(string));
                param2.Value = strStudentNumberStart;

                SqlParameter param3 = new SqlParameter("strStudentNumberEnd", typeof(string));
                param3.Value = strStudentNumberEnd ?? string.Empty;

                SqlParameter param4 = new SqlParameter("strRoomNameStart", typeof(string));
                param4.Value = strRoomNameStart ?? string.Empty;

                SqlParameter param5 = new SqlParameter("strRoomNameEnd", typeof(string));
                param5.Value = strRoomNameEnd ?? string.Empty;

                // strJudgeNumbers travels as one string. It is not split or checked here, so its
                // format is whatever stp_Select_Preslug_Speech accepts.
                SqlParameter param6 = new SqlParameter("strJudgeNumbers", typeof(string));
                param6.Value = strJudgeNumbers ?? string.Empty;

                IQueryable<stp_Select_Preslug_Speech_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Preslug_Speech_Result>(@"exec stp_Select_Preslug_Speech " + intContestID.ToString() + ", @strTestID"
                    + ", @strStudentNumberStart, @strStudentNumberEnd, @strRoomNameStart, @strRoomNameEnd, @strJudgeNumbers"
                    , param, param1, param2, param3, param4, param5, param6).AsQueryable();

                IList<stp_Select_Preslug_Speech_Result> list = dbQuery
                    .ToList<stp_Select_Preslug_Speech_Result>();
                return list;
            }
        }

        /// <summary>
        /// Identical argument handling to SelectSpeechPreslug; only the procedure name and the
        /// result type differ.
        /// </summary>
        public virtual IList<stp_Select_Preslug_Interview_Result> SelectInterviewPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                SqlParameter param1 = new SqlParameter("strTestID", typeof(string));
                param1.Value = strTestID;

                SqlParameter param2 = new SqlParameter("strStudentNumberStart", typeof(string));
                param2.Value = strStudentNumberStart;

                SqlParameter param3 = new SqlParameter("strStudentNumberEnd", typeof(string));
                param3.Value = strStudentNumberEnd ?? string.Empty;

                SqlParameter param4 = new SqlParameter("strRoomNameStart", typeof(string));
                param4.Value = strRoomNameStart ?? string.Empty;

                SqlParameter param5 = new SqlParameter("strRoomNameEnd", typeof(string));
                param5.Value = strRoomNameEnd ?? string.Empty;

                SqlParameter param6 = new SqlParameter("strJudgeNumbers", typeof(string));
                param6.Value = strJudgeNumbers ?? string.Empty;

                IQueryable<stp_Select_Preslug_Interview_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Preslug_Interview_Result>(@"exec stp_Select_Preslug_Interview " + intContestID.ToString() + ", @strTestID"
                    + ", @strStudentNumberStart, @strStudentNumberEnd, @strRoomNameStart, @strRoomNameEnd, @strJudgeNumbers"
                    , param, param1, param2, param3, param4, param5, param6).AsQueryable();

                IList<stp_Select_Preslug_Interview_Result> list = dbQuery
                    .ToList<stp_Select_Preslug_Interview_Result>();
                return list;
            }
        }

        /// <summary>
        /// Same seven arguments and null handling as SelectInterviewPreslug, sent to
        /// stp_Select_Preslug_Essay and mapped to stp_Select_Preslug_Essay_Result.
        /// </summary>
        public virtual IList<stp_Select_Preslug_Essay_Result> SelectEssayPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                SqlParameter param1 = new SqlParameter("strTestID", typeof(string));
                param1.Value = strTestID;

                SqlParameter param2 = new SqlParameter("strStudentNumberStart", typeof(string));
                param2.Value = strStudentNumberStart;

                SqlParameter param3 = new SqlParameter("strStudentNumberEnd", typeof(string));
                param3.Value = strStudentNumberEnd ?? string.Empty;

                SqlParameter param4 = new SqlParameter("strRoomNameStart", typeof(string));
                param4.Value = strRoomNameStart ?? string.Empty;

                SqlParameter param5 = new SqlParameter("strRoomNameEnd", typeof(string));
                param5.Value = strRoomNameEnd ?? string.Empty;

                SqlParameter param6 = new SqlParameter("strJudgeNumbers", typeof(string));
                param6.Value = strJudgeNumbers ?? string.Empty;

                IQueryable<stp_Select_Preslug_Essay_Result> dbQuery =
                    context.Database.SqlQuery<stp_Select_Preslug_Essay_Result>(@"exec stp_Select_Preslug_Essay " + intContestID.ToString() + ", @strTestID"
                    + ", @strStudentNumberStart, @strStudentNumberEnd, @strRoomNameStart, @strRoomNameEnd, @strJudgeNumbers"
                    , param, param1, param2, param3, param4, param5, param6).AsQueryable();

                IList<stp_Select_Preslug_Essay_Result> list = dbQuery
                    .ToList<stp_Select_Preslug_Essay_Result>();
                return list;
            }
        }

        /// <summary>
        /// Runs stp_Create_Report_Tables for one contest and returns once the command completes. An
        /// error raised by the procedure reaches the caller as an exception from ExecuteSqlCommand.
        /// </summary>
        public virtual void CreateTempTables(int intContestID)
        {

            using (Entities context = new Entities())
            {
                // Appending an empty string leaves the text unchanged: for contest 3 the command
                // is 'EXEC stp_Create_Report_Tables 3'.
                int result = context.Database.ExecuteSqlCommand("EXEC stp_Create_Report_Tables " + intContestID.ToString() + "");
            }

        }

        /// <summary>
        /// boolTempTable picks the source. False runs stp_Select_Team_OverAll_Score_By_Contest;
        /// true reads the rows of tblSelect_Team_OverAll_Score_By_Contest for the contest. The true
        /// branch returns only what that table already holds, since nothing in this method writes
        /// to it.
        /// </summary>
        public virtual IList<stp_Select_Team_OverAll_Score_By_Contest_Result> GetTeamOverallScore(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                // Left unassigned here because each branch below assigns it before use.
                IQueryable<stp_Select_Team_OverAll_Score_By_Contest_Result> dbQuery;
                if (!boolTempTable)
                {
                dbQuery =
                    context.Database.SqlQuery<stp_Select_Team_OverAll_Score_By_Contest_Result>(@"exec stp_Select_Team_OverAll_Score_By_Contest " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    // Here the contest ID is bound through @intContestID rather than inlined.
                    // SqlQuery fills the result type by matching the table's column names to its
                    // property names.
                    dbQuery = context.Database.SqlQuery<stp_Select_Team_OverAll_Score_By_Contest_Result>(@"SELECT * FROM tblSelect_Team_OverAll_Score_By_Contest where contestID = @intContestID ", param).AsQueryable();
                }

                IList<stp_Select_Team_OverAll_Score_By_Contest_Result> list = dbQuery
                    .ToList<stp_Select_Team_OverAll_Score_By_Contest_Result>();
                return list;
            }
        }

        /// <summary>
        /// Same switch as GetTeamOverallScore, using the per-test procedure or
        /// tblSelect_Team_OverAll_Score_By_Test_By_Contest.
        /// </summary>
        public virtual IList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> GetTeamOverallScore_With_Test(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> dbQuery;
                if (!boolTempTable)
                {
                    dbQuery =
                        context.Database.SqlQuery<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result>(@"exec stp_Select_Team_OverAll_Score_By_Test_By_Contest " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    dbQuery = context.Database.SqlQuery<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result>(@"SELECT * FROM tblSelect_Team_OverAll_Score_By_Test_By_Contest where contestID = @intContestID ", param).AsQueryable();
                }

                IList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> list = dbQuery
                    .ToList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result>();
                return list;
            }
        }

        /// <summary>
        /// With the default of false, a call that passes only the contest ID runs
        /// stp_Select_Team_Objective_Score_By_Contest. Passing true reads
        /// tblSelect_Team_Objective_Score_By_Contest instead.
        /// </summary>
        public virtual IList<stp_Select_Team_Objective_Score_By_Contest_Result> GetTeamObjectiveScore(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Team_Objective_Score_By_Contest_Result> dbQuery;
                if (!boolTempTable)
                {
                dbQuery =
                    context.Database.SqlQuery<stp_Select_Team_Objective_Score_By_Contest_Result>(@"exec stp_Select_Team_Objective_Score_By_Contest " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    dbQuery = context.Database.SqlQuery<stp_Select_Team_Objective_Score_By_Contest_Result>(@"SELECT * FROM tblSelect_Team_Objective_Score_By_Contest where contestID = @intContestID ", param).AsQueryable();
                }

                IList<stp_Select_Team_Objective_Score_By_Contest_Result> list = dbQuery
                    .ToList<stp_Select_Team_Objective_Score_By_Contest_Result>();
                return list;
            }
        }

        /// <summary>
        /// Student-level counterpart of GetTeamOverallScore. With boolTempTable true, the rows come
        /// from tblSelect_Student_OverAll_Score_By_Contest filtered on contestID.
        /// </summary>
        public virtual IList<stp_Select_Student_OverAll_Score_By_Contest_Result> GetStudentOverallScore(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Student_OverAll_Score_By_Contest_Result> dbQuery;
                if (!boolTempTable)
                {
                 dbQuery =
                    context.Database.SqlQuery<stp_Select_Student_OverAll_Score_By_Contest_Result>(@"exec stp_Select_Student_OverAll_Score_By_Contest " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    dbQuery = context.Database.SqlQuery<stp_Select_Student_OverAll_Score_By_Contest_Result>(@"SELECT * FROM tblSelect_Student_OverAll_Score_By_Contest where contestID = @intContestID ", param).AsQueryable();
                }

                IList<stp_Select_Student_OverAll_Score_By_Contest_Result> list = dbQuery
                    .ToList<stp_Select_Student_OverAll_Score_By_Contest_Result>();
                return list;
            }
        }

        /// <summary>
        /// Per-test student rows. The true branch reads
        /// tblSelect_Student_OverAll_Score_By_Test_By_Contest; the false branch runs the procedure
        /// of the same base name.
        /// </summary>
        public virtual IList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> GetStudentOverallScore_With_Test(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                IQueryable<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> dbQuery;
                if (!boolTempTable)
                {
                    dbQuery =
                       context.Database.SqlQuery<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result>(@"exec stp_Select_Student_OverAll_Score_By_Test_By_Contest " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    dbQuery = context.Database.SqlQuery<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result>(@"Select * from tblSelect_Student_OverAll_Score_By_Test_By_Contest where contestID = @intContestID ", param).AsQueryable();
                }

                IList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> list = dbQuery
                    .ToList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result>();
                return list;
            }
        }

        /// <summary>
        /// Rows of stp_Select_Team_Individual_Rankings_Result, taken from
        /// stp_Select_Team_Individual_Rankings or, when boolTempTable is true, from
        /// tblSelect_Team_Individual_Rankings.
        /// </summary>
        public virtual IList<stp_Select_Team_Individual_Rankings_Result> GetTeamWithIndividuals(int intContestID, bool boolTempTable = false)
        {
            using (Entities context = new Entities())
            {
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                 
                    IQueryable<stp_Select_Team_Individual_Rankings_Result> dbQuery;
                
                if (!boolTempTable)
                    
                {
                
                
                    dbQuery =
                context.Database.SqlQuery<stp_Select_Team_Individual_Rankings_Result>(@"exec stp_Select_Team_Individual_Rankings " + intContestID.ToString(), param).AsQueryable();
                }
                else
                {
                    // The true branch filters on contestID through the bound parameter. The false
                    // branch passes the same ID to the procedure as an inlined literal.
                    dbQuery = context.Database.SqlQuery<stp_Select_Team_Individual_Rankings_Result>(@"Select * from  tblSelect_Team_Individual_Rankings where contestID = @intContestID ", param).AsQueryable();
                }
                IList<stp_Select_Team_Individual_Rankings_Result> list = dbQuery
                    .ToList<stp_Select_Team_Individual_Rankings_Result>();
                return list;
            }
        }

        /// <summary>
        /// Single throws InvalidOperationException when the procedure returns no row or more than
        /// one. The caller therefore gets exactly one DateTime or an exception, never a default
        /// date.
        /// </summary>
        public virtual DateTime dtTempDate(int intContestID)
        {

            using (Entities context = new Entities())
            {
                // Unlike most calls here, the contest ID reaches the procedure only through the
                // named @intContestID.
                SqlParameter param = new SqlParameter("intContestID", typeof(System.Int32));
                param.Value = intContestID;

                DateTime rdate = context.Database.SqlQuery<DateTime>(@"Exec stp_Select_Temp_Report_Date @intContestID", param).Single();

                return rdate;
            }

        }

    }
}
