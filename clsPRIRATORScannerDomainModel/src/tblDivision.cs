/*
 * A named division within one contest, given by ContestID, with an Active flag, audit fields and
 * the teams placed in it; the team collection starts as an empty HashSet.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// MetadataType makes tblDivisionMetaData's Required and Display attributes apply to this
    /// class's Name.
    /// </summary>
    [MetadataType(typeof(tblDivisionMetaData))]
    public class tblDivision : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblDivision()
        {
            this.tblTeam = new HashSet<tblTeam>();
        }

        public int DivisionID { get; set; }
        public int ContestID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual ICollection<tblTeam> tblTeam { get; set; }
    }

    /// <summary>
    /// The division forms refuse an empty name.
    /// </summary>
    public class tblDivisionMetaData
    {
        [Required]
        [Display(Name = "Name")]
        public string Name { get; set; }
    }
}
