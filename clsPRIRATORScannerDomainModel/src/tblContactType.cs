/*
 * A named contact type with an Active flag and audit fields, holding the coordinator contacts that
 * use it.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    public class tblContactType : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblContactType()
        {
            // Starts empty rather than null, so contacts can be added to a new instance at once.
            this.tblCoordinatorContact = new HashSet<tblCoordinatorContact>();
        }

        public int ContactTypeID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual ICollection<tblCoordinatorContact> tblCoordinatorContact { get; set; }
    }
}
