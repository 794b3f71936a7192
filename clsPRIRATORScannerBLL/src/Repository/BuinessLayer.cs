/*
 * Forwards calls from the rest of the program to thirty-one repository objects held in readonly
 * fields, and returns whatever the repository returns without changing it. Each public method
 * makes exactly one repository call. Simple lookups are built here as predicates, most of them
 * also requiring Active to be true, and are passed to the repositories' GetList, GetSingle or
 * GetAll. Reports, bulk clean-ups and answer-string inserts go to named repository methods, many
 * of which return stp_-named result types. The parameterless constructor creates the concrete
 * repositories itself, while the second constructor takes them from the caller. After construction
 * the set of repositories never changes.
 */
using System.Collections.Generic;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerDAL.Repositories;
using clsPRIRATORScannerDomainModel.Model;

namespace clsPRIRATORScannerBLL.Repository
{
    /// <summary>
    /// Implements IBusinessLayer purely by delegation. It has no fields other than the repository
    /// references assigned in a constructor, so any state a caller sees comes from those
    /// repositories.
    /// </summary>
    public class BuinessLayer : IBusinessLayer
    {
        /// <summary>
        /// Each field is assigned once by whichever constructor runs and is never reassigned.
        /// Methods usually use the field named after their region, but several cross over: for
        /// example, GetTeamCredentialsResults uses the interview repository and GetTeamItinerary
        /// uses the student repository.
        /// </summary>
        private readonly ItblAnswerRepository _tblAnswerRepository;
        private readonly ItblAnswerEssayRepository _tblAnswerEssayRepository;
        private readonly ItblAnswerSpeechRepository _tblAnswerSpeechRepository;
        private readonly ItblAnswerInterviewRepository _tblAnswerInterviewRepository;
        private readonly ItblCredentialRepository _tblCredentialRepository;
        private readonly ItblTestTypeRepository _tblTestTypeRepository;
        private readonly ItblTestRepository _tblTestRepository;
        private readonly ItblStudentRepository _tblStudentRepository;
        private readonly ItblAnswerOverrideRepository _tblAnswerOverrideRepository;
        private readonly ItblCategoryRepository _tblCategoryRepository;
        private readonly ItblClassRepository _tblClassRepository;
        private readonly ItblCoachRepository _tblCoachRepository;
        private readonly ItblContactTypeRepository _tblContactTypeRepository;
        private readonly ItblContestRepository _tblContestRepository;
        private readonly ItblContest_Coordinator_XRefRepository _tblContest_Coordinator_XRefRepository;
        private readonly ItblContestRuleRepository _tblContestRuleRepository;
        private readonly ItblCoordinatorRepository _tblCoordinatorRepository;
        private readonly ItblCoordinatorContactRepository _tblCoordinatorContactRepository;
        private readonly ItblDivisionRepository _tblDivisionRepository;
        private readonly ItblLocationRepository _tblLocationRepository;
        private readonly ItblMasterRepository _tblMasterRepository;
        private readonly ItblRoomRepository _tblRoomRepository;
        private readonly ItblRoomTimeRepository _tblRoomTimeRepository;
        private readonly ItblStudent_TestRoom_XRefRepository _tblStudent_TestRoom_XRefRepository;
        private readonly ItblStudentTestOverrideRepository _tblStudentTestOverrideRepository;
        private readonly ItblTeamRepository _tblTeamRepository;
        private readonly ItblCountryRepository _tblCountryRepository;
        private readonly ItblScannerRepository _tblScannerRepository;
        private readonly ItblStatusRepository _tblStatusRepository;
        private readonly ItblAnswerKeyRepository _tblAnswerKeyRepository;
        private readonly ItblStateDirectorRepository _tblStateDirectorRepository;

        /// <summary>
        /// Builds one new concrete repository from clsPRIRATORScannerDAL.Repositories for every
        /// field. Two BuinessLayer instances created this way therefore share no repository
        /// objects.
        /// </summary>
        public BuinessLayer()
        {
            _tblAnswerRepository = new tblAnswerRepository();
            _tblAnswerEssayRepository = new tblAnswerEssayRepository();
            _tblAnswerSpeechRepository = new tblAnswerSpeechRepository();
            _tblAnswerInterviewRepository = new tblAnswerInterviewRepository();
            _tblCredentialRepository = new tblCredentialRepository();
            _tblTestRepository = new tblTestRepository();
            _tblTestTypeRepository = new tblTestTypeRepository();
            _tblStudentRepository = new tblStudentRepository();
            _tblAnswerOverrideRepository = new tblAnswerOverrideRepository();
            _tblCategoryRepository = new tblCategoryRepository();
            _tblClassRepository = new tblClassRepository();
            _tblCoachRepository = new tblCoachRepository();
            _tblContactTypeRepository = new tblContactTypeRepository();
            _tblContestRepository = new tblContestRepository();
            _tblContest_Coordinator_XRefRepository = new tblContest_Coordinator_XRefRepository();
            _tblContestRuleRepository = new tblContestRuleRepository();
            _tblCoordinatorRepository = new tblCoordinatorRepository();
            _tblCoordinatorContactRepository = new tblCoordinatorContactRepository();
            _tblDivisionRepository = new tblDivisionRepository();
            _tblLocationRepository = new tblLocationRepository();
            _tblMasterRepository = new tblMasterRepository();
            _tblRoomRepository = new tblRoomRepository();
            _tblRoomTimeRepository = new tblRoomTimeRepository();
            _tblStudent_TestRoom_XRefRepository = new tblStudent_TestRoom_XRefRepository();
            _tblStudentTestOverrideRepository = new tblStudentTestOverrideRepository();
            _tblTeamRepository = new tblTeamRepository();
            _tblCountryRepository = new tblCountryRepository();
            _tblScannerRepository = new tblScannerRepository();
            _tblStatusRepository = new tblStatusRepository();
            _tblAnswerKeyRepository = new tblAnswerKeyRepository();
            _tblStateDirectorRepository = new tblStateDirectorRepository();
        }

        /// <summary>
        /// Lets the caller supply every repository, for example substitutes that implement the same
        /// interfaces. Each parameter has a distinct interface type, so passing arguments in the
        /// wrong position fails to compile instead of wiring the wrong repository. Note that
        /// testTypeRepository comes before testRepository in the list.
        /// </summary>
        public BuinessLayer(ItblAnswerRepository answerRepository,
            ItblAnswerEssayRepository answerEssayRepository,
            ItblAnswerSpeechRepository answerSpeechRepository,
            ItblAnswerInterviewRepository answerInterviewRepository,
            ItblCredentialRepository credentialRepository,
            ItblTestTypeRepository testTypeRepository,
            ItblTestRepository testRepository,
            ItblStudentRepository studentRepository,
            ItblAnswerOverrideRepository answerOverrideRepository,
            ItblCategoryRepository categoryRepositry,
            ItblClassRepository classRepository,
            ItblCoachRepository CoachRepository,
            ItblContactTypeRepository ContactTypeRepository,
            ItblContestRepository ContestRepository,
            ItblContest_Coordinator_XRefRepository Contest_Coordinator_XRefRepository,
            ItblContestRuleRepository ContestRuleRepository,
            ItblCoordinatorRepository CoordinatorRepository,
            ItblCoordinatorContactRepository CoordinatorContactRepository,
            ItblDivisionRepository DivisionRepository,
            ItblLocationRepository LocationRepository,
            ItblMasterRepository MasterRepository,
            ItblRoomRepository RoomRepository,
            ItblRoomTimeRepository RoomTimeRepository,
            ItblStudent_TestRoom_XRefRepository Student_TestRoom_XRefRepository,
            ItblStudentTestOverrideRepository StudentTestOverrideRepository,
            ItblTeamRepository TeamRepository,
            ItblCountryRepository CountryRepository,
            ItblScannerRepository ScannerRepository,
            ItblStatusRepository StatusRepository,
            ItblAnswerKeyRepository AnswerKeyRepository,
            ItblStateDirectorRepository StateDirectoryRepository)
        {
            // Arguments are stored exactly as given and nothing is checked. A null repository only
            // shows up when a method that uses that field is called.
            _tblAnswerRepository = answerRepository;
            _tblAnswerEssayRepository = answerEssayRepository;
            _tblAnswerSpeechRepository = answerSpeechRepository;
            _tblAnswerInterviewRepository = answerInterviewRepository;
            _tblCredentialRepository = credentialRepository;
            _tblTestRepository = testRepository;
            _tblTestTypeRepository = testTypeRepository;
            _tblStudentRepository = studentRepository;
            _tblAnswerOverrideRepository = answerOverrideRepository;
            _tblCategoryRepository = categoryRepositry;
            _tblClassRepository = classRepository;
            _tblCoachRepository = CoachRepository;
            _tblContactTypeRepository = ContactTypeRepository;
            _tblContestRepository = ContestRepository;
            _tblContest_Coordinator_XRefRepository = Contest_Coordinator_XRefRepository;
            _tblContestRuleRepository = ContestRuleRepository;
            _tblCoordinatorRepository = CoordinatorRepository;
            _tblCoordinatorContactRepository = CoordinatorContactRepository;
            _tblDivisionRepository = DivisionRepository;
            _tblLocationRepository = LocationRepository;
            _tblMasterRepository = MasterRepository;
            _tblRoomRepository = RoomRepository;
            _tblRoomTimeRepository = RoomTimeRepository;
            _tblStudent_TestRoom_XRefRepository = Student_TestRoom_XRefRepository;
            _tblStudentTestOverrideRepository = StudentTestOverrideRepository;
            _tblTeamRepository = TeamRepository;
            _tblCountryRepository = CountryRepository;
            _tblScannerRepository = ScannerRepository;
            _tblStatusRepository = StatusRepository;
            _tblAnswerKeyRepository = AnswerKeyRepository;
            _tblStateDirectorRepository = StateDirectoryRepository;
        }

