using System;
using System.Windows.Forms;
 


namespace TxReport.ReportCompetitorNote
{
    /// <summary>
    /// Data used to print a Competitor Note
    /// </summary>
    public struct CompetitorNoteStruct
    {
        #region Variables Declarations
        /// <summary>
        /// Competitor Info that will appear on the header of the report
        /// </summary>
        public String CompetitorInfo;	// (competitor name) + " " + (service type)
        /// <summary>
        /// Mandatory field which stores the CustomerNo
        /// </summary>
        public int CustomerNo;
        /// <summary>
        /// Mandatory field which stores the SiteNo
        /// </summary>
        public int SiteNo;
        /// <summary>
        /// CustomerSiteInfo struct which stores the CustomerSiteInfo that will appear on the report header
        /// </summary>
        public CustomerSiteInfo CustSiteInfo;

        /// <summary>
        /// The Note date
        /// </summary>
        public String NoteDate;
        /// <summary>
        /// The User ID
        /// </summary>
        public String NoteUserID;
        /// <summary>
        /// Note Type
        /// </summary>
        public String NoteType;
        /// <summary>
        /// Note Followup date
        /// </summary>
        public String NoteFollowUp;
        /// <summary>
        /// Note Subject
        /// </summary>
        public String NoteSubject;
        /// <summary>
        /// Note Text
        /// </summary>
        public String NoteText;
        /// <summary>
        /// User ID that processed the Note
        /// </summary>
        public String NoteUserProcessedID;

        /// <summary>
        /// Expiration date
        /// </summary>
        public String ExpDate;
        /// <summary>
        /// Service type
        /// </summary>
        public String ServiceType;
        /// <summary>
        /// Container type
        /// </summary>
        public String ContainerType;
        /// <summary>
        /// Price
        /// </summary>
        public String Price;
        /// <summary>
        /// Material Rate
        /// </summary>
        public String MaterialRate;
        /// <summary>
        /// Pickups per month
        /// </summary>
        public String Pickups;
        /// <summary>
        /// Container Size
        /// </summary>
        public String ContainerSize;
        /// <summary>
        /// Shows if it's a compactor
        /// </summary>
        public String IsCompact;
        /// <summary>
        /// material rate unit of measure
        /// </summary>
        public String MaterialRateUOM;
        /// <summary>
        /// container size unit of measure
        /// </summary>
        public String ContainerSizeUOM;
        #endregion
    }

    /// <summary>
    /// CustomerSiteInfo struct which stores the CustomerSiteInfo that will appear on the report header
    /// </summary>
    public struct CustomerSiteInfo
    {
        /// <summary>
        /// Mandatory field which stores the Customer Name
        /// </summary>
        public String CustomerName;
        /// <summary>
        /// Mandatory field which stores the Site Name
        /// </summary>
        public String SiteName;
        /// <summary>
        /// Mandatory field which stores the Site Address1
        /// </summary>
        public String Address1;
        /// <summary>
        /// Mandatory field which stores the Site Address2
        /// </summary>
        public String Address2;
        /// <summary>
        /// Mandatory field which stores the Site Address3
        /// </summary>
        public String Address3;
        /// <summary>
        /// Mandatory field which stores the Site Address4
        /// </summary>
        public String Address4;
        /// <summary>
        /// Mandatory field which stores the Site City
        /// </summary>
        public String City;
        /// <summary>
        /// Mandatory field which stores the Site Zipcode
        /// </summary>
        public String ZipCode;
        /// <summary>
        /// Mandatory field which stores the Site State
        /// </summary>
        public String State;
        /// <summary>
        /// Mandatory field which stores the Site Phone
        /// </summary>
        public String Phone;
    }
}
