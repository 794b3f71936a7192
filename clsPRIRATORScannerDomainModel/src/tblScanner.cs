namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A scanner model a test is read with; clsScan picks its command protocol by ScannerID.
    /// </summary>
    public class tblScanner : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblScanner()
        {
            this.tblTest = new HashSet<tblTest>();
        }

        public int ScannerID { get; set; }
        public string ScannerModel { get; set; }
        public string ScannerType { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual ICollection<tblTest> tblTest { get; set; }
    }
}
