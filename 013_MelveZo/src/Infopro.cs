/*
 * Runs stored procedures on a DB2 for i server through the IBM iDB2 provider and exposes the
 * results as string-only DataTables. Each public search method builds a CALL with positional @P
 * markers and passes the values to RetriveDataFromCommand. That method creates and opens a fresh
 * connection, copies every returned row into dtReturn, and closes it again. The search methods
 * then post-process dtReturn: they add display columns, filter rows, or copy values into fields
 * and properties. Because every query replaces dtReturn, callers must read it before starting the
 * next search. The static aDiviList is shared by all instances and decides how CustomerSearch
 * limits results by division.
 */
using System;
using System.Text;
using System.Data;
using IBM.Data.DB2.iSeries;
using MelveZo.MessageDialogs;
using System.Collections;

namespace MelveZo
{
    public class InfoPro
    {
        /// <summary>
        /// Replaced by CreateDB2Connection on every query and closed in the finally block of
        /// RetriveDataFromCommand.
        /// </summary>
        private iDB2Connection connection;
        /// <summary>
        /// Kept as a field so the finally block can close it if it is still open.
        /// </summary>
        private iDB2DataReader reader;

        /// <summary>
        /// Result of the most recent query, with every column typed as string; it is null after a
        /// failed query, and CustomerSearchDummy also overwrites it.
        /// </summary>
        public DataTable dtReturn;
        /// <summary>
        /// Assigned only by CustomerSearch, so it carries that method's row filter.
        /// </summary>
        public DataView dtReturnView;
        /// <summary>
        /// Static and shared across instances. One entry is passed to the procedure as the
        /// division; several become an OR filter on ASCOMP; none gives an empty division and no
        /// filter.
        /// </summary>
        public static ArrayList aDiviList = new ArrayList();

        /// <summary>
        /// Stays true until CustomerARSearch reads a row.
        /// </summary>
        private bool _bDelinquent = true;
        private decimal _dPastDueAmount = 0.00M;
        /// <summary>
        /// CustomerSearch sets this false only when exactly one row remains; zero rows leave the
        /// previous value.
        /// </summary>
        private bool _bFoundMultipleAccount = true;

        /// <summary>
        /// These four account fields are filled only when CustomerSearch finds exactly one row;
        /// otherwise they keep earlier values.
        /// </summary>
        public string sAcctNumb = "";
        public string sAcctName = "";
        public string sAcctAdd = "";
        public string sDivision = "";

        /// <summary>
        /// Copied from User's static fields when the instance is created, so later changes to User
        /// do not reach this instance.
        /// </summary>
        private string userName = User.sInforproUserName;
        private string password = User.sInfoproPassword;
        private string dataSource = User.sInfoproDataSource;
        private string libraryList = User.sLibraryList;

        public InfoPro()
        {

        }

        public bool FoundMultipleAccount
        {
            get { return _bFoundMultipleAccount; }
            set { _bFoundMultipleAccount = value; }
        }

        public bool Delinquent
        {
            get { return _bDelinquent; }
            set { _bDelinquent = value; }
        }

        public decimal PastDueAmount
        {
            get { return _dPastDueAmount; }
            set { _dPastDueAmount = value; }
        }

