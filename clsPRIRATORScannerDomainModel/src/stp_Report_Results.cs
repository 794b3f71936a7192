using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    #region Report Results

    /// <summary>
    /// One slug per student and selected objective test, as the essay, interview and speech
    /// preslugs but without judges: the student sits in RoomName at SeatNumber.
    /// </summary>
    public class stp_Select_Preslug_Objective_Result
    {
        public string Name { get; set; }
        public int TestID { get; set; }
        public string StudentNumber { get; set; }
        public string FirstDigit { get; set; }
        public string SecondDigit { get; set; }
        public string ThirdDigit { get; set; }
        public string FourthDigit { get; set; }
        public string TestName { get; set; }
        public string RoomName { get; set; }
        public string StudentName { get; set; }
        public int SeatNumber { get; set; }
    }

    /// <summary>
    /// One badge per active student of the contest. The seven badge reports differ by colour;
    /// BadgeColor is the colour of the student's testing room.
    /// </summary>
    public class stp_Select_Student_Badge_Result
    {
        public string Name { get; set; }
        public string Theme { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string HSV { get; set; }
        public string BadgeColor { get; set; }
    }

    /// <summary>
    /// One row per active student: where and when the student tests. The times are null for a
    /// student with no interview or speech slot.
    /// </summary>
    public class stp_Select_Team_Itinerary_Result
    {
        public string Name { get; set; }
        public string Theme { get; set; }
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public string HSV { get; set; }
        public string TestingRoom { get; set; }
        public int SeatNumber { get; set; }
        public string EssayRoom { get; set; }
        public string InterviewRoom { get; set; }
        public Nullable<DateTime> InterviewTime { get; set; }
        public string SpeechRoom { get; set; }
        public Nullable<DateTime> SpeechTime { get; set; }
    }

    /// <summary>
    /// One row per active student with the Super Quiz relay round the student runs in.
    /// </summary>
    public class stp_Select_Super_Quiz_Relay_Result
    {
        public string TeamName { get; set; }
        public string TeamNumber { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public int SuperQuizRound { get; set; }
    }

    #endregion
}
