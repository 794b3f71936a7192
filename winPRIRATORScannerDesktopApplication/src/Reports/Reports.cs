//==============================================================================
// Report classes: reports behind the cached report components.
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports
{
    public class rptBlueStudent : ReportClass
    {
        public rptBlueStudent() : base("Blue Student") { }
    }

    public class rptLabels : ReportClass
    {
        public rptLabels() : base("Labels") { }
    }

    public class rptSchoolLabels : ReportClass
    {
        public rptSchoolLabels() : base("School Labels") { }
    }

    public class rptTeamScores : ReportClass
    {
        public rptTeamScores() : base("Team Scores") { }
    }

    public class rptTopStudents : ReportClass
    {
        public rptTopStudents() : base("Top Students") { }
    }
}