        /// <summary>
        /// Example: aDiviList {"10","20"} sends an empty division and builds "ASCOMP=10 OR
        /// ASCOMP=20 OR ", which is trimmed and applied after the call.
        /// </summary>
        public void CustomerSearch(string sAccountNumb, string sSiteNumb, string sAccountSiteName, string sStreetAddress,
            string sCity, string sState, string sZipcode, string sPhoneNumb,
            bool bIncludeClosedSite)
        {
            string lDivision = "";
            string lFilter = "";

            if (aDiviList.Count == 1)
            {
                lDivision = aDiviList[0].ToString();
            }
            else
            {
                for (int i = 0; i < aDiviList.Count; i++)
                {
                    lFilter += "ASCOMP=" + aDiviList[i].ToString() + " OR ";
                }
            }
            
            // The ten markers @P0 to @P9 take, in order, the division, account, site, upper-cased
            // name, street, city, state, zip, phone and the Y/N closed-site flag; the remaining
            // arguments are fixed literals.
            string db2_sql = "CALL GETCSTACT(@P0,'',@P1,@P2,@P3,@P4,@P5,@P6,@P7,@P8,@P9,'N','CUNAME',100, 'melteren')";
            RetriveDataFromCommand(db2_sql, lDivision, sAccountNumb, sSiteNumb, sAccountSiteName.ToUpper(), sStreetAddress,
                sCity, sState, sZipcode, sPhoneNumb, ((bIncludeClosedSite) ? "Y" : "N"));

            if (dtReturn != null)
            {
                if (!lFilter.Equals(""))
                {
                    // Removes the trailing " OR " (four characters) left by the loop.
                    lFilter = lFilter.Substring(0, lFilter.Length - 4);
                    // The filter is set on DefaultView, so dtReturn.Rows still holds every row;
                    // only the view is narrowed.
                    dtReturn.DefaultView.RowFilter = lFilter;
                }

                dtReturnView = dtReturn.DefaultView;
                // Counts rows after the filter. More than one marks multiple accounts; exactly one
                // copies that account into the fields; zero changes nothing.
                if (dtReturnView != null && dtReturnView.Count > 1)
                    _bFoundMultipleAccount = true;
                else if (dtReturnView.Count == 1)
                {
                    _bFoundMultipleAccount = false;
                    sAcctNumb = dtReturnView[0]["ASACCT"].ToString().Trim();
                    sAcctName = dtReturnView[0]["CUNAME"].ToString().Trim();
                    // Produces "street, city, state" from ASSADR, ASCITY and ASSTPR, each trimmed.
                    sAcctAdd = dtReturnView[0]["ASSADR"].ToString().Trim() + ", " + dtReturnView[0]["ASCITY"].ToString().Trim() + ", " +
                               dtReturnView[0]["ASSTPR"].ToString().Trim();
                    sDivision = dtReturnView[0]["ASCOMP"].ToString().Trim();
                }
                
            }
        }

        /// <summary>
        /// Ignores all its parameters and replaces dtReturn with a table named RESIACCT that has 28
        /// string columns and ten generated rows. It does not touch dtReturnView or the account
        /// fields.
        /// </summary>
        public void CustomerSearchDummy(string sDivisionNumber, string sLocationID, string sAccountNumb, string sSiteNumb, string sAccountSiteName, string sStreetAddress, string sCity, string sState, string sZipcode, string sPhoneNumb,
            bool bIncludeClosedSite, bool bNationalAccountOnly)
        {

        dtReturn = new System.Data.DataTable("RESIACCT");
        dtReturn.Columns.Add("REGION", typeof(System.String));
        dtReturn.Columns.Add("ASCOMP", typeof(System.String));
        dtReturn.Columns.Add("ASACCT", typeof(System.String));
        dtReturn.Columns.Add("ASSITE", typeof(System.String));
        dtReturn.Columns.Add("CUNAME", typeof(System.String));
        dtReturn.Columns.Add("CUADR1", typeof(System.String));
        dtReturn.Columns.Add("CUADR2", typeof(System.String));
        dtReturn.Columns.Add("CUCITY", typeof(System.String));
        dtReturn.Columns.Add("CUSTAT", typeof(System.String));
        dtReturn.Columns.Add("CUPOST", typeof(System.String));
        dtReturn.Columns.Add("ASSNAM", typeof(System.String));
        dtReturn.Columns.Add("ASADNM", typeof(System.String));
        dtReturn.Columns.Add("ASSADR", typeof(System.String));
        dtReturn.Columns.Add("ASADR2", typeof(System.String));
        dtReturn.Columns.Add("ASCITY", typeof(System.String));
        dtReturn.Columns.Add("ASSTPR", typeof(System.String));
        dtReturn.Columns.Add("ASZPPC", typeof(System.String));
        dtReturn.Columns.Add("PHONE", typeof(System.String));
        dtReturn.Columns.Add("ASCLDT", typeof(System.String));
        dtReturn.Columns.Add("LOCATID", typeof(System.String));
        dtReturn.Columns.Add("NAFLAG", typeof(System.String));
        dtReturn.Columns.Add("NAACCT", typeof(System.String));
        dtReturn.Columns.Add("NANAME", typeof(System.String));
        dtReturn.Columns.Add("CUINGP", typeof(System.String));
        dtReturn.Columns.Add("CUAQSN", typeof(System.String));
        dtReturn.Columns.Add("REGIONH", typeof(System.String));
        dtReturn.Columns.Add("ASCOMPH", typeof(System.String));
        dtReturn.Columns.Add("ASACCTH", typeof(System.String));

            for (int i = 0; i < 10; i++)
            {
                // Each cell is the row index followed by a suffix in column order; for example,
                // row 3 gives "3a" for REGION and "3bb" for ASACCTH.
                dtReturn.Rows.Add(new Object[] {i.ToString() + "a",//REGION 
                    i.ToString() + "b",//ASCOMP 
                    i.ToString() + "c",//ASACCT
                    i.ToString() + "d",//ASSITE
                    i.ToString() + "e",//CUNAME
                    i.ToString() + "f",//CUADR1
                    i.ToString() + "g",//CUADR2
                    i.ToString() + "h",//CUCITY
                    i.ToString() + "i",//CUSTAT
                    i.ToString() + "j",//CUPOST
                    i.ToString() + "k",//ASSNAM
                    i.ToString() + "l",//ASADNM
                    i.ToString() + "m",//ASSADR
                    i.ToString() + "n",//ASADR2
                    i.ToString() + "o",//ASCITY
                    i.ToString() + "p",//ASSTPR
                    i.ToString() + "q",//ASZPPC
                    i.ToString() + "r",//PHONE
                    i.ToString() + "s",//ASCLDT
                    i.ToString() + "t",//LOCATID
                    i.ToString() + "u",//NAFLAG
                    i.ToString() + "v",//NAACCT
                    i.ToString() + "w",//NANAME
                    i.ToString() + "x",//CUINGP
                    i.ToString() + "y",//CUAQSN
                    i.ToString() + "z",//REGIONH
                    i.ToString() + "aa",//ASCOMPH
                    i.ToString() + "bb"});//ASACCTH
            }

        }


