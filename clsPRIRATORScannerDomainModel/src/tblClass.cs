/*
 * Represents a named class within a contest, linked to its contest and to the students in it. The
 * constructor starts the student collection as an empty HashSet so students can be added at once.
 * MainClassID is optional and may be null.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Collections.Generic;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblClass : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblClass()
        {
            this.tblStudent = new HashSet<tblStudent>();
        }
    
        public int ClassID { get; set; }
        public int ContestID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public Nullable<int> MainClassID { get; set; }
    
        public virtual tblContest tblContest { get; set; }
        public virtual ICollection<tblStudent> tblStudent { get; set; }
    }
}
