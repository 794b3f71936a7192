#pragma warning disable 1591

namespace winPRIRATORScannerDesktopApplication.srSyncData {
    using System.Diagnostics;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnswerSpeechResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class AnswerSpeechResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string answerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int answerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool divergentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int judgeNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int questionNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int studentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int testIDField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                if ((this.activeField.Equals(value) != true)) {
                    this.activeField = value;
                    this.RaisePropertyChanged("Active");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Answer {
            get {
                return this.answerField;
            }
            set {
                if ((object.ReferenceEquals(this.answerField, value) != true)) {
                    this.answerField = value;
                    this.RaisePropertyChanged("Answer");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AnswerID {
            get {
                return this.answerIDField;
            }
            set {
                if ((this.answerIDField.Equals(value) != true)) {
                    this.answerIDField = value;
                    this.RaisePropertyChanged("AnswerID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                if ((this.createdDateField.Equals(value) != true)) {
                    this.createdDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Divergent {
            get {
                return this.divergentField;
            }
            set {
                if ((this.divergentField.Equals(value) != true)) {
                    this.divergentField = value;
                    this.RaisePropertyChanged("Divergent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JudgeNumber {
            get {
                return this.judgeNumberField;
            }
            set {
                if ((this.judgeNumberField.Equals(value) != true)) {
                    this.judgeNumberField = value;
                    this.RaisePropertyChanged("JudgeNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                if ((object.ReferenceEquals(this.modifiedByField, value) != true)) {
                    this.modifiedByField = value;
                    this.RaisePropertyChanged("ModifiedBy");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                if ((this.modifiedDateField.Equals(value) != true)) {
                    this.modifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QuestionNumber {
            get {
                return this.questionNumberField;
            }
            set {
                if ((this.questionNumberField.Equals(value) != true)) {
                    this.questionNumberField = value;
                    this.RaisePropertyChanged("QuestionNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StudentID {
            get {
                return this.studentIDField;
            }
            set {
                if ((this.studentIDField.Equals(value) != true)) {
                    this.studentIDField = value;
                    this.RaisePropertyChanged("StudentID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TestID {
            get {
                return this.testIDField;
            }
            set {
                if ((this.testIDField.Equals(value) != true)) {
                    this.testIDField = value;
                    this.RaisePropertyChanged("TestID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContestResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class ContestResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool assignRoomsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool coachAsProctorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime endDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool fourthReadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> interviewEndTimeDay1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> interviewEndTimeDay2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> interviewStartTimeDay1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> interviewStartTimeDay2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> interviewTimeBetweenRoundsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> interviewTimePerStudentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool lockEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] logoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainContestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool manualEnterStudentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int masterIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte numberOfJudgesEssayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte numberOfJudgesInterviewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte numberOfJudgesSpeechField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string organizationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> speechEndTimeDay1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> speechEndTimeDay2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> speechStartTimeDay1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> speechStartTimeDay2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> speechTimeBetweenRoundsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> speechTimePerStudentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime startDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> stateDirectorIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string themeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool threeDigitTeamNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool useTestRoomForEssayField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                if ((this.activeField.Equals(value) != true)) {
                    this.activeField = value;
                    this.RaisePropertyChanged("Active");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AssignRooms {
            get {
                return this.assignRoomsField;
            }
            set {
                if ((this.assignRoomsField.Equals(value) != true)) {
                    this.assignRoomsField = value;
                    this.RaisePropertyChanged("AssignRooms");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.cityField;
            }
            set {
                if ((object.ReferenceEquals(this.cityField, value) != true)) {
                    this.cityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CoachAsProctor {
            get {
                return this.coachAsProctorField;
            }
            set {
                if ((this.coachAsProctorField.Equals(value) != true)) {
                    this.coachAsProctorField = value;
                    this.RaisePropertyChanged("CoachAsProctor");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContestID {
            get {
                return this.contestIDField;
            }
            set {
                if ((this.contestIDField.Equals(value) != true)) {
                    this.contestIDField = value;
                    this.RaisePropertyChanged("ContestID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                if ((this.createdDateField.Equals(value) != true)) {
                    this.createdDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                if ((this.endDateField.Equals(value) != true)) {
                    this.endDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FourthRead {
            get {
                return this.fourthReadField;
            }
            set {
                if ((this.fourthReadField.Equals(value) != true)) {
                    this.fourthReadField = value;
                    this.RaisePropertyChanged("FourthRead");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InterviewEndTimeDay1 {
            get {
                return this.interviewEndTimeDay1Field;
            }
            set {
                if ((this.interviewEndTimeDay1Field.Equals(value) != true)) {
                    this.interviewEndTimeDay1Field = value;
                    this.RaisePropertyChanged("InterviewEndTimeDay1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InterviewEndTimeDay2 {
            get {
                return this.interviewEndTimeDay2Field;
            }
            set {
                if ((this.interviewEndTimeDay2Field.Equals(value) != true)) {
                    this.interviewEndTimeDay2Field = value;
                    this.RaisePropertyChanged("InterviewEndTimeDay2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InterviewStartTimeDay1 {
            get {
                return this.interviewStartTimeDay1Field;
            }
            set {
                if ((this.interviewStartTimeDay1Field.Equals(value) != true)) {
                    this.interviewStartTimeDay1Field = value;
                    this.RaisePropertyChanged("InterviewStartTimeDay1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InterviewStartTimeDay2 {
            get {
                return this.interviewStartTimeDay2Field;
            }
            set {
                if ((this.interviewStartTimeDay2Field.Equals(value) != true)) {
                    this.interviewStartTimeDay2Field = value;
                    this.RaisePropertyChanged("InterviewStartTimeDay2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InterviewTimeBetweenRounds {
            get {
                return this.interviewTimeBetweenRoundsField;
            }
            set {
                if ((this.interviewTimeBetweenRoundsField.Equals(value) != true)) {
                    this.interviewTimeBetweenRoundsField = value;
                    this.RaisePropertyChanged("InterviewTimeBetweenRounds");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InterviewTimePerStudent {
            get {
                return this.interviewTimePerStudentField;
            }
            set {
                if ((this.interviewTimePerStudentField.Equals(value) != true)) {
                    this.interviewTimePerStudentField = value;
                    this.RaisePropertyChanged("InterviewTimePerStudent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LockEvent {
            get {
                return this.lockEventField;
            }
            set {
                if ((this.lockEventField.Equals(value) != true)) {
                    this.lockEventField = value;
                    this.RaisePropertyChanged("LockEvent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Logo {
            get {
                return this.logoField;
            }
            set {
                if ((object.ReferenceEquals(this.logoField, value) != true)) {
                    this.logoField = value;
                    this.RaisePropertyChanged("Logo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MainContestID {
            get {
                return this.mainContestIDField;
            }
            set {
                if ((this.mainContestIDField.Equals(value) != true)) {
                    this.mainContestIDField = value;
                    this.RaisePropertyChanged("MainContestID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ManualEnterStudentID {
            get {
                return this.manualEnterStudentIDField;
            }
            set {
                if ((this.manualEnterStudentIDField.Equals(value) != true)) {
                    this.manualEnterStudentIDField = value;
                    this.RaisePropertyChanged("ManualEnterStudentID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MasterID {
            get {
                return this.masterIDField;
            }
            set {
                if ((this.masterIDField.Equals(value) != true)) {
                    this.masterIDField = value;
                    this.RaisePropertyChanged("MasterID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                if ((object.ReferenceEquals(this.modifiedByField, value) != true)) {
                    this.modifiedByField = value;
                    this.RaisePropertyChanged("ModifiedBy");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                if ((this.modifiedDateField.Equals(value) != true)) {
                    this.modifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte NumberOfJudgesEssay {
            get {
                return this.numberOfJudgesEssayField;
            }
            set {
                if ((this.numberOfJudgesEssayField.Equals(value) != true)) {
                    this.numberOfJudgesEssayField = value;
                    this.RaisePropertyChanged("NumberOfJudgesEssay");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte NumberOfJudgesInterview {
            get {
                return this.numberOfJudgesInterviewField;
            }
            set {
                if ((this.numberOfJudgesInterviewField.Equals(value) != true)) {
                    this.numberOfJudgesInterviewField = value;
                    this.RaisePropertyChanged("NumberOfJudgesInterview");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte NumberOfJudgesSpeech {
            get {
                return this.numberOfJudgesSpeechField;
            }
            set {
                if ((this.numberOfJudgesSpeechField.Equals(value) != true)) {
                    this.numberOfJudgesSpeechField = value;
                    this.RaisePropertyChanged("NumberOfJudgesSpeech");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrganizationName {
            get {
                return this.organizationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.organizationNameField, value) != true)) {
                    this.organizationNameField = value;
                    this.RaisePropertyChanged("OrganizationName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SpeechEndTimeDay1 {
            get {
                return this.speechEndTimeDay1Field;
            }
            set {
                if ((this.speechEndTimeDay1Field.Equals(value) != true)) {
                    this.speechEndTimeDay1Field = value;
                    this.RaisePropertyChanged("SpeechEndTimeDay1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SpeechEndTimeDay2 {
            get {
                return this.speechEndTimeDay2Field;
            }
            set {
                if ((this.speechEndTimeDay2Field.Equals(value) != true)) {
                    this.speechEndTimeDay2Field = value;
                    this.RaisePropertyChanged("SpeechEndTimeDay2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SpeechStartTimeDay1 {
            get {
                return this.speechStartTimeDay1Field;
            }
            set {
                if ((this.speechStartTimeDay1Field.Equals(value) != true)) {
                    this.speechStartTimeDay1Field = value;
                    this.RaisePropertyChanged("SpeechStartTimeDay1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SpeechStartTimeDay2 {
            get {
                return this.speechStartTimeDay2Field;
            }
            set {
                if ((this.speechStartTimeDay2Field.Equals(value) != true)) {
                    this.speechStartTimeDay2Field = value;
                    this.RaisePropertyChanged("SpeechStartTimeDay2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SpeechTimeBetweenRounds {
            get {
                return this.speechTimeBetweenRoundsField;
            }
            set {
                if ((this.speechTimeBetweenRoundsField.Equals(value) != true)) {
                    this.speechTimeBetweenRoundsField = value;
                    this.RaisePropertyChanged("SpeechTimeBetweenRounds");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SpeechTimePerStudent {
            get {
                return this.speechTimePerStudentField;
            }
            set {
                if ((this.speechTimePerStudentField.Equals(value) != true)) {
                    this.speechTimePerStudentField = value;
                    this.RaisePropertyChanged("SpeechTimePerStudent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                if ((this.startDateField.Equals(value) != true)) {
                    this.startDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.stateField;
            }
            set {
                if ((object.ReferenceEquals(this.stateField, value) != true)) {
                    this.stateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StateDirectorID {
            get {
                return this.stateDirectorIDField;
            }
            set {
                if ((this.stateDirectorIDField.Equals(value) != true)) {
                    this.stateDirectorIDField = value;
                    this.RaisePropertyChanged("StateDirectorID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Theme {
            get {
                return this.themeField;
            }
            set {
                if ((object.ReferenceEquals(this.themeField, value) != true)) {
                    this.themeField = value;
                    this.RaisePropertyChanged("Theme");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ThreeDigitTeamNumber {
            get {
                return this.threeDigitTeamNumberField;
            }
            set {
                if ((this.threeDigitTeamNumberField.Equals(value) != true)) {
                    this.threeDigitTeamNumberField = value;
                    this.RaisePropertyChanged("ThreeDigitTeamNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseTestRoomForEssay {
            get {
                return this.useTestRoomForEssayField;
            }
            set {
                if ((this.useTestRoomForEssayField.Equals(value) != true)) {
                    this.useTestRoomForEssayField = value;
                    this.RaisePropertyChanged("UseTestRoomForEssay");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
