/*
 * Holds per-contest settings: boolean switches such as CoachAsProctor, AssignRooms,
 * ManualEnterStudentID and UseTestRoomForEssay, the number of judges for speech and for interview,
 * and audit fields. The judge counts are plain ints with no range enforced here.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblContestRule : IEntity
    {
        public EntityState EntityState { get; set; }

        public int ContestRuleID { get; set; }
        public int ContestID { get; set; }
        public bool CoachAsProctor { get; set; }
        public bool AssignRooms { get; set; }
        public int NumberOfJudgesSpeech { get; set; }
        public int NumberOfJudgesInterview { get; set; }
        public bool ManualEnterStudentID { get; set; }
        public bool UseTestRoomForEssay { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    
        public virtual tblContest tblContest { get; set; }
    }
}
