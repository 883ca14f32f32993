/*
 * Binds an embedded Crystal Reports layout to typed C# members and supplies a cache-aware factory
 * for it. The report class points the engine at an .rpt resource and exposes that layout's
 * sections and parameter fields by fixed position. Callers can therefore fill parameters such as
 * the company name or login user before the report runs. The second class is a component that
 * hands out report instances. Each CreateReport call returns a fresh report object sharing the
 * component's Site, while the cache settings it reports are constants that ignore any assignment.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System;
using System.ComponentModel;
using System.Drawing;
using TxObjects;
using System.Drawing.Design;

namespace TxReport.ReportServicesByTypeFrequency
{
    /// <summary>
    /// Typed wrapper over one report layout. Every member below reads from the definition loaded
    /// from the resource named here, so it only works while the embedded .rpt and the indexes used
    /// below stay in step.
    /// </summary>
    public class CrystalReport_ServicesByTypeFrequency : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CrystalReport_ServicesByTypeFrequency() { }
        /// <summary>
        /// Short resource name of the layout. The setter is empty, so assigning a different name
        /// has no effect and the getter keeps returning this string.
        /// </summary>
        public override string ResourceName { get { return "CrystalReport_ServicesByTypeFrequency.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Fully qualified manifest name, made of the namespace followed by the file name. If the
        /// .rpt file moves to another folder or namespace, this string must change with it or the
        /// layout cannot be located.
        /// </summary>
        public override string FullResourceName { get { return "TxReport.ReportServicesByTypeFrequency.CrystalReport_ServicesByTypeFrequency.rpt"; } set { } }


		/// <summary>
		/// Section getters index ReportDefinition.Sections by position, not by the number in their
		/// name. Section1 is index 0 and Section2 index 1, but Section6 is index 2, Section16 index
		/// 6 and Section5 index 16. Adding, removing or reordering sections in the layout shifts
		/// these, so a getter returns a different section, or fails if its index runs past the end.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section16
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section15
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section17
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section13
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }


		/// <summary>
		/// Parameter getters also go by position, 0 through 4, in the order the layout declares its
		/// parameter fields. Renaming a property does not change which slot it reads, and removing
		/// a parameter from the layout makes the later getters point at the wrong field.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public IParameterField Parameter_LoginUser
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public IParameterField Parameter_SuspendAccountDesc
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public IParameterField Parameter_ClosedAccountDesc
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public IParameterField Parameter_CustomerOwnedContainerDesc
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
    }

    /// <summary>
    /// Component wrapper that can sit on a design surface, with its toolbox icon taken from the
    /// report.bmp resource looked up beside the ExportOptions type. Its settings are fixed values,
    /// and it builds report objects on request instead of holding one.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions),"report.bmp")]
    public class CachedCrystalReport_ServicesByTypeFrequency : Component, ICachedReport
    {
        public CachedCrystalReport_ServicesByTypeFrequency()
        {
        }
        /// <summary>
        /// Always reports that instances may be cached. The empty setter means an attempt to switch
        /// caching off by assignment is silently ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public virtual bool IsCacheable 
        { 
            get 
            { 
                return true;
            }
            set {}
        }

        /// <summary>
        /// Always false, whatever is assigned, because the setter discards the value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set{}
        }

        /// <summary>
        /// Timeout comes from the shared CachedReportConstants value, so changing that constant
        /// changes it for this report as well. Assignments here are discarded.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {}
        }

        /// <summary>
        /// Builds a new report on each call rather than returning a stored one, copying this
        /// component's Site so the report belongs to the same container. Any reuse of instances
        /// happens in the caller that reads the settings above.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            return new TxReport.ReportServicesByTypeFrequency.CrystalReport_ServicesByTypeFrequency{Site=Site};
        }

        /// <summary>
        /// Returns null for every request, since no request-specific key is built here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key=null;
            return key;
      
        }
    }
}
