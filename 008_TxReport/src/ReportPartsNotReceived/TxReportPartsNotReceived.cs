/*
 * Defines a typed wrapper over the embedded Crystal report for parts not received, and a cacheable
 * component that creates it. The wrapper returns fixed resource names and exposes the report's
 * sections and parameter fields by their position in the report definition, so it depends on the
 * order inside the .rpt. The cached component marks the report as cacheable with the default
 * timeout and without shared logon info. It builds a new wrapper each time a report is requested.
 */
using System;
using TxObjects;
using TxReport.ReportBase;
using MelveZo;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using CrystalDecisions.Windows.Forms;
using System.Drawing;

namespace TxReport.ReportPartsNotReceived
{
    public class CrystalReport_PartsNotReceived : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CrystalReport_PartsNotReceived()
        {
        }
        /// <summary>
        /// This setter and the other overridden setters discard the value, so the names and the
        /// generator flag stay fixed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_PartsNotReceived.rpt";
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
        /// The namespace-qualified form of ResourceName.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportPartsNotReceived.CrystalReport_PartsNotReceived.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Section1 to Section5 return ReportDefinition.Sections[0] to [4]. The attributes hide
        /// them from the designer and from its serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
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
        #region Fields
        /// <summary>
        /// Parameter_User is the first parameter field and Parameter_Company the second. Reordering
        /// the parameters in the .rpt would make these return the wrong field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_User
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Company
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        #endregion
    }
    /// <summary>
    /// Implements ICachedReport so this report can be served through the Crystal report cache.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_PartsNotReceived : Component, ICachedReport
    {
        public CachedCrystalReport_PartsNotReceived()
        {
        }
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
        /// The setters of these three properties are empty, so only the fixed values are ever
        /// reported.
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
        /// Each call creates a new report instance and passes on this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new CrystalReport_PartsNotReceived
            {
                Site = Site
            };
        }
        /// <summary>
        /// Always returns null and adds no request-specific part to the cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
