/*
 * Defines a result row for a speech-score query, carrying student, judge, test, room and score
 * fields. A separate metadata class attaches validation and display annotations to it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace clsPRIRATORScannerDomainModel.Model
{
    /// <summary>
    /// MetadataType links the metadata class below, whose attributes DataAnnotations applies to
    /// same-named properties here.
    /// </summary>
    [MetadataType(typeof(stp_Select_SpeechScores_ResultMetaData))]
    public class stp_Select_SpeechScores_Result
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

    public class stp_Select_SpeechScores_ResultMetaData
    {
        /// <summary>
        /// StudentNumber, StudentName and Score are marked Required and get the short display
        /// labels Number, Name and Score.
        /// </summary>
        [Required]
        [Display(Name = "Number")]
        public string StudentNumber { get; set; }
        [Required]
        [Display(Name = "Name")]
        public string StudentName { get; set; }
        [Required]
        [Display(Name = "Score")]
        public string Score { get; set; }
    }
}
