/*
 * Exposes the embedded report CrystalReport_RouteModelExceptions.rpt as a typed ReportClass whose
 * properties reach its sections and parameter fields by position. A companion Component builds
 * fresh instances of it for the Crystal Reports caching model. The section and parameter indexes
 * follow the order stored in the report design, so they must change whenever that design changes.
 * Every property setter in both classes ignores its value, so each setting stays fixed.
 */
namespace TxReport.ReportRouteModelExceptions
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;

    /// <summary>
    /// Summary description for CrystalReport_RouteModelExceptions.
    /// </summary>
    public class CrystalReport_RouteModelExceptions : ReportClass
    {
        /// <summary>
        /// Does no work itself; the report's identity comes from the overridden properties below.
        /// </summary>
        public CrystalReport_RouteModelExceptions()
        {
        }
        /// <summary>
        /// Short name of the embedded .rpt; assignments are ignored so the name cannot change.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_RouteModelExceptions.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        /// <summary>
        /// Always true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        /// <summary>
        /// Namespace-qualified name that must match the name the .rpt is embedded under in the
        /// assembly.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportRouteModelExceptions.CrystalReport_RouteModelExceptions.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Section1 contains the object(s) located in the Report Header.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are read by position in ReportDefinition.Sections, indexes 0 through 9.
                // Reordering sections in the design shifts what each property returns.
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Section2 contains the object(s) located in the Page Header.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// GroupHeaderSection2 contains the group header information for group number #2.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                // Names and positions differ: GroupHeaderSection2 is index 2 and
                // GroupHeaderSection1 is index 3, so rely on the index, not the number in the
                // name.
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// GroupHeaderSection1 contains the group header information for group number #1.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// GroupHeaderSection3 contains the group header information for group number #3.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Index 5, the section between the last group header and the detail section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// DetailSection1 contains the detail information.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// GroupFooterSection1 contains the group footer information for group number #1.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Section4 contains the object(s) located in the Report Footer.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Section5 contains the object(s) located in the Page Footer.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company
        {
            get
            {
                // Parameter fields are also taken by position, 0 to 2, in the design's parameter
                // order, not by name.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Login_User
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_File_Name
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
    }

    /// <summary>
    /// Supplies this report to the Crystal caching layer through ICachedReport, creating a new
    /// instance on each request.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_RouteModelExceptions : Component, ICachedReport
    {
        public CachedCrystalReport_RouteModelExceptions()
        {
        }

        /// <summary>
        /// Always marks the report as cacheable; assignments are ignored.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so database logon information is not shared between cached instances;
            // assignments are ignored.
            get
            {
                return false;
            }
            set
            {
                //do nothing
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache timeout constant; assignments are ignored.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// Returns a new report on every call.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_RouteModelExceptions rpt;
            rpt = new CrystalReport_RouteModelExceptions();
            // Gives the report this component's Site so both sit in the same container.
            rpt.Site = Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null; no request data goes into a cache key here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key;
            key = null;
            return key;
        }
    }
}
