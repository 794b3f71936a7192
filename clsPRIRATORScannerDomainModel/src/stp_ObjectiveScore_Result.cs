/*
 * Holds a student's score on one objective test together with class, division and category data
 * and the CanMedal, CountScore and CanBumpMedalWinner flags. Score is nullable, so a student row
 * can come back without a score.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class stp_ObjectiveScore_Result
    {
        public int StudentID { get; set; }
        public string StudentName { get; set; }
        public bool CanMedal { get; set; }
        public bool CountScore { get; set; }
        public bool CanBumpMedalWinner { get; set; }
        public int ClassID { get; set; }
        public string StudentNumber { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public Nullable<decimal> Score { get; set; }
        public int TestID { get; set; }
        public string TestName { get; set; }
    }
}
