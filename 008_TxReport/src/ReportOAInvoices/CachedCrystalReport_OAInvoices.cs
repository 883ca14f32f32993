/*
 * Lets the Crystal Reports cache manager build OA invoice reports. Every call to CreateReport
 * makes a fresh CrystalReport_OAInvoices tied to this component's Site. The caching settings are
 * fixed: the report is cacheable, logon info is not shared, the timeout is the library default,
 * and there is no per-request key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

#pragma warning disable 1591

namespace TxReport.ReportOAInvoices
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_OAInvoices : Component, ICachedReport
    {
        public CachedCrystalReport_OAInvoices()
        {
        }

        /// <summary>
        /// Always true. The setter ignores any value, so callers cannot switch caching off.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            get        
            {
                return true;
            }
            set        
            {
            }
        }
        
        /// <summary>
        /// Always false, and assignments are discarded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get        
            { 
                return false;
            }
            set        
            {       
            }
        }
        
        /// <summary>
        /// Fixed to the library's default timeout. Setting the property has no effect.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get        
            {           
               return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set        
            {           
            }
        }
        
        /// <summary>
        /// Each call returns a new report instance. Copying Site puts it in the same designer
        /// container as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_OAInvoices rpt = new CrystalReport_OAInvoices();

            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so no request-specific key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
    }
}
