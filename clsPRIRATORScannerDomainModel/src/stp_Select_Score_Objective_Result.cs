/*
 * Carries one row of objective test scores with student, class, test, team and seating data, and
 * takes labels and required rules from a companion metadata class matched by property name.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
	using System;
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(stp_Select_Score_Objective_ResultMetaData))]
    public class stp_Select_Score_Objective_Result
    {
        public int StudentID { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Nullable, so Required on Score fails for a row with no score, while a score of zero
        /// passes.
        /// </summary>
        public Nullable<decimal> Score { get; set; }
        public bool CanMedal { get; set; }
        public bool CountScore { get; set; }
        public Nullable<bool> CanBumpMedalWinner { get; set; }
        public int ClassID { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public int TestID { get; set; }
        public string TestName { get; set; }
        public int TeamID { get; set; }
        public string TestingRoomNumber { get; set; }
        /// <summary>
        /// SeatNumber is a non-nullable int, so its Required rule in the metadata class is always
        /// met, even for seat 0.
        /// </summary>
        public int SeatNumber { get; set; }
        public Nullable<int> CorrectAnswers { get; set; }
        public Nullable<bool> HasAnswers { get; set; }
        public string HSV { get; set; }
    }
    public class stp_Select_Score_Objective_ResultMetaData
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
        /// <summary>
        /// Typed string while the result property is int; pairing is by name, and only the
        /// attributes are taken.
        /// </summary>
        [Required]
        [Display(Name = "Seat Number")]
        public string SeatNumber { get; set; }
        [Required]
        [Display(Name = "Score")]
        public string Score { get; set; }
    }
}
