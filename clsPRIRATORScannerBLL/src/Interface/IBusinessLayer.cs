/*
 * Declares the contract that callers use to read and change contest scoring data, with methods
 * grouped by the table or result set they work on. Queries take integer keys, mostly a contest ID,
 * and return either an IList of domain-model entities or result types, or a single entity.
 * Inserts, updates and removals take params arrays of entities and return void, so nothing comes
 * back to the caller. Any sharing of state between calls, such as pending changes or report
 * tables, is left to the implementing class. Callers receive nothing beyond what each signature
 * declares.
 */
using System;
using System.Collections.Generic;
using clsPRIRATORScannerDomainModel.Model;

namespace clsPRIRATORScannerBLL.Interface
{
	/// <summary>
	/// Every member here is public by default and has no body, so each implementing class must
	/// supply all of them with matching signatures.
	/// </summary>
	public interface IBusinessLayer
	{
		#region Query Table-Valued Functions
		/// <summary>
		/// Works on one contest, and the result type is a list even when a contest has a single
		/// team.
		/// </summary>
		IList<stp_Select_Team_Credentials_Result> GetTeamCredentialsResults(int intContestID);
		/// <summary>
		/// Takes the credential ID first and the team ID second. Both are int, so swapping them
		/// still compiles.
		/// </summary>
		void UpsertCredentialTeam(int intCredentialID, int intTeamID);
		/// <summary>
		/// The optional boolTempTable defaults to false, and C# fixes that default at the call site
		/// from the declaration the call is compiled against. A call made through this interface
		/// therefore passes false even if an implementing class declares a different default.
		/// </summary>
		IList<stp_Select_Team_OverAll_Score_By_Contest_Result> GetTeamOverallScore(int intContestID, bool boolTempTable = false);
		/// <summary>
		/// Same parameters and default as GetTeamOverallScore, but the result type carries per-test
		/// rows.
		/// </summary>
		IList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> GetTeamOverallScore_With_Test(int intContestID, bool boolTempTable = false);
		IList<stp_Select_Team_Objective_Score_By_Contest_Result> GetTeamObjectiveScore(int intContestID, bool boolTempTable = false);
		/// <summary>
		/// The student-level counterpart of GetTeamOverallScore, with the same optional
		/// boolTempTable flag set to false when omitted.
		/// </summary>
		IList<stp_Select_Student_OverAll_Score_By_Contest_Result> GetStudentOverallScore(int intContestID, bool boolTempTable = false);
		IList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> GetStudentOverallScore_With_Test(int intContestID, bool boolTempTable = false);
		/// <summary>
		/// Uses the same optional temp-table flag as the other ranking queries in this region.
		/// </summary>
		IList<stp_Select_Team_Individual_Rankings_Result> GetTeamWithIndividuals(int intContestID, bool boolTempTable = false);
		IList<stp_Select_AnswersByTestTypeID_Result> GetAllAnswersByTestTypeID(int intContestID);
		/// <summary>
		/// Takes the test ID before the contest ID. Both are int, so a swapped call compiles and
		/// simply queries a different test.
		/// </summary>
		IList<stp_Objectives_Answers_Result> GetAnswersByTest(int intTestID, int intContestID);
		IList<stp_AllTestScores_Result> GetAllTestScoresByContestID(int intContestID);
		/// <summary>
		/// Takes no contest ID and orders its arguments as test then student. GetObjectiveScore
		/// below uses student, test, contest, so check argument order when moving calls between the
		/// two.
		/// </summary>
		IList<stp_ObjectiveScore_Result> GetObjectiveScoresByTestandStudent(int intTestID, int intStudentID);
		/// <summary>
		/// Argument order here is student, test, contest. It is the reverse of the
		/// test-then-student order used by GetObjectiveScoresByTestandStudent.
		/// </summary>
		IList<stp_Select_Score_Objective_Result> GetObjectiveScore(int intStudentID, int intTestID, int intContestID);
		/// <summary>
		/// Takes no filter, so the returned list covers every row of the objective-answer entity.
		/// </summary>
		IList<tblAnswer> GetAllAnswers();
		IList<tblAnswer> GetAllAnswersByContest(int intContestID);

