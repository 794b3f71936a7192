/*
 * Carries one row of a report that combines contest, location, coach, team, organization and
 * student fields. StartDate and TeamID are non-nullable, so every row holds a value for both.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class stp_CheatingReport_Result
    {
        public string ContestName { get; set; }
        public string LocationName { get; set; }
        public System.DateTime StartDate { get; set; }
        public string CoachName { get; set; }
        public string TeamName { get; set; }
        public string StudentNumber { get; set; }
        public string StudentName { get; set; }
        public string TeamNumber { get; set; }
        public string OrganizationName { get; set; }
        public string Theme { get; set; }
        public int TeamID { get; set; }
    }
}
