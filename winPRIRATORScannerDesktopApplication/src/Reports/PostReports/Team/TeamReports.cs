//==============================================================================
// Report classes: team score reports (frmPostCompetition).
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports.PostReports.Team
{
    public class rptTeamOverall : ReportClass
    {
        public rptTeamOverall() : base("Overall Team Scores") { }
    }

    public class rptTeamOverallByCategory : ReportClass
    {
        public rptTeamOverallByCategory() : base("Overall Team Scores By Category") { }
    }

    public class rptTeamOverallByDivision : ReportClass
    {
        public rptTeamOverallByDivision() : base("Overall Team Scores By Division") { }
    }

    public class rptTeamObjective : ReportClass
    {
        public rptTeamObjective() : base("Overall Team Scores (Objective Only)") { }
    }
}
