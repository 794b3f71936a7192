/*
 * Defines a room entity with its columns, references to a contest and a test type, and collections
 * of room times, cross-reference rows and students, plus a metadata class that supplies labels and
 * required rules. The constructor fills every collection with an empty set. TestTypeName turns the
 * test type reference into a display string.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// MetadataType makes DataAnnotations validation and display read attributes from
    /// tblRoomMetaData, matching its properties to this class by name.
    /// </summary>
    [MetadataType(typeof(tblRoomMetaData))]
    public class tblRoom : IEntity
    {
        /// <summary>
        /// Gives an empty string instead of null when tblTestType is unset, so a view can bind it
        /// without a null check. Otherwise it returns the test type's Name.
        /// </summary>
        public string TestTypeName
        {
            get
            {
                if (this.tblTestType == null)
                    return "";
                else
                   return this.tblTestType.Name;
            }
        }
            public EntityState EntityState { get; set; }

        /// <summary>
        /// Each collection starts as an empty HashSet, so code can enumerate or add to a new room
        /// at once. With no Equals override here, duplicate rooms are judged by reference.
        /// </summary>
        public tblRoom()
        {
            this.tblRoomTime = new HashSet<tblRoomTime>();
            this.tblStudent_TestRoom_XRef = new HashSet<tblStudent_TestRoom_XRef>();
            this.tblStudent = new HashSet<tblStudent>();
            this.tblStudent1 = new HashSet<tblStudent>();
            this.tblStudent2 = new HashSet<tblStudent>();
            this.tblStudent3 = new HashSet<tblStudent>();
            this.tblStudent4 = new HashSet<tblStudent>();
        }
    
        public int RoomID { get; set; }
        public int ContestID { get; set; }
        public int TestTypeID { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public string RoomNumber { get; set; }
        public Nullable<int> Capacity { get; set; }
        public Nullable<int> LastSeat { get; set; }
        public Nullable<bool> AllSeatsUsed { get; set; }
        public string BadgeColor { get; set; }
        public Nullable<int> MainRoomID { get; set; }
    
        public virtual tblContest tblContest { get; set; }
        public virtual tblTestType tblTestType { get; set; }
        public virtual ICollection<tblRoomTime> tblRoomTime { get; set; }
        public virtual ICollection<tblStudent_TestRoom_XRef> tblStudent_TestRoom_XRef { get; set; }
        public virtual ICollection<tblStudent> tblStudent { get; set; }
        public virtual ICollection<tblStudent> tblStudent1 { get; set; }
        public virtual ICollection<tblStudent> tblStudent2 { get; set; }
        public virtual ICollection<tblStudent> tblStudent3 { get; set; }
        public virtual ICollection<tblStudent> tblStudent4 { get; set; }
    }

    /// <summary>
    /// These properties hold no data; only their names and attributes are used. Capacity is a
    /// string here while the entity's Capacity is a nullable int.
    /// </summary>
    public class tblRoomMetaData
    {
        [Required]
        [Display(Name = "Room Number")]
        public string RoomNumber { get; set; }

        [Display(Name = "Room Type")]
        public string TestTypeID { get; set; }

        [Required]
        [Display(Name = "Room Name")]
        public string Name { get; set; }

        [Display(Name = "Capacity")]
        public string Capacity { get; set; }

        [Display(Name = "All Seats Used?")]
        public string AllSeatsUsed { get; set; }

        [Display(Name = "Last Seat")]
        public string LastSeat { get; set; }

        [Display(Name = "Badge Color")]
        public string BadgeColor { get; set; }
    }
}
