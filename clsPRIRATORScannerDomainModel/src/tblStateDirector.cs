/*
 * Defines a state director entity with audit columns, collections of contests and credentials, two
 * references to other directors, and a metadata class that marks Name as required.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    [MetadataType(typeof(tblStateDirectorMetaData))]
    public class tblStateDirector : IEntity
    {
                public EntityState EntityState { get; set; }

        /// <summary>
        /// Both collections start as empty sets, so a new director can be enumerated or added to at
        /// once. The two director references stay null until they are set.
        /// </summary>
        public tblStateDirector()
        {
            this.tblContests = new HashSet<tblContest>();
            this.tblCredentials = new HashSet<tblCredential>();
        }
    
        public int StateDirectorID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
    
        public virtual ICollection<tblContest> tblContests { get; set; }
        public virtual ICollection<tblCredential> tblCredentials { get; set; }
        public virtual tblStateDirector tblStateDirector1 { get; set; }
        public virtual tblStateDirector tblStateDirector2 { get; set; }
    }

    public class tblStateDirectorMetaData
    {
        [Required]
        public string Name { get; set; }
    }

}
