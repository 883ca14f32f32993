/*
 * Wraps an embedded Crystal Reports template whose parameters cover customer, site, contact and
 * note fields, together with a cacheable factory for it. CrRptContactNote names the embedded .rpt
 * resource. It exposes five sections and twenty-four parameters as properties that look the
 * definition up by position, so each property is correct only while the template keeps that order.
 * CachedCrRptContactNote reports fixed caching settings, builds a new CrRptContactNote on each
 * CreateReport call, and supplies a null cache key. Every setter in both classes discards its
 * value, so none of these settings can be changed at run time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace TxReport.ReportContactNote
{
    /// <summary>
    /// Derives from Crystal's ReportClass. The resource-name properties below point it at the
    /// embedded template, and the accessors read that template's definition.
    /// </summary>
    public class CrRptContactNote : ReportClass
    {
        public CrRptContactNote() { }

        public override string ResourceName
        {
            get
            {
                // The bare file name of the template. FullResourceName adds the namespace prefix.
                return "CrRptContactNote.rpt";
            }
            // The empty setter silently ignores assignments, so the name stays fixed.
            set { }
        }

        public override bool NewGenerator
        {
            get
            {
                // Fixed to true; the setter below discards any value.
                return (true);
            }
            set { }
        }

        public override string FullResourceName
        {
            // Has to match the manifest name under which the .rpt is embedded. Renaming the
            // namespace or the file without updating this string breaks the lookup.
            get { return @"TxReport.ReportContactNote.CrRptContactNote.rpt"; }
			set { }
        }

        /// <summary>
        /// Browsable(false) keeps the property out of the designer's property grid. Hidden stops
        /// the designer from writing it into generated code. The same pair is applied to every
        /// accessor below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Section1 to Section5 read indices 0 to 4 in order, so reading Section5 assumes
                // the template has at least five sections.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CustomerNo
        {
            get
            {
                // Parameter accessors are positional: Parameter_CustomerNo is whatever field sits
                // at index 0. The order is neither alphabetical nor grouped. For example,
                // SitePhone is at 2 and CompanyName at 3, ahead of the address fields at 4 to 7.
                // If the template's parameter order differs, these names point at the wrong
                // fields.
                return DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CustomerName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SitePhone
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteAdd2
        {
            get
            {
                // SiteAdd2 to SiteAdd5 occupy indices 4 to 7. There is no SiteAdd1 parameter.
                return DataDefinition.ParameterFields[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteAdd3
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteAdd4
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteAdd5
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteCity
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteZip
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteState
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteDate
        {
            get
            {
                // The note fields run from NoteDate at 11 to NoteSubject at 15. NoteUserProcessID
                // and NoteText appear later, at 19 and 23.
                return DataDefinition.ParameterFields[11];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteUserID
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteType
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteFollowUp
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteSubject
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LoginUser
        {
            get
            {
                // LoginUser, SiteNo and SiteName at 16 to 18 sit between the note fields, so the
                // index of a parameter cannot be guessed from its group.
                return DataDefinition.ParameterFields[16];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteNo
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SiteName
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteUserProcessID
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ContactName
        {
            get
            {
                return DataDefinition.ParameterFields[20];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ContactActive
        {
            get
            {
                return DataDefinition.ParameterFields[21];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ContactPrimary
        {
            get
            {
                return DataDefinition.ParameterFields[22];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoteText
        {
            get
            {
                // The highest index used is 23, so this accessor assumes the template defines at
                // least 24 parameter fields.
                return DataDefinition.ParameterFields[23];
            }
        }
    }
}

namespace TxReport.ReportContactNote
{
    /// <summary>
    /// Takes the toolbox icon "report.bmp" from the resources of the assembly that contains
    /// ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrRptContactNote : System.ComponentModel.Component, ICachedReport
    {
        /// <summary>
        /// Takes no setup; every setting comes from the fixed property values below.
        /// </summary>
        public CachedCrRptContactNote()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Fixed to true. As with the two settings that follow, the setter discards any value.
            get { return true; }
			set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Fixed to false, whatever a caller assigns.
            get { return false; }
			set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Uses the shared DEFAULT_TIMEOUT constant rather than a value chosen for this report.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Each call builds a separate report instance, so callers of this factory never share
            // one.
            CrRptContactNote rpt = new CrRptContactNote();
			// Passes this component's designer site to the new report; it is null when the
			// component is not sited.
			rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always returns null, and the request argument is never read, so every request gets
            // the same result.
            string key = null;

            return key;
        }
    }
}
