/*
 * Holds one test's setup: its contest, test type and scanner IDs, its name and abbreviation, the
 * question count, scoring figures and the sync ID. It has navigations to the contest, scanner and
 * test type rows, and collections of answers, answer keys and per-student overrides. The
 * constructor gives all six collections an empty HashSet. TestTypeName reads through the
 * tblTestType navigation, so a display can show the type by name.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One test of a contest. MainTestID holds the test's ID on the sync server, null until the
    /// test has been uploaded or downloaded.
    /// </summary>
    public class tblTest : IEntity
    {
        /// <summary>
        /// Returns an empty string when no test type is loaded, like tblRoom.TestTypeName.
        /// </summary>
        public string TestTypeName
        {
            get
            {
                // Only the navigation is checked, not TestTypeID, so a test whose type row was not
                // loaded shows an empty name even when it has a valid ID.
                if (this.tblTestType == null)
                    return "";
                else
                    return this.tblTestType.Name;
            }
        }

        public EntityState EntityState { get; set; }

        public tblTest()
        {
            this.tblAnswer = new HashSet<tblAnswer>();
            this.tblAnswerEssay = new HashSet<tblAnswerEssay>();
            this.tblAnswerInterview = new HashSet<tblAnswerInterview>();
            this.tblAnswerKey = new HashSet<tblAnswerKey>();
            this.tblAnswerSpeech = new HashSet<tblAnswerSpeech>();
            this.tblStudentTestOverride = new HashSet<tblStudentTestOverride>();
        }

        public int TestID { get; set; }
        public int ContestID { get; set; }
        public int TestTypeID { get; set; }
        public int ScannerID { get; set; }
        public string Name { get; set; }
        public string Abbreviation { get; set; }
        public int TestNumber { get; set; }
        public int NumberOfQuestions { get; set; }
        /// <summary>
        /// PointsPerQuestion and Multiplier are decimals while TotalPoints is an int; nothing here
        /// derives one from the others, so changing NumberOfQuestions or PointsPerQuestion leaves
        /// TotalPoints as it was.
        /// </summary>
        public decimal PointsPerQuestion { get; set; }
        public int TotalPoints { get; set; }
        public decimal Multiplier { get; set; }
        public Nullable<int> MainTestID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblContest tblContest { get; set; }
        public virtual tblScanner tblScanner { get; set; }
        public virtual tblTestType tblTestType { get; set; }
        public virtual ICollection<tblAnswer> tblAnswer { get; set; }
        public virtual ICollection<tblAnswerEssay> tblAnswerEssay { get; set; }
        public virtual ICollection<tblAnswerInterview> tblAnswerInterview { get; set; }
        public virtual ICollection<tblAnswerKey> tblAnswerKey { get; set; }
        public virtual ICollection<tblAnswerSpeech> tblAnswerSpeech { get; set; }
        public virtual ICollection<tblStudentTestOverride> tblStudentTestOverride { get; set; }
    }
}
