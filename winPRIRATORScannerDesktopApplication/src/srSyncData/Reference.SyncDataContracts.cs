#pragma warning disable 1591

namespace winPRIRATORScannerDesktopApplication.srSyncData {
    using System.Diagnostics;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnswerEssayResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class AnswerEssayResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string answerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int judgeNumberField;
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AnswerInterviewResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class AnswerInterviewResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string answerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int judgeNumberField;
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AnswerKeyResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class AnswerKeyResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string answerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int answerKeyIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainAnswerKeyIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int questionNumberField;
        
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
        public int AnswerKeyID {
            get {
                return this.answerKeyIDField;
            }
            set {
                if ((this.answerKeyIDField.Equals(value) != true)) {
                    this.answerKeyIDField = value;
                    this.RaisePropertyChanged("AnswerKeyID");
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
        public System.Nullable<int> MainAnswerKeyID {
            get {
                return this.mainAnswerKeyIDField;
            }
            set {
                if ((this.mainAnswerKeyIDField.Equals(value) != true)) {
                    this.mainAnswerKeyIDField = value;
                    this.RaisePropertyChanged("MainAnswerKeyID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AnswerResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class AnswerResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string answerField;
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ClassResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class ClassResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int classIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainClassIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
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
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                if ((this.classIDField.Equals(value) != true)) {
                    this.classIDField = value;
                    this.RaisePropertyChanged("ClassID");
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
        public System.Nullable<int> MainClassID {
            get {
                return this.mainClassIDField;
            }
            set {
                if ((this.mainClassIDField.Equals(value) != true)) {
                    this.mainClassIDField = value;
                    this.RaisePropertyChanged("MainClassID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CoachResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class CoachResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string coachDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int coachIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string coachNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string faxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool headCoachField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainCoachIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string phoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string postalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string providenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int teamIDField;
        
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
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.address1Field, value) != true)) {
                    this.address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.address2Field, value) != true)) {
                    this.address2Field = value;
                    this.RaisePropertyChanged("Address2");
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
        public string CoachDescription {
            get {
                return this.coachDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.coachDescriptionField, value) != true)) {
                    this.coachDescriptionField = value;
                    this.RaisePropertyChanged("CoachDescription");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CoachID {
            get {
                return this.coachIDField;
            }
            set {
                if ((this.coachIDField.Equals(value) != true)) {
                    this.coachIDField = value;
                    this.RaisePropertyChanged("CoachID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CoachNumber {
            get {
                return this.coachNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.coachNumberField, value) != true)) {
                    this.coachNumberField = value;
                    this.RaisePropertyChanged("CoachNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("Country");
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
        public string Email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ext {
            get {
                return this.extField;
            }
            set {
                if ((object.ReferenceEquals(this.extField, value) != true)) {
                    this.extField = value;
                    this.RaisePropertyChanged("Ext");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                if ((object.ReferenceEquals(this.faxField, value) != true)) {
                    this.faxField = value;
                    this.RaisePropertyChanged("Fax");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HeadCoach {
            get {
                return this.headCoachField;
            }
            set {
                if ((this.headCoachField.Equals(value) != true)) {
                    this.headCoachField = value;
                    this.RaisePropertyChanged("HeadCoach");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MainCoachID {
            get {
                return this.mainCoachIDField;
            }
            set {
                if ((this.mainCoachIDField.Equals(value) != true)) {
                    this.mainCoachIDField = value;
                    this.RaisePropertyChanged("MainCoachID");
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
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.phoneNumberField, value) != true)) {
                    this.phoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.postalCodeField, value) != true)) {
                    this.postalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Providence {
            get {
                return this.providenceField;
            }
            set {
                if ((object.ReferenceEquals(this.providenceField, value) != true)) {
                    this.providenceField = value;
                    this.RaisePropertyChanged("Providence");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TeamID {
            get {
                return this.teamIDField;
            }
            set {
                if ((this.teamIDField.Equals(value) != true)) {
                    this.teamIDField = value;
                    this.RaisePropertyChanged("TeamID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Contest", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class Contest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string contestNamepsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idpsField;
        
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
        public string contestNameps {
            get {
                return this.contestNamepsField;
            }
            set {
                if ((object.ReferenceEquals(this.contestNamepsField, value) != true)) {
                    this.contestNamepsField = value;
                    this.RaisePropertyChanged("contestNameps");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int idps {
            get {
                return this.idpsField;
            }
            set {
                if ((this.idpsField.Equals(value) != true)) {
                    this.idpsField = value;
                    this.RaisePropertyChanged("idps");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CredentialResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class CredentialResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool adminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string credentialDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passwordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string postalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string providenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string saltField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usernameField;
        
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
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.address1Field, value) != true)) {
                    this.address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.address2Field, value) != true)) {
                    this.address2Field = value;
                    this.RaisePropertyChanged("Address2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Admin {
            get {
                return this.adminField;
            }
            set {
                if ((this.adminField.Equals(value) != true)) {
                    this.adminField = value;
                    this.RaisePropertyChanged("Admin");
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
        public string Country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("Country");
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
        public string CredentialDescription {
            get {
                return this.credentialDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.credentialDescriptionField, value) != true)) {
                    this.credentialDescriptionField = value;
                    this.RaisePropertyChanged("CredentialDescription");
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
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.postalCodeField, value) != true)) {
                    this.postalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Providence {
            get {
                return this.providenceField;
            }
            set {
                if ((object.ReferenceEquals(this.providenceField, value) != true)) {
                    this.providenceField = value;
                    this.RaisePropertyChanged("Providence");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Salt {
            get {
                return this.saltField;
            }
            set {
                if ((object.ReferenceEquals(this.saltField, value) != true)) {
                    this.saltField = value;
                    this.RaisePropertyChanged("Salt");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                if ((object.ReferenceEquals(this.usernameField, value) != true)) {
                    this.usernameField = value;
                    this.RaisePropertyChanged("Username");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FullAnswerResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class FullAnswerResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.AnswerResults[] answerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.AnswerEssayResults[] essayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.AnswerInterviewResults[] interviewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.AnswerSpeechResults[] speechField;
        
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
        public winPRIRATORScannerDesktopApplication.srSyncData.AnswerResults[] Answer {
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
        public winPRIRATORScannerDesktopApplication.srSyncData.AnswerEssayResults[] Essay {
            get {
                return this.essayField;
            }
            set {
                if ((object.ReferenceEquals(this.essayField, value) != true)) {
                    this.essayField = value;
                    this.RaisePropertyChanged("Essay");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public winPRIRATORScannerDesktopApplication.srSyncData.AnswerInterviewResults[] Interview {
            get {
                return this.interviewField;
            }
            set {
                if ((object.ReferenceEquals(this.interviewField, value) != true)) {
                    this.interviewField = value;
                    this.RaisePropertyChanged("Interview");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public winPRIRATORScannerDesktopApplication.srSyncData.AnswerSpeechResults[] Speech {
            get {
                return this.speechField;
            }
            set {
                if ((object.ReferenceEquals(this.speechField, value) != true)) {
                    this.speechField = value;
                    this.RaisePropertyChanged("Speech");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FullStudentResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class FullStudentResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.ClassResults[] classesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private winPRIRATORScannerDesktopApplication.srSyncData.StudentResults[] studentsField;
        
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
        public winPRIRATORScannerDesktopApplication.srSyncData.ClassResults[] Classes {
            get {
                return this.classesField;
            }
            set {
                if ((object.ReferenceEquals(this.classesField, value) != true)) {
                    this.classesField = value;
                    this.RaisePropertyChanged("Classes");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public winPRIRATORScannerDesktopApplication.srSyncData.StudentResults[] Students {
            get {
                return this.studentsField;
            }
            set {
                if ((object.ReferenceEquals(this.studentsField, value) != true)) {
                    this.studentsField = value;
                    this.RaisePropertyChanged("Students");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="RoomResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class RoomResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> allSeatsUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string badgeColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> capacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> lastSeatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int roomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string roomNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int testTypeIDField;
        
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
        public System.Nullable<bool> AllSeatsUsed {
            get {
                return this.allSeatsUsedField;
            }
            set {
                if ((this.allSeatsUsedField.Equals(value) != true)) {
                    this.allSeatsUsedField = value;
                    this.RaisePropertyChanged("AllSeatsUsed");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BadgeColor {
            get {
                return this.badgeColorField;
            }
            set {
                if ((object.ReferenceEquals(this.badgeColorField, value) != true)) {
                    this.badgeColorField = value;
                    this.RaisePropertyChanged("BadgeColor");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Capacity {
            get {
                return this.capacityField;
            }
            set {
                if ((this.capacityField.Equals(value) != true)) {
                    this.capacityField = value;
                    this.RaisePropertyChanged("Capacity");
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
        public System.Nullable<int> LastSeat {
            get {
                return this.lastSeatField;
            }
            set {
                if ((this.lastSeatField.Equals(value) != true)) {
                    this.lastSeatField = value;
                    this.RaisePropertyChanged("LastSeat");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MainRoomID {
            get {
                return this.mainRoomIDField;
            }
            set {
                if ((this.mainRoomIDField.Equals(value) != true)) {
                    this.mainRoomIDField = value;
                    this.RaisePropertyChanged("MainRoomID");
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
        public int RoomID {
            get {
                return this.roomIDField;
            }
            set {
                if ((this.roomIDField.Equals(value) != true)) {
                    this.roomIDField = value;
                    this.RaisePropertyChanged("RoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.roomNumberField, value) != true)) {
                    this.roomNumberField = value;
                    this.RaisePropertyChanged("RoomNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TestTypeID {
            get {
                return this.testTypeIDField;
            }
            set {
                if ((this.testTypeIDField.Equals(value) != true)) {
                    this.testTypeIDField = value;
                    this.RaisePropertyChanged("TestTypeID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="StudentResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class StudentResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool alternateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool canMedalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int classIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool conductCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool countScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> essayRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string firstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int gradeLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool individualField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> interviewRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> interviewTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainStudentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool permissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pronunciationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> sQRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int seatNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> speechRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> speechTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int statusIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int studentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string studentNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int superQuizRoundField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int teamIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> testingRoomIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool transcriptField;
        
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
        public bool Alternate {
            get {
                return this.alternateField;
            }
            set {
                if ((this.alternateField.Equals(value) != true)) {
                    this.alternateField = value;
                    this.RaisePropertyChanged("Alternate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanMedal {
            get {
                return this.canMedalField;
            }
            set {
                if ((this.canMedalField.Equals(value) != true)) {
                    this.canMedalField = value;
                    this.RaisePropertyChanged("CanMedal");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                if ((this.classIDField.Equals(value) != true)) {
                    this.classIDField = value;
                    this.RaisePropertyChanged("ClassID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConductCode {
            get {
                return this.conductCodeField;
            }
            set {
                if ((this.conductCodeField.Equals(value) != true)) {
                    this.conductCodeField = value;
                    this.RaisePropertyChanged("ConductCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CountScore {
            get {
                return this.countScoreField;
            }
            set {
                if ((this.countScoreField.Equals(value) != true)) {
                    this.countScoreField = value;
                    this.RaisePropertyChanged("CountScore");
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
        public System.Nullable<int> EssayRoomID {
            get {
                return this.essayRoomIDField;
            }
            set {
                if ((this.essayRoomIDField.Equals(value) != true)) {
                    this.essayRoomIDField = value;
                    this.RaisePropertyChanged("EssayRoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.firstNameField, value) != true)) {
                    this.firstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GradeLevel {
            get {
                return this.gradeLevelField;
            }
            set {
                if ((this.gradeLevelField.Equals(value) != true)) {
                    this.gradeLevelField = value;
                    this.RaisePropertyChanged("GradeLevel");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Individual {
            get {
                return this.individualField;
            }
            set {
                if ((this.individualField.Equals(value) != true)) {
                    this.individualField = value;
                    this.RaisePropertyChanged("Individual");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InterviewRoomID {
            get {
                return this.interviewRoomIDField;
            }
            set {
                if ((this.interviewRoomIDField.Equals(value) != true)) {
                    this.interviewRoomIDField = value;
                    this.RaisePropertyChanged("InterviewRoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InterviewTime {
            get {
                return this.interviewTimeField;
            }
            set {
                if ((this.interviewTimeField.Equals(value) != true)) {
                    this.interviewTimeField = value;
                    this.RaisePropertyChanged("InterviewTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                if ((this.isActiveField.Equals(value) != true)) {
                    this.isActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.lastNameField, value) != true)) {
                    this.lastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MainStudentID {
            get {
                return this.mainStudentIDField;
            }
            set {
                if ((this.mainStudentIDField.Equals(value) != true)) {
                    this.mainStudentIDField = value;
                    this.RaisePropertyChanged("MainStudentID");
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
        public bool Permission {
            get {
                return this.permissionField;
            }
            set {
                if ((this.permissionField.Equals(value) != true)) {
                    this.permissionField = value;
                    this.RaisePropertyChanged("Permission");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pronunciation {
            get {
                return this.pronunciationField;
            }
            set {
                if ((object.ReferenceEquals(this.pronunciationField, value) != true)) {
                    this.pronunciationField = value;
                    this.RaisePropertyChanged("Pronunciation");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SQRoomID {
            get {
                return this.sQRoomIDField;
            }
            set {
                if ((this.sQRoomIDField.Equals(value) != true)) {
                    this.sQRoomIDField = value;
                    this.RaisePropertyChanged("SQRoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SeatNumber {
            get {
                return this.seatNumberField;
            }
            set {
                if ((this.seatNumberField.Equals(value) != true)) {
                    this.seatNumberField = value;
                    this.RaisePropertyChanged("SeatNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SpeechRoomID {
            get {
                return this.speechRoomIDField;
            }
            set {
                if ((this.speechRoomIDField.Equals(value) != true)) {
                    this.speechRoomIDField = value;
                    this.RaisePropertyChanged("SpeechRoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SpeechTime {
            get {
                return this.speechTimeField;
            }
            set {
                if ((this.speechTimeField.Equals(value) != true)) {
                    this.speechTimeField = value;
                    this.RaisePropertyChanged("SpeechTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StatusID {
            get {
                return this.statusIDField;
            }
            set {
                if ((this.statusIDField.Equals(value) != true)) {
                    this.statusIDField = value;
                    this.RaisePropertyChanged("StatusID");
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
        public string StudentNumber {
            get {
                return this.studentNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.studentNumberField, value) != true)) {
                    this.studentNumberField = value;
                    this.RaisePropertyChanged("StudentNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SuperQuizRound {
            get {
                return this.superQuizRoundField;
            }
            set {
                if ((this.superQuizRoundField.Equals(value) != true)) {
                    this.superQuizRoundField = value;
                    this.RaisePropertyChanged("SuperQuizRound");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TeamID {
            get {
                return this.teamIDField;
            }
            set {
                if ((this.teamIDField.Equals(value) != true)) {
                    this.teamIDField = value;
                    this.RaisePropertyChanged("TeamID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TestingRoomID {
            get {
                return this.testingRoomIDField;
            }
            set {
                if ((this.testingRoomIDField.Equals(value) != true)) {
                    this.testingRoomIDField = value;
                    this.RaisePropertyChanged("TestingRoomID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Transcript {
            get {
                return this.transcriptField;
            }
            set {
                if ((this.transcriptField.Equals(value) != true)) {
                    this.transcriptField = value;
                    this.RaisePropertyChanged("Transcript");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class TeamResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool canBumpMedalWinnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool canMedalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string categoryNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string divisionNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainTeamIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string notesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string postalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string providenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int teamIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string teamNumberField;
        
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
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.address1Field, value) != true)) {
                    this.address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.address2Field, value) != true)) {
                    this.address2Field = value;
                    this.RaisePropertyChanged("Address2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanBumpMedalWinner {
            get {
                return this.canBumpMedalWinnerField;
            }
            set {
                if ((this.canBumpMedalWinnerField.Equals(value) != true)) {
                    this.canBumpMedalWinnerField = value;
                    this.RaisePropertyChanged("CanBumpMedalWinner");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanMedal {
            get {
                return this.canMedalField;
            }
            set {
                if ((this.canMedalField.Equals(value) != true)) {
                    this.canMedalField = value;
                    this.RaisePropertyChanged("CanMedal");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CategoryName {
            get {
                return this.categoryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.categoryNameField, value) != true)) {
                    this.categoryNameField = value;
                    this.RaisePropertyChanged("CategoryName");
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
        public string Country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("Country");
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
        public string DivisionName {
            get {
                return this.divisionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.divisionNameField, value) != true)) {
                    this.divisionNameField = value;
                    this.RaisePropertyChanged("DivisionName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MainTeamID {
            get {
                return this.mainTeamIDField;
            }
            set {
                if ((this.mainTeamIDField.Equals(value) != true)) {
                    this.mainTeamIDField = value;
                    this.RaisePropertyChanged("MainTeamID");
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
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                if ((object.ReferenceEquals(this.notesField, value) != true)) {
                    this.notesField = value;
                    this.RaisePropertyChanged("Notes");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.postalCodeField, value) != true)) {
                    this.postalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Providence {
            get {
                return this.providenceField;
            }
            set {
                if ((object.ReferenceEquals(this.providenceField, value) != true)) {
                    this.providenceField = value;
                    this.RaisePropertyChanged("Providence");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Region {
            get {
                return this.regionField;
            }
            set {
                if ((object.ReferenceEquals(this.regionField, value) != true)) {
                    this.regionField = value;
                    this.RaisePropertyChanged("Region");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TeamID {
            get {
                return this.teamIDField;
            }
            set {
                if ((this.teamIDField.Equals(value) != true)) {
                    this.teamIDField = value;
                    this.RaisePropertyChanged("TeamID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TeamNumber {
            get {
                return this.teamNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.teamNumberField, value) != true)) {
                    this.teamNumberField = value;
                    this.RaisePropertyChanged("TeamNumber");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TestResults", Namespace="http://schemas.datacontract.org/2004/07/mvcPRIRATORScannerApplication.Sync")]
    public partial class TestResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string abbreviationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime createdDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> mainTestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime modifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal multiplierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int numberOfQuestionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal pointsPerQuestionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int scannerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int testIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int testNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int testTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int totalPointsField;
        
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
        public string Abbreviation {
            get {
                return this.abbreviationField;
            }
            set {
                if ((object.ReferenceEquals(this.abbreviationField, value) != true)) {
                    this.abbreviationField = value;
                    this.RaisePropertyChanged("Abbreviation");
                }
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
        public System.Nullable<int> MainTestID {
            get {
                return this.mainTestIDField;
            }
            set {
                if ((this.mainTestIDField.Equals(value) != true)) {
                    this.mainTestIDField = value;
                    this.RaisePropertyChanged("MainTestID");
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
        public decimal Multiplier {
            get {
                return this.multiplierField;
            }
            set {
                if ((this.multiplierField.Equals(value) != true)) {
                    this.multiplierField = value;
                    this.RaisePropertyChanged("Multiplier");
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
        public int NumberOfQuestions {
            get {
                return this.numberOfQuestionsField;
            }
            set {
                if ((this.numberOfQuestionsField.Equals(value) != true)) {
                    this.numberOfQuestionsField = value;
                    this.RaisePropertyChanged("NumberOfQuestions");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PointsPerQuestion {
            get {
                return this.pointsPerQuestionField;
            }
            set {
                if ((this.pointsPerQuestionField.Equals(value) != true)) {
                    this.pointsPerQuestionField = value;
                    this.RaisePropertyChanged("PointsPerQuestion");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ScannerID {
            get {
                return this.scannerIDField;
            }
            set {
                if ((this.scannerIDField.Equals(value) != true)) {
                    this.scannerIDField = value;
                    this.RaisePropertyChanged("ScannerID");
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TestNumber {
            get {
                return this.testNumberField;
            }
            set {
                if ((this.testNumberField.Equals(value) != true)) {
                    this.testNumberField = value;
                    this.RaisePropertyChanged("TestNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TestTypeID {
            get {
                return this.testTypeIDField;
            }
            set {
                if ((this.testTypeIDField.Equals(value) != true)) {
                    this.testTypeIDField = value;
                    this.RaisePropertyChanged("TestTypeID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalPoints {
            get {
                return this.totalPointsField;
            }
            set {
                if ((this.totalPointsField.Equals(value) != true)) {
                    this.totalPointsField = value;
                    this.RaisePropertyChanged("TotalPoints");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="srSyncData.ISyncData")]
    public interface ISyncData {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnContestList", ReplyAction="http://tempuri.org/ISyncData/returnContestListResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.Contest[] returnContestList(string strUserName, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnContestList", ReplyAction="http://tempuri.org/ISyncData/returnContestListResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.Contest[]> returnContestListAsync(string strUserName, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnCredentialResults", ReplyAction="http://tempuri.org/ISyncData/returnCredentialResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.CredentialResults[] returnCredentialResults(string strUserName, string strPassword, int intStateDirector);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnCredentialResults", ReplyAction="http://tempuri.org/ISyncData/returnCredentialResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.CredentialResults[]> returnCredentialResultsAsync(string strUserName, string strPassword, int intStateDirector);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnTeamResults", ReplyAction="http://tempuri.org/ISyncData/returnTeamResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.TeamResults[] returnTeamResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnTeamResults", ReplyAction="http://tempuri.org/ISyncData/returnTeamResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.TeamResults[]> returnTeamResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnCoachResults", ReplyAction="http://tempuri.org/ISyncData/returnCoachResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.CoachResults[] returnCoachResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnCoachResults", ReplyAction="http://tempuri.org/ISyncData/returnCoachResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.CoachResults[]> returnCoachResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnRoomResults", ReplyAction="http://tempuri.org/ISyncData/returnRoomResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.RoomResults[] returnRoomResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnRoomResults", ReplyAction="http://tempuri.org/ISyncData/returnRoomResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.RoomResults[]> returnRoomResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnTestResults", ReplyAction="http://tempuri.org/ISyncData/returnTestResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.TestResults[] returnTestResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnTestResults", ReplyAction="http://tempuri.org/ISyncData/returnTestResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.TestResults[]> returnTestResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnAnswerKeyResults", ReplyAction="http://tempuri.org/ISyncData/returnAnswerKeyResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.AnswerKeyResults[] returnAnswerKeyResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnAnswerKeyResults", ReplyAction="http://tempuri.org/ISyncData/returnAnswerKeyResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.AnswerKeyResults[]> returnAnswerKeyResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnStudentResults", ReplyAction="http://tempuri.org/ISyncData/returnStudentResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.FullStudentResults returnStudentResults(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnStudentResults", ReplyAction="http://tempuri.org/ISyncData/returnStudentResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.FullStudentResults> returnStudentResultsAsync(string strUserName, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnAnswerResults", ReplyAction="http://tempuri.org/ISyncData/returnAnswerResultsResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.FullAnswerResults returnAnswerResults(string strUsername, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnAnswerResults", ReplyAction="http://tempuri.org/ISyncData/returnAnswerResultsResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.FullAnswerResults> returnAnswerResultsAsync(string strUsername, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnContestResult", ReplyAction="http://tempuri.org/ISyncData/returnContestResultResponse")]
        winPRIRATORScannerDesktopApplication.srSyncData.ContestResults returnContestResult(string strUsername, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/returnContestResult", ReplyAction="http://tempuri.org/ISyncData/returnContestResultResponse")]
        System.Threading.Tasks.Task<winPRIRATORScannerDesktopApplication.srSyncData.ContestResults> returnContestResultAsync(string strUsername, string strPassword, int intContestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendContest", ReplyAction="http://tempuri.org/ISyncData/sendContestResponse")]
        string sendContest(winPRIRATORScannerDesktopApplication.srSyncData.ContestResults contest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendContest", ReplyAction="http://tempuri.org/ISyncData/sendContestResponse")]
        System.Threading.Tasks.Task<string> sendContestAsync(winPRIRATORScannerDesktopApplication.srSyncData.ContestResults contest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendTeam", ReplyAction="http://tempuri.org/ISyncData/sendTeamResponse")]
        string sendTeam(winPRIRATORScannerDesktopApplication.srSyncData.TeamResults team);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendTeam", ReplyAction="http://tempuri.org/ISyncData/sendTeamResponse")]
        System.Threading.Tasks.Task<string> sendTeamAsync(winPRIRATORScannerDesktopApplication.srSyncData.TeamResults team);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendCoach", ReplyAction="http://tempuri.org/ISyncData/sendCoachResponse")]
        string sendCoach(winPRIRATORScannerDesktopApplication.srSyncData.CoachResults coach);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendCoach", ReplyAction="http://tempuri.org/ISyncData/sendCoachResponse")]
        System.Threading.Tasks.Task<string> sendCoachAsync(winPRIRATORScannerDesktopApplication.srSyncData.CoachResults coach);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendRoom", ReplyAction="http://tempuri.org/ISyncData/sendRoomResponse")]
        string sendRoom(winPRIRATORScannerDesktopApplication.srSyncData.RoomResults room);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendRoom", ReplyAction="http://tempuri.org/ISyncData/sendRoomResponse")]
        System.Threading.Tasks.Task<string> sendRoomAsync(winPRIRATORScannerDesktopApplication.srSyncData.RoomResults room);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendClass", ReplyAction="http://tempuri.org/ISyncData/sendClassResponse")]
        string sendClass(winPRIRATORScannerDesktopApplication.srSyncData.ClassResults class1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendClass", ReplyAction="http://tempuri.org/ISyncData/sendClassResponse")]
        System.Threading.Tasks.Task<string> sendClassAsync(winPRIRATORScannerDesktopApplication.srSyncData.ClassResults class1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendStudent", ReplyAction="http://tempuri.org/ISyncData/sendStudentResponse")]
        string sendStudent(winPRIRATORScannerDesktopApplication.srSyncData.StudentResults student);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendStudent", ReplyAction="http://tempuri.org/ISyncData/sendStudentResponse")]
        System.Threading.Tasks.Task<string> sendStudentAsync(winPRIRATORScannerDesktopApplication.srSyncData.StudentResults student);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendTest", ReplyAction="http://tempuri.org/ISyncData/sendTestResponse")]
        string sendTest(winPRIRATORScannerDesktopApplication.srSyncData.TestResults test);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendTest", ReplyAction="http://tempuri.org/ISyncData/sendTestResponse")]
        System.Threading.Tasks.Task<string> sendTestAsync(winPRIRATORScannerDesktopApplication.srSyncData.TestResults test);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendAnswerKey", ReplyAction="http://tempuri.org/ISyncData/sendAnswerKeyResponse")]
        string sendAnswerKey(winPRIRATORScannerDesktopApplication.srSyncData.AnswerKeyResults answerKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendAnswerKey", ReplyAction="http://tempuri.org/ISyncData/sendAnswerKeyResponse")]
        System.Threading.Tasks.Task<string> sendAnswerKeyAsync(winPRIRATORScannerDesktopApplication.srSyncData.AnswerKeyResults answerKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendObjectiveAnswer", ReplyAction="http://tempuri.org/ISyncData/sendObjectiveAnswerResponse")]
        string sendObjectiveAnswer(int intStudentID, int intTestID, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendObjectiveAnswer", ReplyAction="http://tempuri.org/ISyncData/sendObjectiveAnswerResponse")]
        System.Threading.Tasks.Task<string> sendObjectiveAnswerAsync(int intStudentID, int intTestID, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendEssayAnswer", ReplyAction="http://tempuri.org/ISyncData/sendEssayAnswerResponse")]
        string sendEssayAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendEssayAnswer", ReplyAction="http://tempuri.org/ISyncData/sendEssayAnswerResponse")]
        System.Threading.Tasks.Task<string> sendEssayAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendEssayAnswerDivergent", ReplyAction="http://tempuri.org/ISyncData/sendEssayAnswerDivergentResponse")]
        string sendEssayAnswerDivergent(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendEssayAnswerDivergent", ReplyAction="http://tempuri.org/ISyncData/sendEssayAnswerDivergentResponse")]
        System.Threading.Tasks.Task<string> sendEssayAnswerDivergentAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString, bool boolDivergent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendSpeechAnswer", ReplyAction="http://tempuri.org/ISyncData/sendSpeechAnswerResponse")]
        string sendSpeechAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendSpeechAnswer", ReplyAction="http://tempuri.org/ISyncData/sendSpeechAnswerResponse")]
        System.Threading.Tasks.Task<string> sendSpeechAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendInterviewAnswer", ReplyAction="http://tempuri.org/ISyncData/sendInterviewAnswerResponse")]
        string sendInterviewAnswer(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncData/sendInterviewAnswer", ReplyAction="http://tempuri.org/ISyncData/sendInterviewAnswerResponse")]
        System.Threading.Tasks.Task<string> sendInterviewAnswerAsync(int intStudentID, int intTestID, int intJudgeNumber, string strUserName, string strAnswerString);
    }
}
#pragma warning restore 1591
