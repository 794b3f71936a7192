/*
 * Declares one repository interface per domain-model entity. Each one fixes IGenericDataRepository
 * to its entity type and declares no members of its own, so all of its operations come from the
 * generic interface. Code can therefore take a table-specific type, such as ItblTestRepository,
 * instead of the generic one. A query that only one table needs can be added to that table's
 * interface here, and C# then requires every class implementing that interface to supply the new
 * member.
 */
using clsPRIRATORScannerDomainModel.Model;

namespace clsPRIRATORScannerDAL.Repositories
{
    /// <summary>
    /// tblAnswer and the essay, speech and interview answer tables below are separate entities, so
    /// each has a repository of its own.
    /// </summary>
    public interface ItblAnswerRepository : IGenericDataRepository<tblAnswer>
    {
    }
    public interface ItblAnswerEssayRepository : IGenericDataRepository<tblAnswerEssay>
    {
    }
    public interface ItblAnswerSpeechRepository : IGenericDataRepository<tblAnswerSpeech>
    {
    }
    public interface ItblAnswerInterviewRepository : IGenericDataRepository<tblAnswerInterview>
    {
    }
    public interface ItblCredentialRepository : IGenericDataRepository<tblCredential>
    {
    }
    public interface ItblTestTypeRepository : IGenericDataRepository<tblTestType>
    {
    }
    public interface ItblTestRepository : IGenericDataRepository<tblTest>
    {
    }
    public interface ItblStudentRepository : IGenericDataRepository<tblStudent>
    {
    }
    /// <summary>
    /// tblAnswerOverride rows point at tblAnswer rows through their AnswerID.
    /// </summary>
    public interface ItblAnswerOverrideRepository : IGenericDataRepository<tblAnswerOverride>
    {
    }
    public interface ItblCategoryRepository : IGenericDataRepository<tblCategory>
    {
    }
    public interface ItblClassRepository : IGenericDataRepository<tblClass>
    {
    }
    public interface ItblCoachRepository : IGenericDataRepository<tblCoach>
    {
    }
    public interface ItblContactTypeRepository : IGenericDataRepository<tblContactType>
    {
    }
    public interface ItblContestRepository : IGenericDataRepository<tblContest>
    {
    }
    /// <summary>
    /// Cross-reference entities, such as this one and tblStudent_TestRoom_XRef, get a repository
    /// just like any other table.
    /// </summary>
    public interface ItblContest_Coordinator_XRefRepository : IGenericDataRepository<tblContest_Coordinator_XRef>
    {
    }
    public interface ItblContestRuleRepository : IGenericDataRepository<tblContestRule>
    {
    }
    public interface ItblCoordinatorRepository : IGenericDataRepository<tblCoordinator>
    {
    }
    public interface ItblCoordinatorContactRepository : IGenericDataRepository<tblCoordinatorContact>
    {
    }
    public interface ItblDivisionRepository : IGenericDataRepository<tblDivision>
    {
    }
    public interface ItblLocationRepository : IGenericDataRepository<tblLocation>
    {
    }
    public interface ItblMasterRepository : IGenericDataRepository<tblMaster>
    {
    }
    public interface ItblRoomRepository : IGenericDataRepository<tblRoom>
    {
    }
    public interface ItblRoomTimeRepository : IGenericDataRepository<tblRoomTime>
    {
    }
    public interface ItblStudent_TestRoom_XRefRepository : IGenericDataRepository<tblStudent_TestRoom_XRef>
    {
    }
    public interface ItblStudentTestOverrideRepository : IGenericDataRepository<tblStudentTestOverride>
    {
    }
    public interface ItblTeamRepository : IGenericDataRepository<tblTeam>
    {
    }
    public interface ItblCountryRepository : IGenericDataRepository<tblCountry>
    {
    }
    public interface ItblScannerRepository : IGenericDataRepository<tblScanner>
    {
    }
    public interface ItblStatusRepository : IGenericDataRepository<tblStatus>
    {
    }
    public interface ItblAnswerKeyRepository : IGenericDataRepository<tblAnswerKey>
    {
    }
    public interface ItblStateDirectorRepository : IGenericDataRepository<tblStateDirector>
    {
    }
}
