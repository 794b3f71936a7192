using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    #region Download Results

    /// <summary>
    /// The download results hand a contest's answer rows to the sync service, one row per question
    /// (and judge), in the shape the service returns them on download: the program joins the
    /// Answer values of one student, test and judge in QuestionNumber order.
    /// </summary>
    public class stp_Select_AnswersKey_Download_Result
    {
        public int AnswerKeyID { get; set; }
        public int TestID { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
    }

    public class stp_Select_Objective_Download_Result
    {
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
    }

    public class stp_Select_Essay_Download_Result
    {
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int JudgeNumber { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
        /// <summary>
        /// Essay scores are sent with their divergent flag (sendEssayAnswerDivergent).
        /// </summary>
        public bool Divergent { get; set; }
    }

    public class stp_Select_Interview_Download_Result
    {
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int JudgeNumber { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
    }

    public class stp_Select_Speech_Download_Result
    {
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int JudgeNumber { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
    }

    #endregion
}
