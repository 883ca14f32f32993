using System.Windows.Forms;



namespace TxReport.ReportContactList
{
    /// <summary>
    /// Data used to print a Contact List
    /// </summary>
    public struct ContactListStruct
    {
        #region Variables Declarations

        /// <summary>
        /// Mandatory field which stores the Specific Contact Id
        /// </summary>
        public int iSpecificContactId;

        
        /// <summary>
        /// CustomerSiteInfo struct which stores the CustomerSiteInfo that will appear on the report header
        /// </summary>
        public CustomerSiteInfo csiCustSiteInfo;

        #endregion Variables Declarations


        /// <summary>
        /// Mandatory field which stores the CustomerSite Info
        /// </summary>
        public struct CustomerSiteInfo
        {

            /// <summary>
            /// Mandatory field which stores the Customer No
            /// </summary>
            public int iCustomerNo;

            /// <summary>
            /// Mandatory field which stores the Customer Name
            /// </summary>
            public string sCustomerName;

            /// <summary>
            /// Mandatory field which stores the Site No
            /// </summary>
            public int iSiteNo;

            /// <summary>
            /// Mandatory field which stores the Site Name
            /// </summary>
            public string sSiteName;

            /// <summary>
            /// Mandatory field which stores the Site Address1
            /// </summary>
            public string sAddress1;

            /// <summary>
            /// Mandatory field which stores the Site Address2
            /// </summary>
            public string sAddress2;

            /// <summary>
            /// Mandatory field which stores the Site Address3
            /// </summary>
            public string sAddress3;

            /// <summary>
            /// Mandatory field which stores the Site Address4
            /// </summary>
            public string sAddress4;

            /// <summary>
            /// Mandatory field which stores the Site City
            /// </summary>
            public string sCity;

            /// <summary>
            /// Mandatory field which stores the Site Zipcode
            /// </summary>
            public string sZipCode;

            /// <summary>
            /// Mandatory field which stores the Site State
            /// </summary>
            public string sState;

            /// <summary>
            /// Mandatory field which stores the Site Phone
            /// </summary>
            public string sPhone;
        }
    }
}
