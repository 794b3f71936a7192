namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A place where a contest is held, with the days and the daily hours it is used.
    /// </summary>
    [MetadataType(typeof(tblLocationMetaData))]
    public class tblLocation : IEntity
    {
        public EntityState EntityState { get; set; }

        public int LocationID { get; set; }
        public int ContestID { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Providence { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public System.DateTime StartDate { get; set; }
        public System.DateTime EndDate { get; set; }
        /// <summary>
        /// Times of day; the grid shows them as "hh:mm tt". Null when not set.
        /// </summary>
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblContest tblContest { get; set; }
        public virtual tblCountry tblCountry { get; set; }
    }

    /// <summary>
    /// Required matches strVerifyLocation; labels as the location grid heads its columns.
    /// </summary>
    public class tblLocationMetaData
    {
        [Required]
        [Display(Name = "Name")]
        public string Name { get; set; }

        [Required]
        [Display(Name = "Address1")]
        public string Address1 { get; set; }

        [Required]
        [Display(Name = "City")]
        public string City { get; set; }

        [Required]
        [Display(Name = "State")]
        public string Providence { get; set; }

        [Required]
        [Display(Name = "Zip Code")]
        public string PostalCode { get; set; }

        [Required]
        [Display(Name = "Country")]
        public string Country { get; set; }

        [Display(Name = "Start Date")]
        public string StartDate { get; set; }

        [Display(Name = "End Date")]
        public string EndDate { get; set; }

        [Display(Name = "Start Time")]
        public string StartTime { get; set; }

        [Display(Name = "End Time")]
        public string EndTime { get; set; }
    }
}
