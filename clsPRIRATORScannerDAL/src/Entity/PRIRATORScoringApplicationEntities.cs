/*
 * Entity Framework 6 context that gives the rest of the program table access through DbSet
 * properties and runs the database's stored procedures through typed wrapper methods. Each wrapper
 * turns its arguments into ObjectParameters, sending a typed NULL when an argument is absent. It
 * then hands them by name to ObjectContext.ExecuteFunction on this same context and connection.
 * OnModelCreating refuses to build a Code First model, so the mapping has to come from the
 * metadata in the configured connection string. A caller creates the context, queries a set or
 * calls a wrapper, and reads each returned result once before disposing the context.
 */
namespace clsPRIRATORScannerDAL.Entity
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using clsPRIRATORScannerDomainModel.Model;
    
    /// <summary>
    /// As a DbContext, one instance holds one connection scope and one change tracker, shared by
    /// the DbSet queries and the stored-procedure wrappers. Dispose it only after every
    /// ObjectResult it handed out has been read, since those results stream from a reader that
    /// needs the context open.
    /// </summary>
    public class PRIRATORScoringApplicationEntities : DbContext
    {
        /// <summary>
        /// The name= prefix makes Entity Framework look the connection up only as a named entry in
        /// the application's connectionStrings configuration, never as a database name or raw
        /// connection string. That entry must exist, and it must carry the model metadata, because
        /// OnModelCreating below rejects the Code First fallback.
        /// </summary>
        public PRIRATORScoringApplicationEntities()
            : base("name=PRIRATORScoringApplicationEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it has to build a model by Code First conventions,
        /// which happens when the connection string it was given carries no model metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops the context from building a convention-based model that would
            // not match the mapped tables and function imports. The misconfigured connection then
            // shows up when the model is first needed, instead of as wrong queries later.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext assigns each public settable DbSet property when the context is constructed,
        /// so none of them is null on a live instance, and a LINQ query over one runs only when it
        /// is enumerated. The properties are virtual, so a derived class or mocking library can
        /// override them.
        /// </summary>
        public virtual DbSet<tblAnswer> tblAnswer { get; set; }
        public virtual DbSet<tblAnswerOverride> tblAnswerOverride { get; set; }
        public virtual DbSet<tblCategory> tblCategory { get; set; }
        public virtual DbSet<tblClass> tblClass { get; set; }
        public virtual DbSet<tblCoach> tblCoach { get; set; }
        public virtual DbSet<tblContest> tblContest { get; set; }
        public virtual DbSet<tblContest_Coordinator_XRef> tblContest_Coordinator_XRef { get; set; }
        public virtual DbSet<tblCoordinator> tblCoordinator { get; set; }
        public virtual DbSet<tblCredential> tblCredential { get; set; }
        public virtual DbSet<tblDivision> tblDivision { get; set; }
        public virtual DbSet<tblLocation> tblLocation { get; set; }
        public virtual DbSet<tblMaster> tblMaster { get; set; }
        public virtual DbSet<tblStudentTestOverride> tblStudentTestOverride { get; set; }
        public virtual DbSet<tblTeam> tblTeam { get; set; }
        public virtual DbSet<tblTest> tblTest { get; set; }
        public virtual DbSet<tblTestType> tblTestType { get; set; }
        public virtual DbSet<tblContestRule> tblContestRule { get; set; }
        public virtual DbSet<tblRoom> tblRoom { get; set; }
        public virtual DbSet<tblRoomTime> tblRoomTime { get; set; }
        public virtual DbSet<tblStudent_TestRoom_XRef> tblStudent_TestRoom_XRef { get; set; }
        public virtual DbSet<tblCountry> tblCountry { get; set; }
        public virtual DbSet<tblScanner> tblScanner { get; set; }
		public virtual DbSet<tblAnswerKey> tblAnswerKey { get; set; }
		public virtual DbSet<tblStatus> tblStatus { get; set; }
		public virtual DbSet<tblContactType> tblContactType { get; set; }
		public virtual DbSet<tblCoordinatorContact> tblCoordinatorContact { get; set; }
		public virtual DbSet<tblAnswerEssay> tblAnswerEssay { get; set; }
		public virtual DbSet<tblRole> tblRole { get; set; }
		public virtual DbSet<tblAnswerInterview> tblAnswerInterview { get; set; }
        public virtual DbSet<tblAnswerSpeech> tblAnswerSpeech { get; set; }
        public virtual DbSet<tblStudent> tblStudent { get; set; }
        /// <summary>
        /// Unlike its neighbours, this property is plural while its element type is singular, so
        /// LINQ code reaches rows of tblStateDirector through tblStateDirectors.
        /// </summary>
        public virtual DbSet<tblStateDirector> tblStateDirectors { get; set; }
		
        /// <summary>
        /// Uses the non-generic ExecuteFunction, so the int returned is the affected-row count
        /// reported for the command, not a result set. If the procedure suppresses row counts, the
        /// provider reports -1. The arguments are sent in the order student, test, judge number.
        /// </summary>
        public virtual int stp_Clear_Answers_By_Student_Test(Nullable<int> intStudentID, Nullable<int> intTestID, Nullable<int> intJudgeNumber)
        {
            // HasValue chooses between two parameter forms. With a value, the parameter takes its
            // type from the boxed int. A null has no runtime type to take, so the int type is
            // given explicitly and the value stays null, reaching the procedure as SQL NULL.
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            // A null judge number is still sent, as NULL, rather than left out. For example,
            // stp_Clear_Answers_By_Student_Test(7, 3, null) sends intStudentID=7, intTestID=3 and
            // intJudgeNumber=NULL.
            var intJudgeNumberParameter = intJudgeNumber.HasValue ?
                new ObjectParameter("intJudgeNumber", intJudgeNumber) :
                new ObjectParameter("intJudgeNumber", typeof(int));
    
            // The strings given to ObjectParameter and ExecuteFunction must match the function
            // import and its parameter names in the model, not the C# argument names. A rename on
            // either side therefore compiles but fails when the call runs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_Clear_Answers_By_Student_Test", intStudentIDParameter, intTestIDParameter, intJudgeNumberParameter);
        }
    
        /// <summary>
        /// Runs stp_Select_Answers with a test ID and a contest ID. The ObjectResult streams from
        /// an open data reader: it can be enumerated only once, and only before this context is
        /// disposed.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Answers_Result> stp_Select_Answers(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            // ExecuteFunction<T> runs the procedure at this call and materialises each row into T
            // as the caller iterates. Calling ToList() on the result is how to keep the rows after
            // the context is gone or walk them twice.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Answers_Result>("stp_Select_Answers", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Same test-and-contest pair and null handling as stp_Select_Answers. The rows map to
        /// stp_Objectives_Answers_Result, the type that stp_Select_Answers1 also returns.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Objectives_Answers_Result> stp_Objectives_Answers(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Objectives_Answers_Result>("stp_Objectives_Answers", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Sends intTestID then intContestID, each as NULL when absent. For example, (5, null)
        /// sends intTestID=5 and intContestID=NULL instead of dropping the second parameter.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayAnswers_Result> stp_Select_EssayAnswers(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayAnswers_Result>("stp_Select_EssayAnswers", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Same two parameters in the same order as stp_Select_EssayAnswers, with rows typed as
        /// stp_Select_InterviewAnswers_Result.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewAnswers_Result> stp_Select_InterviewAnswers(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewAnswers_Result>("stp_Select_InterviewAnswers", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Rows come back as stp_Select_SpeechAnswers_Result. If a column that type's mapping
        /// expects is missing from the procedure's output, reading the rows fails, so the procedure
        /// and the model have to change together.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechAnswers_Result> stp_Select_SpeechAnswers(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechAnswers_Result>("stp_Select_SpeechAnswers", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Takes the test ID first and the student ID second and sends them as intTestID and
        /// intStudentID. With stp_ObjectiveScore(12, null), the procedure receives intTestID=12 and
        /// intStudentID=NULL.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_ObjectiveScore_Result> stp_ObjectiveScore(Nullable<int> intTestID, Nullable<int> intStudentID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_ObjectiveScore_Result>("stp_ObjectiveScore", intTestIDParameter, intStudentIDParameter);
        }
    
        /// <summary>
        /// Three nullable arguments, test, student and contest, each sent as NULL when absent.
        /// Unlike stp_ObjectiveScore, this call also passes a contest ID.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_InterviewScore_Result> stp_InterviewScore(Nullable<int> intTestID, Nullable<int> intStudentID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_InterviewScore_Result>("stp_InterviewScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Same three parameters in the same order as stp_InterviewScore, mapped to
        /// stp_EssayScore_Result. Moving a caller between the two changes only the method and the
        /// row type.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_EssayScore_Result> stp_EssayScore(Nullable<int> intTestID, Nullable<int> intStudentID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_EssayScore_Result>("stp_EssayScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Like stp_InterviewScore and stp_EssayScore, this sends intTestID, intStudentID and
        /// intContestID. Nothing here checks that the IDs exist or belong together, so a mismatched
        /// set is passed to the procedure as given.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_SpeechScore_Result> stp_SpeechScore(Nullable<int> intTestID, Nullable<int> intStudentID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_SpeechScore_Result>("stp_SpeechScore", intTestIDParameter, intStudentIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only shape: one nullable contest ID, sent as NULL when absent. Many wrappers
        /// below share this shape exactly and differ only in procedure name and result type.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_AllTestScores_Result> stp_AllTestScores(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_AllTestScores_Result>("stp_AllTestScores", intContestIDParameter);
        }
    
        /// <summary>
        /// The rows are not buffered, so binding them to a control and then counting them, or
        /// reading them in any second pass, needs a ToList() first; a second enumeration of the
        /// same ObjectResult throws.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_TestSelector_Result> stp_TestSelector(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_TestSelector_Result>("stp_TestSelector", intContestIDParameter);
        }
    
        /// <summary>
        /// Although the name ends in ByTestTypeID, the only value passed is intContestID; no test
        /// type ID is sent from here.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_AnswersByTestTypeID_Result> stp_Select_AnswersByTestTypeID(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_AnswersByTestTypeID_Result>("stp_Select_AnswersByTestTypeID", intContestIDParameter);
        }
    
        /// <summary>
        /// Like stp_Select_AnswersByTestTypeID, this sends only intContestID and returns
        /// stp_Select_EssayAnswersByTestTypeID_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayAnswersByTestTypeID_Result> stp_Select_EssayAnswersByTestTypeID(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayAnswersByTestTypeID_Result>("stp_Select_EssayAnswersByTestTypeID", intContestIDParameter);
        }
    
        /// <summary>
        /// Interview form of the same contest-only call, returning
        /// stp_Select_InterviewAnswersByTestTypeID_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewAnswersByTestTypeID_Result> stp_Select_InterviewAnswersByTestTypeID(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewAnswersByTestTypeID_Result>("stp_Select_InterviewAnswersByTestTypeID", intContestIDParameter);
        }
    
        /// <summary>
        /// Speech form of the same call. The four ByTestTypeID wrappers take identical arguments,
        /// so a caller chooses among them only by the row type it needs.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechAnswersByTestTypeID_Result> stp_Select_SpeechAnswersByTestTypeID(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechAnswersByTestTypeID_Result>("stp_Select_SpeechAnswersByTestTypeID", intContestIDParameter);
        }
    
        /// <summary>
        /// Takes test then student ID, with no contest ID, unlike stp_EssayScore, and returns
        /// stp_Select_EssayScoreByJudge_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayScoreByJudge_Result> stp_Select_EssayScoreByJudge(Nullable<int> intTestID, Nullable<int> intStudentID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayScoreByJudge_Result>("stp_Select_EssayScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }
    
        /// <summary>
        /// Same test-then-student order as stp_Select_EssayScoreByJudge. Both arguments are int?,
        /// so swapping them compiles but sends each value under the other's name.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewScoreByJudge_Result> stp_Select_InterviewScoreByJudge(Nullable<int> intTestID, Nullable<int> intStudentID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewScoreByJudge_Result>("stp_Select_InterviewScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }
    
        /// <summary>
        /// For example, stp_Select_SpeechScoreByJudge(4, 210) sends intTestID=4 and
        /// intStudentID=210 and returns stp_Select_SpeechScoreByJudge_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechScoreByJudge_Result> stp_Select_SpeechScoreByJudge(Nullable<int> intTestID, Nullable<int> intStudentID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechScoreByJudge_Result>("stp_Select_SpeechScoreByJudge", intTestIDParameter, intStudentIDParameter);
        }
    
        /// <summary>
        /// Contest-only call. A null contest ID is still sent, as NULL, so the procedure always
        /// runs rather than the wrapper returning early.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_CheatingReport_Result> stp_CheatingReport(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_CheatingReport_Result>("stp_CheatingReport", intContestIDParameter);
        }
    
        /// <summary>
        /// Sends the contest ID to stp_Select_Student_Badge and returns its rows, which can be read
        /// once and only while the context is open.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_Badge_Result> stp_Select_Student_Badge(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_Badge_Result>("stp_Select_Student_Badge", intContestIDParameter);
        }
    
        /// <summary>
        /// Calls the stp_Select_Answers1 function import, but its rows share the
        /// stp_Objectives_Answers_Result type with stp_Objectives_Answers. A change to that type
        /// therefore touches both calls.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Objectives_Answers_Result> stp_Select_Answers1(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Objectives_Answers_Result>("stp_Select_Answers1", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Team_Itinerary_Result rows. The contest ID is the
        /// only value this method can pass.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Itinerary_Result> stp_Select_Team_Itinerary(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Itinerary_Result>("stp_Select_Team_Itinerary", intContestIDParameter);
        }
    
        /// <summary>
        /// Takes one contest ID. stp_Select_Speech_Roster and stp_Select_Objective_Roster below
        /// take the same single argument.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Roster_Result> stp_Select_Interview_Roster(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Roster_Result>("stp_Select_Interview_Roster", intContestIDParameter);
        }
    
        /// <summary>
        /// Identical in shape to stp_Select_Interview_Roster; only the function import name and the
        /// row type differ.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Roster_Result> stp_Select_Speech_Roster(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Roster_Result>("stp_Select_Speech_Roster", intContestIDParameter);
        }
    
        /// <summary>
        /// The order here is student, test, contest, not the test-first order of stp_InterviewScore
        /// and stp_EssayScore, so positional callers must follow this signature. For example,
        /// stp_Select_Score_Objective(210, 4, 1) sends intStudentID=210, intTestID=4 and
        /// intContestID=1.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Score_Objective_Result> stp_Select_Score_Objective(Nullable<int> intStudentID, Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intStudentIDParameter = intStudentID.HasValue ?
                new ObjectParameter("intStudentID", intStudentID) :
                new ObjectParameter("intStudentID", typeof(int));
    
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Score_Objective_Result>("stp_Select_Score_Objective", intStudentIDParameter, intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call to stp_Select_Registration, returning stp_Select_Registration_Result
        /// rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Registration_Result> stp_Select_Registration(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Registration_Result>("stp_Select_Registration", intContestIDParameter);
        }
    
        /// <summary>
        /// One contest ID in, stp_Select_Team_Checkin_Speech_Result rows out. The function import
        /// name spells Checkin with a lower-case i.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Checkin_Speech_Result> stp_Select_Team_Checkin_Speech(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Checkin_Speech_Result>("stp_Select_Team_Checkin_Speech", intContestIDParameter);
        }
    
        /// <summary>
        /// This name spells CheckIn with a capital I, unlike the team call above. The string has to
        /// match the model's function import name as written.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_CheckIn_Speech_Result> stp_Select_Student_CheckIn_Speech(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_CheckIn_Speech_Result>("stp_Select_Student_CheckIn_Speech", intContestIDParameter);
        }
    
        /// <summary>
        /// Test-and-contest pair in the same order as stp_Select_EssayAnswers, returning
        /// stp_Select_EssayScores_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayScores_Result> stp_Select_EssayScores(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_EssayScores_Result>("stp_Select_EssayScores", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call to stp_Select_Team_OverAll_Score_By_Contest.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_OverAll_Score_By_Contest_Result> stp_Select_Team_OverAll_Score_By_Contest(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_OverAll_Score_By_Contest_Result>("stp_Select_Team_OverAll_Score_By_Contest", intContestIDParameter);
        }
    
        /// <summary>
        /// Although By_Test appears in the name, only the contest ID is passed, the same as in the
        /// preceding by-contest call.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> stp_Select_Team_OverAll_Score_By_Test_By_Contest(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result>("stp_Select_Team_OverAll_Score_By_Test_By_Contest", intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Super_Quiz_Relay_Result rows; null is sent as a
        /// typed int NULL.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Super_Quiz_Relay_Result> stp_Select_Super_Quiz_Relay(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Super_Quiz_Relay_Result>("stp_Select_Super_Quiz_Relay", intContestIDParameter);
        }
    
        /// <summary>
        /// Single contest argument. The interview and speech For_Divergent wrappers further down
        /// have this same shape.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Essay_Scores_For_Divergent_Result> stp_Select_Essay_Scores_For_Divergent(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Essay_Scores_For_Divergent_Result>("stp_Select_Essay_Scores_For_Divergent", intContestIDParameter);
        }
    
        /// <summary>
        /// Same single contest ID as the team overall-score call, with rows typed as
        /// stp_Select_Student_OverAll_Score_By_Contest_Result.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_OverAll_Score_By_Contest_Result> stp_Select_Student_OverAll_Score_By_Contest(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_OverAll_Score_By_Contest_Result>("stp_Select_Student_OverAll_Score_By_Contest", intContestIDParameter);
        }
    
        /// <summary>
        /// Like the team By_Test_By_Contest call, this passes only intContestID despite the By_Test
        /// part of its name.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> stp_Select_Student_OverAll_Score_By_Test_By_Contest(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result>("stp_Select_Student_OverAll_Score_By_Test_By_Contest", intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Team_Objective_Score_By_Contest_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Objective_Score_By_Contest_Result> stp_Select_Team_Objective_Score_By_Contest(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Objective_Score_By_Contest_Result>("stp_Select_Team_Objective_Score_By_Contest", intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Team_Individual_Rankings_Result rows, which can
        /// be enumerated once.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Individual_Rankings_Result> stp_Select_Team_Individual_Rankings(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Individual_Rankings_Result>("stp_Select_Team_Individual_Rankings", intContestIDParameter);
        }
    
        /// <summary>
        /// Sends intTestID then intContestID, each NULL when absent, and returns
        /// stp_Select_InterviewScores_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewScores_Result> stp_Select_InterviewScores(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_InterviewScores_Result>("stp_Select_InterviewScores", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Same pair and order as stp_Select_InterviewScores, with rows typed as
        /// stp_Select_SpeechScores_Result.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechScores_Result> stp_Select_SpeechScores(Nullable<int> intTestID, Nullable<int> intContestID)
        {
            var intTestIDParameter = intTestID.HasValue ?
                new ObjectParameter("intTestID", intTestID) :
                new ObjectParameter("intTestID", typeof(int));
    
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_SpeechScores_Result>("stp_Select_SpeechScores", intTestIDParameter, intContestIDParameter);
        }
    
        /// <summary>
        /// Single contest ID, matching stp_Select_Essay_Scores_For_Divergent in shape.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Scores_For_Divergent_Result> stp_Select_Interview_Scores_For_Divergent(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Scores_For_Divergent_Result>("stp_Select_Interview_Scores_For_Divergent", intContestIDParameter);
        }
    
        /// <summary>
        /// Same contest-only shape, returning stp_Select_Speech_Scores_For_Divergent_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Scores_For_Divergent_Result> stp_Select_Speech_Scores_For_Divergent(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Scores_For_Divergent_Result>("stp_Select_Speech_Scores_For_Divergent", intContestIDParameter);
        }
    
        /// <summary>
        /// First of five download wrappers: answer key, objective, essay, interview and speech.
        /// Each sends only intContestID and differs only in function import and row type.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_AnswersKey_Download_Result> stp_Select_AnswersKey_Download(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_AnswersKey_Download_Result>("stp_Select_AnswersKey_Download", intContestIDParameter);
        }
    
        /// <summary>
        /// Objective download; one contest ID in, stp_Select_Objective_Download_Result rows out.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Objective_Download_Result> stp_Select_Objective_Download(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Objective_Download_Result>("stp_Select_Objective_Download", intContestIDParameter);
        }
    
        /// <summary>
        /// Essay download, same contest-only shape.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Essay_Download_Result> stp_Select_Essay_Download(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Essay_Download_Result>("stp_Select_Essay_Download", intContestIDParameter);
        }
    
        /// <summary>
        /// Interview download, same contest-only shape.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Download_Result> stp_Select_Interview_Download(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Interview_Download_Result>("stp_Select_Interview_Download", intContestIDParameter);
        }
    
        /// <summary>
        /// Speech download, last of the five contest-only download wrappers.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Download_Result> stp_Select_Speech_Download(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Speech_Download_Result>("stp_Select_Speech_Download", intContestIDParameter);
        }
    
        /// <summary>
        /// Takes six arguments: the contest ID as int? and the rest as strings, including the test
        /// ID, which the other wrappers pass as an int. The start and end pairs for student numbers
        /// and room names go to the procedure as given.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Objective_Result> stp_Select_Preslug_Objective(Nullable<int> intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            // Strings are reference types, so the test is != null instead of HasValue. An empty
            // string is not null and is sent as an empty value, not as NULL.
            var strTestIDParameter = strTestID != null ?
                new ObjectParameter("strTestID", strTestID) :
                new ObjectParameter("strTestID", typeof(string));
    
            // Start and end values are not parsed, trimmed or compared here. A start later than
            // its end, or a non-numeric student number, reaches the procedure unchanged.
            var strStudentNumberStartParameter = strStudentNumberStart != null ?
                new ObjectParameter("strStudentNumberStart", strStudentNumberStart) :
                new ObjectParameter("strStudentNumberStart", typeof(string));
    
            var strStudentNumberEndParameter = strStudentNumberEnd != null ?
                new ObjectParameter("strStudentNumberEnd", strStudentNumberEnd) :
                new ObjectParameter("strStudentNumberEnd", typeof(string));
    
            var strRoomNameStartParameter = strRoomNameStart != null ?
                new ObjectParameter("strRoomNameStart", strRoomNameStart) :
                new ObjectParameter("strRoomNameStart", typeof(string));
    
            var strRoomNameEndParameter = strRoomNameEnd != null ?
                new ObjectParameter("strRoomNameEnd", strRoomNameEnd) :
                new ObjectParameter("strRoomNameEnd", typeof(string));
    
            // All six parameters are sent together, each either with its value or as a typed NULL,
            // to the stp_Select_Preslug_Objective function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Objective_Result>("stp_Select_Preslug_Objective", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter);
        }
    
        /// <summary>
        /// Same six arguments as stp_Select_Preslug_Objective, plus judgeNumbers as a seventh
        /// string.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Essay_Result> stp_Select_Preslug_Essay(Nullable<int> intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string judgeNumbers)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            var strTestIDParameter = strTestID != null ?
                new ObjectParameter("strTestID", strTestID) :
                new ObjectParameter("strTestID", typeof(string));
    
            var strStudentNumberStartParameter = strStudentNumberStart != null ?
                new ObjectParameter("strStudentNumberStart", strStudentNumberStart) :
                new ObjectParameter("strStudentNumberStart", typeof(string));
    
            var strStudentNumberEndParameter = strStudentNumberEnd != null ?
                new ObjectParameter("strStudentNumberEnd", strStudentNumberEnd) :
                new ObjectParameter("strStudentNumberEnd", typeof(string));
    
            var strRoomNameStartParameter = strRoomNameStart != null ?
                new ObjectParameter("strRoomNameStart", strRoomNameStart) :
                new ObjectParameter("strRoomNameStart", typeof(string));
    
            var strRoomNameEndParameter = strRoomNameEnd != null ?
                new ObjectParameter("strRoomNameEnd", strRoomNameEnd) :
                new ObjectParameter("strRoomNameEnd", typeof(string));
    
            // The parameter is named JudgeNumbers with a capital J, following the model rather
            // than the C# argument name. Any list of judge numbers travels as one string whose
            // format this code does not check.
            var judgeNumbersParameter = judgeNumbers != null ?
                new ObjectParameter("JudgeNumbers", judgeNumbers) :
                new ObjectParameter("JudgeNumbers", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Essay_Result>("stp_Select_Preslug_Essay", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, judgeNumbersParameter);
        }
    
        /// <summary>
        /// Identical parameters, order and null handling to stp_Select_Preslug_Essay, including the
        /// JudgeNumbers string, with rows typed as stp_Select_Preslug_Interview_Result.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Interview_Result> stp_Select_Preslug_Interview(Nullable<int> intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string judgeNumbers)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            var strTestIDParameter = strTestID != null ?
                new ObjectParameter("strTestID", strTestID) :
                new ObjectParameter("strTestID", typeof(string));
    
            var strStudentNumberStartParameter = strStudentNumberStart != null ?
                new ObjectParameter("strStudentNumberStart", strStudentNumberStart) :
                new ObjectParameter("strStudentNumberStart", typeof(string));
    
            var strStudentNumberEndParameter = strStudentNumberEnd != null ?
                new ObjectParameter("strStudentNumberEnd", strStudentNumberEnd) :
                new ObjectParameter("strStudentNumberEnd", typeof(string));
    
            var strRoomNameStartParameter = strRoomNameStart != null ?
                new ObjectParameter("strRoomNameStart", strRoomNameStart) :
                new ObjectParameter("strRoomNameStart", typeof(string));
    
            var strRoomNameEndParameter = strRoomNameEnd != null ?
                new ObjectParameter("strRoomNameEnd", strRoomNameEnd) :
                new ObjectParameter("strRoomNameEnd", typeof(string));
    
            var judgeNumbersParameter = judgeNumbers != null ?
                new ObjectParameter("JudgeNumbers", judgeNumbers) :
                new ObjectParameter("JudgeNumbers", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Interview_Result>("stp_Select_Preslug_Interview", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, judgeNumbersParameter);
        }
    
        /// <summary>
        /// Third of the seven-argument wrappers. For example, passing null for judgeNumbers sends
        /// JudgeNumbers as a NULL string while the other six values go as given.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Speech_Result> stp_Select_Preslug_Speech(Nullable<int> intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string judgeNumbers)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            var strTestIDParameter = strTestID != null ?
                new ObjectParameter("strTestID", strTestID) :
                new ObjectParameter("strTestID", typeof(string));
    
            var strStudentNumberStartParameter = strStudentNumberStart != null ?
                new ObjectParameter("strStudentNumberStart", strStudentNumberStart) :
                new ObjectParameter("strStudentNumberStart", typeof(string));
    
            var strStudentNumberEndParameter = strStudentNumberEnd != null ?
                new ObjectParameter("strStudentNumberEnd", strStudentNumberEnd) :
                new ObjectParameter("strStudentNumberEnd", typeof(string));
    
            var strRoomNameStartParameter = strRoomNameStart != null ?
                new ObjectParameter("strRoomNameStart", strRoomNameStart) :
                new ObjectParameter("strRoomNameStart", typeof(string));
    
            var strRoomNameEndParameter = strRoomNameEnd != null ?
                new ObjectParameter("strRoomNameEnd", strRoomNameEnd) :
                new ObjectParameter("strRoomNameEnd", typeof(string));
    
            var judgeNumbersParameter = judgeNumbers != null ?
                new ObjectParameter("JudgeNumbers", judgeNumbers) :
                new ObjectParameter("JudgeNumbers", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Preslug_Speech_Result>("stp_Select_Preslug_Speech", intContestIDParameter, strTestIDParameter, strStudentNumberStartParameter, strStudentNumberEndParameter, strRoomNameStartParameter, strRoomNameEndParameter, judgeNumbersParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Team_Credentials_Result rows.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Credentials_Result> stp_Select_Team_Credentials(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Team_Credentials_Result>("stp_Select_Team_Credentials", intContestIDParameter);
        }
    
        /// <summary>
        /// Contest-only call returning stp_Select_Objective_Roster_Result rows, with the same
        /// single argument as the interview and speech roster calls.
        /// </summary>
        public virtual ObjectResult<clsPRIRATORScannerDomainModel.Model.stp_Select_Objective_Roster_Result> stp_Select_Objective_Roster(Nullable<int> intContestID)
        {
            var intContestIDParameter = intContestID.HasValue ?
                new ObjectParameter("intContestID", intContestID) :
                new ObjectParameter("intContestID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<clsPRIRATORScannerDomainModel.Model.stp_Select_Objective_Roster_Result>("stp_Select_Objective_Roster", intContestIDParameter);
        }
    }
}
