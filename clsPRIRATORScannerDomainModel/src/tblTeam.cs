namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A school's team in one contest. MainTeamID holds the team's ID on the sync server, null
    /// until the team has been uploaded or downloaded.
    /// </summary>
    [MetadataType(typeof(tblTeamMetaData))]
    public class tblTeam : IEntity
    {
        /// <summary>
        /// Returns an empty string when the division is not loaded, like the read-through names
        /// on tblStudent.
        /// </summary>
        public string DivisionName
        {
            get
            {
                if (this.tblDivision == null)
                    return "";
                else
                    return this.tblDivision.Name;
            }
        }

        public EntityState EntityState { get; set; }

        public tblTeam()
        {
            this.tblCoach = new HashSet<tblCoach>();
            this.tblCredentials = new HashSet<tblCredential>();
            this.tblStudent = new HashSet<tblStudent>();
        }

        public int TeamID { get; set; }
        public int ContestID { get; set; }
        public int DivisionID { get; set; }
        public int CategoryID { get; set; }
        public string Name { get; set; }
        public string TeamNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Providence { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Region { get; set; }
        public string Notes { get; set; }
        public bool CanMedal { get; set; }
        public bool CanBumpMedalWinner { get; set; }
        public Nullable<int> MainTeamID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblCategory tblCategory { get; set; }
        public virtual tblCountry tblCountry { get; set; }
        public virtual tblDivision tblDivision { get; set; }
        public virtual ICollection<tblCoach> tblCoach { get; set; }
        /// <summary>
        /// The logins that may see this team, linked through tblCredential_Team_Xref.
        /// </summary>
        public virtual ICollection<tblCredential> tblCredentials { get; set; }
        public virtual ICollection<tblStudent> tblStudent { get; set; }
    }

    /// <summary>
    /// Required matches strVerifyTeam: a school name and a country.
    /// </summary>
    public class tblTeamMetaData
    {
        [Required]
        [Display(Name = "School Name")]
        public string Name { get; set; }

        [Display(Name = "Team Number")]
        public string TeamNumber { get; set; }

        [Display(Name = "Division")]
        public string DivisionName { get; set; }

        [Display(Name = "State")]
        public string Providence { get; set; }

        [Display(Name = "Zip")]
        public string PostalCode { get; set; }

        [Required]
        [Display(Name = "Country")]
        public string Country { get; set; }
    }
}
