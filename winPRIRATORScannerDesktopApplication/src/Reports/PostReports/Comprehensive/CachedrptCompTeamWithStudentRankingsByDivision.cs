namespace winPRIRATORScannerDesktopApplication.Reports.PostReports.Comprehensive
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for CachedrptCompTeamWithStudentRankingsByDivision.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptCompTeamWithStudentRankingsByDivision : Component, ICachedReport
    {
        
        /// <summary>
        /// Does no setup of its own; every call to CreateReport builds a new report, so nothing is
        /// loaded until the cache asks for one.
        /// </summary>
        public CachedrptCompTeamWithStudentRankingsByDivision()
        {
        }
        
        /// <summary>
        /// Gets a value indicating whether the report source is cacheable.
        /// </summary>
        /// <see cref="ICachedReport.IsCacheable"/>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed at true, so the cache may hold this report for the timeout below.
                return true;
            }
            // Assignments are ignored, so designer or code that sets this property cannot change
            // caching.
            set
            {
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether to share the database login information.
        /// </summary>
        /// <see cref="ICachedReport.ShareDBLogonInfo"/>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false, so this report does not share database login information.
                return false;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Gets the cache time for the report source.
        /// </summary>
        /// <see cref="ICachedReport.CacheTimeOut"/>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Takes the shared default rather than its own value, so changing that constant
                // changes every report that uses it.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Creates an instance of the report source.
        /// </summary>
        /// <returns>An instance of the report source object that is to be cached.</returns>
        /// <see cref="ICachedReport.CreateReport"/>
        public virtual ReportDocument CreateReport()
        {
            rptCompTeamWithStudentRankingsByDivision rpt = new rptCompTeamWithStudentRankingsByDivision();
            // Gives the new report this component's site, so it sees the same container and
            // services as its host.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Gets the unique key used to identify cached instances of the report.
        /// </summary>
        /// <returns>A unique identifier used for report caching.</returns>
        /// <see cref="ICachedReport.GetCustomizedCacheKey"/>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // A null key means no custom key is built, whatever the request holds, so every
            // division request shares the default cache key.
            string key = null;
            return key;
        }
    }
}
