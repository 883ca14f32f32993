/*
 * Wraps CrystalReport_CodeListing as a designable component for a report cache that goes through
 * ICachedReport. It declares itself cacheable, with no shared database logon info and the shared
 * default timeout, and builds a new report document on request. Each property setter discards the
 * assigned value, so its getter always returns the same fixed answer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportCodeListing
{

    //<summary>
    // Summary description for CachedCrystalReport_CodeListing.
    //</summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CodeListing : System.ComponentModel.Component, ICachedReport
    {
		#region  Constructor 

        public CachedCrystalReport_CodeListing()
        {
        }

		#endregion

		#region Class Implementation of ICachedReport
    
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)]
        public virtual bool IsCacheable
        {
            set
            {}
            get
            {
                return (true);
            }
        }
    
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            set
			{}
            get
            {
                return (false);
            }
	    }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            set
            {}
            get
            {
                // The timeout comes from CachedReportConstants, so it changes with that constant
                // and not per instance.
                return (CachedReportConstants.DEFAULT_TIMEOUT); 
            }
        }
    
        public virtual ReportDocument CreateReport()
        {
            // Each call returns a separate report object, so nothing is shared between callers.
            CrystalReport_CodeListing rpt = new CrystalReport_CodeListing();

            // The new report takes this component's Site, so it sees the same container and
            // designer services.
            rpt.Site = this.Site;
		 
			return (rpt);
		}

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            //
            // The key used by Cache is the user's identity and the ReportSource's
            // Identifier property
            // Override this function if that does not produce the desired 
            // level of uniqueness. 
            //

            return (null);
        }

		#endregion
    }
}
