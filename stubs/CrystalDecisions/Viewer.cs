// Stand-in for the Crystal Reports viewer (CrystalDecisions.Windows.Forms): shows the report source
// as the plain text that ReportText draws (title, then each table's rows, then the subreports).
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : UserControl
    {
        readonly TextBox text = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            WordWrap = false,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill,
            Font = new Font(FontFamily.GenericMonospace, 9f)
        };
        object source;

        public CrystalReportViewer()
        {
            Controls.Add(text);
        }

        public int ActiveViewIndex { get; set; }

        public bool ShowLogo { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return source; }
            set
            {
                source = value;
                ReportDocument doc = value as ReportDocument;
                text.Lines = doc == null ? new string[0] : ReportText.Lines(doc).ToArray();
                // An explicit empty selection, so focusing the viewer does not select the whole report.
                text.Select(0, 0);
            }
        }
    }
}
