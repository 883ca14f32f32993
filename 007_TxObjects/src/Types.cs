using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// A container is a piece of equipment found in table ci01, they may be assigned to a service, and have dates they can be assigned 
    /// and unassigned enbling a history of which customers they were used for.  Many attributes, such as size, type, lift and compact counts,
    /// maintenance history, repair history are stored about the container.  This class deals with some of those attributes.
    /// </summary>
    public class TxContainer
    {
        #region Variables

        private string _unitNumber;
        private TxCode _type = null;
        private decimal _size;
        private bool _compacted;
        private string _make;
        private DateTime _purchaseDate;
        private decimal _cost;
        private bool _active;
        private TxCode _nonUsable = null;
        private int _lifeExpectancy;
        private bool _casters;
        private TxCode _lidType = null;
        private bool _locked;
        private string _color;
        private bool _isCurrentlyAssigned;
        private decimal _lat = 0.00M;
        private decimal _long = 0.00M;
        private string _strYard;
        private TxContainer.CurrentAssignment _currentAssignment;
        #endregion

        #region Declare Data Members For DB Connectivity
        
        Database dbMELTEREN_COMP;

        private SqlConnection _sqlConn_MELTEREN_COMP;
        
        private DataTable _ci01;
        private SqlDataAdapter _sqlDA_ci01;
        private SqlCommand _sqlSelect_ci01;

        private DataTable _sm01;
        private SqlDataAdapter _sqlDA_sm01;
        private SqlCommand _sqlSelect_sm01;

        private DataTable _rm00b;
        private SqlDataAdapter _sqlDA_rm00b;
        private SqlCommand _sqlSelect_rm00b;

        #endregion

        #region External Properties

        /// <summary>
        /// Refresh all of the container's attributes when the unit number is changed.
        /// </summary>
        public string UnitNumber
        {
            get { return _unitNumber; }
            // Setting the unit number reloads every attribute from the database. If no single
            // matching row exists, the stored unit number becomes "-1" instead of the value that
            // was set.
            set
            {
                _unitNumber = value;
                RefreshAllContainerInfo(_unitNumber);
            }
        }

        /// <summary>
        /// Container's type code.
        /// </summary>
        public TxCode Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Container's size.
        /// </summary>
        public decimal Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Whether or not the container has compaction equipment.  Only roll-off style containers should have this.
        /// </summary>
        public bool Compacted
        {
            get { return _compacted; }
        }

        /// <summary>
        /// Container's manufacturer.
        /// </summary>
        public string Make
        {
            get { return _make; }
        }

        /// <summary>
        /// Container's purchase date.
        /// </summary>
        public DateTime PurchaseDate
        {
            get { return _purchaseDate; }
        }

        /// <summary>
        /// Container's original cost.
        /// </summary>
        public decimal Cost
        {
            get { return _cost; }
        }

        /// <summary>
        /// Whether or not the container is avaialable to use.
        /// </summary>
        public bool Active
        {
            get { return _active; }
        }

        /// <summary>
        /// Whether or not this container is not being used and why, i.e., damaged, out for service, waiting in stock, etc...
        /// </summary>
        public TxCode NonUsableReason
        {
            get { return _nonUsable; }
        }

        /// <summary>
        /// The container's life expectancy in years.
        /// </summary>
        public int LifeExpectancy
        {
            get { return _lifeExpectancy; }
        }

        /// <summary>
        /// Whether or nor the container has casters.  Out of date.
        /// </summary>
        public bool CastersFlag
        {
            get { return _casters; }
        }

        /// <summary>
        /// Foreign key to lid type table.
        /// </summary>
        public TxCode LidType
        {
            get { return _lidType; }
        }

        /// <summary>
        /// Just a flag, whether or not the container has been locked.
        /// </summary>
        public bool Locked
        {
            get { return _locked; }
        }

        /// <summary>
        /// It's colour.
        /// </summary>
        public string Colour
        {
            get { return _color; }
        }

        /// <summary>
        /// Boolean flag indicating whether or not the container is assigned to a service.
        /// </summary>
        public bool IsCurrentlyAssigned
        {
            get { return _isCurrentlyAssigned; }
        }

        /// <summary>
        /// Object with all of the currently assigned service info, if the container is currently assigned.  Null if not.
        /// </summary>
        public TxContainer.CurrentAssignment CurrentActivity
        {
            get { return _currentAssignment; }
        }

        /// <summary>
        /// There is functionality in the container moves screen to assign a 'yard' for stored containers.  This returns the yard as a string.
        /// </summary>
        public string Yard
        {
            get { return _strYard; }
        }

        /// <summary>
        /// If you are using the Android integration to assign containers, this should store the latt/long from where the container was assigned.
        /// It is stores in container table ci01.
        /// </summary>
        public decimal Latitude
        {
            get { return _lat; }
        }

        /// <summary>
        /// If you are using the Android integration to assign containers, this should store the latt/long from where the container was assigned.
        /// It is stores in container table ci01.
        /// </summary>
        public decimal Longitude
        {
            get { return _long; }
        }
        #endregion

        #region External Methods

        /// <summary>
        /// Default constructor for a container.  Container attributes are null.
        /// </summary>
        public TxContainer()
        {
            this._unitNumber = "";
        }

        /// <summary>
        /// Constructor for the container class.  Populates the attributes of a container by quering the database and finding the 
        /// record with the unique key provided as a parameter.
        /// </summary>
        /// <param name="unitNum"></param>
        public TxContainer(string unitNum)
        {
            // The database is queried inside the constructor. A missing unit is reported through
            // UnitNumber being "-1", not by an exception.
            this._unitNumber = unitNum;
            RefreshAllContainerInfo(_unitNumber);  //method to re-get all container info based on changing a unit number.
        }

        /// <summary>
        /// Method to refresh all container information from the database.
        /// </summary>
        /// <param name="unitNum"></param>
        public void RefreshAllContainerInfo(string unitNum)
        {
            _sqlConn_MELTEREN_COMP = new SqlConnection();

            _sqlDA_ci01 = new SqlDataAdapter();
            _sqlSelect_ci01 = new SqlCommand();
            _ci01 = new DataTable();

            _sqlDA_sm01 = new SqlDataAdapter();
            _sqlSelect_sm01 = new SqlCommand();
            _sm01 = new DataTable();

            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_ci01.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_ci01.SelectCommand = _sqlSelect_ci01;

            _sqlSelect_ci01.CommandText = "SELECT ci01.*, cd15.CD15_DESC, cd16.CD16_DESC, MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_DESC FROM ci01 ";
            _sqlSelect_ci01.CommandText += "LEFT OUTER JOIN cd15 ON ci01.CI01_CODE = cd15.CD15_CODE ";
            _sqlSelect_ci01.CommandText += "LEFT OUTER JOIN cd16 ON ci01.CI01_TYPE = cd16.CD16_CODE ";
            _sqlSelect_ci01.CommandText += "LEFT OUTER JOIN MELTEREN_DATA.dbo.LIDTYPE ON ci01.CI01_LIDS = MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_CODE ";
            _sqlSelect_ci01.CommandText += "WHERE CI01_UNIT = @unitNum ";
            _sqlSelect_ci01.Parameters.AddWithValue("@unitNum", unitNum == null ? (object)DBNull.Value : unitNum);

            try
            {
                _sqlDA_ci01.Fill(_ci01);
            }
            catch (Exception err)
            {
                TxMessageDialog.Show(err.Message);
                _unitNumber = "-1";
            }

            // A unit number of "-1" marks a failed load, whether the unit was not found, was
            // duplicated or the query failed. On that path every attribute keeps its previous
            // value, and CurrentActivity is not rebuilt.
            if (_ci01.Rows.Count == 0)
            {
                //no container returned.
                _unitNumber = "-1";
                return;
            }
            else if (_ci01.Rows.Count > 1)
            {
                TxMessageDialog.Show("Error:  Returned more than one container.  Something is wrong in the database.", "Database Error");
                _unitNumber = "-1";
                return;
            }

            _type = new TxCode("CD16", _ci01.Rows[0]["ci01_type"].ToString());

            // A null column leaves the field unchanged, so on a reload it keeps the value from the
            // previously loaded unit.
            if (_ci01.Rows[0]["ci01_size"] != System.DBNull.Value)
                _size = (decimal)_ci01.Rows[0]["ci01_size"];

            if (_ci01.Rows[0]["ci01_comp"] != System.DBNull.Value)
                _compacted = (bool)_ci01.Rows[0]["ci01_comp"];

            _make = _ci01.Rows[0]["ci01_make"].ToString();

            if (_ci01.Rows[0]["ci01_pdte"] != System.DBNull.Value)
                _purchaseDate = (DateTime)_ci01.Rows[0]["ci01_pdte"];

            if (_ci01.Rows[0]["ci01_cost"] != System.DBNull.Value)
                _cost = (decimal)_ci01.Rows[0]["ci01_cost"];

            if (_ci01.Rows[0]["ci01_avbl"] != System.DBNull.Value)
                _active = (bool)_ci01.Rows[0]["ci01_avbl"];

            _nonUsable = new TxCode("CD15", _ci01.Rows[0]["ci01_code"].ToString());

            if (_ci01.Rows[0]["ci01_life"] != System.DBNull.Value)
                _lifeExpectancy = (int)_ci01.Rows[0]["ci01_life"];

            if (_ci01.Rows[0]["ci01_cast"] != System.DBNull.Value)
                _casters = (bool)_ci01.Rows[0]["ci01_cast"];

            if (_ci01.Rows[0]["ci01_lids"] != System.DBNull.Value)
                //2.7.2009 fixed to return empty string for column ci01_lids when there is not lidtype assigned
                _lidType = new TxCode("LIDTYPE", _ci01.Rows[0]["ci01_lids"].ToString(), true);
            else
                _lidType = new TxCode ();

            if (_ci01.Rows[0]["ci01_lock"] != System.DBNull.Value)
                _locked = (bool)_ci01.Rows[0]["ci01_lock"];

            //colr is varchar 15 so automatically nullable.
            _color = _ci01.Rows[0]["ci01_colr"].ToString();

            if (_ci01.Rows[0]["ci01_latt"] != System.DBNull.Value)
                _lat = (decimal)_ci01.Rows[0]["ci01_latt"];

            if (_ci01.Rows[0]["ci01_long"] != System.DBNull.Value)
                _long = (decimal)_ci01.Rows[0]["ci01_long"];

            // This must come last. It sets _isCurrentlyAssigned on this object, and the assign and
            // unassign checks read that flag.
            _currentAssignment = new TxContainer.CurrentAssignment(this);
        }

        /// <summary>
        /// Accepts a between two dates service information to calculate how many lifts were made.
        /// </summary>
        /// <param name="custNum"></param>
        /// <param name="numSite"></param>
        /// <param name="numServ"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetNumberOfLiftsForActivity(Int32 custNum, int numSite, int numServ, DateTime startDate, DateTime endDate)
        {
            _sqlSelect_sm01.Connection = _sqlConn_MELTEREN_COMP;
            // Dates are sent as short date strings in the current culture, and both ends are
            // inclusive. The count is of sm01 rows for the service, not of this container's
            // pickups. On a query failure the result is 0.
            _sqlSelect_sm01.CommandText = "DECLARE @dateFrom SMALLDATETIME SET @dateFrom = '" + startDate.ToShortDateString() + "' ";
            _sqlSelect_sm01.CommandText += "DECLARE @dateTo SMALLDATETIME SET @dateTo = '" + endDate.ToShortDateString() + "' ";
            _sqlSelect_sm01.CommandText += "SELECT * FROM SM01 WHERE ( SM01_CUST = " + custNum + " ) ";
            _sqlSelect_sm01.CommandText += "AND ( SM01_SITE = " + numSite + " ) ";
            _sqlSelect_sm01.CommandText += "AND ( SM01_SERV = " + numServ + " ) ";
            _sqlSelect_sm01.CommandText += "AND SM01_DATE BETWEEN @dateFrom AND @dateTo";

            _sqlDA_sm01.SelectCommand = _sqlSelect_sm01;

            try
            {
                // The table is shared between calls, so it is cleared first and each call counts
                // only its own rows.
                _sm01.Clear();
                _sqlDA_sm01.Fill(_sm01);
            }
            catch (Exception err)
            {
                TxMessageDialog.Show(err.Message);
            }

            return _sm01.Rows.Count;
        }

        /// <summary>
        /// Using the service group table, finds out if the rules allow the container selected to do the service type selected.
        /// </summary>
        /// <param name="serviceTypeCode"></param>
        /// <returns></returns>
        public bool InGroup(string serviceTypeCode)
        {
            bool tempFlag = false;

            _sqlSelect_rm00b = new SqlCommand();
            _sqlDA_rm00b = new SqlDataAdapter();
            _rm00b = new DataTable();

            _sqlSelect_rm00b.Connection = _sqlConn_MELTEREN_COMP;
            _sqlSelect_rm00b.CommandText = "SELECT * FROM rm00b";
            _sqlDA_rm00b.SelectCommand = _sqlSelect_rm00b;

            try
            {
                // All of rm00b is loaded and then filtered in memory. A load failure leaves the
                // table without rows, so the method returns false.
                _sqlDA_rm00b.Fill(_rm00b);
            }
            catch (Exception err)
            {
                TxMessageDialog.Show(err.Message);
            }

            _rm00b.DefaultView.Sort = "RM00B_CONT, RM00B_SERV";
            // Quotes are doubled so a code containing ' cannot break the DataView filter
            // expression. A null code is matched as an empty string.
            _rm00b.DefaultView.RowFilter = "RM00B_CONT = '" + EscapeFilterValue(this._type.Code) + "' AND RM00B_SERV = '" + EscapeFilterValue(serviceTypeCode) + "'";

            // Only exactly one matching rm00b row means the container type may do the service. No
            // rows means it may not, and duplicate rows also return false after a warning.
            if (_rm00b.DefaultView.Count == 0)
            {
                tempFlag = false;
            }
            else if (_rm00b.DefaultView.Count == 1)
            {
                tempFlag = true;
            }
            else
            {
                tempFlag = false;
                TxMessageDialog.Show("More than 1 record came back as a result in the query of the database.  Possible problem in the rm00b table.", "Database Error");
            }

            return tempFlag;
        }

        /// <summary>
        /// Null becomes an empty string so the filter still builds.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public int GetNextContainer()
        {
            return 1;
        }

        public int GetNextActiveContainer()
        {
            int ciUnit = -1;
            
            return ciUnit;
        }

        public int GetPreviousContainer()
        {
            int ciUnit = -1;
            
            return ciUnit;
        }

        public int GetPreviousActiveContainer()
        {
            int ciUnit = -1;
            
            return ciUnit;
        }
        
        public bool AssignContainerToService(Int32 customerNumber, Int32 siteNumber, Int32 serviceNumber)
        {
            //Overloaded so that messages can be suppressed.
            return AssignContainerToService(customerNumber, siteNumber, serviceNumber, true);
        }

        public bool AssignContainerToService(Int32 customerNumber, Int32 siteNumber, Int32 serviceNumber, bool showMessages)
        {
            return AssignContainerToService(customerNumber, siteNumber, serviceNumber, showMessages, DateTime.Today, 0);
        }

        /// <summary>
        /// Assignment requires, in order, that the container is usable, is not already assigned,
        /// the service exists, and the service is not customer owned. An assignCall of 0 stores
        /// NULL as the call id.
        /// </summary>
        public bool AssignContainerToService(Int32 customerNumber, Int32 siteNumber, Int32 serviceNumber, bool showMessages, DateTime assignDate, int assignCall)
        {
            //Overloaded so that a date other than today can be specified.
            bool tempFlag = true;

            if (_active == false)
            {
                TxMessageDialog.Show("Cannot assign an unusable container. To assign, change the usable flag and try again.", "Unable To Assign");
                tempFlag = false;
            }
            else if( _isCurrentlyAssigned )
            {
                TxMessageDialog.Show("Cannot assign a container that has already been assigned to another service.", "Unable To Assign");
                tempFlag = false;
            }
            else if (!TxService.ServiceExists(customerNumber, siteNumber, serviceNumber))
            {
                TxMessageDialog.Show("The service you selected does not exist.  Please choose another service.", "Unable To Find Service", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tempFlag = false;
            }
            else if (new TxService(customerNumber, siteNumber, serviceNumber).Ownership == true)
            {
                TxMessageDialog.Show("The container can not be assigned because the customer has ownership of the container.", "Customer Owned Container", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tempFlag = false;
            }
            else
            {
                //Container is active, not assigned elsewhere, and ownership is not true.  Try to assign the container to the service.

                DialogResult userInput = DialogResult.Yes;
                //show message regarding size differences between container and service. only if showMessages is true.
                if ( showMessages && _size != new TxService(customerNumber, siteNumber, serviceNumber).ContainerSize )
                {
                    userInput = TxMessageDialog.Show("The container size and service size are not the same.  Do you still wish to continue?", "Size Difference", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }

                if (userInput == DialogResult.Yes)
                {
                    string tempCallCode;

                    if (assignCall == 0)
                        tempCallCode = "NULL";
                    else
                        tempCallCode = assignCall.ToString();

                    String sqlText = "DECLARE @now DATETIME, @callId int SET @now = '" + assignDate.ToString() + "' SET @callId = " + tempCallCode + " INSERT INTO ci02 (CI02_UNIT, CI02_CUST, CI02_SITE, CI02_SERV, CI02_ADATE, CI02_CALLA) VALUES ( '{0}', {1}, {2}, {3}, @now, @callId )";
                    String parsedSQL = String.Format(sqlText, CommonUtility.CheckSingleQuotation(_unitNumber), customerNumber, siteNumber, serviceNumber);

                    try
                    {
                        Database database = new Database ( User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true );
                         database.ExecuteSqlNonQuery ( parsedSQL );
                         // Any stored latitude and longitude are cleared when the container is
                         // assigned.
                         database.ExecuteSqlNonQuery("update ci01 set ci01_latt=null,ci01_long=null where ci01_unit='" + _unitNumber.Replace("'", "''") + "'");

                         User.SetLoadTestScript("RouteComplete", parsedSQL);
                        TxService tempService = new TxService(customerNumber, siteNumber, serviceNumber);
                        // After the insert, the service's stored container quantity is compared
                        // with the live count of assigned containers and updated only when they
                        // differ.
                        decimal tempOldQty = tempService.ContainerQuantity;
                        decimal tempNewQty = tempService.NumberOfContainersAssigned;

                        if (tempNewQty != tempOldQty)
                            tempService.UpdateServiceQuantity(tempNewQty);

                        // Only the flag is set here. CurrentActivity still holds the state from
                        // before this assignment until the container info is refreshed.
                        this._isCurrentlyAssigned = true;
                    }
                    catch
                    {
                        TxMessageDialog.Show("Error attempting to write a record into 'ci02'.  Container was not assigned.", "Assignment Error");
                        tempFlag = false;
                    }
                }
                else{
                    //User chose to quit.
                    tempFlag = false;
                }
            }

            return tempFlag;
        }

        /// <summary>
        /// Runs the same checks as assignment and always asks about a size mismatch. It writes
        /// nothing, so a caller can ask the user before any changes are made.
        /// </summary>
        public bool CheckIfAssignmentIsValid(Int32 customerNumber, Int32 siteNumber, Int32 serviceNumber)
        {
            //This exact same code is in the assignment method, they must be run sepratly however, as after this one, the user may say no when asked if they want to 
            //make changes to the sites container requirement.  If this is done after a routine is assigned, things may get confused.
            bool tempFlag = true;
            if (_active == false)
            {
                TxMessageDialog.Show("Cannot assign an unusable container.", "Unable To Assign");
                tempFlag = false;
            }
            else if (_isCurrentlyAssigned)
            {
                TxMessageDialog.Show("Cannot assign a container that has already been assigned to another service.", "Unable To Assign");
                tempFlag = false;
            }
            else if (!TxService.ServiceExists(customerNumber, siteNumber, serviceNumber))
            {
                TxMessageDialog.Show("The service you selected does not exist.  Please choose another service.", "Unable To Find Service", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tempFlag = false;
            }
            else if (new TxService(customerNumber, siteNumber, serviceNumber).Ownership == true)
            {
                TxMessageDialog.Show("The service can not be assigned because the customer has ownership of the container.", "Customer Owned Container", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tempFlag = false;
            }
            else
            {
                DialogResult userInput = DialogResult.Yes;

                if (_size != new TxService(customerNumber, siteNumber, serviceNumber).ContainerSize)
                {
                    userInput = TxMessageDialog.Show("The container size and service size are not the same.  Do you still wish to continue?", "Size Difference", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }

                if (userInput != DialogResult.Yes)
                {
                    //User chose no, so fail.
                    tempFlag = false;
                }
            }

            return tempFlag;
        }

        public bool UnassignContainerFromCurrentService()
        {

            //Overloaded to include date of other change
            return (UnassignContainerFromCurrentService(DateTime.Today, 0));
        }

        public bool UnassignContainerFromCurrentService(DateTime UnassignDate, int unassignCall)
        {
            bool tempFlag = true;

            // Relies on the flag set by the last refresh. If that refresh found more than one open
            // assignment, this always refuses.
            if (_isCurrentlyAssigned == false)
            {
                TxMessageDialog.Show("Cannot unassign a container that has not been assigned to a service.", "Unable To Unassign");
                tempFlag = false;
            }
            else
            {
                string tempCallCode;

                if (unassignCall == 0)
                    tempCallCode = "NULL";
                else
                    tempCallCode = unassignCall.ToString();
                // The update closes every open ci02 row for this unit and stores only the date
                // part of the unassign date.
                string sqlText = "DECLARE @date SMALLDATETIME, @callId int SET @date = '" + UnassignDate.ToShortDateString() + "' SET @callId = " + tempCallCode + " UPDATE ci02 SET CI02_UDATE = @date, CI02_CALLU = @callId WHERE CI02_UNIT = '{0}' AND CI02_UDATE IS NULL";
                String parsedSQL = String.Format(sqlText, CommonUtility.CheckSingleQuotation(_unitNumber));

                try
                {
                    TxService tempService = new TxService(_currentAssignment.Customer, _currentAssignment.Site, _currentAssignment.Service);
                    tempService.RefreshServiceFromDatabase();
                    decimal tempOldQty;
                    tempOldQty = tempService.ContainerQuantity;
                    Database database = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                     database.ExcuteSqlNonQuery(parsedSQL);
                     database.ExecuteSqlNonQuery("UPDATE CI01 SET CI01_LATT=null, CI01_LONG=null where ci01_unit='" + _unitNumber.Replace("'", "''") + "'");
                     User.SetLoadTestScript("RouteComplete", parsedSQL);
                    decimal tempNewQty = tempService.NumberOfContainersAssigned;

                    // The quantity is written unconditionally here, unlike assignment, which
                    // writes only on a change.
                    tempService.UpdateServiceQuantity(tempNewQty);

                    /*24.9.2007 changed from setting flag.  Sometimes it would update container by couning the number of records in ci04 with null in the adate.
                     * unassigning would cause the count to drop by one.  However that adate was null so it set isAssigned to false.  Now always recount.*/
                    RefreshAllContainerInfo(this._unitNumber);
                }
                catch
                {
                    TxMessageDialog.Show("Error attempting to update a record in 'ci02'.  Container was not unassigned.", "Unassignment Error");
                    tempFlag = false;
                }
            }

            return tempFlag;
        }

        public bool UnassignContainerFromCurrentTruck(DateTime UnassignDate, int truck)
        {
            bool tempFlag = false;

            try
            {
                // This closes only open ci02t rows of type 'T' for the given truck. It also clears
                // the truck, latitude and longitude on ci01 whether or not a ci02t row matched.
                String sqlText = "update ci02t set ci02t_dateu='" + UnassignDate.ToString() + "', ci02t_useru='" + CommonUtility.CheckSingleQuotation(User.strUserId) + "'\r\n" +
                    @"                    where ci02t_typeid = " + truck + " and ci02t_unit='" + _unitNumber.Replace("'", "''") + "' and ci02t_dateu is null and ci02t_type='T'";
                Database database = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                database.ExecuteSqlNonQuery(sqlText);
                //18.5.2011 changed to look up right truck number to set to null.

                sqlText = @"update ci01 set ci01_truk=null, ci01_latt=null, ci01_long=null where ci01_unit='" + _unitNumber.Replace("'", "''") + "'";
                database.ExecuteSqlNonQuery(sqlText);
                // The Android side is told only when both the user and the company have the
                // integration turned on.
                if (User.bAndroid && TxAndroid.AndroidCompany)
                {
                    //9.6.2014 added android integration to put containers back to the first page.
                    TxAndroid ta = new TxAndroid();
                    ta.UnassignContainer(truck, _unitNumber);
                }

                // True means the statements ran, not that any row was changed.
                tempFlag = true;
            }
            catch
            {
                TxMessageDialog.Show("Error attempting to update the container record.  Container was not unassigned.", "Unassignment Error");
                tempFlag = false;
            }

            return tempFlag;
        }

        /// <summary>
        /// Writes the yard straight to ci01. The Yard property is not updated here and is never
        /// filled in by the load shown above.
        /// </summary>
        public void AssignYard(string strYard)
        {
            string strSQL;

            strSQL = "UPDATE CI01 SET ";
            strSQL += "CI01_YARD = '" + CommonUtility.CheckSingleQuotation(strYard) + "' ";
            strSQL += "WHERE CI01_UNIT = '" + CommonUtility.CheckSingleQuotation(_unitNumber) + "'";
            Database dbNew = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            dbNew.ExcuteSqlNonQuery(strSQL);

            User.SetLoadTestScript("RouteComplete", strSQL);
        }

        #endregion

        #region Sub Classes

        /// <summary>
        /// Object that contains information about the currently assigned service to this container, if it is assigned.
        /// </summary>
        public class CurrentAssignment
        {
            private SqlConnection _sqlConn_MELTEREN_COMP;
            private DataTable _ci02;
            private DataTable _sm01;
            private SqlDataAdapter _sqlDA_ci02;
            private SqlDataAdapter _sqlDA_sm01;
            private SqlCommand _sqlSelect_ci02;
            private SqlCommand _sqlSelect_sm01;
            private int _numberOfDaysAssigned;
            private DateTime _startDate;
            private int _numberOfLifts;
            private bool _isCurrentlyAssigned;

            Database dbMELTEREN_COMP;

            /// <summary>
            /// Customer of the service the container is currently assigned to.
            /// </summary>
            public int Customer
            {
                get { return (int)_ci02.DefaultView[0]["ci02_cust"]; }
            }

            /// <summary>
            /// Site id of the service the container is currently assigned to.
            /// </summary>
            public int Site
            {
                get { return (int)_ci02.DefaultView[0]["ci02_site"]; }
            }

            /// <summary>
            /// Service id of the service the container is currently assigned to.
            /// </summary>
            public int Service
            {
                get { return (int)_ci02.DefaultView[0]["ci02_serv"]; }
            }

            /// <summary>
            /// Number of days the container has been assigned to the service it is currently assigned to.
            /// </summary>
            public int NumberOfDaysAssigned
            {
                get { return _numberOfDaysAssigned; }
            }

            /// <summary>
            /// Start date of current assignment.
            /// </summary>
            public DateTime StartDate
            {
                get { return _startDate; }
            }

            /// <summary>
            /// Number of current lifts made from the service the container is assigned to.
            /// </summary>
            public int NumberOfLifts
            {
                // Runs a new query on every read. The count covers every sm01 entry for the
                // service from the assign date through today, inclusive, not just this container's
                // pickups.
                get { return GetNumberOfLifts(); }
            }

            /// <summary>
            /// Constructor, sets properties of inner class.
            /// </summary>
            /// <param name="parent"></param>
            public CurrentAssignment(TxContainer parent)
            {
                _sqlConn_MELTEREN_COMP = new SqlConnection();
                
                _sqlDA_ci02 = new SqlDataAdapter();
                _sqlSelect_ci02 = new SqlCommand();
                _ci02 = new DataTable();

                _sqlDA_sm01 = new SqlDataAdapter();
                _sqlSelect_sm01 = new SqlCommand();
                _sm01 = new DataTable();

                dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

                _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
                _sqlSelect_ci02.Connection = _sqlConn_MELTEREN_COMP;
                _sqlSelect_ci02.CommandText = "SELECT * FROM CI02 WHERE CI02_UNIT = @unitNum";
                _sqlSelect_ci02.Parameters.AddWithValue("@unitNum", parent._unitNumber == null ? (object)DBNull.Value : parent._unitNumber);
                _sqlDA_ci02.SelectCommand = _sqlSelect_ci02;

                try
                {
                    _sqlDA_ci02.Fill(_ci02);
                }
                catch (Exception err)
                {
                    TxMessageDialog.Show(err.Message);
                }

                // An open assignment is a ci02 row with no unassign date. History rows stay in the
                // table, so only this filter decides whether the container is assigned. Customer,
                // Site and Service read row 0 of this filtered view, so they must only be read
                // when exactly one row matches.
                _ci02.DefaultView.RowFilter = "ci02_udate IS NULL";
                int assignCount = _ci02.DefaultView.Count;

                if (assignCount == 0)
                {
                    //container is not assigned to a service.
                    _isCurrentlyAssigned = false;
                    _numberOfDaysAssigned = 0;
                    _numberOfLifts = 0;
                    _startDate = DateTime.Today;
                }
                else if (assignCount == 1)
                {
                    //container is properly assigned.
                    _isCurrentlyAssigned = true;
                    _startDate = (DateTime)_ci02.DefaultView[0]["ci02_adate"];
                    TimeSpan difference = DateTime.Today - _startDate;
                    // Whole days from the assign date to today. An assign date later than today
                    // gives a negative count.
                    _numberOfDaysAssigned = difference.Days;
                    _numberOfLifts = 0;
                }
                else
                {
                    // Two or more open rows are treated as unassigned, so every assign and
                    // unassign path sees the container as not assigned.
                    TxMessageDialog.Show("More than one assignment came back with a null unassigned date.", "Database Error");
                    _isCurrentlyAssigned = false;
                    _numberOfDaysAssigned = 0;
                    _numberOfLifts = 0;
                    _startDate = DateTime.Today;
                }


                // This is the only place the parent's assigned flag is set from the database. The
                // assign and unassign methods rely on it having been refreshed.
                parent._isCurrentlyAssigned = _isCurrentlyAssigned;
            }

            /// <summary>
            /// Inner class method to get the number of lifts this container has made, since it was first assigned to the service it is currently handling.
            /// </summary>
            /// <returns></returns>
            private int GetNumberOfLifts()
            {
                _sqlSelect_sm01.Connection = _sqlConn_MELTEREN_COMP;
                _sqlSelect_sm01.CommandText = "DECLARE @dateFrom SMALLDATETIME SET @dateFrom = '" + _startDate.ToShortDateString() + "' ";
                _sqlSelect_sm01.CommandText += "DECLARE @today SMALLDATETIME SET @today = '" + DateTime.Today.ToShortDateString() + "' ";
                _sqlSelect_sm01.CommandText += "SELECT * FROM SM01 WHERE ( SM01_CUST = " + _ci02.DefaultView[0]["ci02_cust"].ToString() + " ) ";
                _sqlSelect_sm01.CommandText += "AND ( SM01_SITE = " + _ci02.DefaultView[0]["ci02_site"].ToString() + " ) ";
                _sqlSelect_sm01.CommandText += "AND ( SM01_SERV = " + _ci02.DefaultView[0]["ci02_serv"].ToString() + " ) ";
                _sqlSelect_sm01.CommandText += "AND SM01_DATE BETWEEN @dateFrom AND @today";

                _sqlDA_sm01.SelectCommand = _sqlSelect_sm01;

                try
                {
                    // The table is not cleared before filling, so it depends on each new
                    // CurrentAssignment starting with an empty table.
                    _sqlDA_sm01.Fill(_sm01);
                }
                catch (Exception err)
                {
                    TxMessageDialog.Show(err.Message);
                }

                _numberOfLifts = _sm01.Rows.Count;
                return _numberOfLifts;
            }
        } //end inner class CurrentAssignment

        #endregion
    }

    #region CodeTables
    /// <summary>
    /// This class handles functionality specific to the container type code table, such as finding if a service is part of a group,
    /// i.e, compactor service cannot be made with a roll-off container.
    /// </summary>
    public class TxContainerType : TxCode
    {
        #region External Methods
        public TxContainerType()
        {
            //default constructor.
        }

        public TxContainerType(string strCode)
            : base("CD16", strCode)
        {
            //do nothing, constructor is here in case I want to extend in future.
        }

        /// <summary>
        /// Checks to see if a service type is part of the group that this container belongs to..
        /// </summary>
        /// <param name="serviceTypeCode"></param>
        /// <returns></returns>
        public bool IsServiceTypeInGroup(string serviceTypeCode)
        {

            if (_db_MELTEREN_COMP == null)
            {
                _db_MELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            }

            // Same rule as TxContainer.InGroup: true only when exactly one rm00b row pairs this
            // container type with the service type.
            DataView tempView = _db_MELTEREN_COMP.GetDataView("SELECT RM00B_SERV FROM rm00b WHERE RM00B_CONT = '" + CommonUtility.CheckSingleQuotation(this._code) + "' AND RM00B_SERV = '" + CommonUtility.CheckSingleQuotation(serviceTypeCode) + "'","rm00b");

            if (tempView == null || tempView.Count <= 0 || tempView.Count > 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
    #endregion
    #region Material Rates
    /// <summary>
    /// Prices billed material by the price type on its lf10d row: F flat, V formula, T tiered or S
    /// stepped.
    /// </summary>
    public class TxContractMaterial
    {
        /// <summary>
        /// Returns the billed amount for a quantity of one contract material, not a unit rate. The
        /// billing date is used only by formula pricing.
        /// </summary>
        public static decimal GetMaterialRate(int contractMaterialId, decimal billingQty, DateTime billingDate)
        {
            decimal amount = 0.00M;
            decimal rate = 0.00M;

            Database database;
            database = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            DataView dvTemp;
            string strSQL;
            strSQL = "SELECT * FROM lf10d WHERE LF10D_ID = " + contractMaterialId;
            dvTemp = database.GetDataView(strSQL, "lf10d");

            // The amount is 0 when the id matches no row or more than one row, and also when the
            // price type is not F, V, T or S.
            if (dvTemp.Count == 1)
            {
                string rateType = dvTemp[0]["LF10D_PRICETYPE"].ToString();

                switch (rateType)
                {
                    case "F":
                        rate = (decimal)dvTemp[0]["LF10D_RATE"];
                        amount = billingQty * rate;
                        break;
                    case "V":
                        TxFormula formula = new TxFormula(dvTemp[0]["LF10D_FMLA"].ToString().Trim(), dvTemp[0]["LF10D_MATL"].ToString(), dvTemp[0]["LF10D_BUOM"].ToString(), billingDate);
                        rate = formula.Rate();
                        // Only the formula rate is rounded, to three places with halves going up
                        // in magnitude, before it is multiplied. For example, a rate of 1.23456
                        // becomes 1.235, and a quantity of 10 gives 12.35. The product itself is
                        // not rounded.
                        amount = billingQty * Math.Round(rate, 3, MidpointRounding.AwayFromZero);
                        break;
                    // Tiered pricing charges the whole quantity at one rate. That rate comes from
                    // the first tier, in ascending cap order, whose cap is at or above the
                    // quantity. With tiers (100, 2.00) and (500, 1.50), a quantity of 300 uses
                    // 1.50, giving 450.00. Above every cap the last tier's rate applies, so 600
                    // gives 900.00. With no tier rows the rate stays 0.
                    case "T":
                        strSQL = "SELECT * FROM lf10t WHERE LF10T_LINK = " + contractMaterialId + " ORDER BY LF10T_CAP";
                        dvTemp = database.GetDataView(strSQL, "lf10t");
                        foreach (DataRowView drvControls in dvTemp)
                        {
                            rate = (decimal)drvControls["LF10T_RATE"];
                            // A quantity exactly equal to a cap falls in that tier, so 100 uses
                            // rate 2.00 in the example above.
                            if ((decimal)drvControls["LF10T_CAP"] >= billingQty)
                            {
                                break;
                            }
                        }
                        amount = billingQty * rate;
                        break;
                    // Stepped pricing charges each band of quantity at that band's own rate. Tiers
                    // are read in ascending cap order, and tempCap tracks how much quantity has
                    // been charged so far. For example, take tiers (cap 100, rate 2.00) and (cap
                    // 500, rate 1.50). A quantity of 300 costs 100×2.00 + 200×1.50 = 500.00. A
                    // quantity of 600 costs 200.00 + 400×1.50 + 100×1.50 = 950.00.
                    case "S":
                        strSQL = "SELECT * FROM lf10t WHERE LF10T_LINK = " + contractMaterialId + " ORDER BY LF10T_CAP";
                        dvTemp = database.GetDataView(strSQL, "lf10t");
                        decimal tempCap = 0.00M;
                        foreach (DataRowView drvControls in dvTemp)
                        {
                            rate = (decimal)drvControls["LF10T_RATE"];
                            if ((decimal)drvControls["LF10T_CAP"] >= billingQty)
                            {
                                amount += rate * (billingQty - tempCap);
                                tempCap = billingQty;
                                break;
                            }
                            else
                            {
                                amount += rate * ((decimal)drvControls["LF10T_CAP"] - tempCap);
                                tempCap += (decimal)drvControls["LF10T_CAP"] - tempCap;
                            }
                        }
                        // Quantity above the highest cap is charged at the last tier's rate. With
                        // no tier rows, rate is still 0 here, so the amount stays 0.
                        if (billingQty > tempCap)
                        {
                            amount += rate * (billingQty - tempCap);
                        }
                        break;
                }
            }
            return amount;

        }    
    }
    #endregion
}
