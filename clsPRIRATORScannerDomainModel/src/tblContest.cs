/*
 * Holds one contest's settings as plain properties: judge counts, option flags, day-one and
 * day-two interview and speech windows, a logo, sync and owner IDs, and audit fields. It also
 * holds collections of the categories, classes, coordinator links, rules, locations, rooms and
 * tests that belong to the contest. The constructor fills every one of these seven collections
 * with an empty HashSet, so callers can add to them straight away. tblContestMetaData is tied to
 * tblContest through MetadataType, so its Required and Display attributes apply to tblContest.Name
 * wherever DataAnnotations metadata is read.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// One contest and its settings. MainContestID holds the contest's ID on the sync server,
    /// null until the contest has been downloaded from or uploaded to it.
    /// </summary>
    [MetadataType(typeof(tblContestMetaData))]
    public class tblContest : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblContest()
        {
            // Each child collection starts empty rather than null, but the setters are public, so
            // code that assigns null to one must check before adding to it.
            this.tblCategory = new HashSet<tblCategory>();
            this.tblClass = new HashSet<tblClass>();
            this.tblContest_Coordinator_XRef = new HashSet<tblContest_Coordinator_XRef>();
            this.tblContestRule = new HashSet<tblContestRule>();
            this.tblLocation = new HashSet<tblLocation>();
            this.tblRoom = new HashSet<tblRoom>();
            this.tblTest = new HashSet<tblTest>();
        }

        public int ContestID { get; set; }
        public string Name { get; set; }
        public string OrganizationName { get; set; }
        public string Theme { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public System.DateTime StartDate { get; set; }
        public System.DateTime EndDate { get; set; }
        /// <summary>
        /// The judge counts are bytes, so each holds 0 to 255.
        /// </summary>
        public byte NumberOfJudgesSpeech { get; set; }
        public byte NumberOfJudgesInterview { get; set; }
        public byte NumberOfJudgesEssay { get; set; }
        public bool CoachAsProctor { get; set; }
        public bool AssignRooms { get; set; }
        public bool ManualEnterStudentID { get; set; }
        public bool UseTestRoomForEssay { get; set; }
        public bool LockEvent { get; set; }
        public bool ThreeDigitTeamNumber { get; set; }
        public bool FourthRead { get; set; }
        /// <summary>
        /// The scheduling times and lengths are nullable; the contest form shows an unset time as
        /// the picker's default.
        /// </summary>
        public Nullable<System.DateTime> InterviewStartTimeDay1 { get; set; }
        public Nullable<System.DateTime> InterviewEndTimeDay1 { get; set; }
        public Nullable<System.DateTime> InterviewStartTimeDay2 { get; set; }
        public Nullable<System.DateTime> InterviewEndTimeDay2 { get; set; }
        /// <summary>
        /// The per-student and between-round lengths are plain ints with no unit stated here, and
        /// each is null when unset.
        /// </summary>
        public Nullable<int> InterviewTimePerStudent { get; set; }
        public Nullable<int> InterviewTimeBetweenRounds { get; set; }
        public Nullable<System.DateTime> SpeechStartTimeDay1 { get; set; }
        public Nullable<System.DateTime> SpeechEndTimeDay1 { get; set; }
        public Nullable<System.DateTime> SpeechStartTimeDay2 { get; set; }
        public Nullable<System.DateTime> SpeechEndTimeDay2 { get; set; }
        public Nullable<int> SpeechTimePerStudent { get; set; }
        public Nullable<int> SpeechTimeBetweenRounds { get; set; }
        /// <summary>
        /// Raw bytes, null unless set.
        /// </summary>
        public byte[] Logo { get; set; }
        public Nullable<int> MainContestID { get; set; }
        /// <summary>
        /// MasterID is a plain int with no navigation property, unlike StateDirectorID, which the
        /// tblStateDirector navigation below follows.
        /// </summary>
        public int MasterID { get; set; }
        public Nullable<int> StateDirectorID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblStateDirector tblStateDirector { get; set; }
        public virtual ICollection<tblCategory> tblCategory { get; set; }
        public virtual ICollection<tblClass> tblClass { get; set; }
        public virtual ICollection<tblContest_Coordinator_XRef> tblContest_Coordinator_XRef { get; set; }
        public virtual ICollection<tblContestRule> tblContestRule { get; set; }
        public virtual ICollection<tblLocation> tblLocation { get; set; }
        public virtual ICollection<tblRoom> tblRoom { get; set; }
        public virtual ICollection<tblTest> tblTest { get; set; }
    }

    /// <summary>
    /// Its properties are never read for values: MetadataType pairs them by name with tblContest's
    /// properties, so only their attributes count.
    /// </summary>
    public class tblContestMetaData
    {
        /// <summary>
        /// A null, empty or whitespace-only contest name fails validation, and forms label the
        /// field "Contest Name".
        /// </summary>
        [Required]
        [Display(Name = "Contest Name")]
        public string Name { get; set; }
    }
}
