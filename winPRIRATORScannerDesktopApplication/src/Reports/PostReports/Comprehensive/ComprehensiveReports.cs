//==============================================================================
// Report classes: comprehensive team reports (frmPostCompetition).
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports.PostReports.Comprehensive
{
    public class rptCompTeamWithStudentRankings : ReportClass
    {
        public rptCompTeamWithStudentRankings() : base("Team Report with Individual Rankings") { }
    }

    public class rptCompTeamWithStudentRankingsByDivision : ReportClass
    {
        public rptCompTeamWithStudentRankingsByDivision() : base("Team Report with Individual Rankings By Division") { }
    }

    public class rptCompFinalTeamReport : ReportClass
    {
        public rptCompFinalTeamReport() : base("Comprehensive Final Team Report") { }
    }

    public class rptCompFinalTeamReportByDivision : ReportClass
    {
        public rptCompFinalTeamReportByDivision() : base("Comprehensive Final Team Report By Division") { }
    }

    public class rptCompFinalTeamReportByCategory : ReportClass
    {
        public rptCompFinalTeamReportByCategory() : base("Comprehensive Final Team Report By Category") { }
    }

    public class rptCompStatusUpdate : ReportClass
    {
        public rptCompStatusUpdate() : base("Team Competition Status Update") { }
    }

    public class rptCompFinalTeamReportByDivisionIndividual : ReportClass
    {
        public rptCompFinalTeamReportByDivisionIndividual() : base("Comprehensive Final Team Report By Division Individual") { }
    }

    public class rptCompFinalTeamReportByDivisionIndividualNoLastName : ReportClass
    {
        public rptCompFinalTeamReportByDivisionIndividualNoLastName() : base("Comprehensive Final Team Report By Division Individual No Names") { }
    }
}
