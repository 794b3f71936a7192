/*
 * Holds display labels and required rules for student and seat properties, which take effect only
 * on a class naming this one via MetadataType with matching property names.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System.ComponentModel.DataAnnotations;

    public class stp_Objectives_Answers_ResultMetaData
    {
        [Required]
        [Display(Name = "Number")]
        public string StudentNumber { get; set; }
        [Required]
        [Display(Name = "Name")]
        public string StudentName { get; set; }
        [Required]
        [Display(Name = "Room Number")]
        public string TestingRoomNumber { get; set; }
        [Required]
        [Display(Name = "Seat Number")]
        public string SeatNumber { get; set; }
    }
}
