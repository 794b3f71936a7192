namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A login. Password holds a salted SHA-256 hash of the password, never the password itself,
    /// and Salt the salt it was made with. LastContestID is the contest the user last worked in,
    /// null for a user who has not picked one yet.
    /// </summary>
    public class tblCredential : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblCredential()
        {
            this.tblTeams = new HashSet<tblTeam>();
        }

        public int CredentialID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
        public string Name { get; set; }
        public string CredentialDescription { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Providence { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public bool Admin { get; set; }
        public Nullable<int> LastContestID { get; set; }
        public Nullable<int> CoordinatorID { get; set; }
        public Nullable<int> StateDirectorID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblCoordinator tblCoordinator { get; set; }
        public virtual tblStateDirector tblStateDirector { get; set; }
        /// <summary>
        /// The teams this login may see, linked through tblCredential_Team_Xref (CredentialID,
        /// TeamID), the table UpsertCredentialTeam inserts into.
        /// </summary>
        public virtual ICollection<tblTeam> tblTeams { get; set; }
    }
}
