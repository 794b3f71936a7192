/*
 * Stores the expected answer for one numbered question of a test, with audit fields and a link to
 * that test. MainAnswerKeyID is an optional integer and may be null.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblAnswerKey : IEntity
    {
        public EntityState EntityState { get; set; }

        public int AnswerKeyID { get; set; }
        public int TestID { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public Nullable<int> MainAnswerKeyID { get; set; }
    
        public virtual tblTest tblTest { get; set; }
    }
}
