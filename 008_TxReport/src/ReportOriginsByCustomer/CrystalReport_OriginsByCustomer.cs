/*
 * Gives typed access to the embedded Crystal report that lists origins by customer. The
 * ReportClass subclass names the embedded .rpt resource and exposes its sections and parameter
 * fields by fixed position. The companion component implements ICachedReport, so the report cache
 * can create fresh instances of that report. Every index must follow the order in the .rpt file:
 * reordering sections or parameters in the designer silently changes what each property returns.
 * The property setters are empty, so assigned values are ignored.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TxReport.ReportOriginsByCustomer
{
	public class CrystalReport_OriginsByCustomer : ReportClass
	{
		public CrystalReport_OriginsByCustomer() : base()
		{
		}

        public override string ResourceName
        {
            get
            {
                // Bare file name of the embedded report; FullResourceName below adds the namespace
                // prefix, which is how the manifest resource is found in the assembly.
                return "CrystalReport_OriginsByCustomer.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Always reports true, and assignments are ignored.
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportOriginsByCustomer.CrystalReport_OriginsByCustomer.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// The seven section properties map positions 0 to 6 in report order: two sections, the
        /// group header, one section, the group footer, then two more sections. They are hidden
        /// from the designer and not serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Parameter positions 0 to 3 are date range, customer range, company and user; each
        /// property is only as correct as that order in the .rpt file.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_DateRange
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_CustomerRange
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Company
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_User
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
    }

	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCrystalReport_OriginsByCustomer : Component, ICachedReport
	{
		public CachedCrystalReport_OriginsByCustomer() : base()
		{
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                // True lets the caching framework keep and reuse loaded instances of this report.
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // False, so cached instances do not share database logon details.
                return false;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache lifetime; the empty setter means it cannot be
                // changed per instance.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            CrystalReport_OriginsByCustomer customerReport = new CrystalReport_OriginsByCustomer();
            // Passes this component's Site on to the new report, so the report sits in the same
            // designer container as its wrapper.
            customerReport.Site = this.Site;
            return customerReport;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Supplies no custom cache key and leaves the choice of key to the caching caller.
            string cacheKey = null;
            return cacheKey;
        }
	}
}
