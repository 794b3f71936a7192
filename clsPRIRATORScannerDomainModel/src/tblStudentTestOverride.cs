/*
 * Records a score override for a student on a test, with audit fields. TestID, StudentID and Score
 * are all nullable, so a row may exist without a linked test, student or score value.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblStudentTestOverride : IEntity
    {
        public EntityState EntityState { get; set; }

        public int StudentTestOverrideID { get; set; }
        public Nullable<int> TestID { get; set; }
        public Nullable<int> StudentID { get; set; }
        public Nullable<decimal> Score { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    
        public virtual tblTest tblTest { get; set; }
        public virtual tblStudent tblStudent { get; set; }
    }
}
