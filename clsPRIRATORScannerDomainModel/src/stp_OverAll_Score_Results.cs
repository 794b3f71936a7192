using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    #region Overall Score Results

    /// <summary>
    /// One row per team of the contest with its overall score; the contest heading columns repeat
    /// on every row as in stp_Select_Team_Objective_Score_By_Contest_Result. Category "IND" marks
    /// the row of the individual entrants, which the team reports leave out.
    /// </summary>
    public class stp_Select_Team_OverAll_Score_By_Contest_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        /// <summary>
        /// Null for a team with no score yet.
        /// </summary>
        public decimal? TeamScore { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
    }

    /// <summary>
    /// The team overall score split by test: one row per team and test, TeamScore being the
    /// team's score on that test.
    /// </summary>
    public class stp_Select_Team_OverAll_Score_By_Test_By_Contest_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public int TestID { get; set; }
        public string TestName { get; set; }
        public decimal? TeamScore { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
    }

    /// <summary>
    /// The student overall score split by test: the columns of
    /// stp_Select_Student_OverAll_Score_By_Contest_Result, one row per student and test, with
    /// StudentScore and the dense ranks taken within that test. The "Top Scores By Event" reports
    /// keep the rows whose class rank is within the number of places.
    /// </summary>
    public class stp_Select_Student_OverAll_Score_By_Test_By_Contest_Result
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string OrganizationName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public int TestID { get; set; }
        public string TestName { get; set; }
        public decimal? StudentScore { get; set; }
        public string Theme { get; set; }
        public string Region { get; set; }
        public int StudentID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string HSV { get; set; }
        public long? DenseRank { get; set; }
        public long? DivisionDenseRank { get; set; }
        public long? CategoryDenseRank { get; set; }
        public long? ClassDenseRank { get; set; }
        public long? DivisionClassDenseRank { get; set; }
        public long? CategoryClassDenseRank { get; set; }
        public long? TeamDenseRank { get; set; }
    }

    #endregion
}
