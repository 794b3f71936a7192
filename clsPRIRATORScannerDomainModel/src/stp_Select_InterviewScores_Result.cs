/*
 * Carries one row of interview score results and links it to a metadata class that supplies labels
 * and required rules.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
	using System;
    using System.ComponentModel.DataAnnotations;
    
    [MetadataType(typeof(stp_Select_InterviewScores_ResultMetaData))]
    public class stp_Select_InterviewScores_Result
    {
        public Nullable<int> TestNumber { get; set; }
        public string TestName { get; set; }
        public string StudentName { get; set; }
        public int JudgeNumber { get; set; }
        public string StudentNumber { get; set; }
        public Nullable<bool> HasAnswers { get; set; }
        public Nullable<int> NumberOfCompletedTest { get; set; }
        public int StudentID { get; set; }
        public int TeamID { get; set; }
        public Nullable<int> TestID { get; set; }
        /// <summary>
        /// Score is nullable here, unlike the essay result's decimal, so the Required rule on Score
        /// fails for a row that has no score.
        /// </summary>
        public Nullable<decimal> Score { get; set; }
        public string RoomName { get; set; }
        public string HSV { get; set; }
    }
    public class stp_Select_InterviewScores_ResultMetaData
    {
        [Required]
        [Display(Name = "Number")]
        public string StudentNumber { get; set; }
        [Required]
        [Display(Name = "Name")]
        public string StudentName { get; set; }
        /// <summary>
        /// Declared as string but paired with the decimal property by name alone; only the
        /// attributes are read, not the declared type.
        /// </summary>
        [Required]
        [Display(Name = "Score")]
        public string Score { get; set; }
    }
}