		/// <summary>
		/// These three per-type contest queries return entity lists, not result types, so callers
		/// get the full entity shape for each answer.
		/// </summary>
		IList<tblAnswerSpeech> GetAllSpeechAnswersByContest(int intContestID);
		IList<tblAnswerInterview> GetAllInterviewAnswersByContest(int intContestID);
		IList<tblAnswerEssay> GetAllEssayAnswersByContest(int intContestID);
		/// <summary>
		/// Despite the name, the parameter is an int student ID, not a student number string like
		/// the one GetStudentByNumber takes.
		/// </summary>
		IList<tblAnswer> GetAnswerByStudentNumber(int intStudentID);
		IList<tblAnswer> GetAnswerByStudentIDandTestID(int intStudentID, int intTestID);
		/// <summary>
		/// Returns a list of answer entities keyed only by test ID, with no contest or student
		/// filter.
		/// </summary>
		IList<tblAnswer> GetUniqueTestWithinAnswer(int TestID);
		#region Downloads
		/// <summary>
		/// The download queries each take only a contest ID and return one result type per answer
		/// kind. The objective roster at the end of this group uses the same pattern.
		/// </summary>
		IList<stp_Select_Objective_Download_Result> GetObjectiveDownload(int intContestID);
		IList<stp_Select_Essay_Download_Result> GetEssayDownload(int intContestID);
		IList<stp_Select_Speech_Download_Result> GetSpeechDownload(int intContestID);
		IList<stp_Select_Interview_Download_Result> GetInterviewDownload(int intContestID);
		IList<stp_Select_Objective_Roster_Result> GetObjectiveRoster(int intContestID);
		#endregion
		#endregion

		#region Execute Stored Procedures
		/// <summary>
		/// Keyed by a credential ID, not a contest ID, and it returns nothing. Any tables it builds
		/// must be read through other calls, such as the queries that take boolTempTable.
		/// </summary>
		void CreateReportTables(int intCredentialID);
		#endregion

		#region Query Single Records
		/// <summary>
		/// Returns an objective answer entity. Compare GetAnswerByID in the answer-key region,
		/// which differs by one letter in its name and returns a tblAnswerKey instead.
		/// </summary>
		tblAnswer GetAnswersByID(int intAnswerID);
		/// <summary>
		/// Returns a single entity for a student and test pair, while GetAnswerByStudentIDandTestID
		/// returns a list for the same two keys.
		/// </summary>
		tblAnswer GetByStudentandTest(int studentID, int testID);
		/// <summary>
		/// Arguments come in the order student, test, question number. All three are int.
		/// </summary>
		tblAnswer GetByStudentandTestandQuestion(int studentID, int testID, int questionNumber);

		#endregion

		#region Save/Submit Objective Answers(tblAnswer)
		/// <summary>
		/// Save/Submit Objective Answers(tblAnswer).
		/// </summary>
		/// <param name="answers">Answer(s) to be Inserted.</param>
		void AddAnswer(params tblAnswer[] answers);
		#region CRUD
		/// <summary>
		/// Update Objective Answers(tblAnswer).
		/// </summary>
		/// <param name="answers">Answer(s) to be Updated.</param>
		void UpdateAnswer(params tblAnswer[] answers);
		/// <summary>
		/// Because the parameter is a params array, a caller can pass one entity, several, or an
		/// existing array. A call with no arguments passes an empty array rather than null.
		/// </summary>
		void RemoveAnswer(params tblAnswer[] answers);
		/// <summary>
		/// Argument order is student, test, judge. CleanStudentTestScore below uses test, student,
		/// judge, so these two calls are easy to mix up.
		/// </summary>
		void CleanStudentTestAnswers(int intStudentID, int intTestID, int intJudgeNumber);
		/// <summary>
		/// Whole-contest operation keyed by contest ID alone. It is separate from CleanScores,
		/// which takes the same single argument.
		/// </summary>
		void CleanCompetition(int intContestID);
		void CleanScores(int intContestID);
		/// <summary>
		/// Argument order is test, student, judge, which differs from CleanStudentTestAnswers
		/// above.
		/// </summary>
		void CleanStudentTestScore(int intTestID, int intStudentID, int intJudgeNumber);
		/// <summary>
		/// Takes only a name and a modifier string and returns void. A caller that needs the new
		/// contest's ID has to look it up afterwards, for example through GetAllContests.
		/// </summary>
		void CreateNewContest(string strContestName, string strModifyBy);

