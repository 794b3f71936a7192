/*
 * Carries one row of essay score results, with display labels and required rules drawn from a
 * companion metadata class.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
	using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// MetadataType makes validators and display helpers read attributes from the companion class,
    /// pairing properties by name, so this class carries no attributes of its own.
    /// </summary>
    [MetadataType(typeof(stp_Select_EssayScores_ResultMetaData))]
    public class stp_Select_EssayScores_Result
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
        public decimal Score { get; set; }
        public string RoomName { get; set; }
        public string HSV { get; set; }
    }
    public class stp_Select_EssayScores_ResultMetaData
    {
        [Required]
        [Display(Name = "Number")]
        public string StudentNumber { get; set; }
        [Required]
        [Display(Name = "Name")]
        public string StudentName { get; set; }
        /// <summary>
        /// Score is a non-nullable decimal on the result, so Required never fails here; a zero
        /// score still counts as present.
        /// </summary>
        [Required]
        [Display(Name = "Score")]
        public string Score { get; set; }
    }
}
