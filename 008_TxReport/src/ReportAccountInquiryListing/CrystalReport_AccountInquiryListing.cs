using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace TxReport.ReportAccountInquiryListing
{
    /// <summary>
    /// Summary description for CrystalReport_RejectedAdjustment.
    /// </summary>
    public class CrystalReport_RejectedAdjustment : ReportClass
    {
        public CrystalReport_RejectedAdjustment()
        {
        }

        // This report is optimized for Cache Server.
        public override string ResourceName
        {
            get { return "CrystalReport_RejectedAdjustment.rpt"; }
            // The setter is empty, so assigning this property changes nothing; the same holds for
            // every empty setter below.
            set { }
        }

        // This report is optimized for Cache Server.
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        // This report is optimized for Cache Server.
        public override string FullResourceName
        {
            // Must equal this namespace, a dot and ResourceName, here
            // "TxReport.ReportAccountInquiryListing" + "." +
            // "CrystalReport_RejectedAdjustment.rpt"; renaming either means changing both.
            get { return "TxReport.ReportAccountInquiryListing.CrystalReport_RejectedAdjustment.rpt"; }
            set { }
        }


        /// <summary>
        /// The "Section1" report object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 => ReportDefinition.Sections[0];

        /// <summary>
        /// The "Section2" report object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 => ReportDefinition.Sections[1];

        /// <summary>
        /// The "Section3" report object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 => ReportDefinition.Sections[2];

        /// <summary>
        /// The "Section4" report object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 => ReportDefinition.Sections[3];

        /// <summary>
        /// The "Section5" report object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 => ReportDefinition.Sections[4];

        // Below are the strongly typed parameter field getters.
        // If you have an error here after changing the report, please re-generate! 
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_company => this.DataDefinition.ParameterFields[0];

        /// <summary>
        /// Parameter fields are read by position (company 0, user 1, name 2), so reordering them in
        /// the .rpt makes these getters return the wrong field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_user => this.DataDefinition.ParameterFields[1];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_name => this.DataDefinition.ParameterFields[2];

    } // End of Class

    /// <summary>
    /// This class supplies a CreateReport() method for the Cache Server.
    /// The Cache Server calls this method if it does not find the report
    /// in its cache.  The Cache Server must be able to load this DLL
    /// in order to call this method.
    /// This method handles sub-reports and optimizes the sub-report cache key.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_RejectedAdjustment : Component, ICachedReport
    {
        public CachedCrystalReport_RejectedAdjustment()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout is the library's default constant and cannot be changed through the
            // setter.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            CrystalReport_RejectedAdjustment reportClass = new CrystalReport_RejectedAdjustment();
            // The new report takes this component's Site, placing it in the same container.
            reportClass.Site = Site;
            return reportClass;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request; nothing from the request goes into a customized
            // cache key.
            string key = null;
            return key;
        }
    } // End of class

} // End of namespace
