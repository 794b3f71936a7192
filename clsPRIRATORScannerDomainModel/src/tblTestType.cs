/*
 * Represents a named test type with audit fields, an AnswerInAlpha flag, and collections of linked
 * tests and rooms. The constructor sets both collections to empty HashSets, so they start non-null
 * and can be added to without checks.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Collections.Generic;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblTestType : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblTestType()
        {
            this.tblTest = new HashSet<tblTest>();
            this.tblRoom = new HashSet<tblRoom>();
        }
    
        public int TestTypeID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public bool AnswerInAlpha { get; set; }
    
        public virtual ICollection<tblTest> tblTest { get; set; }
        public virtual ICollection<tblRoom> tblRoom { get; set; }
    }
}
