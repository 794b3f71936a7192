/*
 * Pairs each entity type from the domain model with a repository class that derives from
 * GenericDataRepository<T> for that type and implements a matching per-entity interface. None of
 * the classes declares members of its own, so what each one does is defined by the generic base
 * closed over its entity. Callers can therefore depend on the interface for one entity rather than
 * on the shared generic class.
 */
using clsPRIRATORScannerDomainModel.Model;

namespace clsPRIRATORScannerDAL.Repositories
{
    /// <summary>
    /// Has an empty body, so GenericDataRepository&lt;tblAnswer&gt; has to supply what
    /// ItblAnswerRepository asks for. A query specific to answers would go in this body and be
    /// declared on its interface.
    /// </summary>
    public class tblAnswerRepository : GenericDataRepository<tblAnswer>, ItblAnswerRepository
    {
    }
    /// <summary>
    /// Essay, speech and interview answers each get their own repository. Each of those types is
    /// therefore reached through its own interface, not through tblAnswerRepository.
    /// </summary>
    public class tblAnswerEssayRepository : GenericDataRepository<tblAnswerEssay>, ItblAnswerEssayRepository
    {
    }
    public class tblAnswerSpeechRepository : GenericDataRepository<tblAnswerSpeech>, ItblAnswerSpeechRepository
    {
    }
    public class tblAnswerInterviewRepository : GenericDataRepository<tblAnswerInterview>, ItblAnswerInterviewRepository
    {
    }
    public class tblCredentialRepository : GenericDataRepository<tblCredential>, ItblCredentialRepository
    {
    }
    public class tblTestTypeRepository : GenericDataRepository<tblTestType>, ItblTestTypeRepository
    {
    }
    public class tblTestRepository : GenericDataRepository<tblTest>, ItblTestRepository
    {
    }
    public class tblStudentRepository : GenericDataRepository<tblStudent>, ItblStudentRepository
    {
    }
    public class tblAnswerOverrideRepository : GenericDataRepository<tblAnswerOverride>, ItblAnswerOverrideRepository
    {
    }
    public class tblCategoryRepository : GenericDataRepository<tblCategory>, ItblCategoryRepository
    {
    }
    public class tblClassRepository : GenericDataRepository<tblClass>, ItblClassRepository
    {
    }
    public class tblCoachRepository : GenericDataRepository<tblCoach>, ItblCoachRepository
    {
    }
    public class tblContactTypeRepository : GenericDataRepository<tblContactType>, ItblContactTypeRepository
    {
    }
    public class tblContestRepository : GenericDataRepository<tblContest>, ItblContestRepository
    {
    }
    /// <summary>
    /// The _XRef entities get a repository built the same way as the plain tables. Any handling of
    /// their linked records comes from the base class and the entity types, not from here.
    /// </summary>
    public class tblContest_Coordinator_XRefRepository : GenericDataRepository<tblContest_Coordinator_XRef>, ItblContest_Coordinator_XRefRepository
    {
    }
    public class tblContestRuleRepository : GenericDataRepository<tblContestRule>, ItblContestRuleRepository
    {
    }
    public class tblCoordinatorRepository : GenericDataRepository<tblCoordinator>, ItblCoordinatorRepository
    {
    }
    public class tblCoordinatorContactRepository : GenericDataRepository<tblCoordinatorContact>, ItblCoordinatorContactRepository
    {
    }
    public class tblDivisionRepository : GenericDataRepository<tblDivision>, ItblDivisionRepository
    {
    }
    public class tblLocationRepository : GenericDataRepository<tblLocation>, ItblLocationRepository
    {
    }
    public class tblMasterRepository : GenericDataRepository<tblMaster>, ItblMasterRepository
    {
    }
    public class tblRoomRepository : GenericDataRepository<tblRoom>, ItblRoomRepository
    {
    }
    public class tblRoomTimeRepository : GenericDataRepository<tblRoomTime>, ItblRoomTimeRepository
    {
    }
    /// <summary>
    /// Like tblContest_Coordinator_XRefRepository, this adds nothing to the generic base for its
    /// cross-reference entity.
    /// </summary>
    public class tblStudent_TestRoom_XRefRepository : GenericDataRepository<tblStudent_TestRoom_XRef>, ItblStudent_TestRoom_XRefRepository
    {
    }
    public class tblStudentTestOverrideRepository : GenericDataRepository<tblStudentTestOverride>, ItblStudentTestOverrideRepository
    {
    }
    public class tblTeamRepository : GenericDataRepository<tblTeam>, ItblTeamRepository
    {
    }
    public class tblCountryRepository : GenericDataRepository<tblCountry>, ItblCountryRepository
    {
    }
    public class tblScannerRepository : GenericDataRepository<tblScanner>, ItblScannerRepository
    {
    }
    public class tblStatusRepository : GenericDataRepository<tblStatus>, ItblStatusRepository
    {
    }
    public class tblAnswerKeyRepository : GenericDataRepository<tblAnswerKey>, ItblAnswerKeyRepository
    {
    }
    /// <summary>
    /// Adding another entity follows the same pattern: one empty subclass of
    /// GenericDataRepository&lt;T&gt;, plus an interface named after the entity for it to
    /// implement.
    /// </summary>
    public class tblStateDirectorRepository : GenericDataRepository<tblStateDirector>, ItblStateDirectorRepository
    {
    }
}
