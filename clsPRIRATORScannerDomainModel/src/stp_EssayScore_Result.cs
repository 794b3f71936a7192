/*
 * Holds a student's averaged essay score for one test; AvgScore and TestID are nullable, so a row
 * may lack either.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class stp_EssayScore_Result
    {
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public Nullable<decimal> AvgScore { get; set; }
        public int StudentID { get; set; }
        public Nullable<int> TestID { get; set; }
        public string TestName { get; set; }
    }
}
