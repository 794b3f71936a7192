/*
 * A role row with only its ID, an Active flag and audit fields; no name or other data is stored
 * here.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    public class tblRole : IEntity
    {
        public EntityState EntityState { get; set; }

        public int RoleID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    }
}
