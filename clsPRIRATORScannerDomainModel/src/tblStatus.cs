/*
 * A status row with only an ID, an Active flag and audit fields, plus the students that carry this
 * status, kept in a collection that starts as an empty HashSet.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    public class tblStatus : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblStatus()
        {
            this.tblStudent = new HashSet<tblStudent>();
        }

        public int StatusID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual ICollection<tblStudent> tblStudent { get; set; }
    }
}
