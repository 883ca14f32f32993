/*
 * Strongly typed Crystal Reports wrapper for the embedded cash receipts aged report. It exposes
 * the report's sections and parameter fields by position, and its resource-name properties ignore
 * assignments. A companion component implements ICachedReport: it marks the report as cacheable,
 * keeps the default timeout and builds a new wrapper for each request.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace TxReport.ReportCashReceiptsAged
{
    /// <summary>
    /// Each property reads the report definition when it is called, so the indexes must match the
    /// layout of the .rpt file.
    /// </summary>
    public class CrystalReport_CashReceiptsAged : ReportClass
    {
        public CrystalReport_CashReceiptsAged()
        {
        }

        /// <summary>
        /// Short file name of the report; the setter ignores any value, so this name cannot be
        /// changed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CashReceiptsAged.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        public override bool NewGenerator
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

        /// <summary>
        /// Namespace-qualified name used to find the embedded .rpt. It has to change if the
        /// namespace or file name of the report changes.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportCashReceiptsAged.CrystalReport_CashReceiptsAged.rpt";
            }
            set
            {
                // do nothing
            }
        }


         /// <summary>
         /// The Section properties return sections by their position in ReportDefinition.Sections,
         /// starting at index 0.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

         /// <summary>
         /// The name does not follow the index order: Section6 is index 4 and Section5 is index 5.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

         /// <summary>
         /// The parameter properties index DataDefinition.ParameterFields in the order 0 through 6,
         /// from LoginUser to bOnlyShowGraphic. Reordering the parameters in the .rpt shifts what
         /// each property returns.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LoginUser
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_StartDate
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EndDate
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AgedDate
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_MiscCash
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_bOnlyShowGraphic
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
    }


    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CashReceiptsAged : Component, ICachedReport
    {
        public CachedCrystalReport_CashReceiptsAged() : base()
        {
        }

        /// <summary>
        /// Always true, and the setter ignores any value, so the report is always offered for
        /// caching.
        /// </summary>
        [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Always false, so cached copies do not share database logon info.
        /// </summary>
        [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
         /// Fixed at the default constant of CachedReportConstants; the setter ignores any value.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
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
        /// Returns a new wrapper on every call and passes on this component's Site so the report
        /// keeps the same container context.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_CashReceiptsAged rpt = new CrystalReport_CashReceiptsAged();

            rpt.Site = this.Site;

            return rpt;
        }

        /// <summary>
        /// Returns null, so no custom cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
    }
}
