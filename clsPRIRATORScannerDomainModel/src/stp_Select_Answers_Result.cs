/*
 * Gives a second name to the objective answer row. Its properties match
 * stp_Objectives_Answers_Result one for one in name, type and order: StudentID through HasAnswers,
 * then Question1 to Question50. It has no MetadataType attribute, so display labels come only with
 * the other class. A column added to either class should be added to both to keep them
 * interchangeable.
 */
using System;

namespace clsPRIRATORScannerDomainModel.Model
{
    /// <summary>
    /// stp_Select_Answers returns the same row as stp_Objectives_Answers_Result (the repository
    /// reads it into that class); this is the type its function import names.
    /// </summary>
    public class stp_Select_Answers_Result
    {
        /// <summary>
        /// StudentID and TestID identify whose answers, on which test, the row holds.
        /// </summary>
        public int StudentID { get; set; }
        public int TestID { get; set; }
        public int TeamID { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// TestingRoomNumber and SeatNumber place the student in the room.
        /// </summary>
        public string TestingRoomNumber { get; set; }
        public int SeatNumber { get; set; }
        /// <summary>
        /// Because this is a Nullable&lt;bool&gt;, a test for a student with no answers should
        /// treat null the same as false.
        /// </summary>
        public Nullable<bool> HasAnswers { get; set; }
        /// <summary>
        /// Each question's answer is a string, so an unanswered question can stay null.
        /// </summary>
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
        public string Question12 { get; set; }
        public string Question13 { get; set; }
        public string Question14 { get; set; }
        public string Question15 { get; set; }
        public string Question16 { get; set; }
        public string Question17 { get; set; }
        public string Question18 { get; set; }
        public string Question19 { get; set; }
        public string Question20 { get; set; }
        public string Question21 { get; set; }
        public string Question22 { get; set; }
        public string Question23 { get; set; }
        public string Question24 { get; set; }
        public string Question25 { get; set; }
        public string Question26 { get; set; }
        public string Question27 { get; set; }
        public string Question28 { get; set; }
        public string Question29 { get; set; }
        public string Question30 { get; set; }
        public string Question31 { get; set; }
        public string Question32 { get; set; }
        public string Question33 { get; set; }
        public string Question34 { get; set; }
        public string Question35 { get; set; }
        public string Question36 { get; set; }
        public string Question37 { get; set; }
        public string Question38 { get; set; }
        public string Question39 { get; set; }
        public string Question40 { get; set; }
        public string Question41 { get; set; }
        public string Question42 { get; set; }
        public string Question43 { get; set; }
        public string Question44 { get; set; }
        public string Question45 { get; set; }
        public string Question46 { get; set; }
        public string Question47 { get; set; }
        public string Question48 { get; set; }
        public string Question49 { get; set; }
        /// <summary>
        /// The row ends at Question50, as the objective answer row does.
        /// </summary>
        public string Question50 { get; set; }
    }
}
