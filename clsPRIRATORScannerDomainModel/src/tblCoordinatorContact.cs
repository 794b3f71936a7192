/*
 * Stores one contact value for a coordinator, typed by a linked contact type, with audit fields.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblCoordinatorContact : IEntity
    {
        public string ContactTypeName
        {
            get
            {
                // ContactTypeName gives the linked type's Name, or an empty string when the type
                // navigation is null, so lists can bind to it without null checks. A linked type
                // whose Name is null still yields null.
                if (this.tblContactType == null)
                    return "";
                else
                    return this.tblContactType.Name;
            }
        }

        public EntityState EntityState { get; set; }

        public int CoordinatorContactID { get; set; }
        public int CoordinatorID { get; set; }
        public int ContactTypeID { get; set; }
        public string ContactValue { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    
        public virtual tblContactType tblContactType { get; set; }
        public virtual tblCoordinator tblCoordinator { get; set; }
    }
}