		/// <summary>
		/// The objective preslug takes start and end bounds for student number and room name as
		/// strings, plus the test as a string. Unlike the three versions below, it takes no judge
		/// numbers.
		/// </summary>
		IList<stp_Select_Preslug_Objective_Result> SelectObjectivePreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd);
		/// <summary>
		/// Judge numbers arrive as a single string, not a list, so the format of that string is
		/// shared between the caller and the implementation.
		/// </summary>
		IList<stp_Select_Preslug_Speech_Result> SelectSpeechPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
		IList<stp_Select_Preslug_Interview_Result> SelectInterviewPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
		IList<stp_Select_Preslug_Essay_Result> SelectEssayPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers);
		/// <summary>
		/// Returns a DateTime value type, so the result cannot be null. It is keyed by contest ID.
		/// </summary>
		DateTime dtTempDate(int intContestID);
		
		/// <summary>
		/// Takes the answers as one strAnswerKey string rather than as tblAnswer entities, unlike
		/// AddAnswer.
		/// </summary>
		void stp_Insert_Answers_Objective(int intStudentID, int intTestID, string strModifiedBy, string strAnswerKey);
		#endregion
		#endregion

		#region tblAnswerEssay

		#region Query Table-Valued Functions
		  /// <summary>
		  /// The essay counterparts of the objective queries take the contest ID, but the score
		  /// query also takes test and student.
		  /// </summary>
		  IList<stp_Select_EssayAnswersByTestTypeID_Result> GetAllEssayAnswersByTestTypeID(int intContestID);
		  /// <summary>
		  /// Argument order is test, student, contest.
		  /// </summary>
		  IList<stp_EssayScore_Result> GetEssayScoresByTestandStudent(int intTestID, int intStudentID, int intContestID);
		  IList<stp_Select_EssayAnswers_Result> GetEssayAnswersByTest(int intTestID, int intContestID);
		  /// <summary>
		  /// Takes test and student but no contest, unlike GetEssayScoresByTestandStudent just
		  /// above.
		  /// </summary>
		  IList<stp_Select_EssayScoreByJudge_Result> GetEssayScoreByJudge(int intTestID, int intStudentID);
		  IList<stp_Select_EssayScores_Result> GetEssayScore(int intTestID, int intContestID);

		#endregion

		#region Query Entire Tables
		  /// <summary>
		  /// Takes no filter and returns every essay answer entity.
		  /// </summary>
		  IList<tblAnswerEssay> GetAllAnswersEssay();
		  /// <summary>
		  /// As with the objective version, the parameter is an int student ID despite the name.
		  /// </summary>
		  IList<tblAnswerEssay> GetAnswerEssayByStudentNumber(int intStudentID);
		#endregion
		
		  tblAnswerEssay GetAnsEssayByStudentandTest(int studentID, int testID);
		  /// <summary>
		  /// Arguments come in the order student, test, judge, question, which is not the order the
		  /// name lists them. All four are int, so a swap compiles.
		  /// </summary>
		  tblAnswerEssay GetAnsEssayByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber);
		  /// <summary>
		  /// Returns one entity per student, test and judge, with no question number.
		  /// </summary>
		  tblAnswerEssay GetAnsEssayByStudentandTestandJudge(int studentID, int testID, int JudgeNumber);
		#region CRUD
		  /// <summary>
		  /// Uses the same params-array pattern as the other CRUD groups: one call can carry
		  /// several essay answers.
		  /// </summary>
		  void AddAnswerEssay(params tblAnswerEssay[] answersEssay);
		  void UpdateAnswerEssay(params tblAnswerEssay[] answerEssays);
		  void RemoveAnswerEssay(params tblAnswerEssay[] answerEssay);
		#endregion

		  /// <summary>
		  /// A call with five arguments binds to this overload. Callers must use the six-argument
		  /// overload below to pass boolDivergent.
		  /// </summary>
		  void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);
		  /// <summary>
		  /// Adds the boolDivergent flag. The overload is chosen by argument count, so removing or
		  /// reordering either signature changes which overload existing calls bind to.
		  /// </summary>
		  void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey, bool boolDivergent);
		#endregion

		#region Speech Answers (tblSpeechAnswers)
		/// <summary>
		/// Speech and interview inserts share the essay signature, including the judge number, but
		/// they have no divergent-flag overload.
		/// </summary>
		void stp_Insert_Answers_Speech(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);
		void stp_Insert_Answers_Interview(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey);

		#region Divergent
		/// <summary>
		/// Each answer kind has a pair of members: a contest-wide list query and a setter. Each
		/// setter takes student, judge and modifier but no test or contest ID.
		/// </summary>
		IList<stp_Select_Essay_Scores_For_Divergent_Result> GetEssayScoreListForDivergent(int intContestID);
		/// <summary>
		/// Takes student, judge and a modifier string. Neither test nor contest appears in the
		/// arguments.
		/// </summary>
		void SetEssayDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);

		IList<stp_Select_Interview_Scores_For_Divergent_Result> GetInterviewScoreListForDivergent(int intContestID );
		void SetInterviewDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);

		IList<stp_Select_Speech_Scores_For_Divergent_Result> GetSpeechScoreListForDivergent(int intContestID );
		void SetSpeechDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy);
		#endregion Divergent
		#endregion

		#region TestKey Information (tblAnswerKey)
		#region Query Table-Valued Functions

		#region Query Entire Tables
		/// <summary>
		/// Takes no filter and returns every answer-key row.
		/// </summary>
		IList<tblAnswerKey> GetAllAnswerKeys();
		/// <summary>
		/// Returns a list for a test ID. GetAnswerByTestID below takes the same key but returns a
		/// single entity.
		/// </summary>
		IList<tblAnswerKey> GetAnswersByTestID(int TestID);
		IList<stp_Select_AnswersKey_Download_Result> GetAnswerKeyDownload(int intContestID);
		#endregion
		#region Query Single Records
		/// <summary>
		/// Arguments are test, then question number.
		/// </summary>
		tblAnswerKey GetAnswerKeyByTestIDandQuestion(int intTestID, int intQuestionNumber);
		/// <summary>
		/// Keyed by the answer-key ID and returns a tblAnswerKey. Compare GetAnswersByID, which
		/// returns a tblAnswer.
		/// </summary>
		tblAnswerKey GetAnswerByID(int AnswerKeyID);
		/// <summary>
		/// Returns one answer-key entity for a test, while GetAnswersByTestID returns all of them
		/// as a list.
		/// </summary>
		tblAnswerKey GetAnswerByTestID(int intTestID);
		#region CRUD
		void AddAnswerKey(params tblAnswerKey[] tblAnswerKeys);
		void UpdateAnswerKey(params tblAnswerKey[] tblAnswerKeys);
		void RemoveAnswerKey(params tblAnswerKey[] tblAnswerKeys);
		#endregion
		#endregion

		#endregion
		#endregion

		#region tblAnswerSpeech

		#region Query Table-Valued Functions
		/// <summary>
		/// The speech queries mirror the essay ones. The per-student score query takes test,
		/// student, contest in that order.
		/// </summary>
		IList<stp_Select_SpeechAnswersByTestTypeID_Result> GetAllSpeechAnswersByTestTypeID(int intContestID);
		IList<stp_SpeechScore_Result> GetSpeechScoresByTestandStudent(int intTestID, int intStudentID, int intContestID);
		IList<stp_Select_SpeechAnswers_Result> GetSpeechAnswersByTest(int intTestID, int intContestID);
		#endregion

		#region Query Entire Tables
		IList<tblAnswerSpeech> GetAllAnswersSpeech();
		IList<tblAnswerSpeech> GetAnswerSpeechByStudentNumber(int intStudentID);
		/// <summary>
		/// Takes test and student with no contest, like the essay by-judge query.
		/// </summary>
		IList<stp_Select_SpeechScoreByJudge_Result> GetSpeechScoreByJudge(int intTestID, int intStudentID);
		IList<stp_Select_SpeechScores_Result> GetSpeechScore(int intTestID, int intContestID);
		#endregion

		tblAnswerSpeech GetAnsSpeechByStudentandTest(int studentID, int testID);
		/// <summary>
		/// Arguments are student, test, judge, question, which differs from the order in the name.
		/// </summary>
		tblAnswerSpeech GetAnsSpeechByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber);
		tblAnswerSpeech GetAnsSpeechByStudentandTestandJudge(int studentID, int testID, int JudgeNumber);
		#region CRUD
		/// <summary>
		/// Takes a params array, so a batch of speech answers goes through one call.
		/// </summary>
		void AddAnswerSpeech(params tblAnswerSpeech[] answersSpeech);
		void UpdateAnswerSpeech(params tblAnswerSpeech[] answerSpeechs);
		void RemoveAnswerSpeech(params tblAnswerSpeech[] answerSpeech);
		#endregion

		#endregion

		#region tblAnswerInterview

		#region Query Table-Valued Functions
		/// <summary>
		/// The interview queries follow the speech and essay pattern, keyed by contest, or by test
		/// and contest.
		/// </summary>
		IList<stp_Select_InterviewAnswersByTestTypeID_Result> GetAllInterviewAnswersByTestTypeID(int intContestID);
		IList<stp_Select_InterviewAnswers_Result> GetInterviewAnswersByTest(int intTestID, int intContestID);
		/// <summary>
		/// Argument order is test, student, contest. The contest parameter is named ContestID,
		/// without the int prefix used elsewhere.
		/// </summary>
		IList<stp_InterviewScore_Result> GetInterviewScoresByTestandStudent(int intTestID, int intStudentID, int ContestID);
		#endregion

		#region Query Entire Tables
		IList<tblAnswerInterview> GetAllAnswersInterview();
		IList<tblAnswerInterview> GetAnswerInterviewByStudentNumber(int intStudentID);
		IList<stp_Select_InterviewScoreByJudge_Result> GetInterviewScoreByJudge(int intTestID, int intStudentID);
		IList<stp_Select_InterviewScores_Result> GetInterviewScore(int intTestID, int intContestID); 
		#endregion

		/// <summary>
		/// The interview group has no student-and-test lookup without a judge, unlike the essay and
		/// speech groups.
		/// </summary>
		tblAnswerInterview GetAnsInterviewByStudentandTestandJudge(int studentID, int testID, int JudgeNumber);
		/// <summary>
		/// Arguments are student, test, judge, question.
		/// </summary>
		tblAnswerInterview GetAnsInterviewByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber);
		#region CRUD
		void AddAnswerInterview(params tblAnswerInterview[] answersInterview);
		void UpdateAnswerInterview(params tblAnswerInterview[] answerInterviews);
		void RemoveAnswerInterview(params tblAnswerInterview[] answerInterview);
		#endregion

		#endregion

		#region tblCredential
		#region Query Entire Tables
		IList<tblCredential> GetAllCredentials();
		#endregion
		/// <summary>
		/// Looks up a credential by user name string alone, with no contest ID.
		/// </summary>
		tblCredential GetCredentialLogin(string strUserName);
		/// <summary>
		/// Takes the same key and returns the same type as GetCredentialLogin. The caller picks
		/// between them by name only.
		/// </summary>
		tblCredential GetCredentialLoginNoIncludes(string strUserName);
		#region CRUD
		void AddCredential(params tblCredential[] Credentials);
		void UpdateCredential(params tblCredential[] Credentials);
		void RemoveCredential(params tblCredential[] Credentials);
		#endregion
		#endregion

		#region tblTestType
		#region Query Entire Tables
		IList<tblTestType> GetAllTestTypes();
		#endregion
		/// <summary>
		/// Looks up by integer ID. GetTestTypeByName below looks up by name string, with no contest
		/// key.
		/// </summary>
		tblTestType GetTestTypeByID(int intTestTypeID);
		tblTestType GetTestTypeByName(string strTestTypeName);
		#region CRUD
		void AddTestType(params tblTestType[] TestTypes);
		void UpdateTestType(params tblTestType[] TestTypes);
		void RemoveTestType(params tblTestType[] TestTypes);
		#endregion
		#endregion

		#region tblTest
		#region Query Table-Valued Functions
		/// <summary>
		/// Keyed by contest ID and returns result rows, not tblTest entities.
		/// </summary>
		IList<stp_TestSelector_Result> GetTestSelectorByContestID(int intContestID);
		#endregion
		#region Query Entire Tables
		IList<tblTest> GetAllTests();
		  IList<tblTest> GetTestByContestID(int intContestID);
		#endregion
		  tblTest GetTestByID(int testID);
		  /// <summary>
		  /// Argument order is test number, then contest ID. Both are int.
		  /// </summary>
		  tblTest GetTestByNumberandContestID(int testNumber, int ContestID);
		  /// <summary>
		  /// Despite the name, this returns a whole tblTest entity, not a list of numbers.
		  /// </summary>
		  tblTest GetTestQuestionNumbers(int TestID);
		  /// <summary>
		  /// Returns a tblTest entity, not an int ID. Arguments are test type, then contest.
		  /// </summary>
		  tblTest GetTestIDByTestTypeIDandContestID(int TestTypeID, int ContestID);
		  tblTest GetTestByIDNoIncludes(int testID);
		  /// <summary>
		  /// Test names are looked up within a contest, so the contest ID is part of the key.
		  /// </summary>
		  tblTest GetTestByNameandContestID(string strTestName, int intContestID);
		#region CRUD
		void AddTest(params tblTest[] Tests);
		void UpdateTest(params tblTest[] Tests);
		void RemoveTest(params tblTest[] Tests);
		#endregion
		#endregion

		#region tblStudent
		#region Query Table-Valued Functions
		/// <summary>
		/// Badge rows are fetched per contest.
		/// </summary>
		IList<stp_Select_Student_Badge_Result> GetStudentBadge(int intContestID);
		#endregion
		#region Query Entire Tables
		IList<tblStudent> GetAllStudents();
		IList<tblStudent> GetAllStudentsByContest(int intContestID);
		IList<tblStudent> GetAllStudentsByTeam(int intTeamID);
		#endregion
		/// <summary>
		/// GetStudentByID and GetStudentByIDNoInclude take the same key and return the same type.
		/// </summary>
		tblStudent GetStudentByID(int StudentID);
		tblStudent GetStudentByIDNoInclude(int StudentID);
		/// <summary>
		/// Student numbers are strings and are looked up together with a contest ID, so the same
		/// number can be queried under different contests.
		/// </summary>
		tblStudent GetStudentByNumber(string strStudentNumber, int intContestID);
		tblStudent GetStudentByNumberNoInclude(string strStudentNumber, int intContestID);
		#region CRUD
		void AddStudent(params tblStudent[] Students);
		void UpdateStudent(params tblStudent[] Students);
		void RemoveStudent(params tblStudent[] Students);
		#endregion
		#endregion

		#region tblAnswerOverride
		#region Query Entire Tables
		IList<tblAnswerOverride> GetAlltblAnswerOverrides();
		/// <summary>
		/// Filters the override entities by contest. GetAlltblAnswerOverrides above has no filter.
		/// </summary>
		IList<tblAnswerOverride> GetAlltblAnswerOverridesByContest(int intContestID);
		#endregion
		#region CRUD
		void AddtblAnswerOverride(params tblAnswerOverride[] tblAnswerOverrides);
		void UpdatetblAnswerOverride(params tblAnswerOverride[] tblAnswerOverrides);
		void RemovetblAnswerOverride(params tblAnswerOverride[] tblAnswerOverrides);
		#endregion
		#endregion

		#region tblCategory
		#region Query Entire Tables
		IList<tblCategory> GetAlltblCategorys();
		#endregion
		/// <summary>
		/// Returns the whole tblCategory entity, not an ID, and requires the contest ID alongside
		/// the name.
		/// </summary>
		tblCategory GetCategoryIDByName(string CategoryName, int intContestID);
		tblCategory GetCategoryByID(int intCategoryID);
		/// <summary>
		/// Despite the singular name, this returns a list.
		/// </summary>
		IList<tblCategory> GetCategoryByContestID(int intContestID);
		#region CRUD
		void AddtblCategory(params tblCategory[] tblCategorys);
		void UpdatetblCategory(params tblCategory[] tblCategorys);
		void RemovetblCategory(params tblCategory[] tblCategorys);
		#endregion
		#endregion

		#region tblClass
		#region Query Entire Tables
		IList<tblClass> GetAlltblClasss();
		#endregion
		/// <summary>
		/// Returns a tblClass entity looked up by name and contest, in that order.
		/// </summary>
		tblClass GetClassIDByNameandContestID(string ClassName, int ContestID);
		IList<tblClass> GetClassByContestID(int intContestID);
		#region CRUD
		void AddtblClass(params tblClass[] tblClasss);
		void UpdatetblClass(params tblClass[] tblClasss);
		void RemovetblClass(params tblClass[] tblClasss);
		#endregion
		#endregion

		#region tblCoach
		#region Query Entire Tables
		IList<tblCoach> GetAllCoachs();
		/// <summary>
		/// Returns a list of coaches for a team ID.
		/// </summary>
		IList<tblCoach> GetCoachByTeam(int intTeamID);
		#endregion
		/// <summary>
		/// The first parameter is named strTeamNumber, followed by the coach name and the contest
		/// ID.
		/// </summary>
		tblCoach GetByCoachNumberandNameandContestID(string strTeamNumber, string strCoachName, int intContestID);
		  tblCoach GetCoachByID(int intCoachID);
		#region CRUD
		void AddtblCoach(params tblCoach[] tblCoachs);
		void UpdatetblCoach(params tblCoach[] tblCoachs);
		void RemovetblCoach(params tblCoach[] tblCoachs);
		#endregion
		#endregion

		#region tblContactType
		#region Query Entire Tables
		IList<tblContactType> GetAlltblContactTypes();

		#endregion

		#region CRUD
		void AddtblContactType(params tblContactType[] tblContactTypes);
		void UpdatetblContactType(params tblContactType[] tblContactTypes);
		void RemovetblContactType(params tblContactType[] tblContactTypes);
		#endregion
		#endregion

		#region tblContest
		#region Query Table-Valued Functions
		#endregion

		#region Query Entire Tables
		IList<tblContest> GetAllContests();
		#endregion
		/// <summary>
		/// The ID lookup and its NoInclude twin take the same int and return tblContest. Their
		/// parameter names differ, which only matters for callers using named arguments.
		/// </summary>
		tblContest GetContestByID(int intContestID);
		tblContest GetContestByIDNoInclude(int ContestID);
		#region CRUD
		void AddContest(params tblContest[] tblContests);
		void UpdateContest(params tblContest[] tblContests);
		void RemoveContest(params tblContest[] tblContests);
		#endregion
		#endregion

		#region tblContest_Coordinator_XRef
		#region Query Entire Tables
		IList<tblContest_Coordinator_XRef> GetAllContest_Coordinator_XRefs();
		/// <summary>
		/// Filters the coordinator cross-reference by contest.
		/// </summary>
		IList<tblContest_Coordinator_XRef> GetAllContest_Coordinator_XRefsByContest(int intContestID);
		#endregion
		#region CRUD
		void AddContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRefs);
		void UpdateContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRefs);
		void RemoveContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRefs);
		#endregion
		#endregion

		#region tblContestRule
		#region Query Entire Tables
		IList<tblContestRule> GetAlltblContestRules();
		#endregion
		#region CRUD
		void AddtblContestRule(params tblContestRule[] tblContestRules);
		void UpdatetblContestRule(params tblContestRule[] tblContestRules);
		void RemovetblContestRule(params tblContestRule[] tblContestRules);
		#endregion
		#endregion

		#region tblCoordinator
		#region Query Entire Tables
		IList<tblCoordinator> GetAllCoordinators();
		#endregion
		/// <summary>
		/// Looks up a single coordinator by integer ID.
		/// </summary>
		tblCoordinator GetCoordinatorByID(int intCoordinatorID);
		#region CRUD
		void AddCoordinator(params tblCoordinator[] tblCoordinators);
		void UpdateCoordinator(params tblCoordinator[] tblCoordinators);
		void RemoveCoordinator(params tblCoordinator[] tblCoordinators);
		#endregion
		#endregion

		#region tblCoordinatorContact
		#region Query Entire Tables
		IList<tblCoordinatorContact> GetAllCoordinatorContacts();
		/// <summary>
		/// Returns all contact rows for one coordinator ID.
		/// </summary>
		IList<tblCoordinatorContact> GetCoordinatorContactsByCoordinatorID(int intCoordinatorID);
		#endregion
		#region CRUD
		void AddCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContacts);
		void UpdateCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContacts);
		void RemoveCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContacts);
		#endregion
		#endregion

		#region tblDivision
		#region Query Entire Tables
		IList<tblDivision> GetAlltblDivisions();
		#endregion
		/// <summary>
		/// Returns the tblDivision entity for a name within a contest, not a bare ID.
		/// </summary>
		tblDivision GetDivisionIDByName(string DivisionName, int intContestID);
		IList<tblDivision> GetDivisionByContestID(int intContestID);
		tblDivision GetDivisionByID(int intDivisionID);
		#region CRUD
		void AddtblDivision(params tblDivision[] tblDivisions);
		void UpdatetblDivision(params tblDivision[] tblDivisions);
		void RemovetblDivision(params tblDivision[] tblDivisions);
		#endregion
		#endregion

		#region tblLocation
		#region Query Entire Tables
		IList<tblLocation> GetAllLocations();
		/// <summary>
		/// Returns a list filtered by contest.
		/// </summary>
		IList<tblLocation> GetLocationByContestID(int intContestID);
		#endregion
		tblLocation GetLocationByID(int LocationID);
		#region CRUD
		void AddLocation(params tblLocation[] tblLocations);
		void UpdateLocation(params tblLocation[] tblLocations);
		void RemoveLocation(params tblLocation[] tblLocations);
		#endregion
		#endregion

		#region tblMaster
		#region Query Entire Tables
		IList<tblMaster> GetAlltblMasters();
		#endregion
		#region CRUD
		void AddtblMaster(params tblMaster[] tblMasters);
		void UpdatetblMaster(params tblMaster[] tblMasters);
		void RemovetblMaster(params tblMaster[] tblMasters);
		#endregion
		#endregion

		#region tblRoom
		#region Query Table-Valued Functions
		#endregion

		#region Query Entire Tables
		IList<tblRoom> GetAllRooms();
		IList<tblRoom> GetAllRoomsByContest(int intContestID);
		#endregion
		/// <summary>
		/// Argument order is contest ID then name, which is the reverse of GetStudentByNumber's
		/// name-then-contest order.
		/// </summary>
		tblRoom GetRoomByContestAndName(int intContestID, string strName);
		/// <summary>
		/// Adds a test-type ID to the contest and name key.
		/// </summary>
		tblRoom GetRoomByContestAndNameAndTestType(int intContestID, string strName, int intTestTypeID);
		tblRoom GetRoomByID(int intRoomID);
		tblRoom GetRoomByIDNoInclude(int intRoomID);
		#region CRUD
		void AddRoom(params tblRoom[] tblRooms);
		void UpdateRoom(params tblRoom[] tblRooms);
		void RemoveRoom(params tblRoom[] tblRooms);
		#endregion
		#endregion

		#region tblRoomTime
		#region Query Entire Tables
		IList<tblRoomTime> GetAlltblRoomTimes();
		#endregion
		#region CRUD
		void AddtblRoomTime(params tblRoomTime[] tblRoomTimes);
		void UpdatetblRoomTime(params tblRoomTime[] tblRoomTimes);
		void RemovetblRoomTime(params tblRoomTime[] tblRoomTimes);
		#endregion
		#endregion

		#region tblStudent_TestRoom_XRef
		#region Query Table-Valued Functions
		/// <summary>
		/// Roster and check-in queries are keyed by contest only.
		/// </summary>
		IList<stp_Select_Interview_Roster_Result> GetInterviewRoster(int intContestID);
		IList<stp_Select_Speech_Roster_Result> GetSpeechRoster(int intContestID);
		/// <summary>
		/// Returns the same result type as GetSpeechRoster, so callers handle both with the same
		/// row shape.
		/// </summary>
		IList<stp_Select_Speech_Roster_Result> GetSpeechTiming(int intContestID);
		IList<stp_Select_Student_CheckIn_Speech_Result> GetStudentCheckInSpeech(int intContestID);
		#endregion

		#region Query Entire Tables
		IList<tblStudent_TestRoom_XRef> GetAlltblStudent_TestRoom_XRefs();
		#endregion
		#region CRUD
		void AddtblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRefs);
		void UpdatetblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRefs);
		void RemovetblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRefs);
		#endregion
		#endregion

		#region tblStudentTestOverride
		#region Query Entire Tables
		IList<tblStudentTestOverride> GetAlltblStudentTestOverrides();
		#endregion
		/// <summary>
		/// Arguments are test, then student.
		/// </summary>
		tblStudentTestOverride GetTestOverrideByTestIDandStudentID(int intTestID, int intStudentID);
		#region CRUD
		void AddtblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverrides);
		void UpdatetblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverrides);
		void RemovetblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverrides);
		#endregion
		#endregion

		#region tblTeam
		#region Query Entire Tables
		IList<tblTeam> GetAllTeams();
		/// <summary>
		/// The parameter is named contestID here, without the int prefix used elsewhere.
		/// </summary>
		IList<tblTeam> GetTeamByContestID(int contestID);
		#endregion
		tblTeam GetTeamByID(int teamID);
		tblTeam GetTeamByIDNoIncludes(int teamID);
		/// <summary>
		/// The team number is a string and is paired with the contest ID, like the student-number
		/// lookup.
		/// </summary>
		tblTeam GetTeamByNumber(string TeamNumber, int ContestID);
		#region Query Table-Valued Functions
		/// <summary>
		/// These per-contest team reports each return their own result type.
		/// </summary>
		IList<stp_CheatingReport_Result> GetCheatingTeams(int intContestID);
		IList<stp_Select_Registration_Result> GetRegistration(int intContestID);
		IList<stp_Select_Team_Checkin_Speech_Result> GetTeamCheckInSpeech(int intContestID);
		IList<stp_Select_Team_Itinerary_Result> GetTeamItinerary(int intContestID);
		#endregion
		#region CRUD
		void AddTeam(params tblTeam[] tblTeams);
		void UpdateTeam(params tblTeam[] tblTeams);
		void RemoveTeam(params tblTeam[] tblTeams);
		#endregion
		#endregion

		#region tblCountry
		#region Query Entire Tables
		IList<tblCountry> GetAllCountrys();
		#endregion
		/// <summary>
		/// Returns the whole tblCountry entity for a country name, not just a string.
		/// </summary>
		tblCountry GetCountryAbbrevByName(string CountryName);
		#region CRUD
		void AddCountry(params tblCountry[] tblCountrys);
		void UpdateCountry(params tblCountry[] tblCountrys);
		void RemoveCountry(params tblCountry[] tblCountrys);
		#endregion
		#endregion

		#region tblScanner
		#region Query Entire Tables
		IList<tblScanner> GetAllScanners();
		#endregion
		/// <summary>
		/// Looks up a scanner by type name string, with no contest key.
		/// </summary>
		tblScanner GetScannerByTypeName(string strScannerTypeName);
		#region CRUD
		void AddScanner(params tblScanner[] tblScanners);
		void UpdateScanner(params tblScanner[] tblScanners);
		void RemoveScanner(params tblScanner[] tblScanners);
		#endregion
		#endregion

		#region tblStatus
		#region Query Entire Tables
		IList<tblStatus> GetAllStatus();
		#endregion
		#region CRUD
		/// <summary>
		/// The parameter is named tblStatus, the same as its type. Only callers using named
		/// arguments see this.
		/// </summary>
		void AddStatus(params tblStatus[] tblStatus);
		void UpdateStatus(params tblStatus[] tblStatus);
		void RemoveStatus(params tblStatus[] tblStatus);
		#endregion
		#endregion

		#region tblStateDirector
		#region Query Entire Tables
		IList<tblStateDirector> GetAllStateDirector();
		#endregion
		#region CRUD
		/// <summary>
		/// These are the last CRUD members. Like the others, each takes a params array and returns
		/// void.
		/// </summary>
		void AddStateDirector(params tblStateDirector[] tblStateDirector);
		void UpdateStateDirector(params tblStateDirector[] tblStateDirector);
		void RemoveStateDirector(params tblStateDirector[] tblStateDirector);
		#endregion
		#endregion

	}
}
