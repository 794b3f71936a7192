namespace winPRIRATORScannerDesktopApplication.srSyncData {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncDataClient : System.ServiceModel.ClientBase<ISyncData>, ISyncData {
        
        public SyncDataClient() {
        }
        
        public SyncDataClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncDataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncDataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Contest[] returnContestList(string strUserName, string strPassword) {
            return base.Channel.returnContestList(strUserName, strPassword);
        }
        
        public System.Threading.Tasks.Task<Contest[]> returnContestListAsync(string strUserName, string strPassword) {
            return base.Channel.returnContestListAsync(strUserName, strPassword);
        }
        
        public CredentialResults[] returnCredentialResults(string strUserName, string strPassword, int intStateDirector) {
            return base.Channel.returnCredentialResults(strUserName, strPassword, intStateDirector);
        }
        
        public System.Threading.Tasks.Task<CredentialResults[]> returnCredentialResultsAsync(string strUserName, string strPassword, int intStateDirector) {
            return base.Channel.returnCredentialResultsAsync(strUserName, strPassword, intStateDirector);
        }
        
        public TeamResults[] returnTeamResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnTeamResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<TeamResults[]> returnTeamResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnTeamResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public CoachResults[] returnCoachResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnCoachResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<CoachResults[]> returnCoachResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnCoachResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public RoomResults[] returnRoomResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnRoomResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<RoomResults[]> returnRoomResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnRoomResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public TestResults[] returnTestResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnTestResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<TestResults[]> returnTestResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnTestResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public AnswerKeyResults[] returnAnswerKeyResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnAnswerKeyResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<AnswerKeyResults[]> returnAnswerKeyResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnAnswerKeyResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public FullStudentResults returnStudentResults(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnStudentResults(strUserName, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<FullStudentResults> returnStudentResultsAsync(string strUserName, string strPassword, int intContestID) {
            return base.Channel.returnStudentResultsAsync(strUserName, strPassword, intContestID);
        }
        
        public FullAnswerResults returnAnswerResults(string strUsername, string strPassword, int intContestID) {
            return base.Channel.returnAnswerResults(strUsername, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<FullAnswerResults> returnAnswerResultsAsync(string strUsername, string strPassword, int intContestID) {
            return base.Channel.returnAnswerResultsAsync(strUsername, strPassword, intContestID);
        }
        
        public ContestResults returnContestResult(string strUsername, string strPassword, int intContestID) {
            return base.Channel.returnContestResult(strUsername, strPassword, intContestID);
        }
        
        public System.Threading.Tasks.Task<ContestResults> returnContestResultAsync(string strUsername, string strPassword, int intContestID) {
            return base.Channel.returnContestResultAsync(strUsername, strPassword, intContestID);
        }
        
        public string sendContest(ContestResults contest) {
            return base.Channel.sendContest(contest);
        }
        
        public System.Threading.Tasks.Task<string> sendContestAsync(ContestResults contest) {
            return base.Channel.sendContestAsync(contest);
        }
        
        public string sendTeam(TeamResults team) {
            return base.Channel.sendTeam(team);
        }
        
        public System.Threading.Tasks.Task<string> sendTeamAsync(TeamResults team) {
            return base.Channel.sendTeamAsync(team);
        }
        
        public string sendCoach(CoachResults coach) {
            return base.Channel.sendCoach(coach);
        }
        
        public System.Threading.Tasks.Task<string> sendCoachAsync(CoachResults coach) {
            return base.Channel.sendCoachAsync(coach);
        }
        
        public string sendRoom(RoomResults room) {
            return base.Channel.sendRoom(room);
        }
        
        public System.Threading.Tasks.Task<string> sendRoomAsync(RoomResults room) {
            return base.Channel.sendRoomAsync(room);
        }
        
        public string sendClass(ClassResults class1) {
            return base.Channel.sendClass(class1);
        }
        
        public System.Threading.Tasks.Task<string> sendClassAsync(ClassResults class1) {
            return base.Channel.sendClassAsync(class1);
        }
        
        public string sendStudent(StudentResults student) {
            return base.Channel.sendStudent(student);
        }
        
        public System.Threading.Tasks.Task<string> sendStudentAsync(StudentResults student) {
            return base.Channel.sendStudentAsync(student);
        }
        
        public string sendTest(TestResults test) {
            return base.Channel.sendTest(test);
        }
        
        public System.Threading.Tasks.Task<string> sendTestAsync(TestResults test) {
            return base.Channel.sendTestAsync(test);
        }
        
        public string sendAnswerKey(AnswerKeyResults answerKey) {
            return base.Channel.sendAnswerKey(answerKey);
        }
        
        public System.Threading.Tasks.Task<string> sendAnswerKeyAsync(AnswerKeyResults answerKey) {
            return base.Channel.sendAnswerKeyAsync(answerKey);
        }
        
        public string sendObjectiveAnswer(int intStudentID, int intTestID, string strUserName, string strAnswerString) {
            return base.Channel.sendObjectiveAnswer(intStudentID, intTestID, strUserName, strAnswerString);
        }
        
        public System.Threading.Tasks.Task<string> sendObjectiveAnswerAsync(int intStudentID, int intTestID, string strUserName, string strAnswerString) {
            return base.Channel.sendObjectiveAnswerAsync(intStudentID, intTestID, strUserName, strAnswerString);
        }
        
        public string sendEssayAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendEssayAnswer(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
        
        public System.Threading.Tasks.Task<string> sendEssayAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendEssayAnswerAsync(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
        
        public string sendEssayAnswerDivergent(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent) {
            return base.Channel.sendEssayAnswerDivergent(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString, boolDivergent);
        }
        
        public System.Threading.Tasks.Task<string> sendEssayAnswerDivergentAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent) {
            return base.Channel.sendEssayAnswerDivergentAsync(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString, boolDivergent);
        }
        
        public string sendSpeechAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendSpeechAnswer(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
        
        public System.Threading.Tasks.Task<string> sendSpeechAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendSpeechAnswerAsync(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
        
        public string sendInterviewAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendInterviewAnswer(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
        
        public System.Threading.Tasks.Task<string> sendInterviewAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString) {
            return base.Channel.sendInterviewAnswerAsync(intStudentID, intTestID, intJudgeNumber, strUserName, strAnswerString);
        }
    }
}
