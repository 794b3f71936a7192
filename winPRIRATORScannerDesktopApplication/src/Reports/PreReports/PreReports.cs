//==============================================================================
// Report classes: pre-competition reports (frmPreCompetition).
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports.PreReports
{
    /// <summary>
    /// Passes the title plus one subreport, Coaches. The subreports argument is named, so the table
    /// list keeps its default, and a caller must look the subreport up by that exact name.
    /// </summary>
    public class rptCheatingPolicy : ReportClass
    {
        public rptCheatingPolicy() : base("Cheating Policy", subreports: new[] { "Coaches" }) { }
    }

    public class rptCoachBadge : ReportClass
    {
        /// <summary>
        /// The three tables go in by position, so a caller binding by index gets Contests at 0,
        /// Coaches at 1 and Teams at 2. Swapping two names here moves data to the wrong index
        /// without any compile error.
        /// </summary>
        public rptCoachBadge() : base("Coach Badge", new[] { "Contests", "Coaches", "Teams" }) { }
    }

    public class rptInterviewRoster : ReportClass
    {
        public rptInterviewRoster() : base("Interview Roster") { }
    }

    public class rptObjectiveRoster : ReportClass
    {
        public rptObjectiveRoster() : base("Objective Roster") { }
    }

    public class rptRegistration : ReportClass
    {
        public rptRegistration() : base("Registration", subreports: new[] { "Coaches" }) { }
    }

    public class rptRegistrationNew : ReportClass
    {
        /// <summary>
        /// Takes the same Coaches subreport and no tables, just as rptRegistration does, so the two
        /// differ only in their titles.
        /// </summary>
        public rptRegistrationNew() : base("Registration/Cheating", subreports: new[] { "Coaches" }) { }
    }

    public class rptSpeechRoster : ReportClass
    {
        public rptSpeechRoster() : base("Speech Roster") { }
    }

    public class rptSpeechTiming : ReportClass
    {
        public rptSpeechTiming() : base("Speech Timing Log") { }
    }

    /// <summary>
    /// This badge report and the six after it differ only in the colour word of the title, and none
    /// of them passes tables or subreports.
    /// </summary>
    public class rptStudentBadgeBlack : ReportClass
    {
        public rptStudentBadgeBlack() : base("Student Badge - Black") { }
    }

    public class rptStudentBadgeBlue : ReportClass
    {
        public rptStudentBadgeBlue() : base("Student Badge - Blue") { }
    }

    public class rptStudentBadgeGreen : ReportClass
    {
        public rptStudentBadgeGreen() : base("Student Badge - Green") { }
    }

    public class rptStudentBadgeOrange : ReportClass
    {
        public rptStudentBadgeOrange() : base("Student Badge - Orange") { }
    }

    public class rptStudentBadgePurple : ReportClass
    {
        public rptStudentBadgePurple() : base("Student Badge - Purple") { }
    }

    public class rptStudentBadgeRed : ReportClass
    {
        public rptStudentBadgeRed() : base("Student Badge - Red") { }
    }

    public class rptStudentBadgeYellow : ReportClass
    {
        public rptStudentBadgeYellow() : base("Student Badge - Yellow") { }
    }

    public class rptStudentCheckInSpeech : ReportClass
    {
        public rptStudentCheckInSpeech() : base("Student Check In - Speech") { }
    }

    /// <summary>
    /// The V2 suffix is all that separates this title from the title of rptStudentCheckInSpeech.
    /// </summary>
    public class rptStudentSpeechCheckin : ReportClass
    {
        public rptStudentSpeechCheckin() : base("Student Check In - Speech V2") { }
    }

    public class rptTeamCheckInSpeech : ReportClass
    {
        public rptTeamCheckInSpeech() : base("Team Check In - Speech") { }
    }

    public class rptTeamCheckInSpeechByDivision : ReportClass
    {
        public rptTeamCheckInSpeechByDivision() : base("Team Check In - Speech - By Division") { }
    }

    public class rptTeamContactInfo : ReportClass
    {
        /// <summary>
        /// Four tables by index: Contest at 0, Teams at 1, Divisions at 2 and Coaches at 3. The
        /// first is spelled Contest here but Contests in rptCoachBadge, so a lookup by name must
        /// follow each report's own spelling.
        /// </summary>
        public rptTeamContactInfo() : base("Team Contact Information", new[] { "Contest", "Teams", "Divisions", "Coaches" }) { }
    }

    public class rptTeamList : ReportClass
    {
        /// <summary>
        /// Teams comes first, so index 0 is Teams and index 1 is Contest, which reverses the
        /// contest-first order used in rptCoachBadge and rptTeamContactInfo.
        /// </summary>
        public rptTeamList() : base("Team List", new[] { "Teams", "Contest" }) { }
    }

    public class rptTeamTestingItineraries : ReportClass
    {
        public rptTeamTestingItineraries() : base("Team Testing Itineraries By Rank") { }
    }

    public class rptTeamTestingItinerariesByStudentNumber : ReportClass
    {
        public rptTeamTestingItinerariesByStudentNumber() : base("Team Testing Itineraries By Student Number") { }
    }
}
