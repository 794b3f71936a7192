/*
 * Carries ContestID and CoordinatorID next to navigation properties for the same two rows, so a
 * contest reaches its coordinators, and a coordinator its contests, through collections of these
 * rows, each with its own Active flag and audit fields.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    /// <summary>
    /// Links one coordinator to one contest.
    /// </summary>
    public class tblContest_Coordinator_XRef : IEntity
    {
        public EntityState EntityState { get; set; }

        public int Contest_Coordinator_XRefID { get; set; }
        public int ContestID { get; set; }
        public int CoordinatorID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblContest tblContest { get; set; }
        public virtual tblCoordinator tblCoordinator { get; set; }
    }
}
