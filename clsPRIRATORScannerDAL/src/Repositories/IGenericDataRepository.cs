/*
 * Declares the data-access contract for entities that are classes implementing IEntity. Generic
 * add, update and remove members take params arrays, so one call can handle any number of items.
 * Generic reads take expressions naming navigation properties of T. Alongside them sit
 * contest-specific operations that read or change fixed table and result types whatever T is.
 * These are grouped into objective, interview, speech, essay and final-score sections, and most
 * are keyed by a contest ID, with test, student and judge numbers narrowing them further. The
 * final-score reads take an optional flag that defaults to false.
 */
namespace clsPRIRATORScannerDAL.Repositories
{
    using clsPRIRATORScannerDomainModel.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    
    /// <summary>
    /// The constraint requires T to be a reference type implementing IEntity, so a closed type such
    /// as IGenericDataRepository&lt;int&gt; does not compile. Many members below never mention T
    /// and work on fixed types such as tblStudent, so every implementation must supply them
    /// whichever entity it is closed over.
    /// </summary>
    public interface IGenericDataRepository<T> where T : class, IEntity
    {
        /// <summary>
        /// Each expression passed selects a property of T. Passing none is allowed, since params
        /// then supplies an empty array.
        /// </summary>
        IList<T> GetAll(params Expression<Func<T, object>>[] navigationProperties);
        /// <summary>
        /// The filter is a compiled Func delegate rather than an Expression, so a LINQ provider
        /// cannot translate it into a query. It can only be evaluated against T objects already in
        /// memory.
        /// </summary>
        IList<T> GetList(Func<T, bool> @where, params Expression<Func<T, object>>[]
        navigationProperties);
        /// <summary>
        /// Takes the same delegate filter and navigation list as GetList but returns one T. This
        /// contract does not fix what happens when no item or several items match.
        /// </summary>
        T GetSingle(Func<T, bool> @where, params Expression<Func<T, object>>[] navigationProperties);
        /// <summary>
        /// Because of params, callers may pass one item, several, or an existing array. A call with
        /// no arguments passes an empty array.
        /// </summary>
        void Add(params T[] items);
        void Update(params T[] items);
        void Remove(params T[] items);
        /// <summary>
        /// Returns tblStudent rows for a contest, independent of the repository's T.
        /// </summary>
        IList<tblStudent> GetFullStudentsByContest(int intContestID);
        IList<tblStudent> GetFullStudentsByTeam(int intTeamID);
        tblStudent GetFullStudentsByID(int intStudentID);
        /// <summary>
        /// The contest identifier is a string here, while the other contest-keyed members take an
        /// int.
        /// </summary>
        tblStudent GetStudentsByNumberAndContestSQL(int intStudentID, string strContestID);
        void CleanStudentTestAnswers(int intStudentID, int intTeamID, int intJudgeNumber);
        void CleanCompetition(int intContestID);
        void CleanScores(int intContestID);
        void CleanStudentTestScore(int intTestID, int intStudentID, int intJudgeNumber);
        void CreateNewContest(string strContestName, string strModifyBy);
        void UpsertCredentialTeam(int intCredentialID, int intTeamID);
        /// <summary>
        /// The student-number and room-name bounds are all passed as strings. Unlike the speech,
        /// interview and essay variants that follow, this objective variant takes no judge numbers.
        /// </summary>
        IList<stp_Select_Preslug_Objective_Result> SelectObjectivePreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd,
                string strRoomNameStart, string strRoomNameEnd);
        /// <summary>
        /// All the judge numbers arrive together in one string, and the start and end bounds have
        /// the same form as in the objective variant.
        /// </summary>
        IList<stp_Select_Preslug_Speech_Result> SelectSpeechPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd,
            string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
        IList<stp_Select_Preslug_Interview_Result> SelectInterviewPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd,
            string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
        IList<stp_Select_Preslug_Essay_Result> SelectEssayPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd,
            string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
        IList<stp_Select_AnswersKey_Download_Result> GetAnswerKeyDownload(int intContestID);
        IList<stp_Select_Objective_Download_Result> GetObjectiveDownload(int intContestID);
        IList<stp_Select_Speech_Download_Result> GetSpeechDownload(int intContestID);
        IList<stp_Select_Interview_Download_Result> GetInterviewDownload(int intContestID);
        IList<stp_Select_Essay_Download_Result> GetEssayDownload(int intContestID);
        IList<stp_AllTestScores_Result> GetAllTestScoresByContestID(int intContestID);
        IList<stp_TestSelector_Result> GetTestSelectorByContestID(int intContestID);
        IList<stp_Select_AnswersByTestTypeID_Result> GetAllAnswersByTestTypeID(int intContestID);
        IList<stp_Select_Registration_Result> GetRegistration(int intContestID);
        IList<stp_CheatingReport_Result> GetCheatingTeams(int intContestID);
        IList<stp_Select_Student_Badge_Result> GetStudentBadge(int intContestID);
        IList<stp_Select_Student_CheckIn_Speech_Result> GetStudentCheckInSpeech(int intContestID);
        IList<stp_Select_Team_Checkin_Speech_Result> GetTeamCheckInSpeech(int intContestID);
        IList<stp_Select_Team_Itinerary_Result> GetTeamItinerary(int intContestID);
        IList<stp_Select_Team_Credentials_Result> GetTeamCredentialsResults(int intContestID);
        IList<tblAnswer> GetObjectiveAnswersByContest(int intContestID);
        IList<tblAnswerSpeech> GetSpeechAnswersByContest(int intContestID);
        IList<tblAnswerInterview> GetInterviewAnswersByContest(int intContestID);
        IList<tblAnswerEssay> GetEssayAnswersByContest(int intContestID);
        //Objective
        IList<stp_Select_Score_Objective_Result> GetScoreObjectives(int intStudentID, int intTestID, int intContestID);
        /// <summary>
        /// Takes both a test ID and a contest ID, whereas GetObjectiveScoresByTestandStudent pairs
        /// the test ID with a student ID and no contest.
        /// </summary>
        IList<stp_Objectives_Answers_Result> GetAnswersByTest(int intTestID, int intContestID);
        IList<stp_ObjectiveScore_Result> GetObjectiveScoresByTestandStudent(int intTestID, int intStudentID);

