/*
 * Declares plain result-row classes, each only a set of public auto-properties with no behaviour,
 * validation or shared state. Whatever fills them writes through the setters, and readers get the
 * values back unchanged. Similar-looking fields differ in type between classes, for example
 * StudentID is a string in roster rows but an int in score rows. Code moving data between these
 * shapes must therefore convert explicitly. Value-type properties left unset read as their
 * defaults (0, DateTime.MinValue), while the Nullable ones can hold null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace clsPRIRATORScannerDomainModel.Model
{
    #region Complex Type Results

    /// <summary>
    /// InterviewTime is a string here but a DateTime in the interview preslug row, so sorting or
    /// comparing it orders text: "10:00" sorts before "9:00".
    /// </summary>
    public class stp_Select_Interview_Roster_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public global::System.DateTime StartDate { get; set; }
        public global::System.DateTime EndDate { get; set; }
        public string StudentID { get; set; }
        public string StudentName { get; set; }
        public string InterviewTime { get; set; }
        public string InterviewRoom { get; set; }
        public string OrganizationName { get; set; }
        public string Theme { get; set; }
    }

    /// <summary>
    /// Each row pairs one judge with one student, and both identifiers are ints here, unlike the
    /// string StudentID in the roster rows.
    /// </summary>
    public class stp_Select_Interview_Scores_For_Divergent_Result
    {
        public int JudgeNumber { get; set; }
        public int StudentID { get; set; }
        /// <summary>
        /// Null means no score was supplied, which is distinct from a score of 0. LINQ's Sum over
        /// int? skips nulls, while averaging by hand over a count of rows would not.
        /// </summary>
        public Nullable<int> Score { get; set; }
    }

    public class stp_Select_Objective_Roster_Result
    {
        public string Name { get; set; }
        public string Theme { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public global::System.DateTime StartDate { get; set; }
        public global::System.DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string StudentID { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// SeatNumber is non-nullable, so a row whose seat was never set reads as seat 0 rather
        /// than as missing.
        /// </summary>
        public int SeatNumber { get; set; }
        public string Room { get; set; }
        public string RoomName { get; set; }
    }

    public class stp_Select_Preslug_Essay_Result
    {
        public string Name { get; set; }
        public int TestID { get; set; }
        public string StudentNumber { get; set; }
        /// <summary>
        /// The four digit properties are separate strings, so nothing here keeps each one to a
        /// single character or non-empty.
        /// </summary>
        public string FirstDigit { get; set; }
        public string SecondDigit { get; set; }
        public string ThirdDigit { get; set; }
        public string FourthDigit { get; set; }
        public string TestName { get; set; }
        public string RoomName { get; set; }
        public string EssayRoom { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Quartile is nullable here but a plain long in the interview and speech preslug rows, so
        /// shared code reading all three must handle null for this class only.
        /// </summary>
        public Nullable<long> Quartile { get; set; }
        public int SeatNumber { get; set; }
        public string JudgeNumber { get; set; }
    }

    public class stp_Select_Preslug_Interview_Result
    {
        public string Name { get; set; }
        public int TestID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstDigit { get; set; }
        public string SecondDigit { get; set; }
        public string ThirdDigit { get; set; }
        public string FourthDigit { get; set; }
        public string TestName { get; set; }
        public string RoomName { get; set; }
        public string InterviewRoom { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// A non-nullable long, so an unset quartile reads as 0 rather than null.
        /// </summary>
        public long Quartile { get; set; }
        public int SeatNumber { get; set; }
        public string JudgeNumber { get; set; }
        /// <summary>
        /// Unlike the string time in the interview roster row, this is a DateTime, and an unset
        /// value reads as DateTime.MinValue.
        /// </summary>
        public global::System.DateTime InterviewTime { get; set; }
    }

    public class stp_Select_Preslug_Speech_Result
    {
        public string Name { get; set; }
        public int TestID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstDigit { get; set; }
        public string SecondDigit { get; set; }
        public string ThirdDigit { get; set; }
        public string FourthDigit { get; set; }
        public string TestName { get; set; }
        public string RoomName { get; set; }
        public string SpeechRoom { get; set; }
        public string StudentName { get; set; }
        public long Quartile { get; set; }
        public int SeatNumber { get; set; }
        public string JudgeNumber { get; set; }
        public global::System.DateTime SpeechTime { get; set; }
    }

    public class stp_Select_Registration_Result
    {
        public string ContestName { get; set; }
        public string ContestCity { get; set; }
        public string ContestState { get; set; }
        /// <summary>
        /// A single ContestDate here, where the roster and score rows carry a StartDate and EndDate
        /// pair instead.
        /// </summary>
        public global::System.DateTime ContestDate { get; set; }
        public string TeamName { get; set; }
        public string StudentName { get; set; }
        public string StudentNumber { get; set; }
        public string OrganizationName { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
        public string TeamNumber { get; set; }
        /// <summary>
        /// TeamID is an int while TeamNumber is a string, so the two cannot be compared without
        /// conversion.
        /// </summary>
        public int TeamID { get; set; }
    }

    public class stp_Select_SpeechScoreByJudge_Result
    {
        /// <summary>
        /// The lowercase judgenumber does not match JudgeNumber in the divergent rows, and C#
        /// member names are case-sensitive, so code reading both shapes needs separate access.
        /// Score is a nullable decimal here, not an int.
        /// </summary>
        public int judgenumber { get; set; }
        public Nullable<decimal> Score { get; set; }
        public string StudentName { get; set; }
        public string TestName { get; set; }
        public int TestID { get; set; }
        public int StudentID { get; set; }
    }

    public class stp_Select_Speech_Roster_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public global::System.DateTime StartDate { get; set; }
        public global::System.DateTime EndDate { get; set; }
        public string StudentID { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// SpeechTime is text here but a DateTime in the speech preslug row, so string comparison
        /// applies.
        /// </summary>
        public string SpeechTime { get; set; }
        public string SpeechRoom { get; set; }
        public string OrganizationName { get; set; }
        public string Theme { get; set; }
    }

    public class stp_Select_Speech_Scores_For_Divergent_Result
    {
        public int JudgeNumber { get; set; }
        public int StudentID { get; set; }
        public Nullable<int> Score { get; set; }
    }

    public class stp_Select_Student_CheckIn_Speech_Result
    {
        public string DivisionName { get; set; }
        public string TeamProvidence { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string RoomName { get; set; }
        public string StudentName { get; set; }
        public string StudentNumber { get; set; }
        /// <summary>
        /// SpeechRoomID is nullable, so a student may appear with no speech room assigned.
        /// </summary>
        public Nullable<int> SpeechRoomID { get; set; }
    }

    public class stp_Select_Student_OverAll_Score_By_Contest_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public global::System.DateTime StartDate { get; set; }
        public global::System.DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// StudentScore can be null, so ordering by it in LINQ places null before any value.
        /// </summary>
        public Nullable<decimal> StudentScore { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
        public int StudentID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string HSV { get; set; }
        /// <summary>
        /// Each rank is a separate nullable long; a null in one does not imply null in the others,
        /// and nothing here keeps them consistent with StudentScore.
        /// </summary>
        public Nullable<long> DenseRank { get; set; }
        public Nullable<long> DivisionDenseRank { get; set; }
        public Nullable<long> CategoryDenseRank { get; set; }
        public Nullable<long> ClassDenseRank { get; set; }
        public Nullable<long> DivisionClassDenseRank { get; set; }
        public Nullable<long> CategoryClassDenseRank { get; set; }
        public Nullable<long> TeamDenseRank { get; set; }
    }

    #endregion

}
