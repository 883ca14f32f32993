/*
 * Reads and writes per-user, per-company and global settings kept as Parameter/Value rows in the
 * Dispatch table, plus a separate server, user and password set. TxProgramSetup loads one slice of
 * Dispatch into a sorted DataView with one of the LoadSettings overloads, and the typed Get
 * methods look values up there, falling back to built-in defaults. ChangeParameter edits or adds
 * rows in that view, and SaveSetup writes each added or changed row back with user and company
 * codes chosen by parameter number. TxMOBSetup reads parameters 501 to 503 into a server, port,
 * user and password, and rewrites those three rows together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using MelveZo;

namespace TxObjects
{
    public class TxProgramSetup
    {
        /// <summary>
        /// Default "0" of the Messaging parameter in _GetDefault corresponds to None here.
        /// </summary>
        public enum MessagingType
        {
            None = 0,
            EmailDriver = 1,
            EmailTruck = 2,
            Standard = 15
        }

        /// <summary>
        /// Default "0" of the GPSType parameter in _GetDefault corresponds to None here.
        /// </summary>
        public enum GPSType
        {
            None = 0,
            AtRoad = 20,
            FleetBoss = 40,
            ISR = 80,
            Fake = 100,
            AirClic = 120,
            FleetMind = 125,
            Standard = 130,
            Android = 135
        }

        // Enum Values of Parameters in the
        // Program Setup Table.
        public enum Parameter
        {
            //Screen Users, Colors, etc.
            OddColor = 1,
            EvenColor = 2,
            FontName = 3,
            FontSize = 4,
            FontStyle = 5,
            FontColor = 6,
            Refresh = 20,
            ColumnMoving = 21,
            ColumnResizing = 22,
            RecordLocks = 23,
            AutoSize = 24,
            RefreshEnabled = 25,                        
            TopButtons = 40,
            MiddleButtons = 41,
            BottomButtons = 42,
            //Dispatch Users, GPS and Messaging Setup
            GPSUser = 60,
            GPSPassword = 61,
            GPSServer = 62,
            GPSType = 63,
            Messaging = 64,
            MessageBody = 65,
            MessageSubject = 66,
            SendMessage =67,
            MessageUser=68,
            MessagePassword=69,
            //Splitter Position on Main Program Screen.
            SplitterPosition = 100,
            //Map Screen On and Off options.
            MapWindowX = 110,
            MapWindowY = 111,
            MapWindowWidth = 112,
            MapWindowHeight = 113,
            MapFixed = 114,
            MapHides = 115,
            GridSelectPrinter = 116,
            ShowInactive = 151,
            SortRoutesByDriverName = 152,
            AssignWidth = 160,
            AssignHeight = 161,
            ActivityColour = 170,
            ContainerTypeColour = 171,
            //Route Modeling Map Screen
            RouteModelingMapWindowX = 200,
            RouteModelingMapWindowY = 201,
            RouteModelingMapWindowWidth = 202,
            RouteModelingMapWindowHeight = 203,
            RouteModelingMapFixed = 204,
            ContractDetailSize = 205,
            //Overdue Invoice Details
            OverdueLetter31_60 = 300,
            OverdueLetter61_90 = 301,
            OverdueLetter91_120 = 302,
            OverdueLetterOver120 = 303,
            OverdueLetterAging30 = 304,
            OverdueLetterAging60 = 305,
            OverdueLetterAging90 = 306,
            OverdueLetterAging120 = 307,
            OverdueLetterAging150 = 308,

            ContainerInventoryBufferDays = 319,
            /// <summary>
            /// Alias with the same number as ContainerInventoryBufferDays, so both names read and
            /// write the same Dispatch row and share its "30" default.
            /// </summary>
            AutomaticContainerBufferDays = ContainerInventoryBufferDays,
            DashboardRefreshTime = 320,
            TimeIntervalStart = 321,
            TimeIntervalStop = 322,
            ZonePricingUpdate = 350,
            CM04_GPS_UPDATE = 351,

            // Ticket Entry
            TicketEntry_VehicleMask = 400,
            TicketEntry_VehicleAutosearch = 401,
            TicketEntry_ContainerMask = 402,
            TicketEntry_ContainerAutosearch = 403,
            TicketEntry_ContractMask = 404,
            Transfer_URL = 405,
            Transfer_Key = 406,
            Transfer_ProxyAddress = 407,
            Transfer_ProxyPort = 408,
            Transfer_ProxyUser = 409,
            Transfer_ProxyPassword = 410,

            /// <summary>
            /// TxMOBSetup reads and rewrites 501 to 503 by number and not through this enum, so
            /// renumbering these members would separate the two classes.
            /// </summary>
            MyOnlineBill_Server = 501,
            MyOnlineBill_User = 502,
            MyOnlineBill_Password = 503,

            /// <summary>
            /// Values 504 to 511 must stay consecutive, because AddDefaultPortalParameters steps
            /// through them with p++.
            /// </summary>
            OnlinePaymentPage_MyAccount = 504,
            OnlinePaymentPage_DisposalTickets = 505,
            OnlinePaymentPage_Invoices = 506,
            OnlinePaymentPage_Profile = 507,
            OnlinePaymentPage_Services = 508,
            OnlinePaymentPage_Statements = 509,
            OnlinePaymentPage_Tickets = 510,
            OnlinePaymentPage_WorkOrders = 511,
            OnlinePaymentSetting_ShowCredit = 512,
            NotificationSetting_SendNotification = 513,
            NotificationSetting_CompressAttachments = 514,
            EMAIL_NOTIFICATION_ATTACH = 515,

            LEEDSExportPathHI = 520,
            LEEDSExportColumnsHI = 521,
            LEEDSExportPathWI = 522,
            LEEDSExportColumnsWI = 523,
            EmailCreateDisposalTicketPDF = 524,
            EmailZipDisposalTicketAttachment = 525,

            //Constant Settings.
            RouteTypes = 1000,
            DailyTotalFacility = 1001,
            DailyTotalCodeorGroup = 1002,
            DailyTotalCodeType = 1003,
            ContractSalesReps = 1004,
            ContractStatus = 1005,
            ContractUser = 1006,
            ContractType = 1007,
            ContractServiceType = 1008,
            ContractCustomer = 1009,
            ContractProspect = 1010,
            MyContractSalesReps = 1011,
            MyContractStatus = 1012,
            MyContractUser = 1013,
            MyContractType = 1014,
            MyContractServiceType = 1015,
            MyContractCustomer = 1016,
            MyContractProspect = 1017,
            InspectionList = 1018,
            ILDriver = 1019,
            ILVehicle = 1020,
            ILVehicleType = 1021,
            IssuesUrgency = 1022,
            IssuesType = 1023,
            IssuesDate = 1024,
            IssuesUser = 1025,
            IssuesRouteDate = 1026,
            ServiceCenterMeasureProfile = 1027,
            ContainerPushpinSetup = 1028,
            VehicleType = 1029
        }
                                
        /// <summary>
        /// Null until a LoadSettings overload assigns it, so every Get method, ChangeParameter and
        /// SaveSetup need one of those calls to come first.
        /// </summary>
        private DataView dv;

        public TxProgramSetup()
        {
        }

        #region Load ProgramSetup Values

        public bool LoadSettings()
        {
            // Takes the current user's rows below 1000 from any company, the user's rows for the
            // logged-in company, and the company's shared rows with a blank user code. A parameter
            // stored at more than one scope appears more than once, and Find then returns one of
            // those rows.
            dv = GetDataView("SELECT Parameter, Value FROM Dispatch where (UserCode='" + EscapeSql(User.strUserId) + "' AND (Parameter < 1000  OR CompCode='" + EscapeSql(User.strLoggedInCompanyCode) + "')) OR (UserCode='' AND CompCode='" + EscapeSql(User.strLoggedInCompanyCode) + "')", "Dispatch");

            // Find looks up by the sort key, so the view has to be sorted on Parameter before any
            // Get or ChangeParameter call.
            dv.Sort = "Parameter";
            if (dv.Count == 0)
            {
                return false;
            }
            return true;
        }

        public bool LoadSettings(Parameter parFrom, Parameter parTo)
        {
            return LoadSettings((int)parFrom, (int)parTo);
        }

        public bool LoadSettings(int parFrom, int parTo)
        {
            // Reads every row in the range, whatever its user or company code. For example, 504 to
            // 511 returns each portal page row stored by anyone.
            dv = GetDataView("SELECT Parameter, Value FROM Dispatch where Parameter BETWEEN " + parFrom.ToString() + " AND " + parTo.ToString(), "Dispatch");

            dv.Sort = "Parameter";
            if (dv.Count == 0)
            {
                return false;
            }
            return true;
        }

        public bool LoadSettings(int parFrom, int parTo, bool useUserandCompany)
        {

            // With the flag false, the range overload is called and its result ignored, so this
            // path returns true even when nothing was found.
            if (!useUserandCompany)
            {
                LoadSettings(parFrom, parTo);
            }
            else
            {
                // Both codes must match exactly, so shared rows with a blank user code are left
                // out.
                dv = GetDataView("SELECT Parameter, Value FROM Dispatch where UserCode = '" + EscapeSql(User.strUserId) + "' and CompCode = '" + EscapeSql(User.strLoggedInCompanyCode) + "' and Parameter BETWEEN " + parFrom.ToString() + " AND " + parTo.ToString(), "Dispatch");
                                
                dv.Sort = "Parameter";
                if (dv.Count == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calls the parameterless overload and does not use strUser.
        /// </summary>
        public bool LoadSettings(string strUser)
        {
            return LoadSettings();
        }

        public bool LoadSettings(string strCompany, bool useUser)
        {
            if (useUser)
                dv = GetDataView("SELECT Parameter, Value FROM Dispatch where UserCode = '" + EscapeSql(User.strUserId) + "' and CompCode = '" + EscapeSql(strCompany) + "' ", "Dispatch");
            else
                dv = GetDataView("SELECT Parameter, Value FROM Dispatch where UserCode = '' and CompCode = '" + EscapeSql(strCompany) + "' ", "Dispatch");

            dv.Sort = "Parameter";
            if (dv.Count == 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region GetParameter Functions

        public int GetIntParameter(Parameter p)
        {
            // A missing parameter gives -1 here. The default is then parsed, and an empty or null
            // default becomes 0; for example, a missing FontSize returns 10.
            int index = dv.Find(p);

            if (index >= 0)
                return int.Parse(dv[index]["Value"].ToString());
            else
                return string.IsNullOrEmpty(_GetDefault(p)) ? 0 : int.Parse(_GetDefault(p));
        }

        public decimal GetDecimalParameter(Parameter p)
        {
            int index = dv.Find(p);

            if (index >= 0)
                return decimal.Parse(dv[index]["Value"].ToString());
            else
                return string.IsNullOrEmpty(_GetDefault(p)) ? 0 : decimal.Parse(_GetDefault(p));
        }
        
        public string GetStringParameter(Parameter p)
        {
            int index = dv.Find(p);

            if (index >= 0)
                return dv[index]["Value"].ToString();
            else
                return _GetDefault(p);

        }

        public bool GetBoolParameter(Parameter p)
        {
            int index = dv.Find(p);

            if (index >= 0)
            {
                // Numeric text is treated as a flag, so "0" gives false and any other integer
                // gives true. Other text goes to Convert.ToBoolean, which accepts "True" or
                // "false" in any case and throws on anything else.
                int iResult;
                if (!Int32.TryParse(dv[index]["Value"].ToString(), out iResult))
                    return Convert.ToBoolean(dv[index]["Value"]);
                else
                    return Convert.ToBoolean(iResult);
            }
            else
                return !string.IsNullOrEmpty(_GetDefault(p)) && Convert.ToBoolean(_GetDefault(p));
        }

        public Color GetColorParameter(Parameter p)
        {
            int index = dv.Find(p);

            if (index >= 0)
                return Color.FromArgb(int.Parse(dv[index]["Value"].ToString()));
            else
                return Color.FromArgb(string.IsNullOrEmpty(_GetDefault(p)) ? 0 : int.Parse(_GetDefault(p)));

        }

        #endregion

        #region Change and Save Parameter Settings

        public void ChangeParameter(Parameter p, string strReturn)
        {
            //Single Quotes case misbehavour during adding new record
            strReturn = strReturn.Replace("'", "''");

            int index = dv.Find(p);

            if (index >= 0)
                dv[index]["Value"] = strReturn;
            else
            {
                // AddNew followed by EndEdit commits a new row in the Added state, so SaveSetup
                // sends an INSERT for it.
                DataRowView newDr = dv.AddNew();
                newDr["Value"] = strReturn;
                newDr["Parameter"] = p;
                newDr.EndEdit();
            }
        }
        
        public void SaveSetup()
        {
            // Every SaveSetup call opens its own Database object with the logged-in user's
            // credentials.
            Database db = new Database(User.strServer,
                MelveZo.User.strUserId, MelveZo.User.strPassWord,
                MelveZo.User.strDataBase_DATA);

            // Walks the whole underlying table; rows that are neither Added nor Modified are
            // skipped.
            foreach (DataRow dr in dv.Table.Rows)
            {
                if (dr.RowState == DataRowState.Added)
                {
                    
                    string userCode = EscapeSql(User.strUserId), compCode = EscapeSql(User.strLoggedInCompanyCode);
                    
                    // Scope for new rows is set by number. Below 300 the row is the user's own
                    // with a blank company; 500 to 599 is global with both codes blank; 300 to 499
                    // belongs to the company with a blank user. Anything from 600 up keeps both
                    // codes.
                    if ((Parameter)dr["Parameter"] < Parameter.OverdueLetter31_60)
                        compCode = "";
                    else if ((int)(Parameter)dr["Parameter"] >= 500 && (int)(Parameter)dr["Parameter"] < 600)
                    {
                        compCode = ""; userCode = "";
                    }
                    else if ((int)(Parameter)dr["Parameter"] < 500)
                        userCode = "";
                    
                    // The column order is assumed to be user code, parameter, value, company code,
                    // because no column list is given.
                    db.ExcuteSqlNonQuery("INSERT INTO Dispatch VALUES ('" + userCode + "','" + dr["Parameter"] + "','" + dr["Value"] + "', '" + compCode + "')");                    
                }
                else if (dr.RowState == DataRowState.Modified)
                {
                    // Updates pick rows by number. From 1000 up the match is on user and company;
                    // 500 to 599 changes every row with that parameter; other values from 300 up
                    // change the company's shared row; below 300 the match is on the user only. No
                    // enum member falls between 600 and 999.
                    if ((Parameter)dr["Parameter"] >= Parameter.RouteTypes)
                        db.ExcuteSqlNonQuery("UPDATE Dispatch SET Value='" + dr["Value"] + "' WHERE UserCode='" + EscapeSql(User.strUserId) + "' AND Parameter='" + dr["Parameter"] + "' AND CompCode='" + EscapeSql(User.strLoggedInCompanyCode) + "'");
                    else if ((int)(Parameter)dr["Parameter"] >= 500 && (int)(Parameter)dr["Parameter"] < 600)
                        db.ExcuteSqlNonQuery("UPDATE Dispatch SET Value='" + dr["Value"] + "' WHERE Parameter='" +dr["Parameter"] + "'");
                    else if ((Parameter)dr["Parameter"] >= Parameter.OverdueLetter31_60)
                        db.ExcuteSqlNonQuery("UPDATE Dispatch SET Value='" + dr["Value"] + "' WHERE UserCode='' AND Parameter='" + dr["Parameter"] + "' AND CompCode='" + EscapeSql(User.strLoggedInCompanyCode) + "'");
                    else
                        db.ExcuteSqlNonQuery("UPDATE Dispatch SET Value='" + dr["Value"] + "' WHERE UserCode='" + EscapeSql(User.strUserId) + "' AND Parameter='" + dr["Parameter"] + "'");                        
                }
            }

            // Returns every row to Unchanged, so a second call does not repeat the inserts and
            // updates. If a statement throws first, this line is not reached and the row states
            // stay as they were.
            dv.Table.AcceptChanges();
        }
        
        public void SaveSetup(string strUser)
        {
            // Calls SaveSetup() and does not use strUser.
            SaveSetup();
        }

        // The portal pages' parameters (504-511) that are missing, saved at their defaults.
        public static void AddDefaultPortalParameters()
        {
            // Uses a fresh instance, so any view another instance has loaded stays as it is.
            TxProgramSetup setup = new TxProgramSetup();
            // The range overload reads the portal rows whatever their codes, so an existing row of
            // any scope counts as present.
            setup.LoadSettings(Parameter.OnlinePaymentPage_MyAccount, Parameter.OnlinePaymentPage_WorkOrders);
            for (Parameter p = Parameter.OnlinePaymentPage_MyAccount; p <= Parameter.OnlinePaymentPage_WorkOrders; p++)
                if (setup.dv.Find(p) < 0)
                    setup.ChangeParameter(p, setup._GetDefault(p));
            setup.SaveSetup();
        }

        #endregion

        private string _GetDefault(Parameter p)
        {
            // Any parameter not listed here falls through to "", which the Get methods treat as 0,
            // false or empty text.
            switch (p)
            {
                case Parameter.OddColor:
                    return Color.White.ToArgb().ToString();
                case Parameter.EvenColor:
                    return Color.White.ToArgb().ToString();
                case Parameter.FontName:
                    return "Tahoma";
                case Parameter.FontSize:
                    return "10";
                case Parameter.FontStyle:
                    return "0";
                case Parameter.FontColor:
                    return Color.Black.ToArgb().ToString();
                case Parameter.Refresh:
                    return "0";
                case Parameter.ColumnMoving:
                    return "true";
                case Parameter.ColumnResizing:
                    return "true";
                case Parameter.AutoSize:
                    return "false";
                case Parameter.RefreshEnabled:
                    return "false";
                case Parameter.TopButtons:
                    return "true";
                case Parameter.MiddleButtons:
                    return "true";
                case Parameter.BottomButtons:
                    return "true";
                case Parameter.RecordLocks:
                    return "true";
                case Parameter.GPSType:
                    return "0";
                case Parameter.GPSUser:
                    return "";
                case Parameter.GPSPassword:
                    return "";
                case Parameter.GPSServer:
                    return "";
                case Parameter.Messaging:
                    return "0";
                case Parameter.MessageBody:
                    // Placeholder codes are kept as they are; this class only stores them and does
                    // not expand them.
                    return "%cn %sn, %sa, %sc \n %re, %s1 %s2, %e1 %e2, %wt";
                case Parameter.MessageSubject:
                    return "Route %rn WO %wn Desc %ad Size %es";
                case Parameter.SendMessage:
                    return "false";
                case Parameter.SplitterPosition:
                    return "350";
                case Parameter.MapWindowHeight:
                    return "400";
                case Parameter.MapWindowWidth:
                    return "400";
                case Parameter.MapWindowX:
                    return "0";
                case Parameter.MapWindowY:
                    return "400";
                case Parameter.MapFixed:
                    return "true";
                case Parameter.MapHides:
                    return "true";
                case Parameter.GridSelectPrinter:
                    return "false";
                case Parameter.ShowInactive:
                    return "true";
                case Parameter.SortRoutesByDriverName:
                    return "false";
                case Parameter.AssignHeight:
                    return "274";
                case Parameter.AssignWidth:
                    return "615";
                case Parameter.OverdueLetter31_60:
                    return "1";
                case Parameter.OverdueLetter61_90:
                    return "2";
                case Parameter.OverdueLetter91_120:
                    return "3";
                case Parameter.OverdueLetterOver120:
                    return "4";
                case Parameter.OverdueLetterAging30:
                    return "30";
                case Parameter.OverdueLetterAging60:
                    return "60";
                case Parameter.OverdueLetterAging90:
                    return "90";
                case Parameter.OverdueLetterAging120:
                    return "120";
                case Parameter.OverdueLetterAging150:
                    return "150";
                case Parameter.ContainerInventoryBufferDays:
                    return "30";
                case Parameter.DashboardRefreshTime:
                    return "600000";
                case Parameter.TimeIntervalStart:
                    return "08:00 AM";
                case Parameter.TimeIntervalStop:
                    return "05:00 PM";
                case Parameter.RouteModelingMapFixed:
                    return "true";
                case Parameter.TicketEntry_VehicleMask:
                    return "";
                case Parameter.TicketEntry_VehicleAutosearch:
                    return "0";
                case Parameter.TicketEntry_ContainerMask:
                    return "";
                case Parameter.TicketEntry_ContainerAutosearch:
                    return "0";
                case Parameter.TicketEntry_ContractMask:
                    return "";
                case Parameter.OnlinePaymentPage_MyAccount:
                    return "True";
                case Parameter.OnlinePaymentPage_DisposalTickets:
                    return "True";
                case Parameter.OnlinePaymentPage_Invoices:
                    return "True";
                case Parameter.OnlinePaymentPage_Profile:
                    return "True";
                case Parameter.OnlinePaymentPage_Services:
                    return "True";
                case Parameter.OnlinePaymentPage_Statements:
                    return "True";
                case Parameter.OnlinePaymentPage_Tickets:
                    return "True";
                case Parameter.OnlinePaymentPage_WorkOrders:
                    return "True";
                case Parameter.OnlinePaymentSetting_ShowCredit:
                    return "True";
                case Parameter.NotificationSetting_SendNotification:
                    return "True";
                case Parameter.NotificationSetting_CompressAttachments:
                    return "True";
                case Parameter.ContractCustomer:
                    return "True";
                case Parameter.ContractProspect:
                    return "True";
                case Parameter.MyContractCustomer:
                    return "True";
                case Parameter.MyContractProspect:
                    return "True";
                case Parameter.ContractDetailSize:
                    return "1216,805";
                // This null default is different from the "" fallthrough: GetStringParameter
                // returns null for it. The int, decimal, bool and colour getters treat both alike.
                case Parameter.ContainerPushpinSetup:
                    return null;
            }
            return "";
        }

        private DataView GetDataView(string strQuery, string strTable)
        {
            Database db = new Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA);
            // The DataSet and table come from the Database helper, and the table is looked up by
            // the name passed as strTable.
            DataSet tmpDs = db.GetDataSet(strQuery, strTable);
            DataTable dt = tmpDs.Tables[strTable];
            // Makes string comparisons in the view's sort, find and filter ignore case.
            dt.CaseSensitive = false;
            // The default view is still tied to its table, so SaveSetup can reach the rows again
            // through dv.Table.
            return dt.DefaultView;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the text stays a single SQL string literal, and returns
            // null unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    
    }
    
    /// <summary>
    /// Holds the server, port, user and password stored in Dispatch parameters 501 to 503. They are
    /// loaded when the object is built and replaced through SaveSetup.
    /// </summary>
    public class TxMOBSetup
    {
        #region Private Fields
        string _server;    
        string _user;
        string _password;
        int _port;
        DataSet _ds;
        /// <summary>
        /// The connection made in the constructor is kept here and used again by SaveSetup.
        /// </summary>
        Database db;
        #endregion Private Fields

        #region Public Properties
        public string Server
        { get {return _server;}  }
        public string UserId
        { get { return _user; } }
        public string Password
        { get { return _password; }}
        public int Port
        { get { return _port; } }
        #endregion Public Properties

        #region Constructor
        public TxMOBSetup()
        {
            db = new Database(User.strServer,
                    User.strUserId, User.strPassWord,
                    User.strDataBase_DATA);

            // ORDER BY fixes the row positions used below: row 0 is 501 (server), row 1 is 502
            // (user) and row 2 is 503 (password). Whenever any row exists, all three have to be
            // present, or the reads of rows 1 and 2 throw.
            _ds = db.GetDataSet("SELECT * FROM DISPATCH WHERE PARAMETER BETWEEN 501 AND 503 ORDER BY PARAMETER ", "MOB");

            if (_ds.Tables["MOB"].Rows.Count > 0)
            {
                // The search for a port colon starts at index 6, so a colon in the first six
                // characters is ignored. For example, "servername:2222" has its colon at index 10
                // and splits into host "servername" and port 2222.
                int index = _ds.Tables["MOB"].Rows[0]["VALUE"].ToString().Length > 6 ? _ds.Tables["MOB"].Rows[0]["VALUE"].ToString().IndexOf(":", 6) : -1;
                if (index < 0)
                {
                    _server = _ds.Tables["MOB"].Rows[0]["VALUE"].ToString();
                    // Port 22 is used when the stored server has no port suffix.
                    _port = 22;
                }
                else
                {
                    _server = _ds.Tables["MOB"].Rows[0]["VALUE"].ToString().Substring(0, index);
                    // The text after the colon is parsed as the port; if it is not an integer, the
                    // port falls back to 22 and the server part stays trimmed.
                    if (!int.TryParse(_ds.Tables["MOB"].Rows[0]["VALUE"].ToString().Substring(index + 1, _ds.Tables["MOB"].Rows[0]["VALUE"].ToString().Length - index-1), out _port))
                        _port = 22;
                }
                _user = _ds.Tables["MOB"].Rows[1]["VALUE"].ToString();
                // The password is stored encoded, so the property returns the decoded value given
                // by Cryptography.UserPassword.
                _password = Cryptography.UserPassword.DecodeUserPassword(_ds.Tables["MOB"].Rows[2]["VALUE"].ToString());
            }
            else
            {
                // With no rows, empty strings and port 22 let callers read the properties without
                // null checks.
                _server = "";
                _user = "";
                _password = "";
                _port = 22;
            }
        }
        #endregion Constructor

        #region Public Method
        public void SaveSetup(string server, string user, string password)
        {
            // A single batch deletes all three rows and inserts them again with blank user and
            // company codes, so stored copies of any scope are replaced by one global set.
            string strQuery = "DELETE FROM DISPATCH WHERE PARAMETER BETWEEN 501 AND 503 ";
            strQuery += "INSERT INTO DISPATCH( UserCode, Parameter, [Value], CompCode) VALUES('', 501, '" + EscapeSql(server) + "', '') ";
            strQuery += "INSERT INTO DISPATCH( UserCode, Parameter, [Value], CompCode) VALUES('', 502, '" + EscapeSql(user) + "', '') ";
            // The encoded password goes in as an N'' Unicode literal, and is escaped because it
            // sits between quotes.
            strQuery += "INSERT INTO DISPATCH( UserCode, Parameter, [Value], CompCode) VALUES('', 503, N'" + EscapeSql(Cryptography.UserPassword.EncodeUserPassword(password)) + "', '') ";
            
            db.ExcuteSqlNonQuery(strQuery);
            
            _server = server;
            _port = 22;
            // Splits host and port the same way as the constructor. The check here is index > 0
            // and there it is index < 0, but both mean the same because IndexOf returns either -1
            // or a position of at least 6.
            int index = server.Length > 6 ? server.IndexOf(":", 6) : -1;
            if (index > 0)
            {
                _server = server.Substring(0, index);
                if (!int.TryParse(server.Substring(index + 1, server.Length - index - 1), out _port))
                    _port = 22;
            }
            _user = user;
            // The plain password is kept in memory, matching the decoded value the constructor
            // produces.
            _password = password;

        }
        #endregion Public Method

        private static string EscapeSql(string value)
        {
            // Doubles single quotes for the string literals built in SaveSetup, and returns null
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
