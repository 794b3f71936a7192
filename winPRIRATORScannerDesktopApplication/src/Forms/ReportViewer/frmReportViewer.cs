/*
 * Hosts a single Crystal Reports viewer that fills the whole form, with its logo and side tool
 * panel hidden and no report view selected; callers assign a report through the public crViewer
 * field.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.ReportViewer
{
    public class frmReportViewer : Form
    {
        public CrystalDecisions.Windows.Forms.CrystalReportViewer crViewer;
        private System.ComponentModel.IContainer components = null;

        public frmReportViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crViewer
            // 
            this.crViewer.ActiveViewIndex = -1;
            this.crViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.crViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crViewer.Location = new System.Drawing.Point(0, 0);
            this.crViewer.Name = "crViewer";
            this.crViewer.ShowLogo = false;
            this.crViewer.Size = new System.Drawing.Size(804, 415);
            this.crViewer.TabIndex = 0;
            this.crViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // frmReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 415);
            this.Controls.Add(this.crViewer);
            this.Name = "frmReportViewer";
            this.Text = "Report Viewer";
            this.ResumeLayout(false);
        }
    }
}
