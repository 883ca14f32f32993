/*
 * Loads one service row from the cm05p table into this object, keyed by customer, site and service
 * number, and exposes its columns as read-only properties; WeekCode can also be set. The
 * constructors build one data adapter, and RefreshAllServiceInfo rewrites that adapter's select
 * text each time it runs. The refresh first resets the cached values, then sets Number to -1 when
 * zero or several rows come back. Customer, Site and UnitOfMeasure are built lazily from the
 * stored keys or the loaded row, and each refresh clears them. The remaining methods open their
 * own database objects to count or list containers in ci02, check cm12 activities, test whether a
 * service exists, update the quantity and read the week-code description.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Windows.Forms;
using System.Data;


namespace TxObjects
{
    public class TxPService : TxIService
    {
        /// <summary>
        /// Cached customer, filled from the Site object the first time Customer is read and cleared
        /// by ResetAllServiceInfo.
        /// </summary>
        private TxPCustomer _customer;
        private TxPSite _site;
        /// <summary>
        /// Service number of the loaded row. It is -1 after the default constructor and after any
        /// refresh that finds zero rows or more than one row.
        /// </summary>
        private Int32 _number;
        private Int32 _siteNumber;
        private Int32 _custNumber;
        private TxServiceType _type;
        private decimal _containerSize;
        private bool _containerCompacted;
        private decimal _containerQuantity;
        /// <summary>
        /// Raw week code from CM05P_week. A value of 0, which is also the reset default and what a
        /// null column leaves, makes IsServiceOnCall return true.
        /// </summary>
        private int _weekCode;
        private decimal _maxLiftsPerWeek;
        private bool _ownership;
        private TxUOM _unitOfMeasure;
        private decimal _estRev;
        /// <summary>
        /// Result table of the last refresh. UnitOfMeasure reads cm05p_uom from its first row, so
        /// the table is kept after the properties are copied out.
        /// </summary>
        private System.Data.DataTable _cm05p;
        /// <summary>
        /// The adapter, connection and command are wired once in the constructor, and each refresh
        /// only replaces the command text.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter _sqlDA_cm05p;
        private System.Data.SqlClient.SqlConnection _sqlConn_MELTEREN_COMP;
        private System.Data.SqlClient.SqlCommand _sqlSelect_cm05p;
        private Database dbMELTEREN_COMP;

        #region ##### ALL OF THE PUBLIC PROPERTIES OF THE SERV OBJECT #####
        /// <summary>
        /// If neither cache is set, builds the site from the stored customer and site numbers and
        /// takes its Customer, so reading Customer also fills the Site cache.
        /// </summary>
        public TxPCustomer Customer
        {
            get
            {
                if (this._customer == null)
                {
                    if (this._site == null)
                    {
                        this._site = new TxPSite(this._custNumber, this._siteNumber);
                    }
                    this._customer = this._site.Customer;
                }
                return this._customer;
            }
        }
        public TxPSite Site
        {
            get
            {
                // Built from the stored keys rather than the loaded row, so this works even when
                // the last refresh set Number to -1.
                if (this._site == null)
                {
                    this._site = new TxPSite(this._custNumber, this._siteNumber);
                }
                return this._site;
            }
        }
        public Int32 Number
        {
            get
            {
                return this._number;
            }
        }
        public TxServiceType Type
        {
            get
            {
                return this._type;
            }
        }
        public decimal ContainerSize
        {
            get
            {
                return this._containerSize;
            }
        }
        public bool ContainerCompacted
        {
            get
            {
                return this._containerCompacted;
            }
        }
        public decimal ContainerQuantity
        {
            get
            {
                return this._containerQuantity;
            }
        }
        public Int32 WeekCode
        {
            get
            {
                return this._weekCode;
            }
            set
            {
                this._weekCode = value;
            }
        }
        public decimal MaxLiftsPerWeek
        {
            get
            {
                return this._maxLiftsPerWeek;
            }
        }
        public bool Ownership
        {
            get
            {
                return this._ownership;
            }
        }
        /// <summary>
        /// Built on first read from the first row of the last result. With no table or no rows it
        /// falls back to a default TxUOM. Only the row count is checked, so a result with two or
        /// more rows still yields the first row's unit.
        /// </summary>
        public TxUOM UnitOfMeasure
        {
            get
            {
                if (this._unitOfMeasure == null)
                {
                    if (this._cm05p != null && this._cm05p.Rows.Count > 0)
                    {
                        this._unitOfMeasure = new TxUOM(this._cm05p.Rows[0]["cm05p_uom"].ToString());
                    }
                    else
                    {
                        this._unitOfMeasure = new TxUOM();
                    }
                }
                return this._unitOfMeasure;
            }
        }
        /// <summary>
        /// Runs a new ci02 count query on every read; nothing is cached.
        /// </summary>
        public decimal NumberOfContainersAssigned 
        { 
            get 
            { 
                return this._getNumberOfContainersAssigned();
            } 
        }
        public decimal EstimatedRevenue{
            get{
                return this._estRev;
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public TxPService()
        {
            // -1 marks that no service is loaded. This constructor never queries, so all other
            // values stay at their type defaults until a refresh.
            this._number = -1;
            this._sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
            this._sqlDA_cm05p = new System.Data.SqlClient.SqlDataAdapter();
            this._sqlSelect_cm05p = new System.Data.SqlClient.SqlCommand();

            // The Database object is used here only to obtain a connection string. Fill then uses
            // the adapter's own connection, which SqlDataAdapter opens and closes itself when it
            // is closed.
            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

            this._sqlSelect_cm05p.Connection = this._sqlConn_MELTEREN_COMP;

            this._sqlDA_cm05p.SelectCommand = this._sqlSelect_cm05p;
        }
        public TxPService(Int32 custNum, Int32 siteNum, Int32 serviceNum)
        {
            this._number = serviceNum;
            this._siteNumber = siteNum;
            this._custNumber = custNum;

            this._sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
            this._sqlDA_cm05p = new System.Data.SqlClient.SqlDataAdapter();
            this._sqlSelect_cm05p = new System.Data.SqlClient.SqlCommand();

            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

            this._sqlSelect_cm05p.Connection = this._sqlConn_MELTEREN_COMP;

            this._sqlDA_cm05p.SelectCommand = this._sqlSelect_cm05p;

            // RefreshAllServiceInfo stores the three keys again, so assigning them above only
            // matters for the code that runs before the query.
            this.RefreshAllServiceInfo(custNum, siteNum, serviceNum);

        }

        /// <summary>
        ///  This sets the contents of the TxPService object to the requested cm05p line retreived from the database.
        /// </summary>
        /// <param name="custNum"></param>
        /// <param name="siteNum"></param>
        /// <param name="serviceNum"></param>
        public void RefreshAllServiceInfo(int custNum, int siteNum, int serviceNum)
        {
            // The reset must come first. Every nullable column below is assigned only when it is
            // not DBNull, so without it a null column would keep the value from the previously
            // loaded service.
            this.ResetAllServiceInfo();
            
            // A fresh table is needed because Fill adds rows to an existing table. Reusing the old
            // one would make a second refresh look like a multi-row result.
            this._cm05p = new System.Data.DataTable();
            this._sqlSelect_cm05p.CommandText = "SELECT cm05p.* FROM (SELECT * FROM cm05p WHERE CM05P_CUST = " + custNum + " AND CM05P_SITE = " + siteNum + " AND CM05P_SERV = " + serviceNum + ") cm05p ";
            this._custNumber = custNum;
            this._siteNumber = siteNum;
            this._number = serviceNum;

            // A failed Fill shows the exception message and carries on. The table is then empty,
            // so the zero-row branch sets Number to -1.
            try
            {
                this._sqlDA_cm05p.Fill(this._cm05p);
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
            // The customer and site numbers stay stored, so Site and Customer can still be built
            // after a miss.
            if (this._cm05p.Rows.Count == 0)
            {
                this._number = -1;
                return;
            }
            else if (this._cm05p.Rows.Count > 1)
            {
                // More than one row is reported to the user and treated the same as no match. The
                // rows stay in _cm05p.
                TxMessageDialog.Show("Error:  Returned more than one service.  Something is wrong in the database.", "Database Error");
                this._number = -1;
                return;
            }

            // Assign Properties //
            this._type = new TxServiceType(this._cm05p.Rows[0]["CM05P_type"].ToString());
            // Each cast unboxes the column value, so it works only when the column's type matches.
            // For example, a smallint CM05P_week would throw InvalidCastException at the Int32
            // cast. A null column keeps the reset default of 0 or false.
            if (this._cm05p.Rows[0]["CM05P_size"] != System.DBNull.Value)
            {
                this._containerSize = (decimal)this._cm05p.Rows[0]["CM05P_size"];
            }
            if (this._cm05p.Rows[0]["CM05P_comp"] != System.DBNull.Value)
            {
                this._containerCompacted = (bool)this._cm05p.Rows[0]["CM05P_comp"];
            }
            if (this._cm05p.Rows[0]["CM05P_qty"] != System.DBNull.Value)
            {
                this._containerQuantity = (decimal)this._cm05p.Rows[0]["CM05P_qty"];
            }
            if (this._cm05p.Rows[0]["CM05P_week"] != System.DBNull.Value)
            {
                this._weekCode = (Int32)this._cm05p.Rows[0]["CM05P_week"];
            }
            if (this._cm05p.Rows[0]["CM05P_maxl"] != System.DBNull.Value)
            {
                this._maxLiftsPerWeek = (decimal)this._cm05p.Rows[0]["CM05P_maxl"];
            }
            if (this._cm05p.Rows[0]["CM05P_cown"] != System.DBNull.Value)
            {
                this._ownership = (bool)this._cm05p.Rows[0]["CM05P_cown"];
            }
            if (this._cm05p.Rows[0]["CM05P_estrev"] != System.DBNull.Value)
            {
                this._estRev = (decimal)this._cm05p.Rows[0]["CM05P_estrev"];
            }
            // Clears the unit of measure so that the next read of UnitOfMeasure builds it from the
            // row just loaded.
            this._unitOfMeasure = null;
        }
        
        /// <summary>
        /// This function resets all of the private variables to their default values.
        /// </summary>
        private void ResetAllServiceInfo()
        {
            // Clears the cached Site and Customer so they are rebuilt for new keys. It leaves
            // Number, the customer and site numbers and _cm05p untouched.
            this._type = new TxServiceType();
            this._containerSize = 0.00m;
            this._containerCompacted = false;
            this._containerQuantity = 0.00m;
            this._weekCode = 0;
            this._maxLiftsPerWeek = 0.00m;
            this._ownership = false;
            this._unitOfMeasure = null;
            this._customer = null;
            this._site = null;
            this._estRev = 0.00m;
        }
        /// <summary>
        /// Private member to query the ci02 table and get the current number of containers assigned
        /// </summary>
        /// <returns></returns>
        private decimal _getNumberOfContainersAssigned()
        {
            // Counts only ci02 rows whose CI02_UDATE is null for this customer, site and service.
            // On any failure it shows a dialog and returns 0.
            decimal numContainers=new decimal(0);
            // Uses Site.Number, which builds the TxPSite object when it is not cached yet.
            string strQuery = string.Format("SELECT COUNT( * ) FROM ci02 WHERE CI02_UDATE IS NULL AND CI02_CUST = {0}  AND CI02_SITE = {1} AND CI02_SERV = {2}", this._custNumber, this.Site.Number, this._number);

            try
            {
                Database CALNORIX_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                System.Data.DataView dataView = CALNORIX_COMP.GetDataView(strQuery, "ci02");

                // Reads the single COUNT value from the first row and first column. The (int)
                // unbox matches COUNT(*), which SQL Server returns as int.
                numContainers = Convert.ToDecimal((int)dataView[0][0]);
            }
            catch
            {
                TxMessageDialog.Show("The database object sql command did not complete successfully.", "Database Error");
            }

            return numContainers;
        }

        /// <summary>
        /// ##### NOT YET IMPLEMENTED - THIS FUNCTION DOES NOTHING #####
        /// </summary>
        /// <returns></returns>
        public Int32 GetNextService()
        {
            Int32 serviceNumber = -1;

            return serviceNumber;
        }
        /// <summary>
        /// ##### NOT YET IMPLEMENTED - THIS FUNCTION DOES NOTHING #####
        /// </summary>
        /// <returns></returns>
        public Int32 GetNextActiveService()
        {
            Int32 serviceNumber = -1;

            return serviceNumber;
        }
        /// <summary>
        /// ##### NOT YET IMPLEMENTED - THIS FUNCTION DOES NOTHING #####
        /// </summary>
        /// <returns></returns>
        public Int32 GetPreviousService()
        {
            Int32 serviceNumber = -1;

            return serviceNumber;
        }
        /// <summary>
        /// ##### NOT YET IMPLEMENTED - THIS FUNCTION DOES NOTHING #####
        /// </summary>
        /// <returns></returns>
        public Int32 GetPreviousActiveService()
        {
            Int32 serviceNumber = -1;

            return serviceNumber;
        }

        /// <summary>
        /// Answers from the customer's state only. It loads Site and Customer first if they are not
        /// cached.
        /// </summary>
        public Boolean IsServiceActive()
        {
            return this.Customer.IsCustomerActive();
        }
        public Boolean IsServiceOnCall()
        {
            // A week code of 0 means on call. This is also the result after a miss or a null
            // CM05P_week, because both leave the code at 0.
            if (this.WeekCode == 0)
            {
                return true;
            }
            return false;
        }
        public Boolean IsActivitySetup(String strActv)
        {
            // At present the cm12 lookup is the only test applied.
            if (this.IsActivitySetupCM12(strActv))
            {
                return true;
            }
            return false;
        }
        public Boolean IsActivitySetupCM12(String strActv)
        {
            // Matches cm12 by the stored keys and the activity code. The activity is passed as a
            // parameter, with null sent as an empty string. The using blocks dispose the
            // connection, command and adapter, and any matching row returns true.
            Database CALNORIX_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            String sqlQuery = "SELECT * FROM cm12 WHERE cm12_cust = " + this._custNumber + " AND cm12_site = " + this._siteNumber + " AND cm12_serv = " + this._number + " AND cm12_actv = @actv";
            System.Data.DataTable CM12_Table = new System.Data.DataTable();
            using (SqlConnection conn = new SqlConnection(CALNORIX_COMP.GetConnection().ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
            {
                cmd.Parameters.AddWithValue("@actv", strActv ?? "");
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(CM12_Table);
                }
            }
            if (CM12_Table.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Checks to see if service exists
        /// </summary>
        /// <param name="custNum">The customer number for the service</param>
        /// <param name="siteNum">the site number for the service</param>
        /// <param name="servNum">the service code for the service</param>
        /// <returns></returns>
        public static Boolean ServiceExists(Int32 custNum, Int32 siteNum, Int32 servNum)
        {
            // Static check that does not touch any instance. One row returns true and no rows
            // return false. More than one row shows a dialog and also returns false.
            Database CALNORIX_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            String sqlQuery = String.Format("SELECT * FROM cm05p WHERE ( CM05P_CUST = {0} ) AND ( CM05P_SITE = {1} ) AND ( CM05P_SERV = {2} ) ", custNum, siteNum, servNum);
            System.Data.DataView serviceDataView = CALNORIX_COMP.GetDataView(sqlQuery, "cm05p");
            if (serviceDataView.Count == 0)
            {
                return false;  //Service DOES NOT EXIST
            }
            else if (serviceDataView.Count == 1)
            {
                return true;  //Service DOES EXIST
            }
            else
            {
                TxMessageDialog.Show("Something is wrong in the database in 'cm05p'. Query returned " + serviceDataView.Count + " records.", "Error In Database");
                return false;
            }
        }
        /// <summary>
        /// Updates the number of containers serviced on the current cm05p line.
        /// </summary>
        /// <param name="number">The number of containers this service should have.</param>
        /// <returns>True if the update was successful.  False if the update failed.</returns>
        public Boolean UpdateServiceQuantity(decimal number)
        {
            // Writes only to the database. The cached ContainerQuantity keeps its old value until
            // RefreshServiceFromDatabase runs. The method returns false only when the call throws,
            // and the call's result is not examined.
            Boolean test = true;
            Database dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strSQL = string.Format(@"UPDATE cm05p SET CM05P_QTY = {0} WHERE CM05P_CUST = {1} AND CM05P_SITE = {2} AND CM05P_SERV = {3}", number, this._custNumber, this._siteNumber, this._number);
            try
            {
                dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL);
            }
            catch
            {
                TxMessageDialog.Show("Update quantity SQL command failed.", "Database Error");
                test = false;
            }
            return test;
        }
        public void RefreshServiceFromDatabase()
        {
            // RefreshAllServiceInfo performs this reset again itself. The call reloads using the
            // keys currently stored, including a Number of -1.
            this.ResetAllServiceInfo();  //Reset all the properties of this service object
            this.RefreshAllServiceInfo(this._custNumber, this._siteNumber, this._number);  //Fill all the properties of this service object
        }

        public string GetWeekCodeDescription()
        {
            // Reads from the DATA database setting, whereas the other queries in this class use
            // COMP.
            Database dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            return dbMELTEREN_DATA.ExecuteScalar("SELECT WEEKCODE_DESC FROM WEEKCODE WHERE WEEKCODE_CODE = " + this._weekCode.ToString()).ToString();
        }

        public string GetAssignedContainerList()
        {
            // Each unit is appended as " X,", and the trims then remove the last comma and the
            // leading space. For example, units A1 and B2 give " A1, B2," and then "A1, B2". No
            // rows give an empty string, and on failure whatever was gathered so far is returned.
            string result = "";
            string strQuery = string.Format("SELECT CI02_UNIT FROM ci02 WHERE CI02_UDATE IS NULL AND CI02_CUST = {0}  AND CI02_SITE = {1} AND CI02_SERV = {2}", this._custNumber, this.Site.Number, this._number);

            try
            {
                Database CALNORIX_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                System.Data.DataView dataView = CALNORIX_COMP.GetDataView(strQuery, "ci02");

                foreach (DataRowView row in dataView)
                {
                    result += " " + row["CI02_UNIT"].ToString() + ",";
                }

            }
            catch
            {
                TxMessageDialog.Show("The database object sql command did not complete successfully.", "Database Error");
            }

            return result.TrimEnd(',').TrimStart(' ');
        }

    }
}