        #region Answers

        /// <summary>
        /// Contest creation goes through the answer repository rather than the contest repository.
        /// The method returns nothing, so a caller that needs the new contest's record has to query
        /// for it afterwards.
        /// </summary>
        public void CreateNewContest(string strContestName, string strModifyBy)
        {
            _tblAnswerRepository.CreateNewContest(strContestName, strModifyBy);
        }

        /// <summary>
        /// Takes its arguments in the order test, student, judge, whereas CleanStudentTestAnswers
        /// takes student, test, judge. All three are ints, so a swap still compiles. For example,
        /// (12, 40, 1) here means test 12 and student 40, but the same numbers passed to
        /// CleanStudentTestAnswers mean student 12 and test 40.
        /// </summary>
        public void CleanStudentTestScore(int intTestID, int intStudentID, int intJudgeNumber)
        {
            _tblAnswerRepository.CleanStudentTestScore(intTestID, intStudentID, intJudgeNumber);
        }

        /// <summary>
        /// Links a credential ID to a team ID by forwarding both to the answer repository. Nothing
        /// is returned to confirm the change.
        /// </summary>
        public void UpsertCredentialTeam(int intCredentialID, int intTeamID)
        {
            _tblAnswerRepository.UpsertCredentialTeam(intCredentialID, intTeamID);

        }

        /// <summary>
        /// Served by the interview repository, not the answer repository, even though it reads team
        /// credentials for a contest. Changes to that repository's method affect this call.
        /// </summary>
        public IList<stp_Select_Team_Credentials_Result> GetTeamCredentialsResults(int intContestID)
        {
            return _tblAnswerInterviewRepository.GetTeamCredentialsResults(intContestID);
        }

        /// <summary>
        /// The boolTempTable flag defaults to false and is passed through unchanged. Callers that
        /// omit it get the repository's false behaviour.
        /// </summary>
        public IList<stp_Select_Team_OverAll_Score_By_Contest_Result> GetTeamOverallScore(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetTeamOverallScore(intContestID, boolTempTable);
        }

        /// <summary>
        /// Same contest and flag pass-through as GetTeamOverallScore, but it returns the per-test
        /// result type.
        /// </summary>
        public IList<stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result> GetTeamOverallScore_With_Test(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetTeamOverallScore_With_Test(intContestID, boolTempTable);
        }

        /// <summary>
        /// Objective-only team scores for a contest. The boolTempTable flag is forwarded unchanged
        /// and defaults to false.
        /// </summary>
        public IList<stp_Select_Team_Objective_Score_By_Contest_Result> GetTeamObjectiveScore(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetTeamObjectiveScore(intContestID, boolTempTable);
        }

        /// <summary>
        /// Student-level counterpart of GetTeamOverallScore, with the same boolTempTable default of
        /// false.
        /// </summary>
        public IList<stp_Select_Student_OverAll_Score_By_Contest_Result> GetStudentOverallScore(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetStudentOverallScore(intContestID, boolTempTable);
        }

        /// <summary>
        /// Per-test student scores for a contest. The flag is forwarded as given.
        /// </summary>
        public IList<stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result> GetStudentOverallScore_With_Test(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetStudentOverallScore_With_Test(intContestID, boolTempTable);
        }

        /// <summary>
        /// Team rankings including individuals for a contest. The boolTempTable flag defaults to
        /// false.
        /// </summary>
        public IList<stp_Select_Team_Individual_Rankings_Result> GetTeamWithIndividuals(int intContestID, bool boolTempTable = false)
        {
            return _tblAnswerRepository.GetTeamWithIndividuals(intContestID, boolTempTable);
        }

        /// <summary>
        /// Objective roster rows for one contest, read through the answer repository.
        /// </summary>
        public IList<stp_Select_Objective_Roster_Result> GetObjectiveRoster(int intContestID)
        {
            return _tblAnswerRepository.GetObjectiveRoster(intContestID);
        }

        /// <summary>
        /// Forwards to CreateTempTables using a credential ID, whereas the score readers above are
        /// keyed by contest ID. The caller must supply the credential, not the contest.
        /// </summary>
        public void CreateReportTables(int intCredentialID)
        {
            _tblAnswerRepository.CreateTempTables(intCredentialID);
        }

        /// <summary>
        /// Returns the DateTime the answer repository reports for the given contest. The value is
        /// passed back without adjustment.
        /// </summary>
        public System.DateTime dtTempDate(int intContestID)
        {
            return _tblAnswerRepository.dtTempDate(intContestID);
        }

        /// <summary>
        /// Although the name mentions a test type, the only argument is a contest ID, and it is
        /// forwarded unchanged.
        /// </summary>
        public IList<stp_Select_AnswersByTestTypeID_Result> GetAllAnswersByTestTypeID(int intContestID)
        {
            return _tblAnswerRepository.GetAllAnswersByTestTypeID(intContestID);
        }

        /// <summary>
        /// Argument order is test then student, the reverse of GetObjectiveScore below.
        /// </summary>
        public IList<stp_ObjectiveScore_Result> GetObjectiveScoresByTestandStudent(int intTestID, int intStudentID)
        {
            return _tblAnswerRepository.GetObjectiveScoresByTestandStudent(intTestID, intStudentID);
        }

        /// <summary>
        /// All test scores for one contest, read through the answer repository.
        /// </summary>
        public IList<stp_AllTestScores_Result> GetAllTestScoresByContestID(int intContestID)
        {
            return _tblAnswerRepository.GetAllTestScoresByContestID(intContestID);
        }

        /// <summary>
        /// Argument order is test then contest.
        /// </summary>
        public IList<stp_Objectives_Answers_Result> GetAnswersByTest(int intTestID, int intContestID)
        {
            return _tblAnswerRepository.GetAnswersByTest(intTestID, intContestID);
        }

        /// <summary>
        /// Takes student, test, contest in that order and forwards them in the same order to
        /// GetScoreObjectives, a differently named repository method.
        /// GetObjectiveScoresByTestandStudent puts test before student.
        /// </summary>
        public IList<stp_Select_Score_Objective_Result> GetObjectiveScore(int intStudentID, int intTestID, int intContestID)
        {
            return _tblAnswerRepository.GetScoreObjectives(intStudentID, intTestID, intContestID);
        }

        /// <summary>
        /// This and the three download methods after it each take only a contest ID and read
        /// through the answer repository, one per answer kind: objective, essay, speech and
        /// interview.
        /// </summary>
        public IList<stp_Select_Objective_Download_Result> GetObjectiveDownload(int intContestID)
        {
            return _tblAnswerRepository.GetObjectiveDownload(intContestID);
        }

        public IList<stp_Select_Essay_Download_Result> GetEssayDownload(int intContestID)
        {
            return _tblAnswerRepository.GetEssayDownload(intContestID);
        }

        public IList<stp_Select_Speech_Download_Result> GetSpeechDownload(int intContestID)
        {
            return _tblAnswerRepository.GetSpeechDownload(intContestID);
        }

        public IList<stp_Select_Interview_Download_Result> GetInterviewDownload(int intContestID)
        {
            return _tblAnswerRepository.GetInterviewDownload(intContestID);
        }


        /// <summary>
        /// Keeps only rows whose Active is true. It also passes selectors for the tblTest and
        /// tblStudent navigation properties, so both are named to the repository alongside the
        /// filter.
        /// </summary>
        public IList<tblAnswer> GetAllAnswers()
        {
            return
         _tblAnswerRepository.GetList(x => x.Active.Equals(true), d => d.tblTest, x => x.tblStudent);
        }

        /// <summary>
        /// Like the speech, interview and essay variants below, this reads through the answer
        /// repository even though those variants return their own entity types.
        /// </summary>
        public IList<tblAnswer> GetAllAnswersByContest(int intContestID)
        {
            return _tblAnswerRepository.GetObjectiveAnswersByContest(intContestID);
        }

        /// <summary>
        /// Speech answers for a contest come from the answer repository, not
        /// _tblAnswerSpeechRepository.
        /// </summary>
        public IList<tblAnswerSpeech> GetAllSpeechAnswersByContest(int intContestID)
        {
            return _tblAnswerRepository.GetSpeechAnswersByContest(intContestID);
        }

        /// <summary>
        /// Interview answers for a contest are likewise read through the answer repository.
        /// </summary>
        public IList<tblAnswerInterview> GetAllInterviewAnswersByContest(int intContestID)
        {
            return _tblAnswerRepository.GetInterviewAnswersByContest(intContestID);
        }

        /// <summary>
        /// Essay answers for a contest, again read through the answer repository.
        /// </summary>
        public IList<tblAnswerEssay> GetAllEssayAnswersByContest(int intContestID)
        {
            return _tblAnswerRepository.GetEssayAnswersByContest(intContestID);
        }

        /// <summary>
        /// Matches StudentID against the integer argument and requires Active. Only the tblStudent
        /// selector is passed, not tblTest.
        /// </summary>
        public IList<tblAnswer> GetAnswerByStudentNumber(int intStudentID)
        {
            return _tblAnswerRepository
                .GetList(d => d.StudentID.Equals(intStudentID) && d.Active.Equals(true), d => d.tblStudent);
        }

        /// <summary>
        /// Filters on student, test and Active with no navigation selectors. The result holds every
        /// active row for that pair, for example one per question number.
        /// </summary>
        public IList<tblAnswer> GetAnswerByStudentIDandTestID(int intStudentID, int intTestID)
        {
            return
                _tblAnswerRepository.GetList(d => d.StudentID.Equals(intStudentID) && d.Active.Equals(true) && d.TestID.Equals(intTestID));
        }