        /// <summary>
        /// Unlike the interview, speech and essay inserts, the objective insert takes no judge
        /// number. The answers for a student and test travel as a single answer-key string.
        /// </summary>
        void stp_Insert_Answers_Objective(int intStudentID, int intTestID, string strModifiedBy, string strAnswerKey);

        //Interview
        IList<stp_Select_InterviewScores_Result> GetInterviewScore(int intTestID, int intContestID);
        IList<stp_Select_Interview_Roster_Result> GetInterviewRoster(int intContestID);
        IList<stp_Select_Objective_Roster_Result> GetObjectiveRoster(int intContestID);
        IList<stp_Select_InterviewScoreByJudge_Result> GetInterviewScoreByJudge(int intTestID, int intStudentID);
        IList<stp_Select_InterviewAnswersByTestTypeID_Result> GetAllInterviewAnswersByTestTypeID(int intContestID);
        IList<stp_InterviewScore_Result> GetInterviewScoresByTestandStudent(int intTestID, int intStudentID, int intContestID);
        IList<stp_Select_InterviewAnswers_Result> GetInterviewAnswersByTest(int intTestID, int intContestID);
        IList<stp_Select_Interview_Scores_For_Divergent_Result> GetInterviewScoreListForDivergent(int intContestID);
        /// <summary>
        /// Works per student and per judge rather than per contest, which sets it apart from
        /// GetInterviewScoreListForDivergent above it.
        /// </summary>
        void SetInterviewDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);
        /// <summary>
        /// The judge number sits between the test ID and the modifier. The speech and essay inserts
        /// use the same parameter order.
        /// </summary>
        void stp_Insert_Answers_Interview(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);

        //Speech
        IList<stp_Select_SpeechScores_Result> GetSpeechScore(int intTestID, int intContestID);
        IList<stp_Select_Speech_Roster_Result> GetSpeechRoster(int intContestID);
        /// <summary>
        /// Returns the same result type as GetSpeechRoster, so both can feed the same consuming
        /// code.
        /// </summary>
        IList<stp_Select_Speech_Roster_Result> GetSpeechTiming(int intContestID);
        IList<stp_Select_SpeechScoreByJudge_Result> GetSpeechScoreByJudge(int intTestID, int intStudentID);
        IList<stp_SpeechScore_Result> GetSpeechScoresByTestandStudent(int intTestID, int intStudentID, int intContestID);
        IList<stp_Select_SpeechAnswersByTestTypeID_Result> GetAllSpeechAnswersByTestTypeID(int intContestID);
        IList<stp_Select_SpeechAnswers_Result> GetSpeechAnswersByTest(int intTestID, int intContestID);
        IList<stp_Select_Speech_Scores_For_Divergent_Result> GetSpeechScoreListForDivergent(int intContestID);
        void SetSpeechDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);
        void stp_Insert_Answers_Speech(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);

        //Essay
        IList<stp_Select_EssayAnswers_Result> GetEssayAnswersByTest(int intTestID, int intContestID);
        IList<stp_EssayScore_Result> GetEssayScoresByTestandStudent(int intTestID, int intStudentID, int intContestID);
        IList<stp_Select_EssayAnswersByTestTypeID_Result> GetAllEssayAnswersByTestTypeID(int intContestID);
        IList<stp_Select_EssayScoreByJudge_Result> GetEssayScoreByJudge(int intTestID, int intStudentID);
        IList<stp_Select_EssayScores_Result> GetEssayScore(int intTestID, int intContestID);
        IList<stp_Select_Essay_Scores_For_Divergent_Result> GetEssayScoreListForDivergent(int intContestID);
        void SetEssayDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);
        /// <summary>
        /// Callers that have no divergent value to supply use this five-argument overload.
        /// </summary>
        void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);
        /// <summary>
        /// This overload has the same parameters as the one above plus a trailing boolDivergent.
        /// Callers choose it by passing that extra bool.
        /// </summary>
        void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey, bool boolDivergent);

        //Final Scores
        void CreateTempTables(int intContestID);
        /// <summary>
        /// The default of false sits on the interface declaration. A call through an
        /// IGenericDataRepository reference that omits boolTempTable passes false, whatever default
        /// an implementing class declares.
        /// </summary>
        IList<stp_Select_Team_OverAll_Score_By_Contest_Result> GetTeamOverallScore(int intContestID, bool boolTempTable = false);
        IList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> GetTeamOverallScore_With_Test(int intContestID, bool boolTempTable = false);
        IList<stp_Select_Team_Objective_Score_By_Contest_Result> GetTeamObjectiveScore(int intContestID, bool boolTempTable = false);
        IList<stp_Select_Student_OverAll_Score_By_Contest_Result> GetStudentOverallScore(int intContestID, bool boolTempTable = false);
        IList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> GetStudentOverallScore_With_Test(int intContestID, bool boolTempTable = false);
        /// <summary>
        /// Uses the same optional boolTempTable parameter as the other final-score reads, so
        /// omitting it passes false.
        /// </summary>
        IList<stp_Select_Team_Individual_Rankings_Result> GetTeamWithIndividuals(int intContestID, bool boolTempTable = false);
        /// <summary>
        /// Returns a single DateTime for the given contest rather than a list of rows.
        /// </summary>
        DateTime dtTempDate(int intContestID);
    }
}
