/*
 * Attaches display labels and required rules to essay answer properties, matched by name from a
 * class using MetadataType.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System.ComponentModel.DataAnnotations;
    
    public class stp_Select_EssayAnswers_ResultMetaData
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
        /// <summary>
        /// Required rejects null, empty or whitespace-only strings unless AllowEmptyStrings is set.
        /// </summary>
        [Required]
        [Display(Name = "Divergent")]
        public string Divergent { get; set; }
    }
}
