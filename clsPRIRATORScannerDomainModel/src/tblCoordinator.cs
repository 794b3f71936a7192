/*
 * Describes a coordinator with postal details, a job description, a MasterID, an Active flag and
 * audit fields. It also holds the collections that reach the coordinator's contacts, its
 * credentials and, through the link rows, its contests. The constructor makes each of the three
 * collections an empty HashSet. Validation rules and display names come from
 * tblCoordinatorMetaData through MetadataType, which pairs its properties with these by name.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A contest coordinator, linked to contests through tblContest_Coordinator_XRef.
    /// </summary>
    [MetadataType(typeof(tblCoordinatorMetaData))]
    public class tblCoordinator : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblCoordinator()
        {
            this.tblContest_Coordinator_XRef = new HashSet<tblContest_Coordinator_XRef>();
            this.tblCoordinatorContact = new HashSet<tblCoordinatorContact>();
            this.tblCredential = new HashSet<tblCredential>();
        }

        public int CoordinatorID { get; set; }
        public int MasterID { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Providence holds the state or province; the metadata below labels it "State".
        /// </summary>
        public string Providence { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string JobDescription { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        /// <summary>
        /// A navigation to tblCountry is declared beside the Country string; which column it joins
        /// on is not stated here.
        /// </summary>
        public virtual tblCountry tblCountry { get; set; }
        public virtual ICollection<tblContest_Coordinator_XRef> tblContest_Coordinator_XRef { get; set; }
        public virtual ICollection<tblCoordinatorContact> tblCoordinatorContact { get; set; }
        public virtual ICollection<tblCredential> tblCredential { get; set; }
    }

    /// <summary>
    /// Required matches strVerifyCoordinator; labels as the coordinator grid heads its columns.
    /// </summary>
    public class tblCoordinatorMetaData
    {
        [Required]
        [Display(Name = "Title")]
        public string Title { get; set; }

        [Required]
        [Display(Name = "Name")]
        public string Name { get; set; }

        [Required]
        [Display(Name = "Address 1")]
        public string Address1 { get; set; }

        /// <summary>
        /// Address2 is the only one of the nine metadata properties without Required, so it alone
        /// may be left empty.
        /// </summary>
        [Display(Name = "Address 2")]
        public string Address2 { get; set; }

        [Required]
        [Display(Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// Display labels this property "State" although it is named Providence; renaming the
        /// property here would break the by-name match with tblCoordinator.
        /// </summary>
        [Required]
        [Display(Name = "State")]
        public string Providence { get; set; }

        [Required]
        [Display(Name = "Zip Code")]
        public string PostalCode { get; set; }

        [Required]
        [Display(Name = "Country")]
        public string Country { get; set; }

        [Required]
        [Display(Name = "Job Description")]
        public string JobDescription { get; set; }
    }
}
