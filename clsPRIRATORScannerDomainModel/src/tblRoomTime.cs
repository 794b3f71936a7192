/*
 * A row tied to one room by RoomID, with a navigation to that room, an Active flag and audit
 * fields; it has no start or end time fields of its own.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    public class tblRoomTime : IEntity
    {
        public EntityState EntityState { get; set; }

        public int RoomTimeID { get; set; }
        public int RoomID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        public virtual tblRoom tblRoom { get; set; }
    }
}
