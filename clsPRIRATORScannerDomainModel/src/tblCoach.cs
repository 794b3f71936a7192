namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A coach of one team. MainCoachID holds the coach's ID on the sync server, null until the
    /// coach has been uploaded or downloaded.
    /// </summary>
    [MetadataType(typeof(tblCoachMetaData))]
    public class tblCoach : IEntity
    {
        /// <summary>
        /// Returns an empty string when the team is not loaded, so the coach grid can show it.
        /// </summary>
        public string TeamName
        {
            get
            {
                if (this.tblTeam == null)
                    return "";
                else
                    return this.tblTeam.Name;
            }
        }

        public EntityState EntityState { get; set; }

        public int CoachID { get; set; }
        public int TeamID { get; set; }
        public string CoachNumber { get; set; }
        public string Name { get; set; }
        public string CoachDescription { get; set; }
        public bool HeadCoach { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Providence { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Ext { get; set; }
        public string Fax { get; set; }
        public Nullable<int> MainCoachID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblCountry tblCountry { get; set; }
        public virtual tblTeam tblTeam { get; set; }
    }

    /// <summary>
    /// Labels as the coach grid heads its columns.
    /// </summary>
    public class tblCoachMetaData
    {
        [Display(Name = "Number")]
        public string CoachNumber { get; set; }

        [Display(Name = "Name")]
        public string Name { get; set; }

        [Display(Name = "Team")]
        public string TeamName { get; set; }

        [Display(Name = "State")]
        public string Providence { get; set; }

        [Display(Name = "Zip")]
        public string PostalCode { get; set; }

        [Display(Name = "Description")]
        public string CoachDescription { get; set; }

        [Display(Name = "Phone")]
        public string PhoneNumber { get; set; }

        [Display(Name = "Head Coach")]
        public string HeadCoach { get; set; }
    }
}
