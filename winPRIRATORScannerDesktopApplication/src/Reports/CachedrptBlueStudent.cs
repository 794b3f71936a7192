//==============================================================================
// Cached Report Source for Report: rptBlueStudent
//==============================================================================

using System;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace winPRIRATORScannerDesktopApplication.Reports
{
    /// <summary>
    /// Supplies the Crystal Reports cache layer with rptBlueStudent documents through the
    /// ICachedReport contract. Its cache settings are fixed in code: caching is on, database logon
    /// info is not shared, and the timeout is the library default.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptBlueStudent : Component, ICachedReport
    {
        public CachedrptBlueStudent()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // Assignments are discarded, so no caller can switch caching off for this report.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            rptBlueStudent rpt = new rptBlueStudent();
            // Each call builds a new report instance and gives it this component's site, which is
            // null unless the component is sited.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null means no custom cache key is supplied; the request is not read.
            string key = null;
            return key;
        }
    }
}