        /// <summary>
        /// Keeps only active rows of the test whose QuestionNumber is 1, so each student appears
        /// through that single row. For example, 30 students on a 50-question test, each with one
        /// active question-1 row, give 30 rows instead of 1500.
        /// </summary>
        public IList<tblAnswer> GetUniqueTestWithinAnswer(int TestID)
        {
            return
                _tblAnswerRepository.GetList(d => d.TestID.Equals(TestID) && d.QuestionNumber.Equals(1) && d.Active.Equals(true));
        }

        /// <summary>
        /// Matches student, test and Active but places no restriction on QuestionNumber. The single
        /// row returned is whatever GetSingle yields for that pair.
        /// </summary>
        public tblAnswer GetByStudentandTest(int studentID, int testID)
        {
            return _tblAnswerRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.Active.Equals(true));
        }

        /// <summary>
        /// Narrows the lookup to one question number as well as student, test and Active.
        /// </summary>
        public tblAnswer GetByStudentandTestandQuestion(int studentID, int testID, int questionNumber)
        {
            return _tblAnswerRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.QuestionNumber.Equals(questionNumber) && d.Active.Equals(true));
        }

        /// <summary>
        /// Looks up by primary AnswerID without an Active filter, so an inactive answer can still
        /// be returned.
        /// </summary>
        public tblAnswer GetAnswersByID(int intAnswerID)
        {
            return _tblAnswerRepository.GetSingle(d => d.AnswerID.Equals(intAnswerID));
        }

        /// <summary>
        /// params lets callers pass one entity, several, or an existing array. AddAnswer(a, b)
        /// hands a two-element array to the repository, and AddAnswer() hands an empty one.
        /// </summary>
        public void AddAnswer(params tblAnswer[] answers)
        {
            _tblAnswerRepository.Add(answers);
        }

        /// <summary>
        /// Same params behaviour as AddAnswer; the array is forwarded to Update unchanged.
        /// </summary>
        public void UpdateAnswer(params tblAnswer[] answers)
        {
            _tblAnswerRepository.Update(answers);
        }

        /// <summary>
        /// Removes whatever entities are passed. No Active flag is set here first.
        /// </summary>
        public void RemoveAnswer(params tblAnswer[] answer)
        {
            _tblAnswerRepository.Remove(answer);
        }

        /// <summary>
        /// Order is student, test, judge; see CleanStudentTestScore for the reversed first pair.
        /// </summary>
        public void CleanStudentTestAnswers(int intStudentID, int intTestID, int intJudgeNumber)
        {
            _tblAnswerRepository.CleanStudentTestAnswers(intStudentID, intTestID, intJudgeNumber);
        }

        /// <summary>
        /// Contest-wide clean-up keyed only by contest ID, forwarded to the answer repository.
        /// </summary>
        public void CleanCompetition(int intContestID)
        {
            _tblAnswerRepository.CleanCompetition(intContestID);
        }

        /// <summary>
        /// Contest-wide score clean-up. It is separate from CleanCompetition and also keyed only by
        /// contest ID.
        /// </summary>
        public void CleanScores(int intContestID)
        {
            _tblAnswerRepository.CleanScores(intContestID);
        }

        /// <summary>
        /// Passes the answer string strAnswerKey to the repository without parsing or checking it,
        /// together with student, test and the modifying user.
        /// </summary>
        public void stp_Insert_Answers_Objective(int intStudentID, int intTestID, string strModifiedBy, string strAnswerKey)
        {
            _tblAnswerRepository.stp_Insert_Answers_Objective(intStudentID, intTestID, strModifiedBy, strAnswerKey);
        }
        #endregion Answers

        #region Answer Essays

        /// <summary>
        /// Contest-keyed essay answers, read through the essay repository.
        /// </summary>
        public IList<stp_Select_EssayAnswersByTestTypeID_Result> GetAllEssayAnswersByTestTypeID(int intContestID)
        {
            return _tblAnswerEssayRepository.GetAllEssayAnswersByTestTypeID(intContestID);
        }

        /// <summary>
        /// Order is test then student. The result is grouped by judge according to the result type.
        /// </summary>
        public IList<stp_Select_EssayScoreByJudge_Result> GetEssayScoreByJudge(int intTestID, int intStudentID)
        {
            return _tblAnswerEssayRepository.GetEssayScoreByJudge(intTestID, intStudentID);
        }

        /// <summary>
        /// Essay scores for one test in one contest.
        /// </summary>
        public IList<stp_Select_EssayScores_Result> GetEssayScore(int intTestID, int intContestID)
        {
            return _tblAnswerEssayRepository.GetEssayScore(intTestID, intContestID);
        }

        /// <summary>
        /// Order is test, student, contest.
        /// </summary>
        public IList<stp_EssayScore_Result> GetEssayScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            return _tblAnswerEssayRepository.GetEssayScoresByTestandStudent(intTestID, intStudentID, intContestID);
        }

        /// <summary>
        /// Essay answers for one test within a contest.
        /// </summary>
        public IList<stp_Select_EssayAnswers_Result> GetEssayAnswersByTest(int intTestID, int intContestID)
        {
            return _tblAnswerEssayRepository.GetEssayAnswersByTest(intTestID, intContestID);
        }

        /// <summary>
        /// Keeps active essay rows and names the tblTest and tblStudent navigation properties.
        /// </summary>
        public IList<tblAnswerEssay> GetAllAnswersEssay()
        {
            return
                _tblAnswerEssayRepository.GetList(x => x.Active.Equals(true), x => x.tblTest, x => x.tblStudent);
        }

        /// <summary>
        /// Unlike GetAnswerByStudentNumber, there is no Active filter, so inactive essay rows for
        /// the student are included.
        /// </summary>
        public IList<tblAnswerEssay> GetAnswerEssayByStudentNumber(int intStudentID)
        {
            return _tblAnswerEssayRepository
                .GetList(d => d.StudentID.Equals(intStudentID), d => d.tblStudent);
        }

        /// <summary>
        /// Matches student and test only, with no judge, question or Active condition.
        /// </summary>
        public tblAnswerEssay GetAnsEssayByStudentandTest(int studentID, int testID)
        {
            return _tblAnswerEssayRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID));
        }

        /// <summary>
        /// Argument order is JudgeNumber before questionNumber, and both are ints. There is no
        /// Active filter here, unlike the judge-only lookup below.
        /// </summary>
        public tblAnswerEssay GetAnsEssayByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber)
        {
            return _tblAnswerEssayRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.QuestionNumber.Equals(questionNumber) && d.JudgeNumber.Equals(JudgeNumber));
        }

        /// <summary>
        /// Requires Active but does not restrict QuestionNumber.
        /// </summary>
        public tblAnswerEssay GetAnsEssayByStudentandTestandJudge(int studentID, int testID, int JudgeNumber)
        {
            return _tblAnswerEssayRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.JudgeNumber.Equals(JudgeNumber) && d.Active.Equals(true));
        }


        /// <summary>
        /// Same params forwarding as AddAnswer, for essay entities.
        /// </summary>
        public void AddAnswerEssay(params tblAnswerEssay[] answersEssay)
        {
            _tblAnswerEssayRepository.Add(answersEssay);
        }

        /// <summary>
        /// Forwards the essay array to Update as given.
        /// </summary>
        public void UpdateAnswerEssay(params tblAnswerEssay[] answerEssays)
        {
            _tblAnswerEssayRepository.Update(answerEssays);
        }

        /// <summary>
        /// Forwards the essay array to Remove as given.
        /// </summary>
        public void RemoveAnswerEssay(params tblAnswerEssay[] answerEssay)
        {
            _tblAnswerEssayRepository.Remove(answerEssay);
        }

        /// <summary>
        /// The five-argument overload forwards to the repository's own five-argument method and
        /// passes no divergent value itself.
        /// </summary>
        public void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            _tblAnswerEssayRepository.stp_Insert_Answers_Essay(intStudentID, intTestID, intJudgeNumber, strModifiedBy, strAnswerKey);
        }
        /// <summary>
        /// Adds boolDivergent, passed to the repository's six-argument overload. Use this form when
        /// the insert must record the divergent setting.
        /// </summary>
        public void stp_Insert_Answers_Essay(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey, bool boolDivergent)
        {
            _tblAnswerEssayRepository.stp_Insert_Answers_Essay(intStudentID, intTestID, intJudgeNumber, strModifiedBy, strAnswerKey, boolDivergent);
        }

        /// <summary>
        /// Speech inserts go through the essay repository, not _tblAnswerSpeechRepository.
        /// </summary>
        public void stp_Insert_Answers_Speech(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            _tblAnswerEssayRepository.stp_Insert_Answers_Speech(intStudentID, intTestID, intJudgeNumber, strModifiedBy, strAnswerKey);
        }

        /// <summary>
        /// Interview inserts also go through the essay repository.
        /// </summary>
        public void stp_Insert_Answers_Interview(int intStudentID, int intTestID, int intJudgeNumber, string strModifiedBy, string strAnswerKey)
        {
            _tblAnswerEssayRepository.stp_Insert_Answers_Interview(intStudentID, intTestID, intJudgeNumber, strModifiedBy, strAnswerKey);
        }

        #endregion Answer Essays

        #region Preslugs

        /// <summary>
        /// All four preslug queries, including the objective and essay ones, go through the speech
        /// repository. Test ID, student-number range and room-name range are passed as strings
        /// exactly as received.
        /// </summary>
        public IList<stp_Select_Preslug_Objective_Result> SelectObjectivePreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd)
        {
            return _tblAnswerSpeechRepository.SelectObjectivePreslug(intContestID, strTestID, strStudentNumberStart, strStudentNumberEnd, strRoomNameStart, strRoomNameEnd);
        }

        /// <summary>
        /// Adds strJudgeNumbers, a single string forwarded unchanged, to the same range arguments
        /// used by the objective preslug.
        /// </summary>
        public IList<stp_Select_Preslug_Speech_Result> SelectSpeechPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            return _tblAnswerSpeechRepository.SelectSpeechPreslug(intContestID, strTestID, strStudentNumberStart, strStudentNumberEnd, strRoomNameStart, strRoomNameEnd, strJudgeNumbers);
        }

        /// <summary>
        /// Interview preslug with the same string range and judge-number arguments.
        /// </summary>
        public IList<stp_Select_Preslug_Interview_Result> SelectInterviewPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            return _tblAnswerSpeechRepository.SelectInterviewPreslug(intContestID, strTestID, strStudentNumberStart, strStudentNumberEnd, strRoomNameStart, strRoomNameEnd, strJudgeNumbers);
        }

        /// <summary>
        /// Essay preslug, also served by the speech repository.
        /// </summary>
        public IList<stp_Select_Preslug_Essay_Result> SelectEssayPreslug(int intContestID, string strTestID, string strStudentNumberStart, string strStudentNumberEnd, string strRoomNameStart, string strRoomNameEnd, string strJudgeNumbers)
        {
            return _tblAnswerSpeechRepository.SelectEssayPreslug(intContestID, strTestID, strStudentNumberStart, strStudentNumberEnd, strRoomNameStart, strRoomNameEnd, strJudgeNumbers);
        }

        #endregion Preslugs

        #region Divergents

        /// <summary>
        /// Each divergent score list is read through the answer repository, while each matching Set
        /// method below writes through the kind-specific repository.
        /// </summary>
        public IList<stp_Select_Essay_Scores_For_Divergent_Result> GetEssayScoreListForDivergent(int intContestID)
        {
            return _tblAnswerRepository.GetEssayScoreListForDivergent(intContestID);
        }

        /// <summary>
        /// Takes student, judge and modifying user but no test or contest ID; the repository
        /// receives only those three values.
        /// </summary>
        public void SetEssayDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            _tblAnswerEssayRepository.SetEssayDivergents(intStudentID, intJudgeNumber, strModifiedBy);
        }

        /// <summary>
        /// Interview scores for divergence checking, read through the answer repository.
        /// </summary>
        public IList<stp_Select_Interview_Scores_For_Divergent_Result> GetInterviewScoreListForDivergent(int intContestID)
        {
            return _tblAnswerRepository.GetInterviewScoreListForDivergent(intContestID);
        }

        /// <summary>
        /// Written through the interview repository with the same student, judge and modifier
        /// arguments.
        /// </summary>
        public void SetInterviewDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            _tblAnswerInterviewRepository.SetInterviewDivergents(intStudentID, intJudgeNumber, strModifiedBy);
        }

        /// <summary>
        /// Speech scores for divergence checking, also read through the answer repository.
        /// </summary>
        public IList<stp_Select_Speech_Scores_For_Divergent_Result> GetSpeechScoreListForDivergent(int intContestID)
        {
            return _tblAnswerRepository.GetSpeechScoreListForDivergent(intContestID);
        }

        /// <summary>
        /// Written through the speech repository.
        /// </summary>
        public void SetSpeechDivergents(int intStudentID, int intJudgeNumber, string strModifiedBy)
        {
            _tblAnswerSpeechRepository.SetSpeechDivergents(intStudentID, intJudgeNumber, strModifiedBy);
        }

        #endregion Divergents

        #region Answer Speech

        /// <summary>
        /// Order is test then student, matching the essay and interview by-judge methods.
        /// </summary>
        public IList<stp_Select_SpeechScoreByJudge_Result> GetSpeechScoreByJudge(int intTestID, int intStudentID)
        {
            return _tblAnswerSpeechRepository.GetSpeechScoreByJudge(intTestID, intStudentID);
        }

        /// <summary>
        /// Contest-keyed speech answers from the speech repository.
        /// </summary>
        public IList<stp_Select_SpeechAnswersByTestTypeID_Result> GetAllSpeechAnswersByTestTypeID(int intContestID)
        {
            return _tblAnswerSpeechRepository.GetAllSpeechAnswersByTestTypeID(intContestID);
        }

        /// <summary>
        /// Order is test, student, contest.
        /// </summary>
        public IList<stp_SpeechScore_Result> GetSpeechScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            return _tblAnswerSpeechRepository.GetSpeechScoresByTestandStudent(intTestID, intStudentID, intContestID);
        }

        /// <summary>
        /// Speech answers for one test within a contest.
        /// </summary>
        public IList<stp_Select_SpeechAnswers_Result> GetSpeechAnswersByTest(int intTestID, int intContestID)
        {
            return _tblAnswerSpeechRepository.GetSpeechAnswersByTest(intTestID, intContestID);
        }

        /// <summary>
        /// Active speech rows with tblTest and tblStudent named.
        /// </summary>
        public IList<tblAnswerSpeech> GetAllAnswersSpeech()
        {
            return
                _tblAnswerSpeechRepository.GetList(x => x.Active.Equals(true), x => x.tblTest, x => x.tblStudent);
        }

        /// <summary>
        /// No Active filter, so inactive speech rows for the student are returned too.
        /// </summary>
        public IList<tblAnswerSpeech> GetAnswerSpeechByStudentNumber(int intStudentID)
        {
            return _tblAnswerSpeechRepository
                .GetList(d => d.StudentID.Equals(intStudentID), d => d.tblStudent);
        }

        /// <summary>
        /// Speech scores for one test in one contest.
        /// </summary>
        public IList<stp_Select_SpeechScores_Result> GetSpeechScore(int intTestID, int intContestID)
        {
            return _tblAnswerSpeechRepository.GetSpeechScore(intTestID, intContestID);
        }

        /// <summary>
        /// Matches student and test only, without judge, question or Active conditions.
        /// </summary>
        public tblAnswerSpeech GetAnsSpeechByStudentandTest(int studentID, int testID)
        {
            return _tblAnswerSpeechRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID));
        }

        /// <summary>
        /// JudgeNumber precedes questionNumber in the arguments, and there is no Active filter.
        /// </summary>
        public tblAnswerSpeech GetAnsSpeechByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber)
        {
            return _tblAnswerSpeechRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.QuestionNumber.Equals(questionNumber) && d.JudgeNumber.Equals(JudgeNumber));
        }

        /// <summary>
        /// Requires Active and matches judge, but not question.
        /// </summary>
        public tblAnswerSpeech GetAnsSpeechByStudentandTestandJudge(int studentID, int testID, int JudgeNumber)
        {
            return _tblAnswerSpeechRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.JudgeNumber.Equals(JudgeNumber) && d.Active.Equals(true));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddAnswerSpeech(params tblAnswerSpeech[] answersSpeech)
        {
            _tblAnswerSpeechRepository.Add(answersSpeech);
        }

        /// <summary>
        /// params array forwarded to Update.
        /// </summary>
        public void UpdateAnswerSpeech(params tblAnswerSpeech[] answerSpeechs)
        {
            _tblAnswerSpeechRepository.Update(answerSpeechs);
        }

        /// <summary>
        /// params array forwarded to Remove.
        /// </summary>
        public void RemoveAnswerSpeech(params tblAnswerSpeech[] answerSpeech)
        {
            _tblAnswerSpeechRepository.Remove(answerSpeech);
        }

        #endregion Answer Speech

        #region Answer Interview

        /// <summary>
        /// Order is test then student.
        /// </summary>
        public IList<stp_Select_InterviewScoreByJudge_Result> GetInterviewScoreByJudge(int intTestID, int intStudentID)
        {
            return _tblAnswerInterviewRepository.GetInterviewScoreByJudge(intTestID, intStudentID);
        }

        /// <summary>
        /// Contest-keyed interview answers from the interview repository.
        /// </summary>
        public IList<stp_Select_InterviewAnswersByTestTypeID_Result> GetAllInterviewAnswersByTestTypeID(int intContestID)
        {
            return _tblAnswerInterviewRepository.GetAllInterviewAnswersByTestTypeID(intContestID);
        }

        /// <summary>
        /// Order is test, student, contest.
        /// </summary>
        public IList<stp_InterviewScore_Result> GetInterviewScoresByTestandStudent(int intTestID, int intStudentID, int intContestID)
        {
            return _tblAnswerInterviewRepository.GetInterviewScoresByTestandStudent(intTestID, intStudentID, intContestID);
        }

        /// <summary>
        /// Interview answers for one test within a contest.
        /// </summary>
        public IList<stp_Select_InterviewAnswers_Result> GetInterviewAnswersByTest(int intTestID, int intContestID)
        {
            return _tblAnswerInterviewRepository.GetInterviewAnswersByTest(intTestID, intContestID);
        }

        /// <summary>
        /// Active interview rows with tblTest and tblStudent named.
        /// </summary>
        public IList<tblAnswerInterview> GetAllAnswersInterview()
        {
            return
                _tblAnswerInterviewRepository.GetList(x => x.Active.Equals(true), x => x.tblTest, x => x.tblStudent);
        }

        /// <summary>
        /// No Active filter, so the student's inactive interview rows are included.
        /// </summary>
        public IList<tblAnswerInterview> GetAnswerInterviewByStudentNumber(int intStudentID)
        {
            return _tblAnswerInterviewRepository
                .GetList(d => d.StudentID.Equals(intStudentID), d => d.tblStudent);
        }

        /// <summary>
        /// Interview scores for one test in one contest.
        /// </summary>
        public IList<stp_Select_InterviewScores_Result> GetInterviewScore(int intTestID, int intContestID)
        {
            return _tblAnswerInterviewRepository.GetInterviewScore(intTestID, intContestID);
        }

        /// <summary>
        /// Requires Active and matches student, test and judge, but not question.
        /// </summary>
        public tblAnswerInterview GetAnsInterviewByStudentandTestandJudge(int studentID, int testID, int JudgeNumber)
        {
            return _tblAnswerInterviewRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.JudgeNumber.Equals(JudgeNumber) && d.Active.Equals(true));
        }

        /// <summary>
        /// JudgeNumber precedes questionNumber, and there is no Active filter.
        /// </summary>
        public tblAnswerInterview GetAnsInterviewByStudentandTestandQuestionandJudge(int studentID, int testID, int JudgeNumber, int questionNumber)
        {
            return _tblAnswerInterviewRepository.GetSingle(d => d.StudentID.Equals(studentID) && d.TestID.Equals(testID) && d.QuestionNumber.Equals(questionNumber) && d.JudgeNumber.Equals(JudgeNumber));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddAnswerInterview(params tblAnswerInterview[] answersInterview)
        {
            _tblAnswerInterviewRepository.Add(answersInterview);
        }

        /// <summary>
        /// params array forwarded to Update.
        /// </summary>
        public void UpdateAnswerInterview(params tblAnswerInterview[] answerInterviews)
        {
            _tblAnswerInterviewRepository.Update(answerInterviews);
        }

        /// <summary>
        /// params array forwarded to Remove.
        /// </summary>
        public void RemoveAnswerInterview(params tblAnswerInterview[] answerInterview)
        {
            _tblAnswerInterviewRepository.Remove(answerInterview);
        }

        #endregion Answer Interview

        #region Answer Overrides

        /// <summary>
        /// Uses GetAll with no predicate and names the tblAnswer navigation property.
        /// </summary>
        public IList<tblAnswerOverride> GetAlltblAnswerOverrides()
        {
            return _tblAnswerOverrideRepository.GetAll(a => a.tblAnswer);
        }

        /// <summary>
        /// Filters through the override's tblAnswer.ContestID and names the two-step path
        /// tblAnswer.tblTest. An override therefore needs an associated answer to match a contest.
        /// </summary>
        public IList<tblAnswerOverride> GetAlltblAnswerOverridesByContest(int intContestID)
        {
            return _tblAnswerOverrideRepository.GetList(d => d.tblAnswer.ContestID.Equals(intContestID), t => t.tblAnswer.tblTest);
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddtblAnswerOverride(params tblAnswerOverride[] tblAnswerOverrides)
        {
            _tblAnswerOverrideRepository.Add(tblAnswerOverrides);
        }

        public void UpdatetblAnswerOverride(params tblAnswerOverride[] tblAnswerOverrides)
        {
            _tblAnswerOverrideRepository.Update(tblAnswerOverrides);
        }

        public void RemovetblAnswerOverride(params tblAnswerOverride[] tblAnswerOverride)
        {
            _tblAnswerOverrideRepository.Remove(tblAnswerOverride);
        }
        #endregion Answer Overrides

        #region Answer Keys

        /// <summary>
        /// Keeps active answer keys and names tblTest.
        /// </summary>
        public IList<tblAnswerKey> GetAllAnswerKeys()
        {
            return _tblAnswerKeyRepository.GetList(x => x.Active.Equals(true), t => t.tblTest);
        }

        /// <summary>
        /// Every active key row for the test, one per stored question.
        /// </summary>
        public IList<tblAnswerKey> GetAnswersByTestID(int TestID)
        {
            return _tblAnswerKeyRepository.GetList(d => d.TestID.Equals(TestID) && d.Active);
        }

        /// <summary>
        /// Answer-key download rows for a contest.
        /// </summary>
        public IList<stp_Select_AnswersKey_Download_Result> GetAnswerKeyDownload(int intContestID)
        {
            return _tblAnswerKeyRepository.GetAnswerKeyDownload(intContestID);
        }

        /// <summary>
        /// Looks up by AnswerKeyID without an Active filter.
        /// </summary>
        public tblAnswerKey GetAnswerByID(int AnswerKeyID)
        {
            return _tblAnswerKeyRepository.GetSingle(c => c.AnswerKeyID.Equals(AnswerKeyID));
        }
        /// <summary>
        /// Matches TestID alone, with no question number or Active condition.
        /// GetAnswerKeyByTestIDandQuestion narrows the lookup to one question.
        /// </summary>
        public tblAnswerKey GetAnswerByTestID(int intTestID)
        {
            return _tblAnswerKeyRepository.GetSingle(c => c.TestID.Equals(intTestID));
        }
        /// <summary>
        /// Matches test and question without an Active filter.
        /// </summary>
        public tblAnswerKey GetAnswerKeyByTestIDandQuestion(int intTestID, int intQuestionNumber)
        {
            return _tblAnswerKeyRepository.GetSingle(c => c.TestID.Equals(intTestID) && c.QuestionNumber.Equals(intQuestionNumber));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddAnswerKey(params tblAnswerKey[] tblAnswerKeys)
        {
            _tblAnswerKeyRepository.Add(tblAnswerKeys);
        }

        public void UpdateAnswerKey(params tblAnswerKey[] tblAnswerKeys)
        {
            _tblAnswerKeyRepository.Update(tblAnswerKeys);
        }
 
        public void RemoveAnswerKey(params tblAnswerKey[] tblAnswerKey)
        {
            _tblAnswerKeyRepository.Remove(tblAnswerKey);
        }
        #endregion Answer Keys

        #region Credentials

        /// <summary>
        /// GetAll with no predicate or selectors.
        /// </summary>
        public IList<tblCredential> GetAllCredentials()
        {
            return _tblCredentialRepository.GetAll();
        }

        /// <summary>
        /// Both sides are lowercased before comparing, so 'Admin' and 'admin' match the same
        /// username. It also names the tblTeams and tblCoordinator navigation properties; the
        /// NoIncludes variant omits them.
        /// </summary>
        public tblCredential GetCredentialLogin(string strUserName)
        {
            return _tblCredentialRepository.GetSingle(d => d.Username.ToLower().Equals(strUserName.ToLower()), x => x.tblTeams, x => x.tblCoordinator);
        }

        /// <summary>
        /// Same lowercase username match without the navigation selectors.
        /// </summary>
        public tblCredential GetCredentialLoginNoIncludes(string strUserName)
        {
            return _tblCredentialRepository.GetSingle(d => d.Username.ToLower().Equals(strUserName.ToLower()));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddCredential(params tblCredential[] Credentials)
        {
            _tblCredentialRepository.Add(Credentials);
        }

        public void UpdateCredential(params tblCredential[] Credentials)
        {
            _tblCredentialRepository.Update(Credentials);
        }

        public void RemoveCredential(params tblCredential[] Credential)
        {
            _tblCredentialRepository.Remove(Credential);
        }

        #endregion Credentials

        #region Categories

        /// <summary>
        /// GetAll naming tblContest, with no Active filter.
        /// </summary>
        public IList<tblCategory> GetAlltblCategorys()
        {
            return _tblCategoryRepository.GetAll(a => a.tblContest);
        }

        /// <summary>
        /// Requires an exact Name match within the contest, and the category must be active.
        /// </summary>
        public tblCategory GetCategoryIDByName(string CategoryName, int intContestID)
        {
            return _tblCategoryRepository.GetSingle(c => c.Name.Equals(CategoryName) && c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// By CategoryID without an Active filter.
        /// </summary>
        public tblCategory GetCategoryByID(int intCategoryID)
        {
            return _tblCategoryRepository.GetSingle(c => c.CategoryID.Equals(intCategoryID));
        }

        /// <summary>
        /// Active categories of one contest.
        /// </summary>
        public IList<tblCategory> GetCategoryByContestID(int intContestID)
        {
            return _tblCategoryRepository.GetList(c => c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        public void AddtblCategory(params tblCategory[] tblCategorys)
        {
            _tblCategoryRepository.Add(tblCategorys);
        }

        public void UpdatetblCategory(params tblCategory[] tblCategorys)
        {
            _tblCategoryRepository.Update(tblCategorys);
        }

        public void RemovetblCategory(params tblCategory[] tblCategory)
        {
            _tblCategoryRepository.Remove(tblCategory);
        }

        #endregion Categories

        #region Classes

        /// <summary>
        /// GetAll naming tblContest.
        /// </summary>
        public IList<tblClass> GetAlltblClasss()
        {
            return _tblClassRepository.GetAll(a => a.tblContest);
        }

        /// <summary>
        /// Contest filter only; inactive classes are included.
        /// </summary>
        public IList<tblClass> GetClassByContestID(int intContestID)
        {
            return _tblClassRepository.GetList(c => c.ContestID.Equals(intContestID));
        }

        /// <summary>
        /// Name and contest must both match; there is no Active condition.
        /// </summary>
        public tblClass GetClassIDByNameandContestID(string ClassName, int ContestID)
        {
            return _tblClassRepository.GetSingle(c => c.Name.Equals(ClassName) && c.ContestID.Equals(ContestID));
        }

        public void AddtblClass(params tblClass[] tblClasss)
        {
            _tblClassRepository.Add(tblClasss);
        }

        public void UpdatetblClass(params tblClass[] tblClasss)
        {
            _tblClassRepository.Update(tblClasss);
        }

        public void RemovetblClass(params tblClass[] tblClass)
        {
            _tblClassRepository.Remove(tblClass);
        }

        #endregion Classes

        #region Coaches

        /// <summary>
        /// GetAll naming tblTeam.
        /// </summary>
        public IList<tblCoach> GetAllCoachs()
        {
            return _tblCoachRepository.GetAll(a => a.tblTeam);
        }

        /// <summary>
        /// Active coaches of the team, with tblTeam named.
        /// </summary>
        public IList<tblCoach> GetCoachByTeam(int intTeamID)
        {
            return _tblCoachRepository.GetList(a => a.TeamID.Equals(intTeamID) && a.Active.Equals(true),t => t.tblTeam);
        }

        /// <summary>
        /// Matches through the coach's team: tblTeam.TeamNumber must equal strTeamNumber and
        /// tblTeam.ContestID must equal the contest, in addition to the coach's Name and Active.
        /// </summary>
        public tblCoach GetByCoachNumberandNameandContestID(string strTeamNumber, string strCoachName, int intContestID)
        {
            return _tblCoachRepository.GetSingle(a => a.tblTeam.TeamNumber.Equals(strTeamNumber) && a.Name.Equals(strCoachName) && a.tblTeam.ContestID.Equals(intContestID) && a.Active.Equals(true),t => t.tblTeam);
        }

        /// <summary>
        /// By CoachID without an Active filter.
        /// </summary>
        public tblCoach GetCoachByID(int intCoachID)
        {
            return _tblCoachRepository.GetSingle(a => a.CoachID.Equals(intCoachID));
        }

        public void AddtblCoach(params tblCoach[] tblCoachs)
        {
            _tblCoachRepository.Add(tblCoachs);
        }

        public void UpdatetblCoach(params tblCoach[] tblCoachs)
        {
            _tblCoachRepository.Update(tblCoachs);
        }

        public void RemovetblCoach(params tblCoach[] tblCoach)
        {
            _tblCoachRepository.Remove(tblCoach);
        }
        #endregion Coaches

        #region Contact Types

        /// <summary>
        /// GetAll naming tblCoordinatorContact.
        /// </summary>
        public IList<tblContactType> GetAlltblContactTypes()
        {
            return _tblContactTypeRepository.GetAll(a => a.tblCoordinatorContact);
        }

        public void AddtblContactType(params tblContactType[] tblContactTypes)
        {
            _tblContactTypeRepository.Add(tblContactTypes);
        }

        public void UpdatetblContactType(params tblContactType[] tblContactTypes)
        {
            _tblContactTypeRepository.Update(tblContactTypes);
        }

        public void RemovetblContactType(params tblContactType[] tblContactType)
        {
            _tblContactTypeRepository.Remove(tblContactType);
        }
        #endregion Contact Types

        #region Contests

        /// <summary>
        /// GetAll with no predicate or selectors.
        /// </summary>
        public IList<tblContest> GetAllContests()
        {
            return _tblContestRepository.GetAll();
        }

        /// <summary>
        /// Names tblLocation and tblContest_Coordinator_XRef; GetContestByIDNoInclude is the same
        /// lookup without them.
        /// </summary>
        public tblContest GetContestByID(int ContestID)
        {
            return _tblContestRepository.GetSingle(d => d.ContestID.Equals(ContestID), l => l.tblLocation, c => c.tblContest_Coordinator_XRef);
        }

        /// <summary>
        /// By ContestID only, without navigation selectors or an Active filter.
        /// </summary>
        public tblContest GetContestByIDNoInclude(int ContestID)
        {
            return _tblContestRepository.GetSingle(d => d.ContestID.Equals(ContestID));
        }
   
        public void AddContest(params tblContest[] tblContests)
        {
            _tblContestRepository.Add(tblContests);
        }

        public void UpdateContest(params tblContest[] tblContests)
        {
            _tblContestRepository.Update(tblContests);
        }

        public void RemoveContest(params tblContest[] tblContest)
        {
            _tblContestRepository.Remove(tblContest);
        }

        #endregion Contests

        #region Contest Coordinator XRef

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblContest_Coordinator_XRef> GetAllContest_Coordinator_XRefs()
        {
            return _tblContest_Coordinator_XRefRepository.GetAll();
        }

        /// <summary>
        /// Filters on the linked coordinator's Active flag, not the cross-reference row's own, and
        /// names tblCoordinator.
        /// </summary>
        public IList<tblContest_Coordinator_XRef> GetAllContest_Coordinator_XRefsByContest(int intContestID)
        {
            return _tblContest_Coordinator_XRefRepository.GetList(d => d.ContestID.Equals(intContestID) && d.tblCoordinator.Active, co => co.tblCoordinator);
        }

        public void AddContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRefs)
        {
            _tblContest_Coordinator_XRefRepository.Add(tblContest_Coordinator_XRefs);
        }

        public void UpdateContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRefs)
        {
            _tblContest_Coordinator_XRefRepository.Update(tblContest_Coordinator_XRefs);
        }

        public void RemoveContest_Coordinator_XRef(params tblContest_Coordinator_XRef[] tblContest_Coordinator_XRef)
        {
            _tblContest_Coordinator_XRefRepository.Remove(tblContest_Coordinator_XRef);
        }

        #endregion Contest Coordinator XRef

        #region Contest Rules

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblContestRule> GetAlltblContestRules()
        {
            return _tblContestRuleRepository.GetAll();
        }

        public void AddtblContestRule(params tblContestRule[] tblContestRules)
        {
            _tblContestRuleRepository.Add(tblContestRules);
        }

        public void UpdatetblContestRule(params tblContestRule[] tblContestRules)
        {
            _tblContestRuleRepository.Update(tblContestRules);
        }

        public void RemovetblContestRule(params tblContestRule[] tblContestRule)
        {
            _tblContestRuleRepository.Remove(tblContestRule);
        }

        #endregion Contest Rules

        #region Coordinators

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblCoordinator> GetAllCoordinators()
        {
            return _tblCoordinatorRepository.GetAll();
        }

        /// <summary>
        /// By CoordinatorID without an Active filter.
        /// </summary>
        public tblCoordinator GetCoordinatorByID(int intCoordinatorID)
        {
            return _tblCoordinatorRepository.GetSingle(c => c.CoordinatorID.Equals(intCoordinatorID));
        }

        public void AddCoordinator(params tblCoordinator[] tblCoordinators)
        {
            _tblCoordinatorRepository.Add(tblCoordinators);
        }

        public void UpdateCoordinator(params tblCoordinator[] tblCoordinators)
        {
            _tblCoordinatorRepository.Update(tblCoordinators);
        }

        public void RemoveCoordinator(params tblCoordinator[] tblCoordinator)
        {
            _tblCoordinatorRepository.Remove(tblCoordinator);
        }

        #endregion Coordinators

        #region CoordinatorContacts

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblCoordinatorContact> GetAllCoordinatorContacts()
        {
            return _tblCoordinatorContactRepository.GetAll();
        }

        /// <summary>
        /// Active contacts of one coordinator, naming tblContactType.
        /// </summary>
        public IList<tblCoordinatorContact> GetCoordinatorContactsByCoordinatorID(int intCoordinatorID)
        {
            return _tblCoordinatorContactRepository.GetList(x => x.CoordinatorID.Equals(intCoordinatorID) && x.Active.Equals(true), y => y.tblContactType);
        }

        public void AddCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContacts)
        {
            _tblCoordinatorContactRepository.Add(tblCoordinatorContacts);
        }

        public void UpdateCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContacts)
        {
            _tblCoordinatorContactRepository.Update(tblCoordinatorContacts);
        }

        public void RemoveCoordinatorContact(params tblCoordinatorContact[] tblCoordinatorContact)
        {
            _tblCoordinatorContactRepository.Remove(tblCoordinatorContact);
        }
        #endregion CoordinatorContacts

        #region Countries

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblCountry> GetAllCountrys()
        {
            return _tblCountryRepository.GetAll();
        }

        /// <summary>
        /// Returns the whole country row matched on FullName; the caller reads the abbreviation
        /// from it.
        /// </summary>
        public tblCountry GetCountryAbbrevByName(string CountryName)
        {
            return _tblCountryRepository.GetSingle(c => c.FullName.Equals(CountryName));
        }

        public void AddCountry(params tblCountry[] tblCountrys)
        {
            _tblCountryRepository.Add(tblCountrys);
        }

        public void UpdateCountry(params tblCountry[] tblCountrys)
        {
            _tblCountryRepository.Update(tblCountrys);
        }

        public void RemoveCountry(params tblCountry[] tblCountry)
        {
            _tblCountryRepository.Remove(tblCountry);
        }
        #endregion Countries

        #region Divisions

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblDivision> GetAlltblDivisions()
        {
            return _tblDivisionRepository.GetAll();
        }
        /// <summary>
        /// Active divisions of one contest.
        /// </summary>
        public IList<tblDivision> GetDivisionByContestID(int intContestID)
        {
            return _tblDivisionRepository.GetList(c => c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }
        /// <summary>
        /// Requires Active, so an inactive division is not matched by its ID.
        /// </summary>
        public tblDivision GetDivisionByID(int intDivisionID)
        {
            return _tblDivisionRepository.GetSingle(c => c.DivisionID.Equals(intDivisionID) && c.Active.Equals(true));
        }

        /// <summary>
        /// Name, contest and Active must all match.
        /// </summary>
        public tblDivision GetDivisionIDByName(string DivisionName, int intContestID)
        {
            return _tblDivisionRepository.GetSingle(c => c.Name.Equals(DivisionName) && c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        public void AddtblDivision(params tblDivision[] tblDivisions)
        {
            _tblDivisionRepository.Add(tblDivisions);
        }

        public void UpdatetblDivision(params tblDivision[] tblDivisions)
        {
            _tblDivisionRepository.Update(tblDivisions);
        }

        public void RemovetblDivision(params tblDivision[] tblDivision)
        {
            _tblDivisionRepository.Remove(tblDivision);
        }
        #endregion Divisions

        #region Locations

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblLocation> GetAllLocations()
        {
            return _tblLocationRepository.GetAll();
        }

        /// <summary>
        /// Active locations of one contest.
        /// </summary>
        public IList<tblLocation> GetLocationByContestID(int intContestID)
        {
            return _tblLocationRepository.GetList(c => c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// By LocationID without an Active filter.
        /// </summary>
        public tblLocation GetLocationByID(int LocationID)
        {
            return _tblLocationRepository.GetSingle(d => d.LocationID.Equals(LocationID));
        }

        public void AddLocation(params tblLocation[] tblLocations)
        {
            _tblLocationRepository.Add(tblLocations);
        }

        public void UpdateLocation(params tblLocation[] tblLocations)
        {
            _tblLocationRepository.Update(tblLocations);
        }

        public void RemoveLocation(params tblLocation[] tblLocation)
        {
            _tblLocationRepository.Remove(tblLocation);
        }
        #endregion Locations

        #region Master

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblMaster> GetAlltblMasters()
        {
            return _tblMasterRepository.GetAll();
        }

        public void AddtblMaster(params tblMaster[] tblMasters)
        {
            _tblMasterRepository.Add(tblMasters);
        }

        public void UpdatetblMaster(params tblMaster[] tblMasters)
        {
            _tblMasterRepository.Update(tblMasters);
        }

        public void RemovetblMaster(params tblMaster[] tblMaster)
        {
            _tblMasterRepository.Remove(tblMaster);
        }

        #endregion Master

        #region Rooms

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblRoom> GetAllRooms()
        {
            return _tblRoomRepository.GetAll();
        }

        /// <summary>
        /// Active rooms of one contest, naming tblTestType and tblRoomTime.
        /// </summary>
        public IList<tblRoom> GetAllRoomsByContest(int intContestID)
        {
            return _tblRoomRepository.GetList(r => r.ContestID.Equals(intContestID) && r.Active.Equals(true), t => t.tblTestType, r1 => r1.tblRoomTime, rt => rt.tblTestType);
        }

        /// <summary>
        /// strName is compared with RoomNumber. Contest and Active must also match, and the test
        /// type is not considered.
        /// </summary>
        public tblRoom GetRoomByContestAndName(int intContestID, string strName)
        {
            return _tblRoomRepository.GetSingle(r => r.ContestID.Equals(intContestID) && r.Active.Equals(true) && r.RoomNumber.Equals(strName), t => t.tblTestType, r1 => r1.tblRoomTime);
        }

        /// <summary>
        /// Adds a TestTypeID match, for when rooms with the same RoomNumber exist in one contest
        /// under different test types.
        /// </summary>
        public tblRoom GetRoomByContestAndNameAndTestType(int intContestID, string strName, int intTestTypeID)
        {
            return _tblRoomRepository.GetSingle(r => r.ContestID.Equals(intContestID) && r.Active.Equals(true) && r.RoomNumber.Equals(strName) && r.TestTypeID.Equals(intTestTypeID), t => t.tblTestType, r1 => r1.tblRoomTime);
        }

        /// <summary>
        /// By RoomID naming tblTestType, without an Active filter.
        /// </summary>
        public tblRoom GetRoomByID(int intRoomID)
        {
            return _tblRoomRepository.GetSingle(c => c.RoomID.Equals(intRoomID), x => x.tblTestType);
        }

        /// <summary>
        /// By RoomID without selectors or an Active filter.
        /// </summary>
        public tblRoom GetRoomByIDNoInclude(int intRoomID)
        {
            return _tblRoomRepository.GetSingle(c => c.RoomID.Equals(intRoomID));
        }


        public void AddRoom(params tblRoom[] tblRooms)
        {
            _tblRoomRepository.Add(tblRooms);
        }

        public void UpdateRoom(params tblRoom[] tblRooms)
        {
            _tblRoomRepository.Update(tblRooms);
        }

        public void RemoveRoom(params tblRoom[] tblRoom)
        {
            _tblRoomRepository.Remove(tblRoom);
        }

        #endregion Rooms

        #region Room Times

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblRoomTime> GetAlltblRoomTimes()
        {
            return _tblRoomTimeRepository.GetAll();
        }

        public void AddtblRoomTime(params tblRoomTime[] tblRoomTimes)
        {
            _tblRoomTimeRepository.Add(tblRoomTimes);
        }

        public void UpdatetblRoomTime(params tblRoomTime[] tblRoomTimes)
        {
            _tblRoomTimeRepository.Update(tblRoomTimes);
        }

        public void RemovetblRoomTime(params tblRoomTime[] tblRoomTime)
        {
            _tblRoomTimeRepository.Remove(tblRoomTime);
        }
        #endregion Room Times

        #region Student Test Room XRefs

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblStudent_TestRoom_XRef> GetAlltblStudent_TestRoom_XRefs()
        {
            return _tblStudent_TestRoom_XRefRepository.GetAll();
        }

        /// <summary>
        /// Interview roster rows for a contest, read through the student test-room cross-reference
        /// repository.
        /// </summary>
        public IList<stp_Select_Interview_Roster_Result> GetInterviewRoster(int intContestID)
        {
            return _tblStudent_TestRoom_XRefRepository.GetInterviewRoster(intContestID);
        }

        /// <summary>
        /// Speech roster rows for a contest.
        /// </summary>
        public IList<stp_Select_Speech_Roster_Result> GetSpeechRoster(int intContestID)
        {
            return _tblStudent_TestRoom_XRefRepository.GetSpeechRoster(intContestID);
        }

        /// <summary>
        /// Returns the same stp_Select_Speech_Roster_Result type as GetSpeechRoster but calls the
        /// repository's GetSpeechTiming.
        /// </summary>
        public IList<stp_Select_Speech_Roster_Result> GetSpeechTiming(int intContestID)
        {
            return _tblStudent_TestRoom_XRefRepository.GetSpeechTiming(intContestID);
        }

        /// <summary>
        /// Speech check-in rows for students of a contest.
        /// </summary>
        public IList<stp_Select_Student_CheckIn_Speech_Result> GetStudentCheckInSpeech(int intContestID)
        {
            return _tblStudent_TestRoom_XRefRepository.GetStudentCheckInSpeech(intContestID);
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddtblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRefs)
        {
            _tblStudent_TestRoom_XRefRepository.Add(tblStudent_TestRoom_XRefs);
        }

        public void UpdatetblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRefs)
        {
            _tblStudent_TestRoom_XRefRepository.Update(tblStudent_TestRoom_XRefs);
        }

        public void RemovetblStudent_TestRoom_XRef(params tblStudent_TestRoom_XRef[] tblStudent_TestRoom_XRef)
        {
            _tblStudent_TestRoom_XRefRepository.Remove(tblStudent_TestRoom_XRef);
        }
        #endregion Student Test Room XRefs

        #region Student Test Overrides

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblStudentTestOverride> GetAlltblStudentTestOverrides()
        {
            return _tblStudentTestOverrideRepository.GetAll();
        }

        /// <summary>
        /// Matches test, student and Active; argument order is test then student.
        /// </summary>
        public tblStudentTestOverride GetTestOverrideByTestIDandStudentID(int intTestID, int intStudentID)
        {
            return _tblStudentTestOverrideRepository.GetSingle(d => d.TestID.Equals(intTestID) && d.StudentID.Equals(intStudentID) && d.Active.Equals(true));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddtblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverrides)
        {
            _tblStudentTestOverrideRepository.Add(tblStudentTestOverrides);
        }

        public void UpdatetblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverrides)
        {
            _tblStudentTestOverrideRepository.Update(tblStudentTestOverrides);
        }

        public void RemovetblStudentTestOverride(params tblStudentTestOverride[] tblStudentTestOverride)
        {
            _tblStudentTestOverrideRepository.Remove(tblStudentTestOverride);
        }
        #endregion Student Test Overrides

        #region Teams

        /// <summary>
        /// GetAll naming tblDivision and tblCategory, with no Active filter.
        /// </summary>
        public IList<tblTeam> GetAllTeams()
        {
            return _tblTeamRepository.GetAll(d => d.tblDivision, ca => ca.tblCategory);
        }

        /// <summary>
        /// Active teams of one contest, naming tblDivision and tblCategory.
        /// </summary>
        public IList<tblTeam> GetTeamByContestID(int contestID)
        {
            return _tblTeamRepository.GetList(c => c.ContestID.Equals(contestID) && c.Active, d => d.tblDivision, ca => ca.tblCategory);
        }
        /// <summary>
        /// Requires Active, so an inactive team is not matched by its ID.
        /// </summary>
        public tblTeam GetTeamByID(int teamID)
        {
            return _tblTeamRepository.GetSingle(c => c.TeamID.Equals(teamID) && c.Active, d => d.tblDivision, ca => ca.tblCategory);
        }
        /// <summary>
        /// Same Active ID match without selectors.
        /// </summary>
        public tblTeam GetTeamByIDNoIncludes(int teamID)
        {
            return _tblTeamRepository.GetSingle(c => c.TeamID.Equals(teamID) && c.Active);
        }
        /// <summary>
        /// TeamNumber is compared as a string within the contest, and the team must be active.
        /// </summary>
        public tblTeam GetTeamByNumber(string TeamNumber, int ContestID)
        {
            return _tblTeamRepository.GetSingle(c => c.TeamNumber.Equals(TeamNumber) && c.ContestID.Equals(ContestID) && c.Active);
        }

        /// <summary>
        /// Contest-keyed report rows from the team repository.
        /// </summary>
        public IList<stp_CheatingReport_Result> GetCheatingTeams(int intContestID)
        {
            return _tblTeamRepository.GetCheatingTeams(intContestID);
        }

        /// <summary>
        /// Registration rows for a contest.
        /// </summary>
        public IList<stp_Select_Registration_Result> GetRegistration(int intContestID)
        {
            return _tblTeamRepository.GetRegistration(intContestID);
        }

        /// <summary>
        /// Team speech check-in rows for a contest.
        /// </summary>
        public IList<stp_Select_Team_Checkin_Speech_Result> GetTeamCheckInSpeech(int intContestID)
        {
            return _tblTeamRepository.GetTeamCheckInSpeech(intContestID);
        }

        /// <summary>
        /// Although it sits with the team methods, it is served by the student repository.
        /// </summary>
        public IList<stp_Select_Team_Itinerary_Result> GetTeamItinerary(int intContestID)
        {
            return _tblStudentRepository.GetTeamItinerary(intContestID);
        }


        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddTeam(params tblTeam[] tblTeams)
        {
            _tblTeamRepository.Add(tblTeams);
        }

        public void UpdateTeam(params tblTeam[] tblTeams)
        {
            _tblTeamRepository.Update(tblTeams);
        }

        public void RemoveTeam(params tblTeam[] tblTeam)
        {
            _tblTeamRepository.Remove(tblTeam);
        }
        #endregion Teams

        #region TestTypes

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblTestType> GetAllTestTypes()
        {
            return _tblTestTypeRepository.GetAll();
        }

        /// <summary>
        /// By TestTypeID without an Active filter.
        /// </summary>
        public tblTestType GetTestTypeByID(int intTestTypeID)
        {
            return _tblTestTypeRepository.GetSingle(c => c.TestTypeID.Equals(intTestTypeID));
        }

        /// <summary>
        /// Name must match and the test type must be active.
        /// </summary>
        public tblTestType GetTestTypeByName(string strTestTypeName)
        {
            return _tblTestTypeRepository.GetSingle(c => c.Name.Equals(strTestTypeName) && c.Active.Equals(true));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddTestType(params tblTestType[] TestTypes)
        {
            _tblTestTypeRepository.Add(TestTypes);
        }

        public void UpdateTestType(params tblTestType[] TestTypes)
        {
            _tblTestTypeRepository.Update(TestTypes);
        }

        public void RemoveTestType(params tblTestType[] TestType)
        {
            _tblTestTypeRepository.Remove(TestType);
        }

        #endregion TestTypes

        #region Tests

        /// <summary>
        /// Test-selector rows for a contest from the test repository.
        /// </summary>
        public IList<stp_TestSelector_Result> GetTestSelectorByContestID(int intContestID)
        {
            return _tblTestRepository.GetTestSelectorByContestID(intContestID);
        }

        /// <summary>
        /// Active tests across all contests, naming tblTestType.
        /// </summary>
        public IList<tblTest> GetAllTests()
        {
            return _tblTestRepository.GetList(x => x.Active.Equals(true), tt => tt.tblTestType);
        }

        /// <summary>
        /// Active tests of one contest, naming tblTestType, tblContest and tblScanner.
        /// </summary>
        public IList<tblTest> GetTestByContestID(int intContestID)
        {
            return _tblTestRepository.GetList(d => d.ContestID.Equals(intContestID) && d.Active, tt => tt.tblTestType, c => c.tblContest, b => b.tblScanner);
        }

        public void AddTest(params tblTest[] Tests)
        {
            _tblTestRepository.Add(Tests);
        }

        /// <summary>
        /// Matches the integer TestNumber within the contest, and the test must be active.
        /// </summary>
        public tblTest GetTestByNumberandContestID(int testNumber, int intContestID)
        {
            return _tblTestRepository.GetSingle(c => c.TestNumber.Equals(testNumber) && c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// Matches the test Name within the contest, and the test must be active.
        /// </summary>
        public tblTest GetTestByNameandContestID(string strTestName, int intContestID)
        {
            return _tblTestRepository.GetSingle(c => c.Name.Equals(strTestName) && c.ContestID.Equals(intContestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// Returns the full test entity, not just its ID. It matches type, contest and Active.
        /// </summary>
        public tblTest GetTestIDByTestTypeIDandContestID(int TestTypeID, int ContestID)
        {
            return _tblTestRepository.GetSingle(c => c.TestTypeID.Equals(TestTypeID) && c.ContestID.Equals(ContestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// Returns the whole active test row for the ID; the predicate is the same as
        /// GetTestByIDNoIncludes.
        /// </summary>
        public tblTest GetTestQuestionNumbers(int TestID)
        {
            return _tblTestRepository.GetSingle(c => c.TestID.Equals(TestID) && c.Active.Equals(true));
        }

        /// <summary>
        /// Active test by ID, naming tblTestType and tblScanner.
        /// </summary>
        public tblTest GetTestByID(int testID)
        {
            return _tblTestRepository.GetSingle(c => c.TestID.Equals(testID) && c.Active.Equals(true), x => x.tblTestType, x => x.tblScanner);
        }

        /// <summary>
        /// Active test by ID without selectors.
        /// </summary>
        public tblTest GetTestByIDNoIncludes(int testID)
        {
            return _tblTestRepository.GetSingle(c => c.TestID.Equals(testID) && c.Active.Equals(true));
        }

        public void UpdateTest(params tblTest[] Test)
        {
            _tblTestRepository.Update(Test);
        }

        public void RemoveTest(params tblTest[] Test)
        {
            _tblTestRepository.Remove(Test);
        }

        #endregion Tests

        #region Students

        /// <summary>
        /// Badge rows for a contest from the student repository.
        /// </summary>
        public IList<stp_Select_Student_Badge_Result> GetStudentBadge(int intContestID)
        {
            return _tblStudentRepository.GetStudentBadge(intContestID);
        }

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblStudent> GetAllStudents()
        {
            return _tblStudentRepository.GetAll();
        }

        /// <summary>
        /// Delegates to the repository's GetFullStudentsByContest, so any filtering happens there.
        /// </summary>
        public IList<tblStudent> GetAllStudentsByContest(int intContestID)
        {
            return _tblStudentRepository.GetFullStudentsByContest(intContestID);
        }

        /// <summary>
        /// Passes its argument, named as a contest ID, to GetFullStudentsByTeam.
        /// </summary>
        public IList<tblStudent> GetAllStudentsByTeam(int intContestID)
        {
            return _tblStudentRepository.GetFullStudentsByTeam(intContestID);
        }

        /// <summary>
        /// The student and its team must both be active, and the team must belong to the contest.
        /// Only tblTeam is named.
        /// </summary>
        public tblStudent GetStudentByNumber(string strStudentNumber, int intContestID)
        {
            return _tblStudentRepository.GetSingle(c => c.StudentNumber.Equals(strStudentNumber) && c.Active && c.tblTeam.ContestID.Equals(intContestID) && c.tblTeam.Active, t => t.tblTeam);
        }

        /// <summary>
        /// Calls GetStudentsByNumberAndContestSQL with the contest ID first and the student number
        /// second, the reverse of this method's own parameters.
        /// </summary>
        public tblStudent GetStudentByNumberNoInclude(string strStudentNumber, int intContestID)
        {
            return _tblStudentRepository.GetStudentsByNumberAndContestSQL(intContestID, strStudentNumber);
        }

        /// <summary>
        /// Delegates to GetFullStudentsByID, so this method adds no Active filter, unlike
        /// GetStudentByIDNoInclude.
        /// </summary>
        public tblStudent GetStudentByID(int StudentID)
        {
            return _tblStudentRepository.GetFullStudentsByID(StudentID);
        }

        /// <summary>
        /// Requires the student to be active.
        /// </summary>
        public tblStudent GetStudentByIDNoInclude(int StudentID)
        {
            return _tblStudentRepository.GetSingle(c => c.StudentID.Equals(StudentID) && c.Active.Equals(true));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddStudent(params tblStudent[] Students)
        {
            _tblStudentRepository.Add(Students);
        }

        public void UpdateStudent(params tblStudent[] Students)
        {
            _tblStudentRepository.Update(Students);
        }

        public void RemoveStudent(params tblStudent[] Student)
        {
            _tblStudentRepository.Remove(Student);
        }

        #endregion Students

        #region Scanners

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblScanner> GetAllScanners()
        {
            return _tblScannerRepository.GetAll();
        }

        /// <summary>
        /// Matches ScannerType against the argument, with no Active filter.
        /// </summary>
        public tblScanner GetScannerByTypeName(string strScannerTypeName)
        {
            return _tblScannerRepository.GetSingle(c => c.ScannerType.Equals(strScannerTypeName));
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddScanner(params tblScanner[] tblScanners)
        {
            _tblScannerRepository.Add(tblScanners);
        }

        public void UpdateScanner(params tblScanner[] tblScanners)
        {
            _tblScannerRepository.Update(tblScanners);
        }

        public void RemoveScanner(params tblScanner[] tblScanner)
        {
            _tblScannerRepository.Remove(tblScanner);
        }

        #endregion Scanners

        #region Status

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblStatus> GetAllStatus()
        {
            return _tblStatusRepository.GetAll();
        }

        /// <summary>
        /// The parameter name matches the entity type name; the array is forwarded to Add.
        /// </summary>
        public void AddStatus(params tblStatus[] tblStatus)
        {
            _tblStatusRepository.Add(tblStatus);
        }

        public void UpdateStatus(params tblStatus[] tblStatus)
        {
            _tblStatusRepository.Update(tblStatus);
        }

        public void RemoveStatus(params tblStatus[] tblStatus)
        {
            _tblStatusRepository.Remove(tblStatus);
        }

        #endregion Status

        #region StateDirector

        /// <summary>
        /// GetAll with no predicate.
        /// </summary>
        public IList<tblStateDirector> GetAllStateDirector()
        {
            return _tblStateDirectorRepository.GetAll();
        }

        /// <summary>
        /// params array forwarded to Add.
        /// </summary>
        public void AddStateDirector(params tblStateDirector[] tblStateDirector)
        {
            _tblStateDirectorRepository.Add(tblStateDirector);
        }

        public void UpdateStateDirector(params tblStateDirector[] tblStateDirector)
        {
            _tblStateDirectorRepository.Update(tblStateDirector);
        }

        public void RemoveStateDirector(params tblStateDirector[] tblStateDirector)
        {
            _tblStateDirectorRepository.Remove(tblStateDirector);
        }

        #endregion StateDirector
    }
}
