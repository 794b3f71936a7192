/*
 * Holds one judge's answer value for a student on a test, keyed by student, test and judge number.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class stp_EssayScoreByJudge_Result
    {
        public int studentid { get; set; }
        public int testid { get; set; }
        public int judgenumber { get; set; }
        public Nullable<decimal> answer { get; set; }
    }
}
