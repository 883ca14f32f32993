/*
 * Exposes the customer note list layout, embedded as CrystalReport_CustNoteList.rpt, as a typed
 * ReportClass, and adds a component through which Crystal's viewer and source controls can build
 * and cache that report. Resource properties give fixed answers and drop any value assigned to
 * them. Section and parameter properties look up the loaded report definition by position, so
 * their names only hold while the order inside the .rpt matches. The cached component makes a new
 * report object for each CreateReport call and leaves the cache key to the controls' default.
 */
namespace TxReport.ReportCustNoteListing
{
    using System;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    using System.Drawing;
    
    
    /// <summary>
    ///  Summary description for CrystalReport_CustNoteList.
    /// </summary>
    public class CrystalReport_CustNoteList : ReportClass
    {
        
        /// <summary>
        /// The constructor sets no state of its own; everything the report needs is given by the
        /// overridden properties below.
        /// </summary>
        public CrystalReport_CustNoteList()
        {
        }
        
        #region Overriden Report Properties
        
        /// <summary>
        /// Always returns the bare file name; the empty setter means an assignment is dropped and a
        /// later read still gives this value.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_CustNoteList.rpt";
            }
            // Nothing is stored, so ResourceName can't be redirected at run time.
            set
            {
                // Do Nothing!
            }
        }
        
        /// <summary>
        /// Fixed at true with the same write-ignoring setter, so callers can't switch this flag per
        /// instance.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do Nothing!
            }
        }
        
        /// <summary>
        /// The namespace followed by the file name from ResourceName. The two strings must stay in
        /// step with each other and with the embedded file's name for the layout to be found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportCustNoteListing.CrystalReport_CustNoteList.rpt";
            }
            set
            {
                // Do Nothing!
            }
        }
        
        #endregion
        
        #region Available Report Sections Properties
        
        /// <summary>
        /// Hidden from the property grid and from designer code generation. Returns the first
        /// section by index, not by name, so adding or reordering sections in the layout changes
        /// which one this gives.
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

        /// <summary>
        /// Index 1, the second section; the other section properties follow the same pattern up to
        /// index 4.
        /// </summary>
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
        /// This is the highest index used, so the layout must have at least five sections for every
        /// section property to resolve.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        #endregion
        
        #region Available Parameter Fields Properties

        /// <summary>
        /// Parameter properties read ParameterFields by position, 0 to 26 across twenty-seven
        /// properties. The property name plays no part in the lookup, so the order of parameters in
        /// the .rpt decides which field comes back.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CustomerNo
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CustomerName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SitePhone
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Index 3; the site address fields follow at 4 to 7, then city, zip and state at 8 to 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteAdd2
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteAdd3
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteAdd4
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteAdd5
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteCity
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteZip
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteState
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// Note fields run from 11 to 16: date, user ID, type, follow-up, purge and subject.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NoteDate
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UserID
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NoteType
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FollowUp
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Purge
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Subject
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LoginUser
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// Site number and name come late, at 18 and 19, after the login user at 17.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteNo
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteName
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// From 20 on, header captions and values are mixed: 20 report header, 21 customer name
        /// header, 22 process ID, 23 its header, 24 process status header, 25 process status.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReportHeader
        {
            get
            {
                return DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CustNameHeader
        {
            get
            {
                return DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UserProcessID
        {
            get
            {
                return DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UserProcessIDHeader
        {
            get
            {
                return DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ProcessStatusHeader
        {
            get
            {
                return DataDefinition.ParameterFields[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ProcessStatus
        {
            get
            {
                return DataDefinition.ParameterFields[25];
            }
        }

        /// <summary>
        /// Index 26 is the last one read, so the layout needs at least twenty-seven parameters in
        /// this order for every property to work.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Popup
        {
            get
            {
                return DataDefinition.ParameterFields[26];
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Summary description for CachedCrystalReport_CustNoteList.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_CustNoteList : Component, ICachedReport
    {
        /// <summary>
        /// The component keeps no state. A designer or container may site it, and that site is
        /// passed on in CreateReport.
        /// </summary>
        public CachedCrystalReport_CustNoteList()
        {
        }

        #region Cached report Public Properties

        /// <summary>
        /// Virtual and fixed at true; assignments are dropped, so turning caching off needs a
        /// subclass override.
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
                // Do Nothing!
            }
        }

        /// <summary>
        /// False here, with an empty setter; a subclass must override it to change the value.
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
        /// Gives the library's default timeout constant; the empty setter ignores any other value.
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
            {
            }
        }
        #endregion

        #region Cached report Public methods

        /// This method creates an instance of the ReportDocument class and
        /// sets its required properties
        public virtual ReportDocument CreateReport()
        {
            // A new report is built on every call; this method does not reuse instances and leaves
            // any reuse to the caller.
            CrystalReport_CustNoteList rpt = new CrystalReport_CustNoteList();
            // Copies this component's Site onto the report so both share one container context;
            // Site is null when the component has not been sited.
            rpt.Site = this.Site;
            return rpt;
        }

        /// This method creates a customized cache key.
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null goes back for every request, and the request argument is never read.
            string key = null;
            
            // The default cache key generated by the CrystalReportViewer
            // and CrystalReportSource controls is usually sufficient
            // to uniquely identify a cache.  However, you can override
            // this method to create a more specific report caching key
            // mechanism.
            
            return key;
        }
        #endregion
    }
}
