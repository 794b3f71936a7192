// Stand-in for the cloud sync web service (ISyncData at http://tempuri.org/) that the program's srSyncData
// client (File > Upload Changes To Cloud, File > Download Changes From Cloud) calls over basic HTTP. It hosts
// the operations the program calls on 127.0.0.1 with Mono's ServiceHost, keeps every record the program sends
// in its data file under its own ids (answered as "id~text", the contest with "Complete"), and returns them
// by contest from the return* operations. Sign-in checks the credentials in the same file (SHA-256 of
// Salt + password, as the program's own sign-in does); contests are the cloud's: they come from the file,
// and an upload only updates one the program has downloaded. Usage: SyncDataServer.exe [address [data file]].
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using winPRIRATORScannerDesktopApplication.srSyncData;

namespace SyncDataServer
{
    /// <summary>The operations of ISyncData the program calls, synchronous only (the client's ...Async twins share their actions).</summary>
    [ServiceContract(Name = "ISyncData", Namespace = "http://tempuri.org/")]
    public interface ISyncDataService
    {
        [OperationContract] Contest[] returnContestList(string strUserName, string strPassword);
        [OperationContract] CredentialResults[] returnCredentialResults(string strUserName, string strPassword, int intStateDirector);
        [OperationContract] TeamResults[] returnTeamResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] CoachResults[] returnCoachResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] RoomResults[] returnRoomResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] TestResults[] returnTestResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] AnswerKeyResults[] returnAnswerKeyResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] FullStudentResults returnStudentResults(string strUserName, string strPassword, int intContestID);
        [OperationContract] FullAnswerResults returnAnswerResults(string strUsername, string strPassword, int intContestID);
        [OperationContract] ContestResults returnContestResult(string strUsername, string strPassword, int intContestID);
        [OperationContract] string sendContest(ContestResults contest);
        [OperationContract] string sendTeam(TeamResults team);
        [OperationContract] string sendCoach(CoachResults coach);
        [OperationContract] string sendRoom(RoomResults room);
        [OperationContract] string sendClass(ClassResults class1);
        [OperationContract] string sendStudent(StudentResults student);
        [OperationContract] string sendTest(TestResults test);
        [OperationContract] string sendAnswerKey(AnswerKeyResults answerKey);
        [OperationContract] string sendObjectiveAnswer(int intStudentID, int intTestID, string strUserName, string strAnswerString);
        [OperationContract] string sendEssayAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        [OperationContract] string sendEssayAnswerDivergent(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent);
        [OperationContract] string sendSpeechAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        [OperationContract] string sendInterviewAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
    }

    /// <summary>Everything the cloud holds; each record's Main…ID (the contest's ContestID) is the cloud's id.</summary>
    [DataContract(Name = "SyncData", Namespace = "urn:SyncDataServer")]
    public class SyncData
    {
        [DataMember] public List<CredentialResults> Credentials;
        [DataMember] public List<ContestResults> Contests;
        [DataMember] public List<TeamResults> Teams;
        [DataMember] public List<CoachResults> Coaches;
        [DataMember] public List<RoomResults> Rooms;
        [DataMember] public List<ClassResults> Classes;
        [DataMember] public List<StudentResults> Students;
        [DataMember] public List<TestResults> Tests;
        [DataMember] public List<AnswerKeyResults> AnswerKeys;
        [DataMember] public List<AnswerResults> Objective;
        [DataMember] public List<AnswerEssayResults> Essay;
        [DataMember] public List<AnswerSpeechResults> Speech;
        [DataMember] public List<AnswerInterviewResults> Interview;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SyncDataService : ISyncDataService
    {
        readonly string strDataFile;
        readonly SyncData data;

        public SyncDataService(string strDataFile, string strSeedFile)
        {
            this.strDataFile = strDataFile;
            using (FileStream fs = File.OpenRead(File.Exists(strDataFile) ? strDataFile : strSeedFile))
                data = (SyncData)new DataContractSerializer(typeof(SyncData)).ReadObject(fs);
            data.Credentials = data.Credentials ?? new List<CredentialResults>();
            data.Contests = data.Contests ?? new List<ContestResults>();
            data.Teams = data.Teams ?? new List<TeamResults>();
            data.Coaches = data.Coaches ?? new List<CoachResults>();
            data.Rooms = data.Rooms ?? new List<RoomResults>();
            data.Classes = data.Classes ?? new List<ClassResults>();
            data.Students = data.Students ?? new List<StudentResults>();
            data.Tests = data.Tests ?? new List<TestResults>();
            data.AnswerKeys = data.AnswerKeys ?? new List<AnswerKeyResults>();
            data.Objective = data.Objective ?? new List<AnswerResults>();
            data.Essay = data.Essay ?? new List<AnswerEssayResults>();
            data.Speech = data.Speech ?? new List<AnswerSpeechResults>();
            data.Interview = data.Interview ?? new List<AnswerInterviewResults>();
        }

        void Save()
        {
            using (FileStream fs = File.Create(strDataFile))
                new DataContractSerializer(typeof(SyncData)).WriteObject(fs, data);
        }

        static string strHash(string strSalt, string strPassword)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes((strSalt ?? "") + strPassword)).Select(b => b.ToString("x2")));
        }

        bool boolSignedIn(string strUserName, string strPassword)
        {
            return data.Credentials.Any(c => c.Active && c.Username == strUserName && c.Password == strHash(c.Salt, strPassword));
        }

        /// <summary>Keeps rec under the cloud id sent (when the cloud has it) or a new one, and answers "id~text".</summary>
        string strKeep<T>(List<T> list, T rec, int? intSentID, Func<T, int?> mainID, Action<T, int> setIDs, string strWhat)
        {
            bool boolKnown = intSentID > 0 && list.Any(x => mainID(x) == intSentID);
            int intID = boolKnown ? intSentID.Value : list.Select(x => mainID(x).GetValueOrDefault()).DefaultIfEmpty(0).Max() + 1;
            list.RemoveAll(x => mainID(x) == intID);
            setIDs(rec, intID);
            list.Add(rec);
            Save();
            return intID + "~" + strWhat + (boolKnown ? " updated in the cloud." : " added to the cloud.");
        }

        bool boolContest(int intContestID) { return data.Contests.Any(x => x.ContestID == intContestID); }
        bool boolTeam(int intTeamID) { return data.Teams.Any(x => x.MainTeamID == intTeamID); }
        bool boolTest(int intTestID) { return data.Tests.Any(x => x.MainTestID == intTestID); }
        bool boolStudent(int intStudentID) { return data.Students.Any(x => x.MainStudentID == intStudentID); }
        List<int> lstTeams(int intContestID) { return data.Teams.Where(x => x.ContestID == intContestID).Select(x => x.MainTeamID.Value).ToList(); }
        List<int> lstTests(int intContestID) { return data.Tests.Where(x => x.ContestID == intContestID).Select(x => x.MainTestID.Value).ToList(); }
        List<int> lstStudents(int intContestID) { List<int> teams = lstTeams(intContestID); return data.Students.Where(x => teams.Contains(x.TeamID)).Select(x => x.MainStudentID.Value).ToList(); }

        public Contest[] returnContestList(string strUserName, string strPassword)
        {
            if (!boolSignedIn(strUserName, strPassword))
                return new[] { new Contest { idps = 0, contestNameps = "The username or password is incorrect." } };
            return data.Contests.Select(x => new Contest { idps = x.ContestID, contestNameps = x.Name }).ToArray();
        }

        public CredentialResults[] returnCredentialResults(string strUserName, string strPassword, int intStateDirector)
        {
            return boolSignedIn(strUserName, strPassword) ? data.Credentials.ToArray() : new CredentialResults[0];
        }

        public ContestResults returnContestResult(string strUsername, string strPassword, int intContestID)
        {
            return boolSignedIn(strUsername, strPassword) ? data.Contests.FirstOrDefault(x => x.ContestID == intContestID) : null;
        }

        public TeamResults[] returnTeamResults(string strUserName, string strPassword, int intContestID)
        {
            return data.Teams.Where(x => boolSignedIn(strUserName, strPassword) && x.ContestID == intContestID).ToArray();
        }

        public CoachResults[] returnCoachResults(string strUserName, string strPassword, int intContestID)
        {
            List<int> teams = boolSignedIn(strUserName, strPassword) ? lstTeams(intContestID) : new List<int>();
            return data.Coaches.Where(x => teams.Contains(x.TeamID)).ToArray();
        }

        public RoomResults[] returnRoomResults(string strUserName, string strPassword, int intContestID)
        {
            return data.Rooms.Where(x => boolSignedIn(strUserName, strPassword) && x.ContestID == intContestID).ToArray();
        }

        public TestResults[] returnTestResults(string strUserName, string strPassword, int intContestID)
        {
            return data.Tests.Where(x => boolSignedIn(strUserName, strPassword) && x.ContestID == intContestID).ToArray();
        }

        public AnswerKeyResults[] returnAnswerKeyResults(string strUserName, string strPassword, int intContestID)
        {
            List<int> tests = boolSignedIn(strUserName, strPassword) ? lstTests(intContestID) : new List<int>();
            return data.AnswerKeys.Where(x => tests.Contains(x.TestID)).OrderBy(x => x.TestID).ThenBy(x => x.QuestionNumber).ToArray();
        }

        public FullStudentResults returnStudentResults(string strUserName, string strPassword, int intContestID)
        {
            bool boolIn = boolSignedIn(strUserName, strPassword);
            List<int> students = boolIn ? lstStudents(intContestID) : new List<int>();
            return new FullStudentResults
            {
                Classes = data.Classes.Where(x => boolIn && x.ContestID == intContestID).ToArray(),
                Students = data.Students.Where(x => students.Contains(x.MainStudentID.Value)).ToArray()
            };
        }

        /// <summary>Answers come one row per question, grouped by student, test (and judge) in question order.</summary>
        public FullAnswerResults returnAnswerResults(string strUsername, string strPassword, int intContestID)
        {
            List<int> students = boolSignedIn(strUsername, strPassword) ? lstStudents(intContestID) : new List<int>();
            return new FullAnswerResults
            {
                Answer = data.Objective.Where(x => students.Contains(x.StudentID)).OrderBy(x => x.StudentID).ThenBy(x => x.TestID).ToArray(),
                Essay = data.Essay.Where(x => students.Contains(x.StudentID)).OrderBy(x => x.StudentID).ThenBy(x => x.TestID).ThenBy(x => x.JudgeNumber).ToArray(),
                Speech = data.Speech.Where(x => students.Contains(x.StudentID)).OrderBy(x => x.StudentID).ThenBy(x => x.TestID).ThenBy(x => x.JudgeNumber).ToArray(),
                Interview = data.Interview.Where(x => students.Contains(x.StudentID)).OrderBy(x => x.StudentID).ThenBy(x => x.TestID).ThenBy(x => x.JudgeNumber).ToArray()
            };
        }

        /// <summary>Updates a contest the cloud has (MainContestID carries its id); the cloud creates no contests from uploads.</summary>
        public string sendContest(ContestResults contest)
        {
            if (!boolContest(contest.MainContestID.GetValueOrDefault()))
                return "Contest " + contest.Name + " is not in the cloud: download it from the cloud first.";
            contest.ContestID = contest.MainContestID.Value;
            data.Contests.RemoveAll(x => x.ContestID == contest.ContestID);
            data.Contests.Add(contest);
            Save();
            return "Complete";
        }

        public string sendTeam(TeamResults team)
        {
            if (!boolContest(team.ContestID)) return "Contest " + team.ContestID + " is not in the cloud: team " + team.Name + " not kept.";
            return strKeep(data.Teams, team, team.MainTeamID, x => x.MainTeamID, (x, id) => x.MainTeamID = x.TeamID = id, "Team " + team.Name);
        }

        public string sendCoach(CoachResults coach)
        {
            if (!boolTeam(coach.TeamID)) return "Team " + coach.TeamID + " is not in the cloud: coach " + coach.Name + " not kept.";
            return strKeep(data.Coaches, coach, coach.CoachID, x => x.MainCoachID, (x, id) => x.MainCoachID = x.CoachID = id, "Coach " + coach.Name);
        }

        public string sendRoom(RoomResults room)
        {
            if (!boolContest(room.ContestID)) return "Contest " + room.ContestID + " is not in the cloud: room " + room.Name + " not kept.";
            return strKeep(data.Rooms, room, room.RoomID, x => x.MainRoomID, (x, id) => x.MainRoomID = x.RoomID = id, "Room " + room.Name);
        }

        public string sendClass(ClassResults class1)
        {
            if (!boolContest(class1.ContestID)) return "Contest " + class1.ContestID + " is not in the cloud: class " + class1.Name + " not kept.";
            return strKeep(data.Classes, class1, class1.ClassID, x => x.MainClassID, (x, id) => x.MainClassID = x.ClassID = id, "Class " + class1.Name);
        }

        public string sendStudent(StudentResults student)
        {
            if (!boolTeam(student.TeamID) || !data.Classes.Any(x => x.MainClassID == student.ClassID))
                return "The team or class of student " + student.StudentNumber + " is not in the cloud: student not kept.";
            return strKeep(data.Students, student, student.StudentID, x => x.MainStudentID, (x, id) => x.MainStudentID = x.StudentID = id, "Student " + student.StudentNumber);
        }

        public string sendTest(TestResults test)
        {
            if (!boolContest(test.ContestID)) return "Contest " + test.ContestID + " is not in the cloud: test " + test.Name + " not kept.";
            return strKeep(data.Tests, test, test.TestID, x => x.MainTestID, (x, id) => x.MainTestID = x.TestID = id, "Test " + test.Name);
        }

        public string sendAnswerKey(AnswerKeyResults answerKey)
        {
            if (!boolTest(answerKey.TestID)) return "Test " + answerKey.TestID + " is not in the cloud: answer key not kept.";
            return strKeep(data.AnswerKeys, answerKey, answerKey.AnswerKeyID, x => x.MainAnswerKeyID, (x, id) => x.MainAnswerKeyID = x.AnswerKeyID = id, "Answer key " + answerKey.QuestionNumber);
        }

        /// <summary>Replaces one student's answers to one test (by one judge) with the comma-separated answers sent, one row per question.</summary>
        string strKeepAnswers<T>(List<T> list, int intStudentID, int intTestID, Predicate<T> same, string strAnswerString, Func<int, string, T> make)
        {
            if (!boolStudent(intStudentID) || !boolTest(intTestID)) return "Student " + intStudentID + " or test " + intTestID + " is not in the cloud: answers not kept.";
            list.RemoveAll(same);
            string[] answers = (strAnswerString ?? "").Split(',');
            for (int i = 0; i < answers.Length; i++)
                list.Add(make(i + 1, answers[i]));
            Save();
            return "Complete";
        }

        public string sendObjectiveAnswer(int intStudentID, int intTestID, string strUserName, string strAnswerString)
        {
            return strKeepAnswers(data.Objective, intStudentID, intTestID, x => x.StudentID == intStudentID && x.TestID == intTestID, strAnswerString,
                (q, a) => new AnswerResults { StudentID = intStudentID, TestID = intTestID, Answer = a });
        }

        public string sendEssayAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString)
        {
            return sendEssayAnswerDivergent(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString, false);
        }

        public string sendEssayAnswerDivergent(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent)
        {
            return strKeepAnswers(data.Essay, intStudentID, intTestID, x => x.StudentID == intStudentID && x.TestID == intTestID && x.JudgeNumber == intJudgeNumber, strAnswerString,
                (q, a) => new AnswerEssayResults { StudentID = intStudentID, TestID = intTestID, JudgeNumber = intJudgeNumber, Answer = a });
        }

        public string sendSpeechAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString)
        {
            return strKeepAnswers(data.Speech, intStudentID, intTestID, x => x.StudentID == intStudentID && x.TestID == intTestID && x.JudgeNumber == intJudgeNumber, strAnswerString,
                (q, a) => new AnswerSpeechResults { StudentID = intStudentID, TestID = intTestID, JudgeNumber = intJudgeNumber, QuestionNumber = q, Answer = a,
                    Active = true, ModifiedBy = strUserName, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now });
        }

        public string sendInterviewAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString)
        {
            return strKeepAnswers(data.Interview, intStudentID, intTestID, x => x.StudentID == intStudentID && x.TestID == intTestID && x.JudgeNumber == intJudgeNumber, strAnswerString,
                (q, a) => new AnswerInterviewResults { StudentID = intStudentID, TestID = intTestID, JudgeNumber = intJudgeNumber, Answer = a });
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
            string strDataFile = Path.Combine(strDir, args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFile"]);
            using (ServiceHost host = new ServiceHost(new SyncDataService(strDataFile, Path.Combine(strDir, "SyncData.seed.xml")), new Uri(strAddress)))
            {
                host.AddServiceEndpoint(typeof(ISyncDataService), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                host.Open();
                Console.WriteLine("SyncDataServer listening on " + strAddress + ", data in " + strDataFile);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
