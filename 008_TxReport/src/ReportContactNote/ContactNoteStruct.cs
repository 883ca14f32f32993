using System;
using System.Windows.Forms;
 


namespace TxReport.ReportContactNote
{
    /// <summary>
    /// Data used to print a Contact Note
    /// </summary>
    public struct ContactNoteStruct
    {
        #region Variables Declarations
        /// <summary>
        /// Contact ID
        /// </summary>
        public int ContactID; 
        /// <summary>
        /// Contact name
        /// </summary>
        public String ContactName;
        /// <summary>
        /// Is Active Yes/No
        /// </summary>
        public String ContactIsActive;
        /// <summary>
        /// Is Primary Yes/No
        /// </summary>
        public String ContactIsPrimary;
        /// <summary>
        /// Phone number
        /// </summary>
        public String ContactPhone;

        /// <summary>
        /// Mandatory field which stores the CustomerNo
        /// </summary>
        public int CustomerNo;
        /// <summary>
        /// Customer name
        /// </summary>
        public String CustomerName;
        /// <summary>
        /// Mandatory field which stores the SiteNo
        /// </summary>
        public int SiteNo;
        /// <summary>
        /// Site name
        /// </summary>
        public String SiteName;
        /// <summary>
        /// Address line 1
        /// </summary>
        public String Address1;
        /// <summary>
        /// Address line 2
        /// </summary>
        public String Address2;
        /// <summary>
        /// Address line 3
        /// </summary>
        public String Address3;
        /// <summary>
        /// Address line 4
        /// </summary>
        public String Address4; 
        /// <summary>
        /// City
        /// </summary>
        public String City;
        /// <summary>
        /// Zip code
        /// </summary>
        public String ZipCode;
        /// <summary>
        /// State
        /// </summary>
        public String State;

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
        #endregion
    }
}