        /// <summary>
        /// Reads only the first returned row; with no rows or a failed call, Delinquent and
        /// PastDueAmount keep their previous values.
        /// </summary>
        public void CustomerARSearch(string sDivisionNumb, string sAccountNumb)
        {
            String db2_sql = "call getCstAge (@P0,@P1)";

            RetriveDataFromCommand(db2_sql, sDivisionNumb, sAccountNumb);
            if (dtReturn != null)
            {
                if (dtReturn.Rows.Count > 0)
                {
                    // Any value other than "N" after trimming and upper-casing counts as
                    // delinquent; " n " gives false, while an empty value gives true.
                    _bDelinquent = (dtReturn.DefaultView[0]["DELINQUENT"].ToString().Trim().ToUpper().Equals("N")) ? false : true;
                    // Parsed with the current culture's number format.
                    _dPastDueAmount = Decimal.Parse(dtReturn.DefaultView[0]["DUEAMOUNT"].ToString());
                }
            }
        }

        /// <summary>
        /// This is for searching work orders of a vehicle on a date
        /// </summary>
        /// <param name="sDivision"></param>
        /// <param name="sVehicleid"></param>
        /// <param name="sDate"></param>
        public void WOSearch(string sDivision, string sVehicleid, string sDate)
        {
             // Three markers are bound; the fourth argument is a fixed empty literal.
             string db2_sql = "CALL GetRteActL(@P0, @P1, @P2, '')";
             RetriveDataFromCommand(db2_sql, sDivision, sVehicleid, sDate);
             if (dtReturn != null)
             {
                 // The display column is added after loading. Example: SITENAME "Main ", ACCOUNT
                 // "123", SITE "4", request 55, ROUTE "R1", sequence 7, serial "X" gives "Main /
                 // (123.4)WO#55 / R1 / 7 / X". Only the first three values are trimmed.
                 dtReturn.Columns.Add("WODESC", typeof(System.String));
                 foreach (DataRow row in dtReturn.Rows)
                 {
                     row["WODESC"] = row["SITENAME"].ToString().Trim() + " / (" + 
                                     row["ACCOUNT"].ToString().Trim() + "." + row["SITE"].ToString().Trim()
                                     + ")WO#" + row["UnscheduledRequestNum"].ToString() + " / " + row["ROUTE"].ToString()
                                    + " / " + row["PRINTSEQUENCE"].ToString() + " / " + row["CONTAINERSERIALNUMBER"].ToString();
                 }
             }
        }

