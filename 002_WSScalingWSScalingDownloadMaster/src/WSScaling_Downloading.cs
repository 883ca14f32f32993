/*
 * Exposes SOAP web methods that move data between scale sites and a billing site. All six methods
 * first turn off `Database.showErrorMessage` and check the request's SOAP `token` header with
 * `IsAuthorized`. All but `TestConnection` then call `InitalizeCompDB` for the given company code
 * before touching data. `CreateMasterFile` and `GetDataTable` build company data through
 * `TxSiteDataTransfer`, and choose billing or non-billing transfer from the company's site type.
 * `UploadTickets` and `UploadLogging` pass incoming data to `TxSiteDataMerge`, while
 * `UpdateControlTable` edits the `CM03TR` table directly with SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using TxObjects.Scaling;
using MelveZo;
using MelveZo.Serializer;
using TxWebService;

namespace WSScaling.WSScaling_DownloadMaster
{
    /// <summary>
    /// Summary description for WSScaling_Downloading
    /// </summary>
    [WebService(Namespace = "http://www.melteren.com/", Name = "WSScaling_Downloading")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WSScaling_Downloading : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Holds the billing flag computed by `GetDataTable`; `CreateMasterFile` works out the same
        /// flag in a local variable instead.
        /// </summary>
        private bool bBillingSite = false;
        [WebMethod(MessageName = "CreateMasterFile", Description = @"
        <summary>
        Generates Master File and returns it as a byte array.
        </summary>
        <param name='CompCode'>Company Code [2 characters]</param>
        <param name='Facilities'>List of facility codes that exist at the scale site</param>
        <param name='CompList'>List of </param>
        <returns>Returns TxTransferFile object</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public TxTransferFile CreateMasterFile(string CompCode, string facilities, string CompList)
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return null;
            //Initialize Database and load into Session
            InitalizeCompDB(CompCode);
            //TransferData as Billing or Non-Billing as selected
            TxCompany comp = new TxCompany(true);
            // The flag is true only when the site type equals `BillingMultipleTicketing`; any
            // other site type gives a non-billing transfer.
            bool billing = comp.WeighItSiteType == (int)TxCompany.WeightItSiteType.BillingMultipleTicketing;

            TxSiteDataTransfer transfer = new TxSiteDataTransfer(CompCode);
            // `TransferBillingData` must run before `TransferFileData` is read, because the
            // returned file comes from the object this call has just filled.
            transfer.TransferBillingData(billing, true, facilities, CompList);
            return transfer.TransferFileData;
        }

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(MessageName = "GetDataTable", Description = @"
        <summary>
        Generates Master File Table as per request 
        </summary>
        <param name='CompCode'>Company Code [2 characters]</param>
        <param name='TableName'>Database Table Name</param>
        <returns>Returns the table from the Master Database as per param tableName</returns>")]
        public DataTable GetDataTable(string CompCode, string tableName)
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return null;
            //Initialize Database and load into Session
            InitalizeCompDB(CompCode);
            TxCompany comp = new TxCompany(true);
            bBillingSite = comp.WeighItSiteType == (int)TxCompany.WeightItSiteType.BillingMultipleTicketing;

            TxSiteDataTransfer transfer = new TxSiteDataTransfer(CompCode);
            // No facility list is passed, and the company list is just this company's code as a
            // quoted SQL literal. Quotes are doubled and null becomes empty, so `O'K` becomes
            // `'O''K'` and null becomes `''`.
            transfer.TransferBillingData(bBillingSite, true, "", "'" + (CompCode ?? string.Empty).Replace("'", "''") + "'");
            // `DataSetData` is searched before `DataSetComp`. If neither holds `tableName`, the
            // caller gets an empty table with that name rather than null.
            DataTable dtFile = new DataTable(tableName);
            if (transfer.DataSetData.Tables.Contains(tableName))
                dtFile = transfer.DataSetData.Tables[tableName];
            else if (transfer.DataSetComp.Tables.Contains(tableName))
                dtFile = transfer.DataSetComp.Tables[tableName];
            return dtFile;
        }

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(MessageName = "UploadTickets", Description = @"
        <summary>
        Uploads Tickets from the Scale Location to the Billing Site.
        </summary>
        <param name='Tickets'>List of Tickets</param>
        <returns></returns>")]
        public bool UploadTickets(string CompCode, TxTransferFile txTicketTransfer)
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return false;
            //Initialize Database and load into Session
            InitalizeCompDB(CompCode);
            TxSiteDataMerge merge = new TxSiteDataMerge();
            // The merge result is returned as is, so a false from `MergeOnlineScaleData` reaches
            // the caller unchanged.
            return merge.MergeOnlineScaleData(txTicketTransfer);
        }

        [WebMethod(MessageName = "TestConnection", Description = @"
        <summary>
        Tests current requests authorization credentials 
        </summary>
        <returns> Returns true when accessed and authorized.</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool TestConnection()
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return false;

            // Reached only once `IsAuthorized` has succeeded, so true confirms both that the
            // service is reachable and that the credentials are accepted.
            return true;
        }

        [WebMethod(MessageName = "UpdateControlTable", Description = @"
        <summary>
        Updates Billing Control Table
        </summary>
        <param name='CompCode'>Company Code [2 characters]</param>
        <returns> boolean </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool UpdateControlTable(string CompCode, string FacilityList, string CurrentUser, bool Success)
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return false;
            //Initialize Database and load into Session
            InitalizeCompDB(CompCode);
            // When `Success` is false, no table is changed, yet the method still returns true
            // below.
            if (Success)
            {
                // Entries are split on commas and are not trimmed, so `"A1, B2"` yields `"A1"` and
                // `" B2"` with its leading space.
                var Splits = FacilityList.Split(',');
                foreach (string FacilityItem in Splits)
                {
                    // Doubling quotes keeps the facility code inside the SQL string literals it is
                    // pasted into.
                    string safeFacility = FacilityItem.Replace("'", "''");
                    // only update if does not exist as merged facitity.
                    string sql = "update cm03tr set cm03tr_mfcty = case when cm03tr_mfcty is null then '" + safeFacility + "' else " +
                        " CM03TR_MFCTY + '," + safeFacility + "'" +
                        " end " +
                        " FROM CM03TR where isnull(cm03tr_fcty,'') like '%" +
                        safeFacility + "%'and isnull(cm03tr_mfcty,'') not like '%" + safeFacility + "%'";
                    // Appends the facility to `cm03tr_mfcty` on rows whose facility list contains
                    // it and whose merged list does not. For example, a null merged list becomes
                    // `A1`, and `A1` becomes `A1,B2` when `B2` is added.
                    db_Company.ExecuteSqlNonQuery(sql);
                }
                // Once the loop has run, finds customer/date pairs whose facility and merged lists
                // have the same length with spaces removed, meaning every facility is merged. For
                // example, `A1,B2` against `A1,B2` gives 5 and 5. It then deletes that customer's
                // rows that have a facility list and a date on or before such a date.
                db_Company.ExecuteSqlNonQuery("delete cm03tr " +
                "from cm03tr  " +
                "inner join ( "+
                 "   select cm03_cust, cm03tr_date "+
                 "   from cm03tr " +
                 "   where len(replace(cm03tr_fcty, ' ', '')) = len(replace(cm03tr_mfcty, ' ', ''))" +
                 "   group by cm03_cust, cm03tr_date "+
                 ")merged on merged.cm03_cust = cm03tr.cm03_cust " +
                 "and cm03tr.cm03tr_fcty is not null and merged.cm03tr_date >= cm03tr.cm03tr_date");
            }
            return true;
        }

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(MessageName = "UploadLogging", Description = @"
        <summary>
        Uploads LOG Records from the Scale Location to the Billing Site where LOG_TYPE = 97 : Tickets not Finished.
        </summary>
        <param name='dtTicketLog'>List of Ticket Not Finished Log records.</param>
        <returns></returns>")]
        public bool UploadLogging(string CompCode, System.Data.DataTable dtTicketLog)
        {
            Database.showErrorMessage = false;
            //Check for Credentials
            if (!this.IsAuthorized("~~"))
                return false;
            //Initialize Database and load into Session
            InitalizeCompDB(CompCode);
            TxSiteDataMerge merge = new TxSiteDataMerge();
            int iRowsUpdated = merge.MergeLogData(dtTicketLog);
            // True only when `MergeLogData` reports more than zero rows; zero or a negative count
            // gives false.
            if (iRowsUpdated > 0)
            {
                return true;
            }
            return false;
        }


    }


}
