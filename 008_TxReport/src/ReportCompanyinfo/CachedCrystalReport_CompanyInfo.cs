/*
 * Exposes the CompanyInfo Crystal report to the Crystal Reports caching layer through
 * ICachedReport. CreateReport builds each new report instance, while the properties return fixed
 * cache settings: cacheable, no shared database logon and the library's default timeout.
 */
namespace TxReport.ReportCompanyinfo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CompanyInfo : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedCrystalReport_CompanyInfo()
        {
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards the value, so IsCacheable stays true whatever a caller or
            // designer assigns.
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Assignments are discarded, so this always returns false.
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Also ignored; the timeout is always CachedReportConstants.DEFAULT_TIMEOUT.
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_CompanyInfo rpt = new CrystalReport_CompanyInfo();
            // Handing on this component's Site places the new report in the same container as the
            // component that created it.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No key is built from the request, so every request gets null.
            string key = null;
            return key;
        }
    }
}
