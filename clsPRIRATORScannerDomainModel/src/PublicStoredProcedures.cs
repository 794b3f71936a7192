/*
 * Plain property-only partial classes, each holding one row of a result set: two carry a judge's
 * decimal score with student and test names and IDs, and the third carries a judge's whole-number
 * score per student.
 */
using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    
    
    public partial class stp_Select_EssayScoreByJudge_Result
    {
        public int judgenumber { get; set; }
        /// <summary>
        /// Score may be null, so callers must check HasValue before reading it.
        /// </summary>
        public Nullable<decimal> Score { get; set; }
        public string StudentName { get; set; }
        public string TestName { get; set; }
        public int StudentID { get; set; }
        public int TestID { get; set; }
    }
    
    
    public partial class stp_Select_Essay_Scores_For_Divergent_Result
    {
        public int JudgeNumber { get; set; }
        public int StudentID { get; set; }
        /// <summary>
        /// This score is an integer, not a decimal as in the other two shapes, and may also be
        /// null.
        /// </summary>
        public Nullable<int> Score { get; set; }
    }
    
    
    public partial class stp_Select_InterviewScoreByJudge_Result
    {

        public int testid { get; set; }

        public int judgenumber { get; set; }

        public Nullable<decimal> Score { get; set; }

        public string StudentName { get; set; }

        public string TestName { get; set; }

        public int StudentID { get; set; }
    }
}
