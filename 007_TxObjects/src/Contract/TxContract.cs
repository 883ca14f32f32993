/*
 * Holds one contract header with its detail lines, and saves or loads it against the company SQL
 * Server database. Commit checks the header against lookup tables, then builds one SQL batch. For
 * a new contract the batch inserts the header, its rate columns and a system note; for an existing
 * one it updates the header and drops unfinalized base lines the caller no longer holds. That
 * batch and every detail's own Commit run on one connection inside a TransactionScope, so they
 * succeed or roll back together. LoadContract reads a header, its lines and their rates back into
 * objects; with renew set it turns them into an unsaved copy whose rows carry no ids, which is the
 * shape Commit's new-contract checks expect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Transactions;
using TxObjects.Exceptions;
using TxObjects;

namespace TxObjects.Contract
{
    public class TxContract
    {
        /// <summary>
        /// Starts every collection empty rather than null, so LoadContract can Add to them directly
        /// and Commit's detail loops simply run zero times for a contract with no lines.
        /// </summary>
        public TxContract()
        {
            ContractDetails = new HashSet<TxContractDetail>();
            ContractNote = new HashSet<TxContractNote>();
            ContractAttachment = new HashSet<TxContractAttachment>();
        }

        /// <summary>
        /// Chooses Commit's path: a value above zero updates the CONTH row with this id, zero or
        /// below inserts a new row. Commit overwrites it with the saved id only after the
        /// transaction completes.
        /// </summary>
        public int Id { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Commit stores Customer, Site, Prospect and ProspectSite as NULL when they are null or
        /// not above zero; a renewal also requires Customer and Site to equal those of the source
        /// contract.
        /// </summary>
        public int? Customer { get; set; }
        public int? Site { get; set; }
        public int? Prospect { get; set; }
        public int? ProspectSite { get; set; }
        /// <summary>
        /// When empty, Commit saves the current user id from the shared user settings both here and
        /// as the author of the creation note.
        /// </summary>
        public string CreateUser { get; set; }
        /// <summary>
        /// Kept on update only when it holds a non-default value; an insert always saves the
        /// current time instead.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public int? SalesRep { get; set; }
        /// <summary>
        /// Ignored on insert: Commit replaces it with the first active status from CD34P.
        /// </summary>
        public string Status { get; set; }
        public string PoNum { get; set; }
        /// <summary>
        /// Commit upper-cases this and accepts only N or R; LoadContract sets R for a renewal.
        /// </summary>
        public string Type { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Commit never reads this property; the saved effective date column is always taken from
        /// StartDate.
        /// </summary>
        public DateTime EffectiveDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? GuaranteeDate { get; set; }
        public string CustomerPrintName { get; set; }
        public string CustomerTitle { get; set; }
        public DateTime? CustomerSignDate { get; set; }
        /// <summary>
        /// Id of the contract this one renews. On insert, Commit checks the source and copies its
        /// rate column rows instead of the setup defaults.
        /// </summary>
        public int? RenewFrom { get; set; }
        /// <summary>
        /// Zero or negative values are saved as 1.
        /// </summary>
        public int PrintCopies { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime? ApproveDate { get; set; }
        /// <summary>
        /// A null value is saved as 0.
        /// </summary>
        public decimal? EstimatedRevenue { get; set; }
        /// <summary>
        /// Zero or below makes Commit look up the most recent effective legal setup before saving.
        /// </summary>
        public int LegalId { get; set; }

        /// <summary>
        /// Each detail is saved through its own Commit on the shared connection after the header.
        /// On update, details with a positive Id are the lines kept from deletion.
        /// </summary>
        public virtual HashSet<TxContractDetail> ContractDetails { get; set; }
        public virtual HashSet<TxContractNote> ContractNote { get; set; }
        public virtual HashSet<TxContractAttachment> ContractAttachment { get; set; }
        
        /// <summary>
        /// Created on the first Commit and reused afterwards. It serves the validation reads, which
        /// run before and outside the transaction scope, and supplies the connection string for the
        /// transactional connection.
        /// </summary>
        private MelveZo.Database _dbCompany;

        /// <summary>
        /// Returns the saved contract id, or -1 when the batch result is not an integer or a
        /// detail's Commit returns zero or less. Rule failures throw ContractValidationException
        /// before anything is written.
        /// </summary>
        public int Commit()
        {
            // Create the databse connection
            if (_dbCompany == null)
                _dbCompany = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);

            // The checks below run in order and stop at the first failure, so no database write
            // happens for an invalid contract.
            if (string.IsNullOrWhiteSpace(Number))
                throw new ContractValidationException("Contract number is required.");

            if (string.IsNullOrWhiteSpace(Type))
               throw new ContractValidationException("Contract type is required.");

            // The upper-cased value is both the one checked and the one saved, so "r" passes as
            // "R".
            Type = Type.ToUpper();

            string[] validTypes = { "N", "R" };
            if (!validTypes.Contains(Type))
                throw new ContractValidationException("Invalid contract type");

            // Picks the newest setup already in effect: with setups 3 and 5 both effective on the
            // same past day and setup 7 effective next month, setup 5 wins, because the future one
            // is filtered out and ties are broken by the higher id.
            if (this.LegalId <= 0)
            {
                DataView dvLegalId = _dbCompany.GetDataView("select TOP 1 CONTLEGALSETUP_ID from CONTLEGALSETUP\r\n" +
                                                            "WHERE CONTLEGALSETUP_EFFD <= GETDATE()  \r\n" +
                                                            "ORDER BY CONTLEGALSETUP_EFFD DESC, CONTLEGALSETUP_ID DESC", "CONTLEGALSETUP");

                // No setup in effect leaves LegalId at zero or below, and the check just after
                // throws.
                if(dvLegalId.Count > 0)
                {
                    this.LegalId = (int)dvLegalId[0]["CONTLEGALSETUP_ID"];
                }

                if (this.LegalId <= 0)
                    throw new ContractValidationException("Contract legal is required.");
            }

            // Counts active CD07 rows whose code equals the sales rep; a count of zero rejects the
            // contract. A null sales rep skips the check.
            if (this.SalesRep != null)
            {
                string getActiveRepQuery = string.Format("select COUNT(*) from CD07 where CD07_CODE = {0} and CD07_ACTIVE = 1", this.SalesRep);
                int cntActiveRow = (int)_dbCompany.ExecuteScalar(getActiveRepQuery);

                if (cntActiveRow < 1)
                    throw new ContractValidationException("Cannot select inactive sales rep.");
            }

            // Holds the whole SQL batch for either path. Both variants end by selecting the
            // contract id, so one ExecuteScalar call serves insert and update alike.
            string contractDelete;

            // New contract validation
            if (Id <= 0)
            {
                // For a new contract, if this is a renewal, check that it doesn't have a renewal already
                if (RenewFrom != null)
                {
                    // A source contract may be renewed once: any existing contract pointing at it
                    // through CONTH_RENEWFROM blocks a second renewal.
                    int count = (int)_dbCompany.ExecuteScalar("select COUNT(*) from conth where CONTH_RENEWFROM = " + RenewFrom);

                    if (count > 0)
                        throw new ContractValidationException("A renewal for this contract already exists.");

                    // MIN over the source's finalized flags is 1 only when every line is
                    // finalized: flags 1,1,0 give 0 and are rejected. A source without lines gives
                    // MIN of nothing, NULL, which ISNULL turns into 0, so it is rejected too.
                    DataView dvRenewFinalized = _dbCompany.GetDataView("SELECT ISNULL(CAST(MIN(CAST(CONTD_FINALIZED as int)) as BIT),0) as Renewable FROM contd WHERE CONTD_LINK =" + RenewFrom, "CONTH");
                    if (dvRenewFinalized.Count <= 0 || (bool)dvRenewFinalized[0]["Renewable"] != true)
                        throw new ContractValidationException("Contract must be finalized before it can be renewed.");

                    DataView dvCustStatus = _dbCompany.GetDataView("select CONTH_CUST, CONTH_SITE FROM CONTH WHERE CONTH_ID = " + RenewFrom, "CONTH");
                    // Compares as strings, so a null Customer gives "" and matches a NULL column,
                    // whose value also prints as "". Customer 42 matches only a stored 42; a
                    // missing source row fails as well.
                    if (dvCustStatus.Count <= 0 || dvCustStatus[0]["CONTH_CUST"].ToString().Equals(Customer.ToString()) == false || dvCustStatus[0]["CONTH_SITE"].ToString().Equals(Site.ToString()) == false)
                        throw new ContractValidationException("Invalid Customer or Site provided.");
                }

                // Every detail and rate of a new contract must have an Id of zero or below.
                // LoadContract with renew set produces -1 ids, so a loaded renewal passes here.
                if (ContractDetails != null)
                {
                    foreach (TxContractDetail detail in ContractDetails)
                    {
                        if (detail.Id > 0)
                            throw new ContractValidationException("New contract detail has ID.");

                        if (detail.ContractRate != null)
                            foreach (TxContractRate rate in detail.ContractRate)
                                if (rate.Id > 0)
                                    throw new ContractValidationException("New contract rate has ID.");

                        if (detail.ContractRateActivityMaterial != null)
                            foreach (TxContractRateActivityMaterial rate in detail.ContractRateActivityMaterial)
                                if (rate.Id > 0)
                                    throw new ContractValidationException("New contract rate has ID.");
                    }
                }

                // A new contract starts with the first active status
                string statusQuery = "SELECT TOP 1 CD34P_CODE \r\n" +
                    "FROM CD34P \r\n" +
                    "WHERE CD34P_ACTIVE = 1 AND CD34P_CODE <> 'ZZ'\r\n" +
                    "ORDER BY CD34P_SEQU ASC, CD34P_CODE ASC";

                // Lowest CD34P_SEQU wins, with ties broken by code, and the ZZ code is never
                // chosen; the result replaces any Status the caller set.
                DataView dvStatus = _dbCompany.GetDataView(statusQuery, "STATUS");

                if (dvStatus.Count < 1)
                    throw new ContractValidationException("Contract status is required.");

                Status = dvStatus[0]["CD34P_CODE"].ToString();

                // A renewal copies the rate columns of the original contract, otherwise they come from the setup
                string columnsInsert;

                // The chosen text is spliced into the insert batch at {0}, after @Id already holds
                // the new header id.
                if (RenewFrom != null)
                {
                    // Copies the source contract's rows from all three column tables and relinks
                    // them to @Id, so the renewal keeps the same rate columns as its source.
                    columnsInsert = "INSERT into CONTCOL \r\n" +
                        "(\r\n" +
                            "CONTCOL_LINK, \r\n" +
                            "CONTCOL_NUMB, \r\n" +
                            "CONTCOL_NAME, \r\n" +
                            "CONTCOL_TYPE, \r\n" +
                            "CONTCOL_CAPTYPE\r\n" +
                        ")\r\n" +
                        "SELECT \r\n" +
                            "@Id, \r\n" +
                            "CONTCOL_NUMB, \r\n" +
                            "CONTCOL_NAME, \r\n" +
                            "CONTCOL_TYPE, \r\n" +
                            "CONTCOL_CAPTYPE \r\n" +
                        "FROM \r\n" +
                            "CONTCOL \r\n" +
                        "WHERE\r\n" +
                            "CONTCOL_LINK = " + RenewFrom + "\r\n" +
                        "\r\n" +
                        "INSERT into CONTCOLA \r\n" +
                        "(\r\n" +
                            "CONTCOLA_LINK, \r\n" +
                            "CONTCOLA_NUMB,\r\n" +
                            "CONTCOLA_ACTICODE, \r\n" +
                            "CONTCOLA_MATLCODE,\r\n" +
                            "CONTCOLA_STYPENUMBER\r\n" +
                        ")\r\n" +
                        "SELECT  \r\n" +
                            "@Id, \r\n" +
                            "CONTCOLA_NUMB, \r\n" +
                            "CONTCOLA_ACTICODE, \r\n" +
                            "CONTCOLA_MATLCODE,\r\n" +
                            "CONTCOLA_STYPENUMBER\r\n" +
                        "FROM \r\n" +
                            "CONTCOLA\r\n" +
                        "WHERE \r\n" +
                            "CONTCOLA_LINK = " + RenewFrom + "\r\n" +
                        "\r\n" +
                        "INSERT into CONTCOLSTYPECONT \r\n" +
                        "(\r\n" +
                            "CONTCOLSTYPECONT_LINK, \r\n" +
                            "CONTCOLSTYPECONT_STYPENUMBER, \r\n" +
                            "CONTCOLSTYPECONT_TYPE\r\n" +
                        ")\r\n" +
                        "SELECT  \r\n" +
                            "@Id, \r\n" +
                            "CONTCOLSTYPECONT_STYPENUMBER, \r\n" +
                            "CONTCOLSTYPECONT_TYPE\r\n" +
                        "FROM \r\n" +
                            "CONTCOLSTYPECONT\r\n" +
                        "WHERE \r\n" +
                            "CONTCOLSTYPECONT_LINK = " + RenewFrom;
                }
                else
                {
                    // Three inserts whose order matters: the second joins CONTCOLASETUP to the
                    // CONTCOL rows the first just wrote for @Id, and the third reads the CONTCOLA
                    // rows the second just wrote. Only setup columns with a name are copied.
                    columnsInsert = "INSERT into CONTCOL \r\n" +
                        "(\r\n" +
                            "CONTCOL_LINK, \r\n" +
                            "CONTCOL_NUMB, \r\n" +
                            "CONTCOL_NAME, \r\n" +
                            "CONTCOL_TYPE, \r\n" +
                            "CONTCOL_CAPTYPE\r\n" +
                        ")\r\n" +
                        "SELECT \r\n" +
                            "@Id, \r\n" +
                            "CONTCOLSETUP_NUMB, \r\n" +
                            "CONTCOLSETUP_NAME, \r\n" +
                            "CONTCOLSETUP_TYPE, \r\n" +
                            "CONTCOLSETUP_CAPTYPE \r\n" +
                        "FROM \r\n" +
                            "CONTCOLSETUP \r\n" +
                        "WHERE\r\n" +
                            "CONTCOLSETUP_NAME IS NOT NULL\r\n" +
                        "\r\n" +
                        "INSERT into CONTCOLA \r\n" +
                        "(\r\n" +
                            "CONTCOLA_LINK, \r\n" +
                            "CONTCOLA_NUMB,\r\n" +
                            "CONTCOLA_ACTICODE, \r\n" +
                            "CONTCOLA_MATLCODE,\r\n" +
                            "CONTCOLA_STYPENUMBER\r\n" +
                        ")\r\n" +
                        "SELECT  \r\n" +
                            "@Id, \r\n" +
                            "CONTCOLASETUP_LINK, \r\n" +
                            "CONTCOLASETUP_ACTICODE, \r\n" +
                            "CONTCOLASETUP_MATECODE,\r\n" +
                            "CONTCOLASETUP_ID \r\n" +
                        "FROM \r\n" +
                            "CONTCOL\r\n" +
                        "JOIN \r\n" +
                            "CONTCOLASETUP on CONTCOLASETUP_LINK = CONTCOL_NUMB\r\n" +
                        "WHERE \r\n" +
                            "CONTCOL_LINK = @Id\r\n" +
                        "\r\n" +
                        "INSERT into CONTCOLSTYPECONT \r\n" +
                        "(\r\n" +
                            "CONTCOLSTYPECONT_LINK, \r\n" +
                            "CONTCOLSTYPECONT_STYPENUMBER, \r\n" +
                            "CONTCOLSTYPECONT_TYPE\r\n" +
                        ")\r\n" +
                        "SELECT  \r\n" +
                            "@Id, \r\n" +
                            "CONTCOLSTYPE_LINK, \r\n" +
                            "CONTCOLSTYPE_TYPE\r\n" +
                        "FROM \r\n" +
                            "CONTCOLA\r\n" +
                        "JOIN \r\n" +
                            "CONTCOLSTYPE on CONTCOLSTYPE_LINK = CONTCOLA_STYPENUMBER\r\n" +
                        "WHERE \r\n" +
                            "CONTCOLA_LINK = @Id";
                }

                // SCOPE_IDENTITY takes the identity generated by the CONTH insert in this batch,
                // and @Id then links the column rows and the system note. The final SELECT @Id is
                // the value ExecuteScalar returns.
                contractDelete = string.Format("DECLARE @Id INTEGER\r\n" +
                    "DECLARE @ColumnId INTEGER\r\n\r\n" +
                    "INSERT INTO CONTH \r\n" +
                    "(\r\n" +
                        "CONTH_NUMB, \r\n" +
                        "CONTH_CUST, \r\n" +
                        "CONTH_SITE, \r\n" +
                        "CONTH_PROSPECT, \r\n" +
                        "CONTH_PROSSITE, \r\n" +
                        "CONTH_CREATEUSER, \r\n" +
                        "CONTH_CREATIONDATE, \r\n" +
                        "CONTH_SALESREP, \r\n" +
                        "CONTH_STATUS, \r\n" +
                        "CONTH_PONUM, \r\n" +
                        "CONTH_TYPE, \r\n" +
                        "CONTH_COMMENTS, \r\n" +
                        "CONTH_EFFCDATE, \r\n" +
                        "CONTH_STARTDATE, \r\n" +
                        "CONTH_EXPIRYDATE, \r\n" +
                        "CONTH_GUARANTEEDDATE, \r\n" +
                        "CONTH_CUSTOMERPRINTNAME, \r\n" +
                        "CONTH_CUSTOMERTITLE,\r\n" +
                        "CONTH_CUSTOMERSIGNDATE, \r\n" +
                        "CONTH_RENEWFROM, \r\n" +
                        "CONTH_PRINTCOPIES, \r\n" +
                        "CONTH_APPROVEDBY, \r\n" +
                        "CONTH_APPROVEDATE, \r\n" +
                        "CONTH_ESTREV, \r\n" +
                        "CONTH_LEGALID\r\n" +
                    ") \r\n" +
                    "VALUES \r\n" +
                    "(\r\n" +
                        "@CONTH_NUMB, \r\n" +
                        "@CONTH_CUST, \r\n" +
                        "@CONTH_SITE, \r\n" +
                        "@CONTH_PROSPECT, \r\n" +
                        "@CONTH_PROSSITE, \r\n" +
                        "@CONTH_CREATEUSER, \r\n" +
                        "@CONTH_CREATIONDATE, \r\n" +
                        "@CONTH_SALESREP, \r\n" +
                        "@CONTH_STATUS, \r\n" +
                        "@CONTH_PONUM, \r\n" +
                        "@CONTH_TYPE, \r\n" +
                        "@CONTH_COMMENTS, \r\n" +
                        "@CONTH_EFFCDATE, \r\n" +
                        "@CONTH_STARTDATE, \r\n" +
                        "@CONTH_EXPIRYDATE, \r\n" +
                        "@CONTH_GUARANTEEDDATE, \r\n" +
                        "@CONTH_CUSTOMERPRINTNAME, \r\n" +
                        "@CONTH_CUSTOMERTITLE, \r\n" +
                        "@CONTH_CUSTOMERSIGNDATE, \r\n" +
                        "@CONTH_RENEWFROM, \r\n" +
                        "@CONTH_PRINTCOPIES, \r\n" +
                        "@CONTH_APPROVEDBY, \r\n" +
                        "@CONTH_APPROVEDATE, \r\n" +
                        "@CONTH_ESTREV, \r\n" +
                        "@CONTH_LEGALID\r\n" +
                    ")\r\n" +
                    "SELECT @Id = SCOPE_IDENTITY()\r\n" +
                    "\r\n" +
                    "{0}\r\n\r\n" +
                    "INSERT INTO CONTNOTE \r\n" +
                    "(\r\n" +
                        "CONTNOTE_LINK,\r\n" +
                        "CONTNOTE_DATE,\r\n" +
                        "CONTNOTE_USER,\r\n" +
                        "CONTNOTE_NOTE,\r\n" +
                        "CONTNOTE_SYSNOTE\r\n" +
                    ") \r\n" +
                    "VALUES \r\n" +
                    "(\r\n" +
                        "@Id,\r\n" +
                        "GETDATE(),\r\n" +
                        "@CONTNOTE_USER,\r\n" +
                        "@CONTNOTE_NOTE,\r\n" +
                        "@CONTNOTE_SYSNOTE\r\n" +
                    ")\r\n\r\n" +
                    "SELECT @Id", columnsInsert);
            }
            else
            {
                // for an existing contract, get the contract details ids
                IEnumerable<int> detailsIds = new System.Collections.Generic.List<int>();

                // The Where/Select query is lazy and is evaluated twice, once by Any and once by
                // string.Join, against the same set.
                if (ContractDetails != null)
                {
                    detailsIds = ContractDetails.Where(detail => detail.Id > 0).Select(detail => detail.Id);
                }

                // With detail ids 12, 0 and 15 the delete reads NOT IN (12,15); the Id 0 line is
                // new and is saved later by its own Commit. With no positive ids, every
                // unfinalized base line of the contract is deleted.
                bool deleteDetails = detailsIds.Any();

                // Build the queries
                // If there are details, then we only want to delete the unfinalized ones that were not selected for edit (the query assumes that CONTD_SERV is null because it was a base contract)
                contractDelete = string.Format("UPDATE \r\n" +
                    "CONTH\r\n" +
                    "SET \r\n" +
                    "CONTH_NUMB = @CONTH_NUMB, \r\n" +
                    "CONTH_CUST = @CONTH_CUST, \r\n" +
                    "CONTH_SITE = @CONTH_SITE, \r\n" +
                    "CONTH_PROSPECT = @CONTH_PROSPECT, \r\n" +
                    "CONTH_PROSSITE = @CONTH_PROSSITE,\r\n" +
                    "CONTH_CREATEUSER = @CONTH_CREATEUSER, \r\n" +
                    "CONTH_CREATIONDATE = @CONTH_CREATIONDATE, \r\n" +
                    "CONTH_SALESREP = @CONTH_SALESREP, \r\n" +
                    "CONTH_STATUS = @CONTH_STATUS, \r\n" +
                    "CONTH_PONUM = @CONTH_PONUM, \r\n" +
                    "CONTH_TYPE = @CONTH_TYPE, \r\n" +
                    "CONTH_COMMENTS = @CONTH_COMMENTS, \r\n" +
                    "CONTH_EFFCDATE = @CONTH_EFFCDATE, \r\n" +
                    "CONTH_STARTDATE = @CONTH_STARTDATE, \r\n" +
                    "CONTH_EXPIRYDATE = @CONTH_EXPIRYDATE, \r\n" +
                    "CONTH_GUARANTEEDDATE = @CONTH_GUARANTEEDDATE, \r\n" +
                    "CONTH_CUSTOMERPRINTNAME = @CONTH_CUSTOMERPRINTNAME, \r\n" +
                    "CONTH_CUSTOMERTITLE = @CONTH_CUSTOMERTITLE, \r\n" +
                    "CONTH_CUSTOMERSIGNDATE = @CONTH_CUSTOMERSIGNDATE, \r\n" +
                    "CONTH_RENEWFROM = @CONTH_RENEWFROM, \r\n" +
                    "CONTH_PRINTCOPIES = @CONTH_PRINTCOPIES, \r\n" +
                    "CONTH_APPROVEDBY = @CONTH_APPROVEDBY, \r\n" +
                    "CONTH_APPROVEDATE = @CONTH_APPROVEDATE, \r\n" +
                    "CONTH_ESTREV = @CONTH_ESTREV, \r\n" +
                    "CONTH_LEGALID = @CONTH_LEGALID\r\n" +
                "WHERE \r\n" +
                    "CONTH_ID = @CONTH_ID\r\n\r\n" +
                    "{0}\r\n\r\n" +
                    "SELECT @CONTH_ID",
                    deleteDetails ? "DELETE CONTD FROM CONTD WHERE CONTD_LINK = @CONTH_ID AND CONTD_SERV IS NULL AND CONTD_FINALIZED = 0 AND CONTD_ID NOT IN (" + string.Join(",", detailsIds) + ")" :
                    "DELETE CONTD FROM CONTD WHERE CONTD_LINK = @CONTH_ID AND CONTD_SERV IS NULL AND CONTD_FINALIZED = 0");

            }

            // A connection opened inside this scope joins its transaction. Leaving the block
            // without Complete, including the early returns below, rolls back the header, columns,
            // note and every detail written so far.
            using (TransactionScope tscope = new TransactionScope())
            {
                using (SqlConnection conn = new SqlConnection(_dbCompany.strConnect))
                {                        
                    // Opening inside the scope is what enlists the connection, so the detail
                    // writes share the header's transaction.
                    conn.Open();

                    int contractId = -1;

                    using (SqlCommand comm = new SqlCommand(contractDelete, conn))
                    {
                        // Both batches get the same parameter set; parameters a batch does not
                        // reference, such as CONTH_ID on insert or the note values on update, are
                        // added anyway.
                        comm.Parameters.AddWithValue("CONTH_NUMB", string.IsNullOrEmpty(Number) ? SqlString.Null : Number);
                        // Ids not above zero are saved as NULL: a Customer of 0 stores NULL, 42
                        // stores 42.
                        comm.Parameters.AddWithValue("CONTH_CUST", Customer != null && Customer > 0 ? (System.Data.SqlTypes.SqlInt32)Customer.Value : SqlInt32.Null);
                        comm.Parameters.AddWithValue("CONTH_SITE", Site != null && Site > 0 ? (System.Data.SqlTypes.SqlInt32)Site.Value : SqlInt32.Null);
                        comm.Parameters.AddWithValue("CONTH_PROSPECT", Prospect != null && Prospect > 0 ? (System.Data.SqlTypes.SqlInt32)Prospect.Value : SqlInt32.Null);
                        comm.Parameters.AddWithValue("CONTH_PROSSITE", ProspectSite != null && ProspectSite > 0 ? (System.Data.SqlTypes.SqlInt32)ProspectSite.Value : SqlInt32.Null);
                        comm.Parameters.AddWithValue("CONTH_CREATEUSER", string.IsNullOrEmpty(CreateUser) ? MelveZo.User.strUserId : CreateUser);
                        // Id 0 with a loaded date still gets DateTime.Now, because an insert
                        // always stamps the current time.
                        comm.Parameters.AddWithValue("CONTH_CREATIONDATE", Id > 0 && CreationDate != default(DateTime) ? CreationDate : DateTime.Now);
                        comm.Parameters.AddWithValue("CONTH_SALESREP", SalesRep != null ? (System.Data.SqlTypes.SqlInt32)(SalesRep) : SqlInt32.Null);
                        comm.Parameters.AddWithValue("CONTH_STATUS", string.IsNullOrEmpty(Status) ? SqlString.Null : Status);
                        comm.Parameters.AddWithValue("CONTH_PONUM", string.IsNullOrEmpty(PoNum) ? SqlString.Null : PoNum);
                        comm.Parameters.AddWithValue("CONTH_TYPE", string.IsNullOrEmpty(Type) ? SqlString.Null : Type);
                        comm.Parameters.AddWithValue("CONTH_COMMENTS", string.IsNullOrEmpty(Comments) ? "" : Comments);
                        comm.Parameters.AddWithValue("CONTH_EFFCDATE", StartDate.Date); //effective date is set to the start date
                        // Date keeps only the day, so a start at 14:30 is saved at midnight;
                        // expiry and guarantee dates are cut the same way, while the sign and
                        // approve dates keep their time.
                        comm.Parameters.AddWithValue("CONTH_STARTDATE", StartDate.Date);
                        comm.Parameters.AddWithValue("CONTH_EXPIRYDATE", ExpiryDate != null ? (System.Data.SqlTypes.SqlDateTime)(ExpiryDate.Value.Date) : SqlDateTime.Null);
                        comm.Parameters.AddWithValue("CONTH_GUARANTEEDDATE", GuaranteeDate != null ? (System.Data.SqlTypes.SqlDateTime)(GuaranteeDate.Value.Date) : SqlDateTime.Null);
                        comm.Parameters.AddWithValue("CONTH_CUSTOMERPRINTNAME", string.IsNullOrEmpty(CustomerPrintName) ? SqlString.Null : CustomerPrintName);
                        comm.Parameters.AddWithValue("CONTH_CUSTOMERTITLE", string.IsNullOrEmpty(CustomerTitle) ? SqlString.Null : CustomerTitle);
                        comm.Parameters.AddWithValue("CONTH_CUSTOMERSIGNDATE", CustomerSignDate != null ? (System.Data.SqlTypes.SqlDateTime)(CustomerSignDate) : SqlDateTime.Null);
                        comm.Parameters.AddWithValue("CONTH_RENEWFROM", RenewFrom != null ? (System.Data.SqlTypes.SqlInt32)(RenewFrom) : SqlInt32.Null);
                        // A PrintCopies of 0 or -2 saves 1.
                        comm.Parameters.AddWithValue("CONTH_PRINTCOPIES", PrintCopies <= 0 ? 1 : PrintCopies);
                        comm.Parameters.AddWithValue("CONTH_APPROVEDBY", string.IsNullOrEmpty(ApprovedBy) ? SqlString.Null : ApprovedBy);
                        comm.Parameters.AddWithValue("CONTH_APPROVEDATE", ApproveDate != null ? (System.Data.SqlTypes.SqlDateTime)(ApproveDate) : SqlDateTime.Null);
                        comm.Parameters.AddWithValue("CONTH_ESTREV", EstimatedRevenue ?? 0m);
                        comm.Parameters.AddWithValue("CONTH_LEGALID", LegalId);
                        comm.Parameters.AddWithValue("CONTH_ID", Id);
                        comm.Parameters.AddWithValue("CONTNOTE_USER", string.IsNullOrEmpty(CreateUser) ? MelveZo.User.strUserId : CreateUser);
                        // Used only by the insert batch, which writes this text as a system note
                        // dated by the server clock.
                        comm.Parameters.AddWithValue("CONTNOTE_NOTE", string.Format("Contract #{0} created by {1}", Number, (string.IsNullOrEmpty(CreateUser) ? MelveZo.User.strUserId : CreateUser)));
                        comm.Parameters.AddWithValue("CONTNOTE_SYSNOTE", true);

                        // Returns the first column of the first row, which is the id selected at
                        // the end of either batch.
                        object val = comm.ExecuteScalar();

                        // A result that is not an integer returns -1 before Complete, so the scope
                        // rolls everything back and Id keeps its old value.
                        if (!int.TryParse(val.ToString(), out contractId))
                            return -1;
                    }

                    // Each detail gets the header id as its Link and writes through the same open
                    // connection, keeping all lines in one transaction.
                    if (ContractDetails != null)
                    {
                        // call save on the contract details to avoid multiple transactions
                        foreach (TxContractDetail detail in ContractDetails)
                        {
                            detail.Link = contractId;
                            int result = detail.Commit(conn);

                            // One failing detail aborts the save: -1 is returned and the header
                            // and any details already written roll back.
                            if (result <= 0)
                                return -1;
                        }
                    }

                    // Marks the work for commit; the actual commit happens when the scope is
                    // disposed at the end of the using block.
                    tscope.Complete();

                    // Set only after Complete, so after a failure a new contract keeps an Id of
                    // zero or below and the next Commit inserts again.
                    Id = contractId;

                    return Id;
                }
            }
        }

        /// <summary>
        /// Returns the contract with its details and rates. A negative contractId with no matching
        /// row yields a blank contract; renew set yields an unsaved copy for Commit's insert path.
        /// </summary>
        public static TxContract LoadContract(int contractId, bool renew)
        {
            // Builds its own database object each call rather than using the instance field Commit
            // fills.
            MelveZo.Database _dbCompany = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);

            TxContract contract = new TxContract { Id = contractId };

            // The finalize subquery groups CONTD rows per contract: with line flags 1 and 0,
            // renewFinalized is 1 and Renewable is 0. A contract without lines gets NULLs from the
            // left join, which ISNULL turns into 0.
            DataView contractData = _dbCompany.GetDataView(
                "SELECT\r\n" +
	                    "CONTH.CONTH_ID,\r\n" +
	                    "CONTH.CONTH_NUMB,\r\n" +
	                    "CONTH.CONTH_CUST,\r\n" +
	                    "CONTH.CONTH_SITE,\r\n" +
	                    "CONTH.CONTH_PROSPECT,\r\n" +
	                    "CONTH.CONTH_PROSSITE,\r\n" +
	                    "CONTH.CONTH_CREATEUSER,\r\n" +
	                    "CONTH.CONTH_CREATIONDATE,\r\n" +
	                    "CONTH.CONTH_SALESREP,\r\n" +
	                    "CONTH.CONTH_STATUS,\r\n" +
	                    "CONTH.CONTH_PONUM,\r\n" +
	                    "CONTH.CONTH_TYPE,\r\n" +
	                    "CONTH.CONTH_COMMENTS,\r\n" +
	                    "CONTH.CONTH_EFFCDATE,\r\n" +
	                    "CONTH.CONTH_STARTDATE,\r\n" +
	                    "CONTH.CONTH_EXPIRYDATE,\r\n" +
	                    "CONTH.CONTH_GUARANTEEDDATE,\r\n" +
	                    "CONTH.CONTH_CUSTOMERPRINTNAME,\r\n" +
	                    "CONTH.CONTH_CUSTOMERTITLE,\r\n" +
	                    "CONTH.CONTH_CUSTOMERSIGNDATE,\r\n" +
	                    "CONTH.CONTH_RENEWFROM,\r\n" +
	                    "CONTH.CONTH_PRINTCOPIES,\r\n" +
	                    "CONTH.CONTH_APPROVEDBY,\r\n" +
	                    "CONTH.CONTH_APPROVEDATE,\r\n" +
	                    "CONTH.CONTH_ESTREV,\r\n" +
	                    "CONTH.CONTH_LEGALID,\r\n" +
                        "CONTLEGALSETUP_TEXT,\r\n" +
                        "CONTH2.CONTH_NUMB as RENEWNUMBER,\r\n" +
                        // a regular contract is finalized when any of its services is finalized, a renewal looks at its own finalized lines
                        "CASE WHEN CONTH.CONTH_RENEWFROM IS NULL THEN CAST(ISNULL(finalize.finalized, 0) AS BIT) ELSE CAST(ISNULL(finalize.renewFinalized, 0) AS BIT) END  AS CONTH_FINALIZED,\r\n" +
                        "CD34P_DESC as CONTRACTSTATUS,\r\n" +
                        "ISNULL(finalize.Renewable,0) as Renewable\r\n" +
                    "FROM\r\n" +
	                    "CONTH\r\n" +
                    "LEFT JOIN CD34P ON CD34P_CODE = CONTH_STATUS\r\n" +
                    "LEFT JOIN CONTH CONTH2 ON CONTH2.CONTH_ID = CONTH.CONTH_RENEWFROM\r\n" +
                    "LEFT JOIN CONTLEGALSETUP on CONTLEGALSETUP_ID = CONTH.CONTH_LEGALID\r\n" +
                    "LEFT JOIN (\r\n" +
                        "SELECT\r\n" +
                            "CONTD_LINK,\r\n" +
                            "CASE WHEN COUNT(CONTD_SERV) > 0 THEN 1 ELSE CAST(MAX(CAST(CONTD_FINALIZED as int)) AS BIT) END AS finalized,\r\n" +
                            "CAST(MAX(CAST(CONTD_FINALIZED as int)) AS BIT) AS renewFinalized,\r\n" +
                            "CAST(MIN(CAST(CONTD_FINALIZED as int)) as BIT) as Renewable\r\n" +
                        "FROM\r\n" +
                            "contd\r\n" +
                        "GROUP BY\r\n" +
                            "CONTD_LINK\r\n" +
	                ") finalize ON finalize.CONTD_LINK = CONTH.CONTH_ID\r\n" +
                    "WHERE CONTH.CONTH_ID = " + contractId, "CONTH");

            // A negative id with no row adds an empty row, so the row reads at index 0 below do
            // not fail on an empty view.
            if (contractId < 0 && contractData.Count < 1)
            {
                contractData.AddNew();

                contractData[0]["CONTH_EFFCDATE"] = contractData[0]["CONTH_STARTDATE"] = DateTime.Now;
                contractData[0]["CONTH_FINALIZED"] = false;
            }
            else if (contractId >= 0 && contractData.Count < 1)
            {
                // Zero or a positive id with no matching row is treated as a missing contract.
                throw new ContractValidationException("Contract does not exist");
            }

            // Renewable is 1 only when every line of the source is finalized, matching Commit's
            // own renewal check.
            if(renew == true && (bool)contractData[0]["Renewable"] == false)
            {
                throw new ContractValidationException("Cannot renew from a contract that is not finalized.");
            }


            // For a renewal this gives the effective and start dates copied below the current time
            // instead of the source's dates.
            if (contractId < 0 || renew == true)
            {
                contractData[0]["CONTH_EFFCDATE"] = contractData[0]["CONTH_STARTDATE"] = DateTime.Now;
            }
                
            TxCompany company = new TxCompany(true);

            // The company setting decides the rate table only when the contract has no rates of
            // its own; a value of 1 selects CONTRATEAM.
            int rateType = company.ContRateType;

            bool useRateAM = false;

            // A contract with 3 CONTRATEAM rows and 5 CONTRATE rows uses CONTRATEAM; with 0 and 4
            // it uses CONTRATE; with 0 and 0, or a negative id that matches nothing, the company
            // setting decides.
            if (!renew)
            {
                int numContractRates = (int)_dbCompany.ExcuteScalar("SELECT COUNT(*) FROM CONTD JOIN CONTRATE ON CONTRATE_DETAILLINK = CONTD_ID WHERE CONTD_LINK = " + contractId);
                int numContractRateAMs = (int)_dbCompany.ExcuteScalar("SELECT COUNT(*) FROM CONTD JOIN CONTRATEAM ON CONTRATEAM_DETAILLINK = CONTD_ID WHERE CONTD_LINK = " + contractId);

                if (numContractRateAMs > 0)
                    useRateAM = true;
                else if (numContractRates > 0)
                    useRateAM = false;
                else
                    useRateAM = rateType == 1; 
            }
            else
            {
                // A renewal always follows the company setting, whichever table the source's rates
                // were stored in.
                useRateAM = rateType == 1;
            }

            DataView contractRates = new DataView();

            // Rates are selected where their column link equals the contract id, then matched to
            // lines by detail link below.
            if (useRateAM)
                contractRates = _dbCompany.GetDataView("select [CONTRATEAM_ID], [CONTRATEAM_DETAILLINK], [CONTRATEAM_COLUMNLINK], [CONTRATEAM_NUMB], [CONTRATEAM_RATE], [CONTRATEAM_CAP], [CONTRATEAM_UOM], [CONTRATEAM_CAPTYPE], CONTRATEAM_MATLCODE, CONTRATEAM_ACTICODE from CONTRATEAM WHERE CONTRATEAM_COLUMNLINK = " + contractId, "CONTRATEAM");
            else
                contractRates = _dbCompany.GetDataView("SELECT [CONTRATE_ID], [CONTRATE_DETAILLINK], [CONTRATE_COLUMNLINK], [CONTRATE_NUMB], [CONTRATE_RATE], [CONTRATE_CAP], [CONTRATE_UOM] FROM CONTRATE WHERE CONTRATE_COLUMNLINK = " + contractId, "CONTRATE");

            // Loads every line of the contract; for a negative id nothing matches and the result
            // has no lines.
            DataView contractDetails = _dbCompany.GetDataView(string.Format("select \r\n" +
	                "CONTD_ID,\r\n" +
                    "CONTD_QTY,\r\n" +
                    "CONTD_MAXL,\r\n" +
	                "CONTD_TYPE,\r\n" +
	                "CONTD_SIZE,\r\n" +
	                "CONTD_UOM,\r\n" +
	                "CONTD_COMP,\r\n" +
	                "CONTD_COWN,\r\n" +
	                "CONTD_WEEK,\r\n" +
                    "CONTD_WDFREQ,\r\n" +
	                "CONTD_DEMDAYS,\r\n" +
	                "CONTD_DEMRATE,\r\n" +
	                "CONTD_POREQ,\r\n" +
	                "CONTD_SCHEDULEDDAYS,\r\n" +
                    "CONTD_NOTE1,\r\n" +
                    "CONTD_SERV,\r\n" +
                    "CONTD_ACTION,\r\n" +
                    "CONTD_ORIGINALID,\r\n" +
                    "CONTD_FINALIZED,\r\n" +
                    "CONTD_REINSTATEDTE,\r\n" +
                    "CONTD_STOPREASON,\r\n" +
                    "CONTD_CHANGEREASON\r\n" +
                "from CONTD\r\n\r\n" +
                "WHERE CONTD_LINK = {0}", contractId), "ContractDetail");

            // Rewrites the loaded rows in memory only; nothing is saved here.
            if (renew)
            {
                foreach (DataRowView row in contractDetails)
                {
                    if (useRateAM)
	                {
                        // Clearing the rate ids makes them load as -1, which Commit's new-contract
                        // check requires. The detail link keeps the source line id, so the later
                        // filter on OriginalId still finds these rates.
                        contractRates.RowFilter = "CONTRATEAM_DETAILLINK = " + row["CONTD_ID"];

		                foreach (DataRowView rate in contractRates) 
	                    {
			                rate["CONTRATEAM_ID"] = DBNull.Value;
			                rate["CONTRATEAM_COLUMNLINK"] = DBNull.Value;
			                rate["CONTRATEAM_DETAILLINK"] = row["CONTD_ID"];
	                    }
	                }
	                else
	                {
                        contractRates.RowFilter = "CONTRATE_DETAILLINK = " + row["CONTD_ID"];

		                foreach (DataRowView rate in contractRates)
	                    {
			                rate["CONTRATE_ID"] = DBNull.Value;
			                rate["CONTRATE_COLUMNLINK"] = DBNull.Value;
			                rate["CONTRATE_DETAILLINK"] = row["CONTD_ID"];
                        }
	                }

                    // The line becomes a fresh, unfinalized copy: CONTD_ORIGINALID keeps the
                    // source line id, CONTD_ID becomes -1, and the reinstate, stop and change
                    // values are cleared.
                    row["CONTD_ACTION"] = 0;
                    row["CONTD_ORIGINALID"] = row["CONTD_ID"];
                    row["CONTD_ID"] = -1;
                    row["CONTD_FINALIZED"] = false;
                    row["CONTD_REINSTATEDTE"] = DBNull.Value;
                    row["CONTD_STOPREASON"] = DBNull.Value;
                    row["CONTD_CHANGEREASON"] = DBNull.Value;
                };

                // Clears the last per-line filter so the view again shows all loaded rates.
                contractRates.RowFilter = "";
            }

            // copy contract data
            if (contractId >= 0)
            {
                contract.Number = contractData[0]["CONTH_NUMB"].ToString();
                contract.Customer = contractData[0]["CONTH_CUST"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_CUST"];
                contract.Site = contractData[0]["CONTH_SITE"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_SITE"];
                contract.Prospect = contractData[0]["CONTH_PROSPECT"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_PROSPECT"];
                contract.ProspectSite = contractData[0]["CONTH_PROSSITE"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_PROSSITE"];
                contract.Comments = contractData[0]["CONTH_COMMENTS"].ToString();
                contract.SalesRep = contractData[0]["CONTH_SALESREP"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_SALESREP"];
                contract.PoNum = (contractData[0]["CONTH_PONUM"] == DBNull.Value) ? null : contractData[0]["CONTH_PONUM"].ToString();
                // A renewal is always of type R, whatever the source's type.
                contract.Type = renew ? "R" : contractData[0]["CONTH_TYPE"].ToString();
                contract.PrintCopies = (int)contractData[0]["CONTH_PRINTCOPIES"];
                contract.EstimatedRevenue = contractData[0]["CONTH_ESTREV"] == DBNull.Value ? (decimal?)null : (decimal)contractData[0]["CONTH_ESTREV"];

                if (renew)
                {
                    // The renewal remembers its source and takes an Id of -1, so Commit follows
                    // the insert path. The effective and start dates take the current date. The
                    // status, other dates, sign-off and legal id are not copied, so Commit sets or
                    // validates them afresh.
                    contract.RenewFrom = contract.Id;
                    contract.Id = -1;
                    contract.EffectiveDate = (DateTime)contractData[0]["CONTH_EFFCDATE"];
                    contract.StartDate = (DateTime)contractData[0]["CONTH_STARTDATE"];
                }
                else
                {
                    contract.CreateUser = contractData[0]["CONTH_CREATEUSER"].ToString();
                    contract.CreationDate = (DateTime)contractData[0]["CONTH_CREATIONDATE"];
                    contract.Status = contractData[0]["CONTH_STATUS"].ToString();
                    contract.EffectiveDate = (DateTime)contractData[0]["CONTH_EFFCDATE"];
                    contract.StartDate = (DateTime)contractData[0]["CONTH_STARTDATE"];
                    contract.ExpiryDate = contractData[0]["CONTH_EXPIRYDATE"] == DBNull.Value ? (DateTime?)null : (DateTime)contractData[0]["CONTH_EXPIRYDATE"];
                    contract.GuaranteeDate = contractData[0]["CONTH_GUARANTEEDDATE"] == DBNull.Value ? (DateTime?)null : (DateTime)contractData[0]["CONTH_GUARANTEEDDATE"];
                    contract.CustomerPrintName = (contractData[0]["CONTH_CUSTOMERPRINTNAME"] == DBNull.Value) ? (string)null : contractData[0]["CONTH_CUSTOMERPRINTNAME"].ToString();
                    contract.CustomerTitle = (contractData[0]["CONTH_CUSTOMERTITLE"] == DBNull.Value) ? (string)null : contractData[0]["CONTH_CUSTOMERTITLE"].ToString();
                    contract.CustomerSignDate = contractData[0]["CONTH_CUSTOMERSIGNDATE"] == DBNull.Value ? (DateTime?)null : (DateTime)contractData[0]["CONTH_CUSTOMERSIGNDATE"];
                    contract.RenewFrom = contractData[0]["CONTH_RENEWFROM"] == DBNull.Value ? (int?)null : (int)contractData[0]["CONTH_RENEWFROM"];
                    contract.ApprovedBy = (contractData[0]["CONTH_APPROVEDBY"] == DBNull.Value) ? (string)null : contractData[0]["CONTH_APPROVEDBY"].ToString();
                    contract.ApproveDate = contractData[0]["CONTH_APPROVEDATE"] == DBNull.Value ? (DateTime?)null : (DateTime)contractData[0]["CONTH_APPROVEDATE"];
                    contract.LegalId = (int)contractData[0]["CONTH_LEGALID"];
                }
            }

            // Turns each line row into a detail object and attaches its rates from the view loaded
            // above.
            foreach (DataRowView row in contractDetails)
            {
                TxContractDetail contractDetail = new TxContractDetail();

                // A null line id, which cannot come from the stored key, loads as -1; renewed rows
                // already carry -1.
                contractDetail.Id = row["CONTD_ID"] != DBNull.Value ? Convert.ToInt32(row["CONTD_ID"]) : -1;
                contractDetail.Action = Convert.ToInt32(row["CONTD_ACTION"]);

                if (row["CONTD_ORIGINALID"] != DBNull.Value)
                    contractDetail.OriginalId = Convert.ToInt32(row["CONTD_ORIGINALID"]);

                contractDetail.Type = row["CONTD_TYPE"].ToString();

                if (row["CONTD_SIZE"] != DBNull.Value)
                    contractDetail.Size = Convert.ToDecimal(row["CONTD_SIZE"]);

                if (row["CONTD_QTY"] != DBNull.Value)
                    contractDetail.Quantity = Convert.ToDecimal(row["CONTD_QTY"]);

                if (row["CONTD_MAXL"] != DBNull.Value)
                    contractDetail.MaxLifts = Convert.ToDecimal(row["CONTD_MAXL"]);

                contractDetail.UnitOfMeasure = row["CONTD_UOM"].ToString();
                contractDetail.Compact = Convert.ToBoolean(row["CONTD_COMP"]);
                contractDetail.CustomerOwn = Convert.ToBoolean(row["CONTD_COWN"]);

                if (row["CONTD_WEEK"] != DBNull.Value)
                    contractDetail.WeekCode = Convert.ToInt32(row["CONTD_WEEK"]);

                contractDetail.WeekDayFrequency = row["CONTD_WDFREQ"] != DBNull.Value ? (int?)Convert.ToInt32(row["CONTD_WDFREQ"]) : null;
                contractDetail.Service = row["CONTD_SERV"] != DBNull.Value ? (int?)Convert.ToInt32(row["CONTD_SERV"]) : null;

                if (row["CONTD_DEMDAYS"] != DBNull.Value)
                    contractDetail.DemurrageDays = Convert.ToInt32(row["CONTD_DEMDAYS"]);

                if (row["CONTD_DEMRATE"] != DBNull.Value)
                    contractDetail.DemmurageRateDecimal = Convert.ToDecimal(row["CONTD_DEMRATE"]);

                contractDetail.PoRquired = Convert.ToBoolean(row["CONTD_POREQ"]);
                contractDetail.Note1 = row["CONTD_NOTE1"].ToString();
                contractDetail.ScheduledDays = row["CONTD_SCHEDULEDDAYS"].ToString();

                contractDetail.StopReason = row["CONTD_STOPREASON"].ToString();
                contractDetail.ChangeReason = row["CONTD_CHANGEREASON"].ToString();
                contractDetail.Finalized = Convert.ToBoolean(row["CONTD_FINALIZED"]);

                if (row["CONTD_REINSTATEDTE"] != DBNull.Value)
                    contractDetail.ReinstateDate = Convert.ToDateTime(row["CONTD_REINSTATEDTE"]);

                //get the rates
                if (useRateAM)
                {
                    // A renewed line has Id -1 but its rates still point at the source line, so
                    // they are found by OriginalId; other lines match on their own id.
                    if (contractDetail.Id < 0 && contractDetail.OriginalId.HasValue)
                        contractRates.RowFilter = string.Format("CONTRATEAM_DETAILLINK = {0}", contractDetail.OriginalId);
                    else
                        contractRates.RowFilter = string.Format("CONTRATEAM_DETAILLINK = {0}", contractDetail.Id);

                    foreach (System.Data.DataRowView rateam in contractRates)
                    {
                        TxContractRateActivityMaterial contractRateActMatl = new TxContractRateActivityMaterial
                        {
                            Id = rateam["CONTRATEAM_ID"] != DBNull.Value ? Convert.ToInt32(rateam["CONTRATEAM_ID"]) : -1,
                            ActivityCode = rateam["CONTRATEAM_ACTICODE"].ToString(),
                            MaterialCode = rateam["CONTRATEAM_MATLCODE"].ToString(),
                            WeightCapType = rateam["CONTRATEAM_CAPTYPE"].ToString()
                        };

                        decimal testValue = new decimal();

                        // A NULL rate prints as "" and fails to parse, leaving Rate at its default
                        // rather than throwing.
                        if (decimal.TryParse(rateam["CONTRATEAM_RATE"].ToString(), out testValue))
                            contractRateActMatl.Rate = testValue;

                        // The cap is read only when a cap type is present as well.
                        if (rateam["CONTRATEAM_CAPTYPE"] != DBNull.Value && rateam["CONTRATEAM_CAP"] != DBNull.Value)
                            contractRateActMatl.WeightCap = Convert.ToDecimal(rateam["CONTRATEAM_CAP"]);

                        // The unit of measure is kept only for rates that name a material.
                        if (rateam["CONTRATEAM_MATLCODE"] != DBNull.Value && rateam["CONTRATEAM_UOM"] != DBNull.Value)
                            contractRateActMatl.UnitOfMeasure = rateam["CONTRATEAM_UOM"].ToString();

                        contractDetail.ContractRateActivityMaterial.Add(contractRateActMatl);
                    }
                }
                else
                {
                    // Same choice as the CONTRATEAM branch: renewed lines look up rates through
                    // their source line id.
                    if (contractDetail.Id < 0 && contractDetail.OriginalId != null)
                    {
                        contractRates.RowFilter = string.Format("CONTRATE_DETAILLINK = {0}", contractDetail.OriginalId);
                    }
                    else
                    {
                        contractRates.RowFilter = string.Format("CONTRATE_DETAILLINK = {0}", contractDetail.Id);
                    }

                    foreach (System.Data.DataRowView rate in contractRates)
                    {
                        // CONTRATE rows with a NULL rate are skipped entirely, so they are not
                        // carried onto the detail.
                        if (rate["CONTRATE_RATE"] != DBNull.Value)
                        {
                            TxContractRate contractRate = new TxContractRate
                            {
                                ColumnNumber = Convert.ToInt32(rate["CONTRATE_NUMB"]),
                                Id = rate["CONTRATE_ID"] != DBNull.Value ? Convert.ToInt32(rate["CONTRATE_ID"]) : -1
                            };

                            contractRate.Rate = Convert.ToDecimal(rate["CONTRATE_RATE"]);

                            if (rate["CONTRATE_CAP"] != DBNull.Value)
                                contractRate.WeightCap = Convert.ToDecimal(rate["CONTRATE_CAP"]);

                            if (rate["CONTRATE_UOM"] != DBNull.Value)
                                contractRate.UnitOfMeasure = rate["CONTRATE_UOM"].ToString();

                            contractDetail.ContractRate.Add(contractRate);
                        }
                    }
                }

                // add the contract detail record
                contract.ContractDetails.Add(contractDetail);
            }

            // The returned object is unsaved; for a renewal the caller must call Commit to create
            // the new contract.
            return contract;
        }


    }
}
