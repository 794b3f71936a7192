/*
 * Gives display labels and required rules to student and judge properties of interview answer
 * rows, applied by name through MetadataType.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System.ComponentModel.DataAnnotations;
    
    public class stp_Select_InterviewAnswers_ResultMetaData
    {
        [Required]
        [Display(Name = "Number")]
        public string StudentNumber { get; set; }
        [Required]
        [Display(Name = "Name")]
        public string StudentName { get; set; }
        [Required]
        [Display(Name = "Judge")]
        public string JudgeNumber { get; set; }
    }
}
