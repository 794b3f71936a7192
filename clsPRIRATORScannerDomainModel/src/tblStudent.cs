/*
 * Defines the student entity: columns for identity, eligibility flags, and room and time
 * assignments; references to a class, a status, a team and five rooms; and collections of answers,
 * overrides and room cross-references. Read-only helper properties turn those references into
 * display strings, giving an empty string when a reference is null. Two further properties return
 * the interview and speech times under separate names. The metadata class supplies labels,
 * required rules and time formats, which views pick up by property name.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// Attributes in tblStudentMetaData are applied by name. This includes names that exist here
    /// only as computed properties, such as TeamName and InterviewRoom.
    /// </summary>
    [MetadataType(typeof(tblStudentMetaData))]
    public class tblStudent : IEntity
    {
        /// <summary>
        /// The constructor does not set these sequences, so they stay null until a caller assigns
        /// them. Unlike the collections further down, they are not virtual.
        /// </summary>
        public System.Collections.Generic.IEnumerable<tblClass> tblClasses { get; set; }
        public System.Collections.Generic.IEnumerable<tblTeam> tblTeams { get; set; }
        public System.Collections.Generic.IEnumerable<tblRoom> tblRoomsT { get; set; }
        public System.Collections.Generic.IEnumerable<tblRoom> tblRoomsE { get; set; }
        public System.Collections.Generic.IEnumerable<tblRoom> tblRoomsS { get; set; }
        public System.Collections.Generic.IEnumerable<tblRoom> tblRoomsI { get; set; }

        /// <summary>
        /// TeamName, TeamNumber and DivisionName all read through tblTeam and return an empty
        /// string when it is null. A student whose team reference is unset therefore still renders.
        /// </summary>
        public string TeamName
        {
            get
            {
                if (this.tblTeam == null)
                    return "";
                else
                    return this.tblTeam.Name;
            }
        }
        public string TeamNumber
        {
            get
            {
                if (this.tblTeam == null)
                    return "";
                else
                    return this.tblTeam.TeamNumber;
            }
        }
        public string DivisionName
        {
            get
            {
                if (this.tblTeam == null)
                    return "";
                else
                    return this.tblTeam.DivisionName;
            }
        }

        public string ClassName
        {
            get
            {
                if (this.tblClass == null)
                    return "";
                else
                    return this.tblClass.Name;
            }
        }

        /// <summary>
        /// Each room getter reads a different numbered reference: SpeechRoom uses tblRoom1,
        /// InterviewRoom tblRoom4, ObjectiveRoom tblRoom and EssayRoom tblRoom3. Changing which
        /// reference a getter reads changes the room that is shown.
        /// </summary>
        public string SpeechRoom
        {
            get
            {
                if (this.tblRoom1 == null)
                    return "";
                else
                    return this.tblRoom1.Name;
            }
        }

        public string InterviewRoom
        {
            get
            {
                if (this.tblRoom4 == null)
                    return "";
                else
                    return this.tblRoom4.Name;
            }
        }

        public string ObjectiveRoom
        {
            get
            {
                if (this.tblRoom == null)
                    return "";
                else
                    return this.tblRoom.Name;
            }
        }

        public string EssayRoom
        {
            get
            {
                if (this.tblRoom3 == null)
                    return "";
                else
                    return this.tblRoom3.Name;
            }
        }

        /// <summary>
        /// Returns InterviewTime unchanged. Metadata is matched by name, so this property is shown
        /// with the Start Time label and a 12-hour format instead of InterviewTime's 24-hour
        /// format.
        /// </summary>
        public DateTime? DisplayInterviewTime
        {
            get
            {
                return this.InterviewTime;
            }
        }

        /// <summary>
        /// Returns SpeechTime unchanged. Its metadata labels it End Time, so views that bind it
        /// show the speech time under that label.
        /// </summary>
        public DateTime? DisplaySpeechTime
        {
            get
            {
                return this.SpeechTime;
            }
        }
        public EntityState EntityState { get; set; }

        /// <summary>
        /// Creates the six collections as empty sets. The references and the IEnumerable sequences
        /// above are left null.
        /// </summary>
        public tblStudent()
        {
            this.tblAnswer = new HashSet<tblAnswer>();
            this.tblAnswerEssay = new HashSet<tblAnswerEssay>();
            this.tblAnswerInterview = new HashSet<tblAnswerInterview>();
            this.tblAnswerSpeech = new HashSet<tblAnswerSpeech>();
            this.tblStudentTestOverride = new HashSet<tblStudentTestOverride>();
            this.tblStudent_TestRoom_XRef = new HashSet<tblStudent_TestRoom_XRef>();
        }
    
        public int StudentID { get; set; }
        public int TeamID { get; set; }
        public int ClassID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Pronunciation { get; set; }
        public string StudentNumber { get; set; }
        public bool CanMedal { get; set; }
        public bool CountScore { get; set; }
        public bool IsActive { get; set; }
        public int StatusID { get; set; }
        public bool Transcript { get; set; }
        public bool ConductCode { get; set; }
        public bool Permission { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public int SeatNumber { get; set; }
        /// <summary>
        /// The nullable room IDs and times allow a student with no room or slot. SeatNumber and
        /// SuperQuizRound are not nullable and are 0 on a new instance.
        /// </summary>
        public Nullable<int> TestingRoomID { get; set; }
        public Nullable<int> InterviewRoomID { get; set; }
        public Nullable<int> SpeechRoomID { get; set; }
        public Nullable<int> EssayRoomID { get; set; }
        public Nullable<int> SQRoomID { get; set; }
        public Nullable<System.DateTime> InterviewTime { get; set; }
        public Nullable<System.DateTime> SpeechTime { get; set; }
        public bool Alternate { get; set; }
        public bool Individual { get; set; }
        public int SuperQuizRound { get; set; }
        public int GradeLevel { get; set; }
        public Nullable<int> MainStudentID { get; set; }
    
        public virtual ICollection<tblAnswer> tblAnswer { get; set; }
        public virtual ICollection<tblAnswerEssay> tblAnswerEssay { get; set; }
        public virtual ICollection<tblAnswerInterview> tblAnswerInterview { get; set; }
        public virtual ICollection<tblAnswerSpeech> tblAnswerSpeech { get; set; }
        public virtual tblClass tblClass { get; set; }
        public virtual tblRoom tblRoom { get; set; }
        public virtual tblRoom tblRoom1 { get; set; }
        public virtual tblRoom tblRoom2 { get; set; }
        public virtual tblRoom tblRoom3 { get; set; }
        public virtual tblRoom tblRoom4 { get; set; }
        public virtual tblStatus tblStatus { get; set; }
        public virtual tblTeam tblTeam { get; set; }
        public virtual ICollection<tblStudentTestOverride> tblStudentTestOverride { get; set; }
        public virtual ICollection<tblStudent_TestRoom_XRef> tblStudent_TestRoom_XRef { get; set; }
    }

    /// <summary>
    /// The property types here do not have to match the entity's. StudentNumber is an int here but
    /// a string on the entity, and InterviewTime is non-nullable here but nullable there.
    /// </summary>
    public class tblStudentMetaData
    {
        [Display(Name="Team")]
        public string TeamName { get; set; }

        [Display(Name = "Team Number")]
        public int TeamNumber { get; set; }

        [Display(Name="Division")]
        public string DivisionName { get; set; }

        /// <summary>
        /// Required rejects a null StudentNumber. By default it also rejects an empty or
        /// whitespace-only one.
        /// </summary>
        [Required]
        [Display(Name = "Student Number")]
        public int StudentNumber { get; set; }

        [Required]
        [Display(Name = "First Name")]
        public string FirstName { get; set; }

        [Required]
        [Display(Name = "Last Name")]
        public string LastName { get; set; }

        [Display(Name = "Grade Level")]
        public int GradeLevel { get; set; }

        /// <summary>
        /// The HSV label goes on the computed ClassName, which shows tblClass.Name or an empty
        /// string.
        /// </summary>
        [Display(Name = "HSV")]
        public string ClassName { get; set; }

        [Display(Name = "SQ Relay Round")]
        public int SuperQuizRound { get; set; }

        [Display(Name="Testing Room")]
        public string TestingRoomID { get; set; }

        [Display(Name = "Seat Number")]
        public int SeatNumber { get; set; }

        [Display(Name = "Interview Room")]
        public string InterviewRoom { get; set; }

        /// <summary>
        /// HH:mm is a 24-hour format, so 2:05 PM shows as 14:05. ApplyFormatInEditMode makes edit
        /// fields use the same format.
        /// </summary>
        [Display(Name = "Interview Time")]
        [DataType(DataType.Time)]
        [DisplayFormat(DataFormatString = "{0:HH:mm}", ApplyFormatInEditMode = true)]
        public System.DateTime InterviewTime { get; set; }

        [Display(Name = "Speech Room")]
        public string SpeechRoom { get; set; }

        [Display(Name = "Speech Time")]
        [DataType(DataType.Time)]
        [DisplayFormat(DataFormatString = "{0:HH:mm}", ApplyFormatInEditMode = true)]
        public System.DateTime SpeechTime { get; set; }

        [Display(Name="Essay Room")]
        public string EssayRoom { get; set; }

        [Display(Name="Permission")]
        public bool Permission { get; set; }

        [Display(Name="Conduct Code")]
        public bool ConductCode { get; set; }

        [Display(Name="Transcript")]
        public bool Transcript { get; set; }

        [Display(Name="Individual")]
        public bool Individual { get; set; }

        [Display(Name="Alternate")]
        public bool Alternate { get; set; }

        /// <summary>
        /// This label goes on Active, not IsActive. The entity has both flags, and only Active gets
        /// it.
        /// </summary>
        [Display(Name="Is Active?")]
        public bool Active { get; set; }

        [Display(Name="Can Medal?")]
        public bool CanMedal { get; set; }

        [Display(Name="Count Score?")]
        public bool CountScore { get; set; }

        /// <summary>
        /// hh:mm tt is a 12-hour format with an AM/PM designator. A 14:05 interview time therefore
        /// shows here as 02:05 PM in a culture that uses AM and PM.
        /// </summary>
        [Display(Name="Start Time")]
        [DataType(DataType.Time)]
        [DisplayFormat(DataFormatString = "{0:hh:mm tt}", ApplyFormatInEditMode = true)]
        public System.DateTime DisplayInterviewTime { get; set; }

        /// <summary>
        /// This label and format apply to DisplaySpeechTime, whose getter returns SpeechTime. A
        /// 09:30 speech slot therefore appears under End Time as 09:30 AM.
        /// </summary>
        [Display(Name="End Time")]
        [DataType(DataType.Time)]
        [DisplayFormat(DataFormatString = "{0:hh:mm tt}", ApplyFormatInEditMode = true)]
        public System.DateTime DisplaySpeechTime { get; set; }
    }
}
