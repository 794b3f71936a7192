//==============================================================================
// Report classes: individual ranking reports (frmPostCompetition).
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports.PostReports.Student
{
    public class rptStudentAllStudentsCompeting : ReportClass
    {
        public rptStudentAllStudentsCompeting() : base("Ranking of All Students Competing") { }
    }

    public class rptStudentTopScores : ReportClass
    {
        public rptStudentTopScores() : base("Top Scores for Decathlon") { }
    }

    public class rptStudentTopScoresByTeam : ReportClass
    {
        public rptStudentTopScoresByTeam() : base("Top Scorer By Team") { }
    }

    public class rptStudentTopScoresByDivision : ReportClass
    {
        public rptStudentTopScoresByDivision() : base("Top Scores for Decathlon By Division") { }
    }

    public class rptStudentTopScoresByCategory : ReportClass
    {
        public rptStudentTopScoresByCategory() : base("Top Scores for Decathlon By Category") { }
    }

    public class rptStudentTopScoreByEvent : ReportClass
    {
        public rptStudentTopScoreByEvent() : base("Top Scores By Event") { }
    }

    public class rptStudentTopScoreByEventByCategory : ReportClass
    {
        public rptStudentTopScoreByEventByCategory() : base("Top Scores By Event By Category") { }
    }

    public class rptStudentTopScoreByEventByDivision : ReportClass
    {
        public rptStudentTopScoreByEventByDivision() : base("Top Scores By Event By Division") { }
    }
}
