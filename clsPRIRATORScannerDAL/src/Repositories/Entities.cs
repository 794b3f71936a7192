/*
 * Wraps an Entity Framework 6 database-first context around the scoring database. It opens from a
 * named connection string, turns off lazy loading and proxies, and sets a long command timeout.
 * Table and result sets are held as private properties, and the public methods wrap database
 * routines. Each procedure wrapper copies its arguments into ObjectParameter objects, one per
 * argument, with the same name and type. The void wrappers run a function import at once through
 * ExecuteFunction. The IQueryable wrappers only build a query on this context, which runs when the
 * caller enumerates it and so needs the context still open.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace clsPRIRATORScannerDAL.Repositories
{
    #region Entites
    /// <summary>
    /// The model is not built from code, because OnModelCreating throws, so the mapping for the
    /// table and result types must come from a model defined outside this class. Every wrapper
    /// below sends its work through the ObjectContext that sits under this DbContext.
    /// </summary>
    public class Entities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look the connection string up in the
        /// application's configuration by that name, and fail if it is missing, instead of treating
        /// the text as a database name. The command timeout set below is given in seconds: 4800 /
        /// 60 = 80. It applies to every command this instance sends, including each
        /// stored-procedure call and each deferred query built further down.
        /// </summary>
        public Entities()
            : base("name=PRIRATORScoringApplicationEntities")
        {
            // With lazy loading off, navigation properties on loaded objects are not filled in on
            // first access. Related rows must be requested explicitly, so code that reads a
            // navigation property after a query sees null or an empty collection unless it was
            // loaded.
            this.Configuration.LazyLoadingEnabled = false;
            // Proxy creation off means loaded objects are the plain classes from the domain-model
            // namespace, not generated subclasses. Lazy loading and change-tracking proxies both
            // depend on such subclasses, so neither can come into play while this stays false.
            this.Configuration.ProxyCreationEnabled = false;

            // sets the timeout to 80 minutes
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 4800;
        }

        /// <summary>
        /// Entity Framework calls this when it would build a model from code. Throwing here stops
        /// the context from generating a model from the DbSet properties, so the types below must
        /// already be described by the externally defined model.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // UnintentionalCodeFirstException is Entity Framework's standard signal that a
            // database-first context was started in Code First mode. It surfaces on first use of
            // the context rather than in the constructor.
            throw new UnintentionalCodeFirstException();
        }

        //Tables reference repository
        private DbSet<tblAnswer> tblAnswer { get; set; }
        /// <summary>
        /// These sets are private, so code outside this class cannot use them as properties of an
        /// Entities instance. The public wrappers further down are this class's own route to the
        /// data.
        /// </summary>
        private DbSet<tblAnswerEssay> tblAnswerEssay { get; set; }
        private DbSet<tblAnswerSpeech> tblAnswerSpeech { get; set; }
        private DbSet<tblAnswerInterview> tblAnswerInterview { get; set; }
        private DbSet<tblAnswerKey> tblAnswerKey { get; set; }
        private DbSet<tblAnswerOverride> tblAnswerOverride { get; set; }
        private DbSet<tblCategory> tblCategory { get; set; }
        private DbSet<tblClass> tblClass { get; set; }
        private DbSet<tblCoach> tblCoach { get; set; }
        private DbSet<tblContactType> tblContactType { get; set; }
        private DbSet<tblContest> tblContest { get; set; }
        private DbSet<tblContest_Coordinator_XRef> tblContest_Coordinator_XRef { get; set; }
        private DbSet<tblContestRule> tblContestRule { get; set; }
        private DbSet<tblCoordinator> tblCoordinator { get; set; }
        private DbSet<tblCoordinatorContact> tblCoordinatorContact { get; set; }
        private DbSet<tblCountry> tblCountry { get; set; }
        private DbSet<tblCredential> tblCredential { get; set; }
        private DbSet<tblDivision> tblDivision { get; set; }
        private DbSet<tblLocation> tblLocation { get; set; }
        private DbSet<tblMaster> tblMaster { get; set; }
        private DbSet<tblRole> tblRole { get; set; }
        private DbSet<tblStudent> tblStudent { get; set; }
        private DbSet<tblStudent_TestRoom_XRef> tblStudent_TestRoom_XRef { get; set; }
        private DbSet<tblStudentTestOverride> tblStudentTestOverride { get; set; }
        private DbSet<tblTeam> tblTeam { get; set; }
        private DbSet<tblTest> tblTest { get; set; }
        private DbSet<tblTestType> tblTestType { get; set; }
        private DbSet<tblStatus> tblStatus { get; set; }
        private DbSet<tblScanner> tblScanner { get; set; }

        //Stored Proc reference repository
        private DbSet<stp_Objectives_Answers_Result> stp_Objectives_Answers_Result { get; set; }
        /// <summary>
        /// These sets are typed by the stored-procedure result classes and held privately in the
        /// same way as the tables above, next to them in the context.
        /// </summary>
        private DbSet<stp_Select_EssayAnswers_Result> stp_Select_EssayAnswers_Result { get; set; }
        private DbSet<stp_Select_InterviewAnswers_Result> stp_Select_InterviewAnswers_Result { get; set; }
        private DbSet<stp_Select_SpeechAnswers_Result> stp_Select_SpeechAnswers_Result { get; set; }
        private DbSet<stp_ObjectiveScore_Result> stp_ObjectiveScore_Result { get; set; }
        private DbSet<stp_InterviewScore_Result> stp_InterviewScore_Result { get; set; }
        private DbSet<stp_SpeechScore_Result> stp_SpeechScore_Result { get; set; }
        private DbSet<stp_AllTestScores_Result> stp_AllTestScores_Result { get; set; }
        private DbSet<stp_TestSelector_Result> stp_TestSelector_Result { get; set; }
        private DbSet<stp_Select_AnswersByTestTypeID_Result> stp_Select_AnswersByTestTypeID_Result { get; set; }
        private DbSet<stp_Select_InterviewAnswersByTestTypeID_Result> stp_Select_InterviewAnswersByTestTypeID_Result { get; set; }

        private DbSet<stp_Select_SpeechAnswersByTestTypeID_Result> stp_Select_SpeechAnswersByTestTypeID_Result { get; set; }
        private DbSet<stp_Select_EssayAnswersByTestTypeID_Result> stp_Select_EssayAnswersByTestTypeID_Result { get; set; }
        private DbSet<stp_Select_EssayScoreByJudge_Result> stp_Select_EssayScoreByJudge_Result { get; set; }
        private DbSet<stp_Select_EssayScores_Result> stp_Select_EssayScores_Result { get; set; }
        private DbSet<stp_Select_InterviewScores_Result> stp_Select_InterviewScores_Result { get; set; }
        private DbSet<stp_Select_SpeechScores_Result> stp_Select_SpeechScores_Result { get; set; }
        private DbSet<stp_Select_InterviewScoreByJudge_Result> stp_Select_InterviewScoreByJudge_Result { get; set; }
        private DbSet<stp_Select_SpeechScoreByJudge_Result> stp_Select_SpeechScoreByJudge_Result { get; set; }
        private DbSet<stp_CheatingReport_Result> stp_CheatingReport_Result { get; set; }
        private DbSet<stp_Select_Score_Objective_Result> stp_Select_Score_Objective_Result { get; set; }
        private DbSet<stp_Select_Preslug_Objective_Result> stp_Select_Preslug_Objective_Result { get; set; }
        private DbSet<stp_Select_Preslug_Speech_Result> stp_Select_Preslug_Speech_Result { get; set; }
        private DbSet<stp_Select_Preslug_Interview_Result> stp_Select_Preslug_Interview_Result { get; set; }
        private DbSet<stp_Select_Preslug_Essay_Result> stp_Select_Preslug_Essay_Result { get; set; }

        /// <summary>
        /// Runs the function import stp_Select_Preslug_Objective with the contest id, the test id
        /// as text, and start and end bounds for student number and room name, all as strings. The
        /// call runs immediately on this context's connection under the 80-minute timeout, and the
        /// method returns nothing to the caller. Only the name passed to ExecuteFunction decides
        /// what runs when the method is called directly. The DbFunction attribute matters only
        /// inside LINQ to Entities queries.
        /// </summary>
        [DbFunction("Entities", "SelectObjectivePreslug")]
        public void SelectObjectivePreslug(Int32 intContestID, String strTestID, String strStudentNumberStart, String strStudentNumberEnd, String strRoomNameStart, String strRoomNameEnd)
        {
            // Each ObjectParameter is created with an explicit CLR type before its value is set.
            // The parameter therefore keeps its type even when a string argument is null.
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;
            ObjectParameter strTestIDParameter = new ObjectParameter("strTestID", typeof(String));
            strTestIDParameter.Value = strTestID;
            ObjectParameter strStudentNumberStartParameter = new ObjectParameter("strStudentNumberStart", typeof(String));
            strStudentNumberStartParameter.Value = strStudentNumberStart;
            ObjectParameter strStudentNumberEndParameter = new ObjectParameter("strStudentNumberEnd", typeof(String));
            strStudentNumberEndParameter.Value = strStudentNumberEnd;
            ObjectParameter strRoomNameStartParameter = new ObjectParameter("strRoomNameStart", typeof(String));
            strRoomNameStartParameter.Value = strRoomNameStart;
            ObjectParameter strRoomNameEndParameter = new ObjectParameter("strRoomNameEnd", typeof(String));
            strRoomNameEndParameter.Value = strRoomNameEnd;

            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Select_Preslug_Objective", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter);
        }

        /// <summary>
        /// Same shape as SelectObjectivePreslug plus a judge-numbers string, and it targets
        /// stp_Select_Preslug_Speech. The judge numbers travel as one string, so any list format is
        /// up to the caller and the database routine; this method neither checks nor splits it.
        /// </summary>
        [DbFunction("Entities", "SelectSpeechPreslug")]
        public void SelectSpeechPreslug(Int32 intContestID, String strTestID, String strStudentNumberStart, String strStudentNumberEnd, String strRoomNameStart, String strRoomNameEnd, String strJudgeNumbers)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;
            ObjectParameter strTestIDParameter = new ObjectParameter("strTestID", typeof(String));
            strTestIDParameter.Value = strTestID;
            ObjectParameter strStudentNumberStartParameter = new ObjectParameter("strStudentNumberStart", typeof(String));
            strStudentNumberStartParameter.Value = strStudentNumberStart;
            ObjectParameter strStudentNumberEndParameter = new ObjectParameter("strStudentNumberEnd", typeof(String));
            strStudentNumberEndParameter.Value = strStudentNumberEnd;
            ObjectParameter strRoomNameStartParameter = new ObjectParameter("strRoomNameStart", typeof(String));
            strRoomNameStartParameter.Value = strRoomNameStart;
            ObjectParameter strRoomNameEndParameter = new ObjectParameter("strRoomNameEnd", typeof(String));
            strRoomNameEndParameter.Value = strRoomNameEnd;
            // typeof(string) and typeof(String) name the same System.String type, so this
            // parameter is declared exactly like the other text parameters.
            ObjectParameter strJudgeNumbersParameter = new ObjectParameter("strJudgeNumbers", typeof(string));
            strJudgeNumbersParameter.Value = strJudgeNumbers;

            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Select_Preslug_Speech", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, strJudgeNumbersParameter);
        }

        /// <summary>
        /// Same seven parameters, in the same order and with the same names, as
        /// SelectSpeechPreslug, but sent to stp_Select_Preslug_Essay. The two methods differ only
        /// in that import name.
        /// </summary>
        [DbFunction("Entities", "SelectEssayPreslug")]
        public void SelectEssayPreslug(Int32 intContestID, String strTestID, String strStudentNumberStart, String strStudentNumberEnd, String strRoomNameStart, String strRoomNameEnd, String strJudgeNumbers)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;
            ObjectParameter strTestIDParameter = new ObjectParameter("strTestID", typeof(String));
            strTestIDParameter.Value = strTestID;
            ObjectParameter strStudentNumberStartParameter = new ObjectParameter("strStudentNumberStart", typeof(String));
            strStudentNumberStartParameter.Value = strStudentNumberStart;
            ObjectParameter strStudentNumberEndParameter = new ObjectParameter("strStudentNumberEnd", typeof(String));
            strStudentNumberEndParameter.Value = strStudentNumberEnd;
            ObjectParameter strRoomNameStartParameter = new ObjectParameter("strRoomNameStart", typeof(String));
            strRoomNameStartParameter.Value = strRoomNameStart;
            ObjectParameter strRoomNameEndParameter = new ObjectParameter("strRoomNameEnd", typeof(String));
            strRoomNameEndParameter.Value = strRoomNameEnd;
            ObjectParameter strJudgeNumbersParameter = new ObjectParameter("strJudgeNumbers", typeof(String));
            strJudgeNumbersParameter.Value = strJudgeNumbers;

            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Select_Preslug_Essay", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, strJudgeNumbersParameter);
        }

        /// <summary>
        /// Interview counterpart of the speech and essay preslug calls. It runs
        /// stp_Select_Preslug_Interview with the same seven parameters built in the same order.
        /// </summary>
        [DbFunction("Entities", "SelectInterviewPreslug")]
        public void SelectInterviewPreslug(Int32 intContestID, String strTestID, String strStudentNumberStart, String strStudentNumberEnd, String strRoomNameStart, String strRoomNameEnd, String strJudgeNumbers)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;
            ObjectParameter strTestIDParameter = new ObjectParameter("strTestID", typeof(String));
            strTestIDParameter.Value = strTestID;
            ObjectParameter strStudentNumberStartParameter = new ObjectParameter("strStudentNumberStart", typeof(String));
            strStudentNumberStartParameter.Value = strStudentNumberStart;
            ObjectParameter strStudentNumberEndParameter = new ObjectParameter("strStudentNumberEnd", typeof(String));
            strStudentNumberEndParameter.Value = strStudentNumberEnd;
            ObjectParameter strRoomNameStartParameter = new ObjectParameter("strRoomNameStart", typeof(String));
            strRoomNameStartParameter.Value = strRoomNameStart;
            ObjectParameter strRoomNameEndParameter = new ObjectParameter("strRoomNameEnd", typeof(String));
            strRoomNameEndParameter.Value = strRoomNameEnd;
            ObjectParameter strJudgeNumbersParameter = new ObjectParameter("strJudgeNumbers", typeof(String));
            strJudgeNumbersParameter.Value = strJudgeNumbers;

            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Select_Preslug_Interview", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, strJudgeNumbersParameter);
        }

        /// <summary>
        /// Runs stp_Clear_Answers_By_Student_Test for one student, test and judge number. The
        /// argument order here is student, test, judge, which differs from Delete_Student_Answers
        /// (test, student, judge). All three arguments are int, so swapped arguments still compile
        /// and are sent under the wrong parameter names.
        /// </summary>
        [DbFunction("Entities", "ClearStudentTestAnswers")]
        public void CleanStudentTestAnswers(int intStudentID, int intTestID, int intJudgeNumber)
        {
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intJudgeNumberParameter = new ObjectParameter("intJudgeNumber", typeof(Int32));
            intJudgeNumberParameter.Value = intJudgeNumber;


            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Clear_Answers_By_Student_Test", intStudentIDParameter, intTestIDParameter, intJudgeNumberParameter);
        }
        /// <summary>
        /// Runs stp_Update_Essay_Divergent with a student id, a judge number and the strModifiedBy
        /// text passed through unchanged. Unlike the clear and delete calls, no test id is sent,
        /// and nothing is returned to the caller.
        /// </summary>
        [DbFunction("Entities", "SetEssayDivergents")]
        public void SetEssayDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intJudgeNumberParameter = new ObjectParameter("intJudgeNumber", typeof(Int32));
            intJudgeNumberParameter.Value = intJudgeNumber;
            ObjectParameter strModifiedByParameter = new ObjectParameter("strModifiedBy", typeof(string));
            strModifiedByParameter.Value = strModifiedBy;


            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Update_Essay_Divergent", intStudentIDParameter, intJudgeNumberParameter, strModifiedByParameter);
        }
        /// <summary>
        /// Runs stp_Upsert_AnswersObjective with the student id, test id, the strModifiedBy text
        /// and the whole answer key. The method name is used as it stands, and the DbFunction
        /// attribute carries that same name.
        /// </summary>
        [DbFunction("Entities", "stp_Insert_Answers_Objectivestp_Upsert_AnswersObjective")]
        public void stp_Insert_Answers_Objectivestp_Upsert_AnswersObjective(int intStudentID, int intTestID, string strModifiedBy, string strAnswerKey)
        {
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(int));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(int));
            intTestIDParameter.Value = intTestID;
            ObjectParameter strModifiedByParameter = new ObjectParameter("strModifiedBy", typeof(string));
            strModifiedByParameter.Value = strModifiedBy;
            // The answer key goes out as a single string parameter. Its format is settled between
            // the caller and the routine; this method passes it on without checking, trimming or
            // splitting it.
            ObjectParameter strAnswerKeyParameter = new ObjectParameter("strAnswerKey", typeof(string));
            strAnswerKeyParameter.Value = strAnswerKey;


            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Upsert_AnswersObjective", intStudentIDParameter, intTestIDParameter, strModifiedByParameter, strAnswerKeyParameter);
        }
        /// <summary>
        /// Runs stp_Delete_Test_Answers with test, student and judge ids. This test-first order
        /// differs from the student-first order of CleanStudentTestAnswers, and each
        /// ObjectParameter takes its name from the argument in that position, so callers must pass
        /// values in this order.
        /// </summary>
        [DbFunction("Entities", "Delete_Student_Answers")]
        public void Delete_Student_Answers(Int32 intTestID, Int32 intStudentID, Int32 intJudgeNumber)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(int));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(int));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intJudgeNumberParameter = new ObjectParameter("intJudgeNumber", typeof(int));
            intJudgeNumberParameter.Value = intJudgeNumber;

            ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Delete_Test_Answers", intTestIDParameter, intStudentIDParameter, intJudgeNumberParameter);
        }

        //Stored Procedures
        [DbFunction("Entities", "GetEssayScoreListForDivergent")]
        public IQueryable<stp_Select_Essay_Scores_For_Divergent_Result> GetEssayScoreListForDivergent(Int32 intContestID)
        {
            // From here to the end, every method returns a query instead of running a call. Each
            // builds one parameter per argument and hands a procedure name plus those parameters
            // to ObjectContext.CreateQuery. This one takes only a contest id and targets
            // stp_Select_Essay_Scores_For_Divergent.
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            // CreateQuery only builds an ObjectQuery, and no database work happens until the
            // result is enumerated, for example with ToList. This context must still be undisposed
            // at that point, or enumeration throws an ObjectDisposedException.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Essay_Scores_For_Divergent_Result>("stp_Select_Essay_Scores_For_Divergent", intContestIDParameter);
        }


        /// <summary>
        /// Builds the stp_Objectives_Answers query for one test within one contest. The parameters
        /// are created test first, then contest, matching the argument order.
        /// </summary>
        [DbFunction("Entities", "stp_Objectives_Answers")]
        public IQueryable<stp_Objectives_Answers_Result> stp_Objectives_Answers(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            // Both parameters stay attached to the returned query, so further LINQ operators a
            // caller adds are combined with it before anything is sent.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Objectives_Answers_Result>("stp_Objectives_Answers", intTestIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Same test-and-contest shape as stp_Objectives_Answers. It builds a query over
        /// stp_Select_EssayAnswers whose rows are typed as stp_Select_EssayAnswers_Result.
        /// </summary>
        [DbFunction("Entities", "stp_Select_EssayAnswers_Result")]
        public IQueryable<stp_Select_EssayAnswers_Result> stp_Select_EssayAnswers(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_EssayAnswers_Result>("stp_Select_EssayAnswers", intTestIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Interview version of the answers query: stp_Select_InterviewAnswers with the test and
        /// contest ids, in that order.
        /// </summary>
        [DbFunction("Entities", "stp_Select_InterviewAnswers_Result")]
        public IQueryable<stp_Select_InterviewAnswers_Result> stp_Select_InterviewAnswers(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_InterviewAnswers_Result>("stp_Select_InterviewAnswers", intTestIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Speech version: stp_Select_SpeechAnswers with the same two ids. Together with the essay
        /// and interview methods above, the three differ only in procedure name and result type.
        /// </summary>
        [DbFunction("Entities", "stp_Select_SpeechAnswers_Result")]
        public IQueryable<stp_Select_SpeechAnswers_Result> stp_Select_SpeechAnswers(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_SpeechAnswers_Result>("stp_Select_SpeechAnswers", intTestIDParameter, intContestIDParameter);
        }
        /// <summary>
        /// Query over stp_ObjectiveScore keyed by test and student, with no contest id among its
        /// parameters.
        /// </summary>
        [DbFunction("Entities", "stp_ObjectiveScore_Result")]
        public IQueryable<stp_ObjectiveScore_Result> stp_ObjectiveScore(Int32 intTestID, Int32 intStudentID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_ObjectiveScore_Result>("stp_ObjectiveScore", intTestIDParameter, intStudentIDParameter);
        }

        /// <summary>
        /// Contest-wide query: stp_AllTestScores with the contest id as its only parameter.
        /// </summary>
        [DbFunction("Entities", "stp_AllTestScores_Result")]
        public IQueryable<stp_AllTestScores_Result> stp_AllTestScores(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_AllTestScores_Result>("stp_AllTestScores", intContestIDParameter);
        }

        /// <summary>
        /// Builds the stp_TestSelector query for one contest. Like the other wrappers it returns
        /// before anything is read, so any database error surfaces only when the caller enumerates.
        /// </summary>
        [DbFunction("Entities", "stp_TestSelector_Result")]
        public IQueryable<stp_TestSelector_Result> stp_TestSelector(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_TestSelector_Result>("stp_TestSelector", intContestIDParameter);
        }

        /// <summary>
        /// Takes only a contest id and builds stp_Select_AnswersByTestTypeID with that one
        /// parameter.
        /// </summary>
        [DbFunction("Entities", "stp_Select_AnswersByTestTypeID_Result")]
        public IQueryable<stp_Select_AnswersByTestTypeID_Result> stp_Select_AnswersByTestTypeID(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_AnswersByTestTypeID_Result>("stp_Select_AnswersByTestTypeID", intContestIDParameter);
        }

        /// <summary>
        /// Essay counterpart of stp_Select_AnswersByTestTypeID, again with the contest id as its
        /// only parameter.
        /// </summary>
        [DbFunction("Entities", "stp_Select_EssayAnswersByTestTypeID_Result")]
        public IQueryable<stp_Select_EssayAnswersByTestTypeID_Result> stp_Select_EssayAnswersByTestTypeID(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_EssayAnswersByTestTypeID_Result>("stp_Select_EssayAnswersByTestTypeID", intContestIDParameter);
        }

        /// <summary>
        /// Per-judge essay query for one test and one student, built from
        /// stp_Select_EssayScoreByJudge with the parameters in test-then-student order.
        /// </summary>
        [DbFunction("Entities", "stp_Select_EssayScoreByJudge_Result")]
        public IQueryable<stp_Select_EssayScoreByJudge_Result> stp_Select_EssayScoreByJudge(Int32 intTestID, Int32 intStudentID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_EssayScoreByJudge_Result>("stp_Select_EssayScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }

        /// <summary>
        /// Essay score list for a test within a contest, built from stp_Select_EssayScores.
        /// </summary>
        [DbFunction("Entities", "stp_Select_EssayScores_Result")]
        public IQueryable<stp_Select_EssayScores_Result> stp_Select_EssayScores(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_EssayScores_Result>("stp_Select_EssayScores", intTestIDParameter, intContestIDParameter);
        }
        /// <summary>
        /// Takes test, student and contest ids, in that order, and builds stp_EssayScore with three
        /// parameters, one more than the by-judge query above.
        /// </summary>
        [DbFunction("Entities", "stp_EssayScore_Result")]
        public IQueryable<stp_EssayScore_Result> stp_EssayScore(Int32 intTestID, Int32 intStudentID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_EssayScore_Result>("stp_EssayScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Interview per-judge query through stp_Select_InterviewScoreByJudge, with the same
        /// test-then-student parameters as the essay version.
        /// </summary>
        [DbFunction("Entities", "stp_Select_InterviewScoreByJudge_Result")]
        public IQueryable<stp_Select_InterviewScoreByJudge_Result> stp_Select_InterviewScoreByJudge(Int32 intTestID, Int32 intStudentID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_InterviewScoreByJudge_Result>("stp_Select_InterviewScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }

        /// <summary>
        /// Interview score list for one test in one contest, built from stp_Select_InterviewScores.
        /// </summary>
        [DbFunction("Entities", "stp_Select_InterviewScores_Result")]
        public IQueryable<stp_Select_InterviewScores_Result> stp_Select_InterviewScores(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_InterviewScores_Result>("stp_Select_InterviewScores", intTestIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Contest-only interview query through stp_Select_InterviewAnswersByTestTypeID, mirroring
        /// the objective and essay by-test-type methods.
        /// </summary>
        [DbFunction("Entities", "stp_Select_InterviewAnswersByTestTypeID_Result")]
        public IQueryable<stp_Select_InterviewAnswersByTestTypeID_Result> stp_Select_InterviewAnswersByTestTypeID(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_InterviewAnswersByTestTypeID_Result>("stp_Select_InterviewAnswersByTestTypeID", intContestIDParameter);
        }

        /// <summary>
        /// Three-id interview score query through stp_InterviewScore, with test, student and
        /// contest parameters in argument order.
        /// </summary>
        [DbFunction("Entities", "stp_InterviewScore_Result")]
        public IQueryable<stp_InterviewScore_Result> stp_InterviewScore(Int32 intTestID, Int32 intStudentID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_InterviewScore_Result>("stp_InterviewScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }

        /// <summary>
        /// Speech per-judge query through stp_Select_SpeechScoreByJudge for one test and one
        /// student.
        /// </summary>
        [DbFunction("Entities", "stp_Select_SpeechScoreByJudge_Result")]
        public IQueryable<stp_Select_SpeechScoreByJudge_Result> stp_Select_SpeechScoreByJudge(Int32 intTestID, Int32 intStudentID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_SpeechScoreByJudge_Result>("stp_Select_SpeechScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }

        /// <summary>
        /// Speech score list for a test in a contest, built from stp_Select_SpeechScores.
        /// </summary>
        [DbFunction("Entities", "stp_Select_SpeechScores_Result")]
        public IQueryable<stp_Select_SpeechScores_Result> stp_Select_SpeechScores(Int32 intTestID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;

            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_SpeechScores_Result>("stp_Select_SpeechScores", intTestIDParameter, intContestIDParameter);
        }
        /// <summary>
        /// Contest-only speech query through stp_Select_SpeechAnswersByTestTypeID, the third of the
        /// by-test-type answer methods.
        /// </summary>
        [DbFunction("Entities", "stp_Select_SpeechAnswersByTestTypeID_Result")]
        public IQueryable<stp_Select_SpeechAnswersByTestTypeID_Result> stp_Select_SpeechAnswersByTestTypeID(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_SpeechAnswersByTestTypeID_Result>("stp_Select_SpeechAnswersByTestTypeID", intContestIDParameter);
        }

        /// <summary>
        /// Three-id speech score query through stp_SpeechScore. With stp_EssayScore and
        /// stp_InterviewScore it forms a set of per-student score queries, each taking test,
        /// student and contest in that order.
        /// </summary>
        [DbFunction("Entities", "stp_SpeechScore_Result")]
        public IQueryable<stp_SpeechScore_Result> stp_SpeechScore(Int32 intTestID, Int32 intStudentID, Int32 intContestID)
        {
            ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
            intTestIDParameter.Value = intTestID;
            ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
            intStudentIDParameter.Value = intStudentID;
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_SpeechScore_Result>("stp_SpeechScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }
        /// <summary>
        /// Contest-wide stp_CheatingReport query with a single contest-id parameter; its rows are
        /// typed as stp_CheatingReport_Result.
        /// </summary>
        [DbFunction("Entities", "stp_CheatingReport_Result")]
        public IQueryable<stp_CheatingReport_Result> stp_CheatingReport(Int32 intContestID)
        {
            ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
            intContestIDParameter.Value = intContestID;

            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_CheatingReport_Result>("stp_CheatingReport", intContestIDParameter);
        }
        /// <summary>
        /// Builds stp_Select_Score_Objective from student, test and contest ids. The argument order
        /// starts with the student, unlike stp_ObjectiveScore, which takes the test first.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Score_Objective_Result")]
        public IQueryable<stp_Select_Score_Objective_Result> GetScoreObjectives(Int32 intStudentID, Int32 intTestID, Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intStudentIDParameter = new ObjectParameter("intStudentID", typeof(Int32));
                intStudentIDParameter.Value = intStudentID;

                ObjectParameter intTestIDParameter = new ObjectParameter("intTestID", typeof(Int32));
                intTestIDParameter.Value = intTestID;

                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(Int32));
                intContestIDParameter.Value = intContestID;

                // The query is created on this instance, so it runs on this instance's connection,
                // and this instance must still be alive when the caller enumerates it.
                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Score_Objective_Result>("stp_Select_Score_Objective", intStudentIDParameter, intTestIDParameter, intContestIDParameter);
            }
        }

        /// <summary>
        /// Contest-wide team overall score query through stp_Select_Team_OverAll_Score_By_Contest,
        /// with the contest id as its only parameter.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Team_OverAll_Score_By_Contest_Result")]
        public IQueryable<stp_Select_Team_OverAll_Score_By_Contest_Result> GetTeamOverallScore(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Team_OverAll_Score_By_Contest_Result>("stp_Select_Team_OverAll_Score_By_Contest", intContestIDParameter);
            }
        }


        /// <summary>
        /// The _By_Test_ variant of GetTeamOverallScore, built from
        /// stp_Select_Team_OverAll_Score_By_Test_By_Contest with the contest id alone.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result")]
        public IQueryable<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> GetTeamOverallScore_With_Test(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result>("stp_Select_Team_OverAll_Score_By_Test_By_Contest", intContestIDParameter);
            }
        }

        /// <summary>
        /// Team objective score query through stp_Select_Team_Objective_Score_By_Contest, with a
        /// single contest-id parameter.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Team_Objective_Score_By_Contest_Results")]
        public IQueryable<stp_Select_Team_Objective_Score_By_Contest_Result> GetTeamObjectiveScore(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Team_Objective_Score_By_Contest_Result>("stp_Select_Team_Objective_Score_By_Contest", intContestIDParameter);
            }
        }


        /// <summary>
        /// Student overall score query for a contest, built from
        /// stp_Select_Student_OverAll_Score_By_Contest.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Student_OverAll_Score_By_Contest_Result")]
        public IQueryable<stp_Select_Student_OverAll_Score_By_Contest_Result> GetStudentOverallScore(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Student_OverAll_Score_By_Contest_Result>("stp_Select_Student_OverAll_Score_By_Contest", intContestIDParameter);
            }
        }

        /// <summary>
        /// The _By_Test_ student variant, built from
        /// stp_Select_Student_OverAll_Score_By_Test_By_Contest with the contest id alone.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result")]
        public IQueryable<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> GetStudentOverallScore_With_Test(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result>("stp_Select_Student_OverAll_Score_By_Test_By_Contest", intContestIDParameter);
            }
        }

        /// <summary>
        /// Builds stp_Select_Team_Individual_Rankings for one contest. Like every method from
        /// GetScoreObjectives onward, it returns a deferred query rather than loaded rows.
        /// </summary>
        [DbFunction("Entities", "stp_Select_Team_Individual_Rankings_Results")]
        public IQueryable<stp_Select_Team_Individual_Rankings_Result> GetTeamWithIndividuals(Int32 intContestID)
        {
            using (Entities ent = new Entities())
            {
                ObjectParameter intContestIDParameter = new ObjectParameter("intContestID", typeof(int));
                intContestIDParameter.Value = intContestID;

                // Enumerating the returned query, not this return, is what sends the call. The
                // caller therefore decides when the 80-minute command timeout starts to apply.
                return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<stp_Select_Team_Individual_Rankings_Result>("stp_Select_Team_Individual_Rankings", intContestIDParameter);
            }
        }
    }
    #endregion
}
