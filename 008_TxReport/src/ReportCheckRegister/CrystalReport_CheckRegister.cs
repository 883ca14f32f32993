/*
 * Wraps an embedded Crystal Reports definition as a strongly typed report, plus a component that
 * hands out cacheable instances of it. The report class names its resource and exposes five
 * sections and three parameter fields. Each of these is read by position from the loaded
 * definition, so they depend on the order inside the .rpt file. The cached component builds a new
 * report instance on every request and gives it its own site. It leaves cache key creation to the
 * default scheme.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace TxReport.ReportCheckRegister
{
	public class CrystalReport_CheckRegister : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport_CheckRegister()
		{
		}

		/// <summary>
		/// The setter discards any value, so the resource name cannot be changed at runtime; it
		/// must match the embedded .rpt file.
		/// </summary>
		public override string ResourceName
		{
			get { return "CrystalReport_CheckRegister.rpt";	}
			set {}
		}

		public override bool NewGenerator
		{
			get { return true; }
            set {}
        }

        /// <summary>
        /// The namespace-qualified name must match the manifest resource name of the embedded
        /// report, or loading it fails to find the file.
        /// </summary>
        public override string FullResourceName
        {
			get { return "TxReport.ReportCheckRegister.CrystalReport_CheckRegister.rpt";}
            set {}
        }

		#region Report Sections

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
                // Section1 to Section5 map to indexes 0 to 4 in the definition's section order,
                // not to section names.
                return this.ReportDefinition.Sections[0];
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
                return this.ReportDefinition.Sections[1];
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
                return this.ReportDefinition.Sections[2];
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
                return this.ReportDefinition.Sections[3];
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
                return this.ReportDefinition.Sections[4];
			}
		}


		#endregion

		#region Report Parameters


        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                // The parameters are also bound by position: CompanyName is index 0, LoginUser 1
                // and DisplayCurrency 2. Reordering the parameters in the .rpt would make these
                // properties return the wrong fields.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LoginUser
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DisplayCurrency
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }




		#endregion
	}


    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CheckRegister : Component, ICachedReport
	{
		public CachedCrystalReport_CheckRegister()
		{
		}
		#region ICachedReport Members

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
            get
            {
                // The report always reports itself as cacheable; the empty setter ignores any
                // attempt to turn caching off.
                return true;
            }
            set { }
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
            get
            {
                // The report always returns false here, so it does not share its database logon
                // with other cached reports.
                return false;
            }
            set { }
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
            get
            {
                // The report always uses the library's default timeout; assigned values are
                // discarded.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
		}

		public virtual ReportDocument CreateReport()
		{
			// A new document is created on each call, so cached callers never share one instance.
			ReportDocument document = new CrystalReport_CheckRegister();
			// Copying the component's site passes its container context on to the created report.
			document.Site = this.Site;
			return document;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The request argument is never read, so every request gets the same null result.
			string key = null;
			// The default cache key is produced from ReportSource unique key + 
			// ViewState Tracking String built off the report parameters
			// It is OK to return NULL from this method
			return key;
		}
		#endregion
	}
}
