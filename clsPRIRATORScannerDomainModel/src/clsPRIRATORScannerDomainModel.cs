/*
 * Declares six plain data classes whose public auto-properties only carry values: there are no
 * constructors, validation or methods, so any code may set any property in any order. Non-nullable
 * value types (int, long, decimal, DateTime) fall back to their defaults when never set, while
 * nullable ones read null, and that is the only way these types tell a missing value from a real
 * one. The largest class holds one per-student row with thirteen numbered test slots, each made of
 * a rank, a score, a name and three class-level ranks.
 */
using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    /// <summary>
    /// Only SpeechRoomID is a value type, and it is nullable, so a row with no room assigned reads
    /// null rather than 0.
    /// </summary>
    public class stp_Select_Team_Checkin_Speech_Result
    {
        public string DivisionName { get; set; }
        public string TeamProvidence { get; set; }
        public string SchoolName { get; set; }
        public string TeamNumber { get; set; }
        public string RoomName { get; set; }
        public int? SpeechRoomID { get; set; }
    }
    /// <summary>
    /// CredentialID and TeamID are plain int, so an unset instance reports 0 for both, with no null
    /// to mark them absent.
    /// </summary>
    public class stp_Select_Team_Credentials_Result
    {
        public int CredentialID { get; set; }
        public int TeamID { get; set; }
        public string TeamNumber { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string CredentialDescription { get; set; }
        public string Providence { get; set; }
    }
    /// <summary>
    /// Each test slot k from 1 to 13 is spread over TestkRank, StudentScorek and TestNamek, plus
    /// three rank properties further down. Reading slot 4, for example, means pairing Test4Rank,
    /// StudentScore4, TestName4, Test4ClassRank, Test4DivisionClassRank and Test4CategoryClassRank.
    /// </summary>
    public class stp_Select_Team_Individual_Rankings_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable, so an unset value reads DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public decimal? StudentScore { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
        public int StudentID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string HSV { get; set; }
        /// <summary>
        /// All seven dense-rank properties are long? and read null when no rank was supplied.
        /// </summary>
        public long? DenseRank { get; set; }
        public long? DivisionDenseRank { get; set; }
        public long? CategoryDenseRank { get; set; }
        public long? TeamDenseRank { get; set; }
        public long? ClassDenseRank { get; set; }
        public long? DivisionClassDenseRank { get; set; }
        public long? CategoryClassDenseRank { get; set; }
        /// <summary>
        /// Every TestkRank is a non-nullable long, so an absent rank reads 0 rather than null.
        /// </summary>
        public long Test1Rank { get; set; }
        /// <summary>
        /// Scores 1 to 10 are decimal? and read null when missing.
        /// </summary>
        public decimal? StudentScore1 { get; set; }
        public string TestName1 { get; set; }
        public long Test2Rank { get; set; }
        public decimal? StudentScore2 { get; set; }
        public string TestName2 { get; set; }
        public long Test3Rank { get; set; }
        public decimal? StudentScore3 { get; set; }
        public string TestName3 { get; set; }
        public long Test4Rank { get; set; }
        public decimal? StudentScore4 { get; set; }
        public string TestName4 { get; set; }
        public long Test5Rank { get; set; }
        public decimal? StudentScore5 { get; set; }
        public string TestName5 { get; set; }
        public long Test6Rank { get; set; }
        public decimal? StudentScore6 { get; set; }
        public string TestName6 { get; set; }
        public long Test7Rank { get; set; }
        public decimal? StudentScore7 { get; set; }
        public string TestName7 { get; set; }
        public long Test8Rank { get; set; }
        public decimal? StudentScore8 { get; set; }
        public string TestName8 { get; set; }
        public long Test9Rank { get; set; }
        public decimal? StudentScore9 { get; set; }
        public string TestName9 { get; set; }
        public long Test10Rank { get; set; }
        public decimal? StudentScore10 { get; set; }
        public string TestName10 { get; set; }
        public long Test11Rank { get; set; }
        /// <summary>
        /// From slot 11 on, the score is plain decimal, so a missing score reads 0 and cannot be
        /// told apart from an actual score of zero. Assigning a decimal? value here needs an
        /// explicit conversion.
        /// </summary>
        public decimal StudentScore11 { get; set; }
        public string TestName11 { get; set; }
        public long Test12Rank { get; set; }
        public decimal StudentScore12 { get; set; }
        public string TestName12 { get; set; }
        public long Test13Rank { get; set; }
        public decimal StudentScore13 { get; set; }
        public string TestName13 { get; set; }
        public long? TeamRank { get; set; }
        public decimal? TeamScore { get; set; }
        /// <summary>
        /// The class-level ranks for all thirteen slots are long?, unlike the non-nullable
        /// TestkRank properties, so an absent rank here reads null.
        /// </summary>
        public long? Test1ClassRank { get; set; }
        public long? Test1DivisionClassRank { get; set; }
        public long? Test1CategoryClassRank { get; set; }
        public long? Test2ClassRank { get; set; }
        public long? Test2DivisionClassRank { get; set; }
        public long? Test2CategoryClassRank { get; set; }
        public long? Test3ClassRank { get; set; }
        public long? Test3DivisionClassRank { get; set; }
        public long? Test3CategoryClassRank { get; set; }
        public long? Test4ClassRank { get; set; }
        public long? Test4DivisionClassRank { get; set; }
        public long? Test4CategoryClassRank { get; set; }
        public long? Test5ClassRank { get; set; }
        public long? Test5DivisionClassRank { get; set; }
        public long? Test5CategoryClassRank { get; set; }
        public long? Test6ClassRank { get; set; }
        public long? Test6DivisionClassRank { get; set; }
        public long? Test6CategoryClassRank { get; set; }
        public long? Test7ClassRank { get; set; }
        public long? Test7DivisionClassRank { get; set; }
        public long? Test7CategoryClassRank { get; set; }
        public long? Test8ClassRank { get; set; }
        public long? Test8DivisionClassRank { get; set; }
        public long? Test8CategoryClassRank { get; set; }
        public long? Test9ClassRank { get; set; }
        public long? Test9DivisionClassRank { get; set; }
        public long? Test9CategoryClassRank { get; set; }
        public long? Test10ClassRank { get; set; }
        public long? Test10DivisionClassRank { get; set; }
        public long? Test10CategoryClassRank { get; set; }
        public long? Test11ClassRank { get; set; }
        public long? Test11DivisionClassRank { get; set; }
        public long? Test11CategoryClassRank { get; set; }
        public long? Test12ClassRank { get; set; }
        public long? Test12DivisionClassRank { get; set; }
        public long? Test12CategoryClassRank { get; set; }
        public long? Test13ClassRank { get; set; }
        public long? Test13DivisionClassRank { get; set; }
        public long? Test13CategoryClassRank { get; set; }
        public string Pronunciation { get; set; }
        public long? TeamRankDivision { get; set; }
        public long? TeamRankCategory { get; set; }
    }
    /// <summary>
    /// Holds one team total in TeamScore (nullable decimal), with no per-student or per-test
    /// breakdown.
    /// </summary>
    public class stp_Select_Team_Objective_Score_By_Contest_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        /// <summary>
        /// Spelled Teamname here but TeamName in the rankings class. C# names are case-sensitive,
        /// so code that matches members across the two types by exact name will not pair them.
        /// </summary>
        public string Teamname { get; set; }
        public string TeamNumber { get; set; }
        public decimal? TeamScore { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
    }
    /// <summary>
    /// StudentID is plain int and reads 0 when unset, while TestID and AvgScore are nullable and
    /// read null.
    /// </summary>
    public class stp_SpeechScore_Result
    {
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public decimal? AvgScore { get; set; }
        public int StudentID { get; set; }
        public string TestName { get; set; }
        public int? TestID { get; set; }
    }
    /// <summary>
    /// All member names are lowercase, unlike the other classes; rownumber is nullable, while
    /// testid and testtypeid are plain int.
    /// </summary>
    public class stp_TestSelector_Result
    {
        public long? rownumber { get; set; }
        public int testid { get; set; }
        public string name { get; set; }
        public int testtypeid { get; set; }
    }
}
