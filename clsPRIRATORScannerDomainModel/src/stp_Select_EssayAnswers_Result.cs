using System;
using System.ComponentModel.DataAnnotations;

namespace clsPRIRATORScannerDomainModel.Model
{
    /// <summary>
    /// One row per student and judge for one essay test: the score for item N is in QuestionN.
    /// Judged tests have at most 11 items (speech: P1-P7, I1-I3 and the penalty).
    /// </summary>
    [MetadataType(typeof(stp_Select_EssayAnswers_ResultMetaData))]
    public class stp_Select_EssayAnswers_Result
    {
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int TeamID { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public int JudgeNumber { get; set; }
        public bool Divergent { get; set; }
        /// <summary>
        /// HasAnswers is false or null for a student no judge has scored; NumberOfCompletedTest
        /// counts the judges whose scores are in, and is read as "valid scores" (two or more).
        /// </summary>
        public Nullable<bool> HasAnswers { get; set; }
        public Nullable<int> NumberOfCompletedTest { get; set; }
        public string Question1 { get; set; }
        public string Question2 { get; set; }
        public string Question3 { get; set; }
        public string Question4 { get; set; }
        public string Question5 { get; set; }
        public string Question6 { get; set; }
        public string Question7 { get; set; }
        public string Question8 { get; set; }
        public string Question9 { get; set; }
        public string Question10 { get; set; }
        public string Question11 { get; set; }
    }
}
