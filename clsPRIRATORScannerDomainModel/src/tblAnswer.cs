/*
 * Represents one stored answer a student gave to a numbered question on a test, with audit fields
 * and links to its test, student, override records and two other tblAnswer instances. The
 * constructor seeds the override collection with an empty HashSet so callers can add to it without
 * a null check.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Collections.Generic;
namespace clsPRIRATORScannerDomainModel.Model
{
    public partial class tblAnswer : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblAnswer()
        {
            this.tblAnswerOverride = new HashSet<tblAnswerOverride>();
        }
    
        public int AnswerID { get; set; }
        public int TestID { get; set; }
        public int StudentID { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    
        public virtual tblTest tblTest { get; set; }
        public virtual ICollection<tblAnswerOverride> tblAnswerOverride { get; set; }
        public virtual tblAnswer tblAnswer1 { get; set; }
        public virtual tblAnswer tblAnswer2 { get; set; }
        public virtual tblStudent tblStudent { get; set; }
    }
}
