/*
 * Defines a Crystal report class bound to an embedded .rpt resource and a component that hands out
 * instances of it to a report cache. The report class reaches its sections and parameter fields by
 * position only, so its accessors depend on the order inside the .rpt layout. A caching host calls
 * CreateReport on the component, which builds a fresh report and passes along the component's
 * Site. All settings on both classes are fixed: every setter shown discards its value.
 */
namespace TxReport.ReportAssetTransferCheck
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    /// <summary>
    /// Typed wrapper around the report layout; callers use the properties below instead of indexing
    /// the definition themselves.
    /// </summary>
    public class CrystalReport_AssetTransferCheck : ReportClass
    {

        public CrystalReport_AssetTransferCheck()
        {
        }
        /// <summary>
        /// The getter always returns this fixed name and the empty setter drops assignments.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_AssetTransferCheck.rpt";
            }
            set
            {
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
            }
        }
        /// <summary>
        /// Equals the namespace joined with the ResourceName value, so renaming either one requires
        /// changing this string to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportAssetTransferCheck.CrystalReport_AssetTransferCheck.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Section1 to Section5 map to Sections[0] to Sections[4] by position, so reordering
        /// sections in the .rpt changes what each property returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Chosen by index 0, not by name, so if the .rpt lists its parameters in a different
        /// order, Company and Title swap places.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Title
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }
    }
    
    /// Summary description for CachedCrystalReport_AssetTransferCheck.
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_AssetTransferCheck : System.ComponentModel.Component, ICachedReport
    {
        public CachedCrystalReport_AssetTransferCheck()
        {
        }
        
        /// <summary>
        /// Always reports true, telling the cache it may keep instances of this report.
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
            }
        }
        
        /// <summary>
        /// Always false, so cached instances are marked as not sharing database logon details.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Uses the library's default timeout constant, and the setter ignores any value given.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Builds a new report on every call, and copying Site places it in the same container as
        /// this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_AssetTransferCheck rpt = new CrystalReport_AssetTransferCheck();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Always returns null, so no custom cache key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
