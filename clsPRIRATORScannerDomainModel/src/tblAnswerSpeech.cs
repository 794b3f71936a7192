/*
 * Represents one judge's answer for a student's speech question, carrying JudgeNumber and a
 * Divergent flag with the shared answer and audit fields. Two read-only properties turn the linked
 * student and test into plain display strings.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblAnswerSpeech : IEntity
    {
        public string StudentFullName
        {
            get
            {
                // Yields an empty string if the student link is null. Otherwise it yields first
                // and last name joined by one space, so First and Last give "First Last". A null
                // name part is treated as empty by concatenation.
                if (this.tblStudent == null)
                    return "";
                else
                    return this.tblStudent.FirstName + " " + this.tblStudent.LastName;

            }
        }

        public string TestName
        {
            get
            {
                // Returns an empty string rather than null when no test is linked.
                if (this.tblTest == null)
                    return "";
                else
                    return this.tblTest.Name;
            }
        }

        public EntityState EntityState { get; set; }

        public int AnswerID { get; set; }
        public int TestID { get; set; }
        public int StudentID { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public int JudgeNumber { get; set; }
        public bool Divergent { get; set; }
    
        public virtual tblTest tblTest { get; set; }
        public virtual tblStudent tblStudent { get; set; }
    }
}