        public void RouteSearch(string sDivision, string sVehicleid, string sDate)
        {
            string db2_sql = "CALL GetRteTrkL(@P0, @P1, @P2)";
            RetriveDataFromCommand(db2_sql, sDivision, sVehicleid, sDate);
            if (dtReturn != null)
            {
                // Builds "ROUTE - DESCRIPTION" from untrimmed values, e.g. "R1 - North".
                dtReturn.Columns.Add("ROUTDESC", typeof(System.String));
                foreach (DataRow row in dtReturn.Rows)
                {
                    row["ROUTDESC"] = row["ROUTE"].ToString() + " - " + row["DESCRIPTION"].ToString();
                }
            }
        }

        /// <summary>
        /// The truck list stays in dtReturn as returned, with no extra columns.
        /// </summary>
        public void GetTrucks(string sDivision)
        {
            String db2_sql = "call getTruckL(@P0)";
            RetriveDataFromCommand(db2_sql, sDivision);
        }

        

        

        /// <summary>
        /// This creates infopro database connection
        /// </summary>
        public void CreateDB2Connection()
        {
            // Only builds the connection; RetriveDataFromCommand opens it.
            connection = new iDB2Connection("DataSource=" + dataSource + ";userid=" + userName + ";password=" + password + ";LibraryList=" + libraryList);
            
        }

        /// <summary>
        /// This does the db2 query and perform insert, update, delete statements with the infopro database
        /// </summary>
        /// <param name="db2Sql">SQL command string for db2</param>
        /// <param name="parameterValues">Values bound in order to the markers @P0, @P1, ...</param>
        /// <returns>True if SQL Command is executed. False if there's any errors thrown by db2 connection</returns>
        private Boolean RetriveDataFromCommand(string db2Sql, params string[] parameterValues)
        {
            // Becomes false only when an exception is caught; the callers here ignore it and check
            // dtReturn for null instead.
            bool retValue = true;
            try
            {
                CreateDB2Connection();
                iDB2Command command = new iDB2Command(db2Sql, connection);
                // Parameters are named @P0, @P1 and so on by position, so their count and order
                // must match the markers in db2Sql; null values are bound as "".
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    command.Parameters.AddWithValue("@P" + i, parameterValues[i] ?? "");
                }
                connection.Open();
                reader = command.ExecuteReader();
                ArrayList columnlist = new ArrayList();

                // Column names come from the reader, so the table mirrors whatever columns the
                // procedure returns.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    columnlist.Add(reader.GetName(i));
                }

                // dtReturn is replaced only once the reader has opened. If the call fails, the
                // catch sets dtReturn to null, so the callers' null checks skip it.
                dtReturn = new System.Data.DataTable("RESIACCT");

                for (int i = 0; i < columnlist.Count; i++)
                {
                    dtReturn.Columns.Add(columnlist[i].ToString(), typeof(System.String));
                }

                while (reader.Read())
                {
                    Object[] values = new Object[columnlist.Count];
                    for (int i = 0; i < columnlist.Count; i++)
                    {
                        // Every value is read as a string, and database NULL becomes "", so
                        // callers cannot tell NULL apart from an empty value.
                        values[i] = (reader.IsDBNull(i)) ? "" : reader.GetString(i);
                    }
                    dtReturn.Rows.Add(values);
                }
            }
            catch (Exception ex)
            {
                // The error is shown in a message dialog and not rethrown.
                TxMessageDialog.Show(ex.Message);
                dtReturn = null;
                retValue = false;
            }
            finally
            {
                // Runs on both success and failure, closing the reader before its connection.
                if (reader != null && !reader.IsClosed) reader.Close();
                connection.Close();
            }
            return retValue;
        }

        
    }
}
