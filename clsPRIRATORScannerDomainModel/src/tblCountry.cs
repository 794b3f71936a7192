/*
 * Represents a country with only string fields, Country, CountryAS3 and FullName, and no int ID.
 * It has navigation collections for coaches, coordinators, locations, tblMaster rows and teams,
 * plus two single references to other tblCountry instances.
 */
using clsPRIRATORScannerDomainModel.Model;
using System.Collections.Generic;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class tblCountry : IEntity
    {
        public EntityState EntityState { get; set; }

        /// <summary>
        /// Fills all five collections with empty HashSets so each can be enumerated or added to at
        /// once. tblCountry1 and tblCountry2 start null.
        /// </summary>
        public tblCountry()
        {
            this.tblCoach = new HashSet<tblCoach>();
            this.tblCoordinator = new HashSet<tblCoordinator>();
            this.tblLocation = new HashSet<tblLocation>();
            this.tblMaster = new HashSet<tblMaster>();
            this.tblTeam = new HashSet<tblTeam>();
        }
    
        public string Country { get; set; }
        public string CountryAS3 { get; set; }
        public string FullName { get; set; }
    
        public virtual ICollection<tblCoach> tblCoach { get; set; }
        public virtual ICollection<tblCoordinator> tblCoordinator { get; set; }
        public virtual tblCountry tblCountry1 { get; set; }
        public virtual tblCountry tblCountry2 { get; set; }
        public virtual ICollection<tblLocation> tblLocation { get; set; }
        public virtual ICollection<tblMaster> tblMaster { get; set; }
        public virtual ICollection<tblTeam> tblTeam { get; set; }
    }
}
