using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TxReport.ReportOrders
{
    /// <summary>
    /// Wrapper class for CachedCrystalReport_Orders.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_Orders : Component, ICachedReport
    {
        /// <summary>
        /// Constructor for CachedCrystalReport_Orders.
        /// </summary>
        public CachedCrystalReport_Orders()
        {
        }

        #region ICachedReport Members

        /// <summary>
        /// Gets a flag indicating if the report can be cached.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable { get { return true; } set { } }

        /// <summary>
        /// Gets a flag indicating if the report should be shared database login information 
        /// (i.e., The server, database, user ID, and password used to login to the database)
        /// across all ReportDocument copies.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo { get { return false; } set { } }

        /// <summary>
        /// The length of time in minutes the report should be stored in the cache.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut { get { return CachedReportConstants.DEFAULT_TIMEOUT; } set { } }

        /// <summary>
        /// Creates a new report and assigns the report's resource location and report source depending on how the
        /// told report should be loaded.
        /// </summary>
        /// <returns>ReportDocument</returns>
        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new report document; no instance is reused between calls.
            CrystalReport_Orders rpt = new CrystalReport_Orders();

            // Passes on this component's site so the report sits in the same container; the site
            // is null when the component has not been sited.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Uniquely identifies a report and this instance of ReportSourceBase, given the specified scenario (data, parameters, etc).
        /// Returns null so that the default cache key is used.
        /// </summary>
        /// <param name="request">Defines all the properties a request may need.</param>
        /// <returns>Cache key for report document.</returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // With a null key, nothing from the request's data or parameters is added to the key,
            // so entries are told apart only by the default cache key.
            string key = null;

            return key;
        }
        #endregion


    }
}
