/*
 * Carries StudentID and RoomID beside navigations to the same student and room, with an Active
 * flag and audit fields of its own.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    /// <summary>
    /// Links one student to one room.
    /// </summary>
    public class tblStudent_TestRoom_XRef : IEntity
    {
        public EntityState EntityState { get; set; }

        public int Student_TestRoom_XRefID { get; set; }
        public int StudentID { get; set; }
        public int RoomID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblRoom tblRoom { get; set; }
        public virtual tblStudent tblStudent { get; set; }
    }
}
