namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    /// <summary>
    /// The organisation contests and coordinators belong to through their MasterID; the program
    /// always uses MasterID 1.
    /// </summary>
    public class tblMaster : IEntity
    {
        public EntityState EntityState { get; set; }

        public int MasterID { get; set; }
        public string Country { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblCountry tblCountry { get; set; }
    }
}
