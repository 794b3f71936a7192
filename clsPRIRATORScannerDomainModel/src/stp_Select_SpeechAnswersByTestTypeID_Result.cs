using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    /// <summary>
    /// One row per student, speech test and judge of the contest, scores in Question1 to
    /// Question11 as in stp_Select_SpeechAnswers_Result.
    /// </summary>
    public class stp_Select_SpeechAnswersByTestTypeID_Result
    {
        public int TestID { get; set; }
        public string TestName { get; set; }
        public int StudentID { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public int JudgeNumber { get; set; }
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
