//==============================================================================
// Report classes: answer sheets, blank or pre-slugged (frmPreSlugPrintForms).
// Each names its report and, where it has more than one, its tables (in design order,
// as the callers bind them by index) and subreports; the Crystal Reports stand-in in
// stubs/CrystalDecisions draws them.
//==============================================================================

using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports.PreSlugReports
{
    /// <summary>
    /// Every class in this file passes only a title, so each keeps the base's table and subreport
    /// defaults. The classes are told apart only by their type and title.
    /// </summary>
    public class rptRenvivikInterview : ReportClass
    {
        public rptRenvivikInterview() : base("Renvivik Interview") { }
    }

    public class rptRenvivikInterviewSlug : ReportClass
    {
        public rptRenvivikInterviewSlug() : base("Renvivik Interview Slug") { }
    }

    /// <summary>
    /// Only the interview and speech forms of this first family add a SlugByJudge class after the
    /// Slug one, while essay and objective stop at the plain and Slug pair.
    /// </summary>
    public class rptRenvivikInterviewSlugByJudge : ReportClass
    {
        public rptRenvivikInterviewSlugByJudge() : base("Renvivik Interview Slug By Judge") { }
    }

    public class rptRenvivikSpeech : ReportClass
    {
        public rptRenvivikSpeech() : base("Renvivik Speech") { }
    }

    /// <summary>
    /// Speech follows the interview trio above: a plain class, then a Slug class, then a
    /// SlugByJudge class, with titles built the same way.
    /// </summary>
    public class rptRenvivikSpeechSlug : ReportClass
    {
        public rptRenvivikSpeechSlug() : base("Renvivik Speech Slug") { }
    }

    public class rptRenvivikSpeechSlugByJudge : ReportClass
    {
        public rptRenvivikSpeechSlugByJudge() : base("Renvivik Speech Slug By Judge") { }
    }

    public class rptRenvivikEssay : ReportClass
    {
        public rptRenvivikEssay() : base("Renvivik Essay") { }
    }

    public class rptRenvivikEssaySlug : ReportClass
    {
        public rptRenvivikEssaySlug() : base("Renvivik Essay Slug") { }
    }

    /// <summary>
    /// Essay2 and EssaySlug2 reuse the essay titles with "(New)" added, which gives this family two
    /// essay pairs with distinct titles.
    /// </summary>
    public class rptRenvivikEssay2 : ReportClass
    {
        public rptRenvivikEssay2() : base("Renvivik Essay (New)") { }
    }

    public class rptRenvivikEssaySlug2 : ReportClass
    {
        public rptRenvivikEssaySlug2() : base("Renvivik Essay Slug (New)") { }
    }

    /// <summary>
    /// Objective closes the first family with the same plain-then-Slug pairing that each test
    /// before it uses.
    /// </summary>
    public class rptRenvivikObjective : ReportClass
    {
        public rptRenvivikObjective() : base("Renvivik Objective") { }
    }

    public class rptRenvivikObjectiveSlug : ReportClass
    {
        public rptRenvivikObjectiveSlug() : base("Renvivik Objective Slug") { }
    }

    /// <summary>
    /// The second family starts here. It covers the four tests in the order Interview, Speech,
    /// Essay, Objective, each as a plain class followed by its Slug class, with no ByJudge or (New)
    /// variants.
    /// </summary>
    public class rptAppersonInterview : ReportClass
    {
        public rptAppersonInterview() : base("Apperson Interview") { }
    }

    public class rptAppersonInterviewSlug : ReportClass
    {
        public rptAppersonInterviewSlug() : base("Apperson Interview Slug") { }
    }

    public class rptAppersonSpeech : ReportClass
    {
        public rptAppersonSpeech() : base("Apperson Speech") { }
    }

    public class rptAppersonSpeechSlug : ReportClass
    {
        public rptAppersonSpeechSlug() : base("Apperson Speech Slug") { }
    }

    public class rptAppersonEssay : ReportClass
    {
        public rptAppersonEssay() : base("Apperson Essay") { }
    }

    public class rptAppersonEssaySlug : ReportClass
    {
        public rptAppersonEssaySlug() : base("Apperson Essay Slug") { }
    }

    public class rptAppersonObjective : ReportClass
    {
        public rptAppersonObjective() : base("Apperson Objective") { }
    }

    public class rptAppersonObjectiveSlug : ReportClass
    {
        public rptAppersonObjectiveSlug() : base("Apperson Objective Slug") { }
    }

    /// <summary>
    /// The third family repeats the second family's eight classes with 3000 added to both the class
    /// name and the title, so each title differs from its counterpart in the second family by that
    /// word only.
    /// </summary>
    public class rptApperson3000Interview : ReportClass
    {
        public rptApperson3000Interview() : base("Apperson 3000 Interview") { }
    }

    public class rptApperson3000InterviewSlug : ReportClass
    {
        public rptApperson3000InterviewSlug() : base("Apperson 3000 Interview Slug") { }
    }

    public class rptApperson3000Speech : ReportClass
    {
        public rptApperson3000Speech() : base("Apperson 3000 Speech") { }
    }

    public class rptApperson3000SpeechSlug : ReportClass
    {
        public rptApperson3000SpeechSlug() : base("Apperson 3000 Speech Slug") { }
    }

    public class rptApperson3000Essay : ReportClass
    {
        public rptApperson3000Essay() : base("Apperson 3000 Essay") { }
    }

    public class rptApperson3000EssaySlug : ReportClass
    {
        public rptApperson3000EssaySlug() : base("Apperson 3000 Essay Slug") { }
    }

    public class rptApperson3000Objective : ReportClass
    {
        public rptApperson3000Objective() : base("Apperson 3000 Objective") { }
    }

    public class rptApperson3000ObjectiveSlug : ReportClass
    {
        /// <summary>
        /// This closes the file's twenty-eight report classes: twelve in the first family and eight
        /// in each of the other two.
        /// </summary>
        public rptApperson3000ObjectiveSlug() : base("Apperson 3000 Objective Slug") { }
    }
}
