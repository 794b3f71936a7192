/*
 * Entity for a category within one contest, tied to that contest by ContestID and holding the
 * teams placed in it.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;

    public class tblCategory : IEntity
    {
        public EntityState EntityState { get; set; }

        public tblCategory()
        {
            // The team collection starts as an empty set rather than null, so teams can be added
            // to a new category without a null check.
            this.tblTeam = new HashSet<tblTeam>();
        }

        public int CategoryID { get; set; }
        public int ContestID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblContest tblContest { get; set; }
        public virtual ICollection<tblTeam> tblTeam { get; set; }
    }
}
