/*
 * Watches configured receive folders for message files written by truck on-board systems and turns
 * each file into database changes. InitializeService loads every FileParser*.dll beside this
 * assembly, reads each parser's receive folder from FMSETUP, and starts a BackgroundWorker that
 * passes every file already in those folders to ProcessMessage. ProcessMessage matches the file to
 * a parser by folder, checks the licence, connects to the company database the parser names, asks
 * the parser for the message type and calls one Process* handler. It then records timestamps and
 * moves the file into a dated archive folder. Handlers call parser methods by reflection and build
 * SQL text that ExecuteSqlNonQuery runs in its own transaction, and errors go to the Windows
 * Application event log instead of being thrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Configuration;
using System.Xml.Linq;
using System.Xml.XPath;
using MelveZo;
using TxObjects;
using System.Windows.Forms;

namespace TxObjects
{
    /// <summary>
    /// The object keeps per-message state in fields. GetDatabase replaces company and
    /// fmDBForQueries for every file, ProcessMessage stores the save folder on the parser entry,
    /// and ProcessConfirmCall rebuilds dtLM02. Handlers therefore read the company database set for
    /// the current file. The worker started in InitializeService handles files one after another.
    /// </summary>
    public class TxListener
    {
        #region Constructors
        public TxListener()
        { }
        #endregion
        #region Attributes
        // the following are initialized from the windows application settings
        public static string server = "";
        /// <summary>
        /// Used together with server for every Database built here: the shared data database in
        /// InitializeService and each company database in GetDatabase. Both fields are static, so
        /// all instances see the same settings.
        /// </summary>
        public static bool windowsAuth = false;

        /// <summary>
        /// Company database for the file being handled. It is null until GetDatabase succeeds for
        /// the first file and is replaced for each later file, so handlers depend on GetDatabase
        /// having returned true first.
        /// </summary>
        public MelveZo.Database fmDBForQueries;
        /// <summary>
        /// Shared data database holding FMSETUP and TRUXSYS. InitializeService assigns it once per
        /// loaded parser with the same arguments, and LicenceValid, GetDatabase and MoveMessage
        /// read from it.
        /// </summary>
        public MelveZo.Database fmDataDB;
        /// <summary>
        /// One entry per FileParser DLL found at start-up. GetParser picks the entry whose receive
        /// folder holds the file; when two entries share a folder, the first one in the list wins.
        /// </summary>
        public List<parser> parsers = new List<parser>();

        /// <summary>
        /// Empty table with the LM02 columns, built by CreateLM02Table just before
        /// ProcessConfirmCall asks FMLifts for disposal tickets; only its NewRow is passed on.
        /// </summary>
        private DataTable dtLM02;
        /// <summary>
        /// Company code the parser returned for the last file that GetDatabase accepted. It names
        /// the company database, the save subfolder and the MoveMessage fallback, and it keeps its
        /// old value when a later file yields no code.
        /// </summary>
        public static string company = "";
        /// <summary>
        /// When set before InitializeService, this value is copied to User.EP. When left empty,
        /// InitializeService instead saves any User.EP value found after connecting into the
        /// application config.
        /// </summary>
        public static string EP = "";

        #endregion

        #region Methods
        /// <summary>
        /// Must run once before any file is handled: it fills parsers, sets fmDataDB and starts the
        /// background pass over the receive folders. For each parser DLL it resolves the interface
        /// code, reads the receive and image folders from FMSETUP for that code, and caches the
        /// MethodInfo objects for the date, time, UOM and downtime conversions that every handler
        /// uses. Any exception ends initialization and is only logged.
        /// </summary>
        public void InitializeService()
        {

            try
            {

                Database.showErrorMessage = false;

                // 1/3/05 - changed so that the dll can be placed and utilized from a sub-directory
                string dllPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                //Remove the the Filaname
                dllPath = dllPath.Substring(0, dllPath.LastIndexOf('\\'));
                // The folder is the assembly path cut at its last backslash. Parser DLLs and
                // TxObjects.dll must therefore sit beside this assembly, not in the process
                // working folder.
                DirectoryInfo xmlPath = new DirectoryInfo(dllPath);
                // Only the top folder is searched. With no match, the exception below goes to the
                // final catch, parsers stays empty and no worker is started.
                FileInfo[] fileList = xmlPath.GetFiles("FileParser*.dll", SearchOption.TopDirectoryOnly);
                if (fileList.Length == 0)
                    throw new Exception("Parsing DLL not present");
                // Distinct receive folders collected across all parsers. Two parsers configured
                // with the same folder add it once, so the worker visits each folder a single
                // time.
                List<string> receivePaths = new List<string>();
                // Counter kept in step with the foreach, so fileList[i] is always the same file as
                // f.
                int i = 0;
                foreach (FileInfo f in fileList)
                {
                    parser p = new parser();
                    // Loads the parser assembly, then fetches its public type
                    // FileParser.FileParser and creates an instance with case-insensitive name
                    // matching. A DLL without that type leaves parserClass null, so the
                    // GetInterfaces call below throws and ends initialization.
                    p.parserAssembly = Assembly.LoadFrom(fileList[i].FullName);
                    p.parserClass = p.parserAssembly.GetType("FileParser.FileParser");
                    p.parserClassInstance = p.parserAssembly.CreateInstance("FileParser.FileParser", true);

                    // TxObjects.dll from the same folder is loaded on every pass. Handlers later
                    // create their message field containers from it by name, such as
                    // TxObjects.ConfirmMessageFields, and read the fields by reflection.
                    FileInfo[] interfaceFileList = xmlPath.GetFiles("TxObjects.dll", SearchOption.TopDirectoryOnly);
                    if (interfaceFileList.Length == 0)
                        throw new Exception("Interface DLL not present");
                    p.interfaceAssembly = Assembly.LoadFrom(interfaceFileList[0].FullName);

                    // Interfaces are compared by their full name string rather than by Type
                    // identity.
                    Type[] interfaces = p.parserClass.GetInterfaces();
                    bool validParser = false;
                    // 3/3/05 - Need to know which parser to use - there will only be one loaded at a time but the
                    //          name will be different depending on the interface type
                    string interfaceType = "";
                    foreach (Type t in interfaces)
                    {
                        if (t.FullName == "TxObjects.IParser")
                        {
                            validParser = true;

                            // Name comes from the IParser implementation and is compared
                            // upper-cased, so any casing of the two accepted names works. A name
                            // matching neither leaves interfaceType empty and p.type at its
                            // default. The FMSETUP lookups below then use an empty interface code.
                            string interfaceString = ((IParser)p.parserClassInstance).Name;
                            if (interfaceString.ToUpper() == "FLEETMIND")
                            {
                                interfaceType = "FM";
                                p.type = TxOBC.InterfaceType.Fleetmind;
                            }
                            else if (interfaceString.ToUpper() == "OBC")
                            {
                                interfaceType = "OBC";
                                p.type = TxOBC.InterfaceType.OBC;
                            }
                        }
                    }
                    // A DLL whose class lacks IParser stops initialization here; parsers already
                    // added stay in the list, but the worker is never started.
                    if (!validParser)
                        throw new Exception("Parsing DLL does not implement IParser");

                    // setConfigEP records that the caller supplied no EP, so the value found in
                    // User.EP after connecting may be saved to the config below.
                    bool setConfigEP = false;
                    if (EP != "")
                        MelveZo.User.EP = EP;
                    else
                        setConfigEP = true;

                    // Recreated on every pass with the same server, database name and
                    // authentication, so the last instance built is the one kept.
                    fmDataDB = new MelveZo.Database(server, "", "", "MELTEREN_DATA", windowsAuth, true);

                    // Runs only when the caller gave no EP and User.EP holds a value once the
                    // Database above has been built.
                    if (setConfigEP && MelveZo.User.EP !="")
                    {
                        try
                        {
                            // Opens the configuration file of the running executable, located
                            // through Application.ExecutablePath, rather than a file for this DLL.
                            Configuration configuration = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);

                            // The setting is added only when absent and never overwritten, so a
                            // saved value stays unchanged on later starts. Minimal mode writes
                            // only the modified setting.
                            if (configuration.AppSettings.Settings["EP_RC39"] == null)
                            {
                                configuration.AppSettings.Settings.Add("EP_RC39", MelveZo.User.EP);
                                configuration.Save(ConfigurationSaveMode.Minimal);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure writing the config is logged, and initialization goes on
                            // with the FMSETUP lookups.
                            WriteErrorLog(ex, "issue with writing config", "");
                        }
                    }

                    // Receive folder for this interface code. GetParser later matches each file's
                    // directory against this value.
                    p.truckReceivePath = fmDataDB.ExecuteScalar("SELECT FMSETUP_RECFLDR FROM FMSETUP WHERE FMSETUP_INTERFACE='" + interfaceType + "'").ToString();
                    // isnull turns a missing image folder into an empty string, which leaves
                    // truckImageURL empty.
                    p.truckImageURL = fmDataDB.ExecuteScalar("SELECT isnull(FMSETUP_IMGFLDR,'') FROM FMSETUP WHERE FMSETUP_INTERFACE='" + interfaceType + "'").ToString();
                    // A trailing slash is added so picture file names can be appended directly.
                    // For example, images becomes images/, while images/ and images\ stay
                    // unchanged, and an empty value stays empty.
                    if (p.truckImageURL != "" && !(p.truckImageURL.EndsWith("/") || p.truckImageURL.EndsWith(@"\")))
                        p.truckImageURL += @"/";
                    if (!receivePaths.Contains(p.truckReceivePath))
                        receivePaths.Add(p.truckReceivePath);
                    // These MethodInfo objects are looked up once per parser and invoked by every
                    // handler. A parser lacking one of these methods stores null, and the handler
                    // that calls it throws and logs.
                    p.dateParser = p.parserClass.GetMethod("FormatDate");
                    p.timeParser = p.parserClass.GetMethod("FormatTime");
                    p.timeParserWithSeconds = p.parserClass.GetMethod("FormatTimeWithSeconds");
                    p.uomParser = p.parserClass.GetMethod("GetUOM");
                    p.downTimeParser = p.parserClass.GetMethod("GetDowntime");

                    parsers.Add(p);

                    i++;
                }
                //Create an instance of the Background Worker
                BackgroundWorker bw = new BackgroundWorker();
                //Attach the Work to the DoWork Event Handler in order to execute the method asynchronously
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                //Pass the receive folders as a parameter to the worker
                bw.RunWorkerAsync(receivePaths);
            }
            catch (Exception ex)
            {
                // Catches every failure of the loop above. Parsers loaded before the failure stay
                // in the list, but the background worker starts only after all DLLs have loaded.
                WriteErrorLog(ex, "OBC Listener Service not initialized properly.  Unable to connect to Database or there was an error processing messages in the reciever folder.", "");
            }
        }

        /// <summary>
        /// Handles one message file from start to finish: parser selection, licence check, company
        /// connection, type dispatch, timestamps and archiving. Errors are caught here or inside
        /// each handler and logged with the file path. The file is then moved away so it is not
        /// handled again, except when the licence check fails or the file has vanished.
        /// </summary>
        public void ProcessMessage(string path)
        {
            // Declared outside the try so the MoveMessage call after the catch still receives
            // whatever parser was found.
            parser p = null;
            try
            {
                // Returns null when the file's folder matches no parser. The next call then fails
                // on the null parser, and that failure is logged by the catch below.
                p = GetParser(path);

                // Without a valid licence the method returns here, before MoveMessage, so the file
                // stays in its receive folder.
                if (!LicenceValid(p))
                    return;

                // 3/29/18 - Trying to read the file before we try to move it
                int retryCount = 500;
                // Opening a StreamReader and disposing it at once tests whether the file can be
                // read, for example while its writer still holds it open. Each failed attempt is
                // swallowed and retried straight away, with no wait, up to retryCount tries.
                int count = 0;
                do
                {
                    try
                    {
                        count++;
                        using (StreamReader sr = new StreamReader(path)) { }
                        break;
                    }
                    catch
                    {}
                }
                while (count < retryCount);
                // Reaching the limit is only logged; processing continues with the checks below.
                if (count == retryCount)
                {
                    WriteErrorLog(new Exception("File could not be read."), "", path);
                }

                FileInfo fileInfo = new FileInfo(path);
                // A file removed in the meantime ends the call without moving or logging anything.
                if (!fileInfo.Exists)
                {
                    return;
                }

                //3/15/18 - using the EP so we need to connect after that happens.
                if (GetDatabase(path, p))
                {
                    // 1/9/06 - Added Database Connection Here
                    p.truckSavePath = fmDataDB.ExecuteScalar("SELECT FMSETUP_SAVEFLDR from FMSETUP WHERE FMSETUP_INTERFACE='" + TxOBC.GetCode(p.type) + "'").ToString() + "\\" + company + "\\received";
                    // The save folder set just above is the company's received folder under the
                    // interface's FMSETUP save folder, kept on the parser entry for MoveMessage.
                    // The parser's GetFileType then names the message kind, and the switch sends
                    // it to the matching handler. A name outside these cases runs no handler, but
                    // timestamps are still saved and the file is still moved.
                    MethodInfo m = p.parserClass.GetMethod("GetFileType");
                    object[] input = { path };
                    string type = m.Invoke(p.parserClassInstance, input).ToString();
                    switch (type)
                    {
                        case "Pickup":
                            ProcessConfirmCall(path, p);
                            break;
                        case "Disposal":
                            ProcessDisposalTicket(path, p);
                            break;
                        case "Downtime":
                            ProcessDriverActivityCode(path, p);
                            break;
                        case "Driver Message":
                            ProcessDriverMessage(path, p);
                            break;
                        case "Call In":
                            ProcessCallInMessage(path, p);
                            break;
                        case "Delivery Confirmation":
                            ProcessDeliveryConfirmation(path, p);
                            break;
                        case "Route Completed":
                            ProcessRouteComplete(path, p);
                            break;
                        case "Route Select":
                            ProcessRouteSelect(path, p);
                            break;
                        case "Progress Notification":
                            ProcessProgressNotification(path, p);
                            break;
                    }

                    // Runs after whichever handler ran, even when that handler logged an error,
                    // and records the configured timestamps from the same file into FL10.
                    SaveTimesInDB(path,p);
                }
                else
                {
                    // The parser found no company code, so no new company database was opened; the
                    // file is still moved below.
                    WriteErrorLog(new Exception("Could not obtain company code from file."), "", path);
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex, "Error processing message.", path);
            }
            // Reached after success and after any logged error, so a failing file is archived
            // instead of being picked up again by the next pass.
            MoveMessage(path, p);
        }

        // 2/16/06 - new implementation of writing the error log as it now displays the path that had the error
        #region WriteErrorLog
        public void WriteErrorLog(Exception ex, string comment, string path)
        {
            // Writes an Error entry to the Application log under the source OBCListener, creating
            // the source first when it is missing. The entry holds the exception message and the
            // comment, followed by the path in square brackets when one is given.
            if (!EventLog.SourceExists("OBCListener"))
            {
                EventLog.CreateEventSource("OBCListener", "Application");
            }
            EventLog eventLog = new EventLog();
            eventLog.Source = "OBCListener";
            string pathToDisplay = "";
            if (path != "")
                pathToDisplay = "[" + path + "]";
            // Callers pass a new Exception with an empty message to log a plain note. In that case
            // only the comment and path are written, without the Exception and Comment labels.
            if (ex.Message != "")
                eventLog.WriteEntry("Exception: " + ex.Message + "\r\n\r\nComment: " + comment + " " + pathToDisplay, EventLogEntryType.Error);
            else
                eventLog.WriteEntry(comment + " " + pathToDisplay, EventLogEntryType.Error);
        }
        #endregion

        #region background worker thread work
        /// <summary>
        /// Executes the Work specified within DoWorkEventArgs parameter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            //Retrieve the receive folders passed in as a parameter
            List<string> strPath = (List<string>)e.Argument;
            //Process every file waiting in each receive folder
            if (strPath.Count > 0)
            {
                // Each folder in the list is visited once, and every file found there is handled
                // in turn by ProcessMessage, which archives or deletes it afterwards.
                foreach (string path in strPath)
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    // GetFiles takes the file list at the moment the folder is read, so files
                    // arriving later are not part of this pass.
                    FileInfo[] fiArray = di.GetFiles();

                    foreach (FileInfo fi in fiArray)
                    {
                        ProcessMessage(fi.FullName);
                    }
                }
                
            }
        }
        #endregion
        /// <summary>
        /// Handles a pickup confirmation. The parser fills a ConfirmMessageFields object, a list of
        /// lift attribute strings and a list of picture entries. The lifts are collected in FMLifts
        /// and grouped by activity code. For the confirmed call, start and end times go to RM03a,
        /// completion data and quantity to RM03, extra calls are created for lifts beyond the
        /// scheduled one, and customer service, image and RFID/GPS statements are added. Everything
        /// depends on a logid, and most steps also need a date in the message.
        /// </summary>
        private void ProcessConfirmCall(string path, parser p)
        {
            // All work sits inside this check, so a file that is already gone does nothing and
            // logs nothing.
            if (File.Exists(path)) // error in trying to read stale file handle, check for its existance
            {
                string logid = "";
                string finishTime = "";
                string startTime = "";
                string date = "";
                string route = "";
                string endodom = "";
                string startodom = "";
                string driver = "";
                string driverMessage = "";
                string notetype = "";
                string deptime = "";
                string rettime = "";
                // Lift codes configured for this interface code, with the flags used by FMLifts
                // and, further below, the FL06_COMPORIG lookup for the first lift group.
                DataView FMLiftData = fmDBForQueries.GetDataView("SELECT FL06_CODE, FL06_DESC, FL06_UNASS, FL06_ACTV,FL06_COMP,FL06_COMPORIG FROM FL06 WHERE FL06_INTERFACE='" + TxOBC.GetCode(p.type) + "'", "FL06");
                FMLifts allLifts = new FMLifts(FMLiftData, fmDBForQueries, p);
                try
                {
                    // The parser's ConfirmMessage receives the field container, the two lists to
                    // fill and the file path. Its boolean result decides whether anything is
                    // written.
                    MethodInfo ConfirmMessage = p.parserClass.GetMethod("ConfirmMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.ConfirmMessageFields");
                    ArrayList liftAttributes = new ArrayList();
                    ArrayList picInfo = new ArrayList();
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.ConfirmMessageFields");
                    object[] inputValues = { fieldsObject, liftAttributes, picInfo, path };
                    if ((bool)ConfirmMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        // Numeric fields pass through SqlNumber, which throws on anything that is
                        // not a plain number. A malformed logid or odometer reading therefore
                        // aborts the whole message through the catch at the end.
                        logid = SqlNumber((string)messageFieldsType.GetField("logid").GetValue(fieldsObject));
                        finishTime = (string)messageFieldsType.GetField("fendtime").GetValue(fieldsObject);
                        startTime = (string)messageFieldsType.GetField("fstarttime").GetValue(fieldsObject);
                        date = (string)messageFieldsType.GetField("fdate").GetValue(fieldsObject);
                        route = (string)messageFieldsType.GetField("route").GetValue(fieldsObject);
                        endodom = SqlNumber((string)messageFieldsType.GetField("endodom").GetValue(fieldsObject));
                        startodom = SqlNumber((string)messageFieldsType.GetField("startodom").GetValue(fieldsObject));
                        driver = (string)messageFieldsType.GetField("driver").GetValue(fieldsObject);
                        driverMessage = (string)messageFieldsType.GetField("driverMessage").GetValue(fieldsObject);
                        // The lift UOM is stored on FMLifts first. When not empty, it is replaced
                        // below by the parser's GetUOM translation, which also receives the open
                        // company connection.
                        allLifts._liftUOM = (string)messageFieldsType.GetField("LiftUOM").GetValue(fieldsObject);
                        driverMessage = (string)messageFieldsType.GetField("driverMessage").GetValue(fieldsObject);
                        notetype = (string)messageFieldsType.GetField("notetype").GetValue(fieldsObject);
                        deptime = (string)messageFieldsType.GetField("deptime").GetValue(fieldsObject);
                        rettime = (string)messageFieldsType.GetField("rettime").GetValue(fieldsObject);

                        // 8/28/12 - FileParser works in lbs or tons
                        // 8/28/12 - Our UOMs are setup as "lb" or "ton"
                        if (allLifts._liftUOM != "")
                        {
                            inputValues = new object[] { allLifts._liftUOM, fmDBForQueries.GetCurrentConnection() };
                            allLifts._liftUOM = p.uomParser.Invoke(p.parserClassInstance, inputValues).ToString();
                        }
                        // Each attribute string has the form liftId~attribute~value. A string with
                        // fewer than three parts makes the indexing throw and ends processing of
                        // the message.
                        if (liftAttributes.Count > 0)
                        {
                            //7/20/11 this second "if" only means that there was data in the file, if the same 
                            // file had been used more than once or if the OBC handled re-arranging the route with 
                            // add-ons and changes to the sequence, then this section will not execute correctly.
                            foreach (string item in liftAttributes)
                            {
                                // For example, 3~weight~ is stored as weight 0, and a uom value is
                                // translated through GetUOM before it is added. FMLifts therefore
                                // receives only translated units and numeric weights.
                                string[] items = item.Split('~');
                                // 11/14/13 - Allowed client specific FileParsers to fill these fields
                                //            with empty strings.
                                if (items[1] == "weight")
                                    if (items[2] == null || items[2] == "")
                                        items[2] = "0";
                                // 8/28/12 - FileParser works in lbs or tons
                                // 8/28/12 - Our UOMs are setup as "lb" or "ton"
                                if (items[1] == "uom" && items[2] != null && items[2] != "")
                                {
                                    inputValues = new object[] { items[2], fmDBForQueries.GetCurrentConnection() };
                                    items[2] = p.uomParser.Invoke(p.parserClassInstance, inputValues).ToString();
                                }
                                allLifts.AddLiftAttribute(items[0], items[1], items[2]);
                            }
                        }
                        // Without a logid the message is accepted but nothing is written.
                        if (logid != "")
                        {
                            // RM03 row of the confirmed call. dvRM03[0] is read below, so a logid
                            // with no RM03 row throws and the message is logged as an error.
                            DataView dvRM03 = fmDBForQueries.GetDataView("SELECT RM03_CUST, RM03_SITE, RM03_SERV, RM03_QTY, RM03_REFN, RM03_ACTV, RM03_SEQU FROM RM03 WHERE RM03_LOGID = " + logid, "RM03");
                            object[] oDate = { date };
                            object[] sTime = { startTime };
                            object[] eTime = { finishTime };
                            object[] deptobj = { deptime };
                            object[] retobj = { rettime };
                            // The parser converts date and times into SQL text with quotes
                            // doubled. A missing start or finish time defaults to 12:00:00 AM on
                            // the message date.
                            string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                            string STARTTIME = "12:00:00 AM";
                            if (startTime != "")
                                // 6/26/07 - using new 24-hour-clock sql with seconds to get primary table order right
                                STARTTIME = SqlString(p.timeParserWithSeconds.Invoke(p.parserClassInstance, sTime).ToString());
                            string ENDTIME = "12:00:00 AM";
                            if (finishTime != "")
                                // 6/26/07 - using new 24-hour-clock sql with seconds to get primary table order right
                                ENDTIME = SqlString(p.timeParserWithSeconds.Invoke(p.parserClassInstance, eTime).ToString());
                            // Departure and return become quoted date-time literals on the message
                            // date, or the bare word null when absent. This lets them drop
                            // straight into both the INSERT and the UPDATE below.
                            if (deptime == "")
                                deptime = "null";
                            else
                                deptime = "'" + DATE + " " + SqlString(p.timeParser.Invoke(p.parserClassInstance, deptobj).ToString()) + "'";
                            if (rettime == "")
                                rettime = "null";
                            else
                                rettime = "'" + DATE + " " + SqlString(p.timeParser.Invoke(p.parserClassInstance, retobj).ToString()) + "'";
                            //  2/9/11 - don't create lift if travel time is after time last lift UFIN is written
                            DateTime scheduleDate = DateTime.Today;
                            // The call's RM03 date becomes the schedule date passed to FMLifts;
                            // when there is no value it stays as today.
                            object oRM03Date = fmDBForQueries.ExecuteScalar("SELECT RM03_DATE FROM RM03 WHERE RM03_LOGID=" + logid);
                            if (oRM03Date != null && oRM03Date != DBNull.Value)
                            {
                                scheduleDate = Convert.ToDateTime(oRM03Date);
                            }
                            // A fresh empty LM02 table gives FMLifts a row with the LM02 columns
                            // to fill for disposal tickets.
                            CreateLM02Table();
                            // Disposal tickets are created only when the call has a customer, site
                            // and service. The route must be a whole number, or Convert.ToInt32
                            // throws.
                            if (dvRM03[0]["RM03_CUST"] != DBNull.Value && dvRM03[0]["RM03_SITE"] != DBNull.Value && dvRM03[0]["RM03_SERV"] != DBNull.Value)
                            {
                                allLifts.CreateDisposalTickets(Convert.ToInt32(dvRM03[0]["RM03_CUST"]), Convert.ToInt32(dvRM03[0]["RM03_SITE"]), Convert.ToInt32(dvRM03[0]["RM03_SERV"]), Convert.ToInt32(route), Convert.ToDecimal(dvRM03[0]["RM03_SEQU"]), Convert.ToDateTime(DATE), dtLM02.NewRow(), scheduleDate);
                            }

                            // Set when the RM03a row already existed; it switches the quantity
                            // update further below to an increment.
                            bool rm03aLogidExist = false;
                            // The <LOGID> placeholder lets the same insert be reused for each new
                            // call created from grouped lifts further below.
                            string sql = @"INSERT INTO RM03a (RM03a_LOGID, RM03a_STIM, RM03a_ETIM, RM03a_SODO, RM03a_EODO,
                                        RM03A_DEPTIME, RM03A_RETTIME) VALUES(<LOGID>,";
                            // Start and end times are written only when the message has a date;
                            // otherwise both columns get NULL.
                            if (date != "")
                                sql += "'" + DATE + " " + STARTTIME + "',";
                            else
                                sql += "NULL ,";
                            if (date != "")
                                sql += "'" + DATE + " " + ENDTIME + "', ";
                            else
                                sql += "NULL ,";
                            // Empty odometer readings become NULL.
                            if (startodom == "") startodom = "NULL";
                            if (endodom == "") endodom = "NULL";
                            sql += startodom + ", " + endodom + "," + deptime + "," + rettime + ")";
                            // the OBC can send a multiple confirm messages, but only send in timestamps on the
                            // first confirm, so only the end values are updated in the multiple confirm case
                            //3/19/18 - changed order of logic so as not to force an execution of MSSQL
                            if (p.type != TxOBC.InterfaceType.OBC || fmDBForQueries.GetRecordCount("RM03a where rm03a_logid=" + logid) == 0)
                                ExecuteSqlNonQuery(sql.Replace("<LOGID>", logid));
                            else
                            {
                                // Reached only for the OBC interface when RM03a already has a row
                                // for this logid. The || short-circuit means the FM interface
                                // always inserts without counting rows. This update leaves the
                                // stored start time and start odometer in place and replaces only
                                // the end time, end odometer, departure and return.
                                string sql1 = "UPDATE RM03a SET RM03a_ETIM=" + (date != "" ? "'" + DATE + " " + ENDTIME + "'" : "NULL") +
                                                ",RM03a_EODO=" + (endodom == "" ? "NULL" : endodom) +
                                                ",RM03a_DEPTIME=" + deptime + ",RM03a_RETTIME=" + rettime +
                                                " WHERE RM03a_LOGID=" + logid;
                                ExecuteSqlNonQuery(sql1);
                                rm03aLogidExist = true;
                            }
                            // Completion data, new calls, customer service, images and RFID/GPS
                            // are written only when the message has a date.
                            if (date != "")
                            {
                                // 10/21/08 - Driver message just needs to be appended to the call data
                                string updateDM = "";
                                if ((driverMessage != "") && (driverMessage != null))
                                {
                                    // The driver message is appended to RM03_DATA inside angle
                                    // brackets with its quotes doubled. For example, it's full is
                                    // sent as <it''s full> and stored as <it's full>.
                                    updateDM = ", RM03_DATA = cast(isnull(rm03_data,'') as varchar(max)) + ' <" + driverMessage.Replace("'", "''") + ">'";
                                }

                                string note = "";
                                // Both counts come from FMLifts and share note by reference. A
                                // note set there replaces the activity of the new call; otherwise
                                // the original call's activity is copied.
                                int newLifts = allLifts.UnassignedLiftsToCreate(ref note);
                                int assignedLifts = allLifts.AssignedLiftsToCreate(ref note);
                                //7/20/11 IF ADD-ON AND RADD-ON NEEDED TO BE SYNCHRONIZED THEN THIS BLOCK OF CODE
                                // IS WHERE THEY WOULD BE CREATED.
                                if (newLifts > 0 || assignedLifts > 0)
                                {
                                    // The original call supplies customer, site, service, charge,
                                    // priority, reference and texts. The new call records the
                                    // driver as the user who took it and today as its date.
                                    TxAssignedCall orig = new TxAssignedCall(Convert.ToInt32(logid), false);
                                    TxUnassignedCall newCallActivity = new TxUnassignedCall();
                                    if (note == "")
                                        newCallActivity.Activity = orig.Activity;
                                    else
                                        newCallActivity.Activity = note;
                                    // The batch reads SY00_LAST and then increments it, so the
                                    // number taken is the value before the increment and the next
                                    // caller gets the following one.
                                    newCallActivity.CallNumber = Convert.ToInt32(fmDBForQueries.ExecuteScalar("SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'CALL_NUM' UPDATE SY00 SET SY00_LAST = SY00_LAST+1 WHERE SY00_TYPE = 'CALL_NUM' "));
                                    newCallActivity.Charge = orig.Charge;
                                    newCallActivity.Cust = orig.Cust;
                                    newCallActivity.Date = DateTime.Today;
                                    newCallActivity.Priority = orig.Priority;
                                    newCallActivity.Reference = orig.Reference;
                                    newCallActivity.Serv = orig.Serv;
                                    newCallActivity.Site = orig.Site;
                                    newCallActivity.Time = DateTime.Now;
                                    newCallActivity.TimeTaken = DateTime.Now;
                                    newCallActivity.TimeTo = orig.TimeTo;
                                    newCallActivity.UserTaken = driver;
                                    newCallActivity.WorkOrderText = orig.WorkOrderText;

                                    // When FMLifts reports assigned lifts, an assigned call on the
                                    // same route is created with that quantity. Otherwise an
                                    // unassigned call with the unassigned count is saved. When
                                    // both counts are positive, only the assigned call is created.
                                    if (assignedLifts > 0)
                                    {
                                        newCallActivity.Quantity = assignedLifts;
                                        TxAssignedCall newCall = AssignNewCall(newCallActivity, Convert.ToInt32(route));
                                        // SaveNewCallSQL returns SQL whose first result cell is
                                        // the new logid, so it runs through GetDataView rather
                                        // than ExecuteSqlNonQuery.
                                        string executionSQL = newCall.SaveNewCallSQL(MelveZo.User.strUserId, true);

                                        int newlogid = 0;
                                        try
                                        {
                                            // get next logid from db
                                            DataView dv2 = fmDBForQueries.GetDataView(executionSQL, "AA");
                                            newlogid = Int32.Parse(dv2[0][0].ToString());

                                            // update the assigned call object
                                            newCall.LogID = newlogid;

                                            // assign call
                                            //2/27/11 only assign call based on lifts left on the truck
                                            TxFleetMind TXFleetMind = new TxFleetMind();
                                            // The call is assigned only after its logid is known
                                            // from the insert above.
                                            TXFleetMind.AssignCallNoCheck(newCall);
                                            TXFleetMind = null;
                                        }
                                        catch (Exception exc)
                                        {
                                            WriteErrorLog(exc, "Error Creating Assigned Call.", path);
                                        }
                                        finally
                                        {
                                            // The finally block logs the created call even when
                                            // the insert failed, in which case newlogid is still
                                            // 0. A driver value that is not an integer makes
                                            // Int32.Parse throw out of the finally into the outer
                                            // catch.
                                            TxEmployee assignedEmployee = new TxEmployee(Int32.Parse(driver));
                                            TxActivityType assignedActivity = new TxActivityType(newCall.Activity);
                                            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.OBCListenerCallCreated, "An Assigned call was added by " + assignedEmployee.LastName + ", " + assignedEmployee.FirstName + ", route: " + route + " " + newCall.Date.ToShortDateString() + ", activity: " + assignedActivity.Description, newCall.Cust, newCall.Site, newCall.Serv, newlogid, driver);

                                            orig = null;
                                            newCallActivity = null;
                                            newCall = null;
                                        }
                                    }
                                    else
                                    {
                                        // The unassigned path saves the call directly, and its new
                                        // id is read from the first result cell in the same way.
                                        newCallActivity.Quantity = newLifts;
                                        string unassignedSQL = newCallActivity.SaveNewCallSQL(MelveZo.User.strUserId, true);

                                        int unassignedID = 0;
                                        try
                                        {
                                            DataView dv3 = fmDBForQueries.GetDataView(unassignedSQL, "A");
                                            unassignedID = Int32.Parse(dv3[0][0].ToString());
                                        }
                                        catch (Exception exc)
                                        {
                                            WriteErrorLog(exc, "Error Creating Unassigned Call.", path);
                                        }
                                        finally
                                        {
                                            // Also logged in a finally, using the original call's
                                            // date and activity, with unassignedID left at 0 when
                                            // saving failed.
                                            TxEmployee assignedEmployee = new TxEmployee(Int32.Parse(driver));
                                            TxActivityType assignedActivity = new TxActivityType(orig.Activity);
                                            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.OBCListenerCallCreated, "An unassigned call was added by " + assignedEmployee.LastName + ", " + assignedEmployee.FirstName + ", route: " + route + " " + orig.Date.ToShortDateString() + ", activity: " + assignedActivity.Description, orig.Cust, orig.Site, orig.Serv, unassignedID, driver);

                                            orig = null;
                                            newCallActivity = null;
                                        }
                                    }
                                }

                                // Lifts grouped per activity code with their counts. One group
                                // updates the scheduled call itself and is removed from the list;
                                // every group left afterwards becomes a separate new call below.
                                List<FMActivity> groupedLifts = allLifts.LiftsByActivity();
                                string straySql = "";
                                // The C group, when present, always updates the scheduled call,
                                // whatever position it has in the list. For example, groups C with
                                // 2 lifts and X with 1 set RM03_QTY to 2 and create one new X call
                                // with quantity 1.
                                int cIndex = groupedLifts.FindIndex(ac => ac.code == "C");
                                string qtyUpdate = "";
                                //7/7/10 - this should break out in the case of a 1,2 lift day (or 10,20 -- same difference)
                                //8/30/10 - this should break out in the case of any lift day
                                if (cIndex > -1)
                                {
                                    qtyUpdate = ",RM03_QTY=" + groupedLifts[cIndex].lifts + " ";
                                    straySql = "UPDATE RM03 SET RM03_TFIN = '" + DATE + " " + ENDTIME + "', RM03_UFIN = '" + SqlString(driver) + "', RM03_PROG = NULL " + updateDM + " ";
                                    groupedLifts.Remove(groupedLifts[cIndex]);
                                }
                                else if (groupedLifts.Count == 0)
                                {
                                    // With no lift groups the call is only stamped as finished,
                                    // without a quantity change.
                                    straySql = "UPDATE RM03 SET RM03_TFIN='" + DATE + " " + ENDTIME + "',RM03_UFIN='" + SqlString(driver) + "',RM03_PROG=NULL " + updateDM + " ";
                                }
                                else
                                {
                                    FMLiftData.Sort = "FL06_CODE";
                                    // Otherwise the first group decides. If its FL06_COMPORIG flag
                                    // is false, RM03_ACTV is changed to that group's code. The
                                    // view must be sorted on FL06_CODE for Find to work.
                                    bool ufinFlag = Convert.ToBoolean(FMLiftData[FMLiftData.Find(groupedLifts[0].code)]["FL06_COMPORIG"]);
                                    if (!ufinFlag)
                                        straySql = "UPDATE RM03 SET RM03_TFIN='" + DATE + " " + ENDTIME + "',RM03_UFIN='" + SqlString(driver) + "',RM03_PROG=NULL " + updateDM + ",RM03_ACTV='" + SqlString(groupedLifts[0].code) + "' ";
                                    else
                                        straySql = "UPDATE RM03 SET RM03_TFIN='" + DATE + " " + ENDTIME + "',RM03_UFIN='" + SqlString(driver) + "',RM03_PROG=NULL " + updateDM + " ";

                                    // The first group's lift count becomes the call quantity
                                    // before that group is removed.
                                    qtyUpdate = ",RM03_QTY=" + groupedLifts[0].lifts + " ";
                                    groupedLifts.Remove(groupedLifts[0]);
                                }
                                // A repeat confirm from the OBC interface adds one to the quantity
                                // instead of setting it from the lift groups.
                                if (rm03aLogidExist)
                                {
                                    //increment the qty for RM03...
                                    qtyUpdate = ",RM03_QTY = RM03_QTY + 1 ";
                                }
                                // Every branch above fills the SET list, so the WHERE clause is
                                // always appended to a complete statement.
                                straySql = straySql + qtyUpdate + " WHERE RM03_LOGID=" + logid + " ";
                                if (straySql != "")
                                    ExecuteSqlNonQuery(straySql);



                                // Reset so the closing batch starts empty; the statements below
                                // are collected into it and run together at the end.
                                straySql = "";
                                foreach (FMActivity orig in groupedLifts)
                                {
                                    // The original call is reloaded for each group. Each new call
                                    // copies its customer, site, service, route, dates and
                                    // dispatch data, and takes the group's code, the lift count,
                                    // the confirm's finish time and the driver.
                                    TxAssignedCall assignedOrig = new TxAssignedCall(Convert.ToInt32(logid), false);
                                    TxAssignedCall newCallActivity = new TxAssignedCall();
                                    newCallActivity.Activity = orig.code;

                                    newCallActivity.Cust = assignedOrig.Cust;
                                    newCallActivity.Date = assignedOrig.Date;
                                    newCallActivity.OriginalDate = assignedOrig.OriginalDate;
                                    newCallActivity.Priority = assignedOrig.Priority;
                                    newCallActivity.Quantity = orig.lifts;
                                    newCallActivity.Route = assignedOrig.Route;
                                    // The new call goes after the last sequence on the route and
                                    // date. A whole number gets .01 added and a fractional one is
                                    // used as it is; for example, 12 becomes 12.01 and 12.05 stays
                                    // 12.05.
                                    decimal seq = allLifts.GetLastSequence(assignedOrig.Route, assignedOrig.Date);
                                    if (Math.Ceiling(seq) == seq)
                                        seq = seq + .01m;
                                    newCallActivity.Sequence = seq;
                                    newCallActivity.Serv = assignedOrig.Serv;
                                    newCallActivity.Site = assignedOrig.Site;
                                    newCallActivity.Time = assignedOrig.Time;
                                    newCallActivity.TimeDispatched = assignedOrig.TimeDispatched;
                                    newCallActivity.TimeFinished = Convert.ToDateTime(DATE + " " + ENDTIME);
                                    newCallActivity.TimeTaken = assignedOrig.TimeTaken;
                                    newCallActivity.TimeTo = assignedOrig.TimeTo;
                                    newCallActivity.UserDispatched = assignedOrig.UserDispatched;
                                    newCallActivity.UserFinished = driver;
                                    newCallActivity.UserTaken = assignedOrig.UserTaken;

                                    string newInsertSQL = newCallActivity.SaveNewCallSQL(MelveZo.User.strUserId, true);
                                    ExecuteSqlNonQuery(newInsertSQL);

                                    //insert RM03A information for the new call
                                    object rm03Logid = fmDBForQueries.ExecuteScalar("SELECT RM03_LOGID FROM RM03 WHERE RM03_DATE='" + newCallActivity.Date.ToShortDateString() + "' AND RM03_ROUT=" + newCallActivity.Route.ToString() + " and rm03_sequ=" + newCallActivity.Sequence);

                                    // The new call's logid is looked up by date, route and
                                    // sequence. When found, the same RM03a insert as for the
                                    // original call is written for it, so it shares the confirm's
                                    // times and odometer readings.
                                    if (rm03Logid != null && rm03Logid != DBNull.Value)
                                    {
                                        ExecuteSqlNonQuery(sql.Replace("<LOGID>", rm03Logid.ToString()));
                                    }
                                }
                                // 12/23/08 - new stucture - cm_type controls whether comments get entered this class loaded from cs02a_resolveactivitycode
                                if (driverMessage != "" && notetype != "")
                                    straySql = straySql + GenerateCustomerServiceSQL(logid, DATE + " " + ENDTIME, driver, notetype, driverMessage, p);
                                // Pictures from confirms are stored with processed set to true.
                                if (picInfo.Count > 0)
                                    straySql = straySql + GenerateImageSQL(picInfo, logid, true, Convert.ToDateTime(DATE), p);

                                // 10/15/08 - update RFID & GPSes in DB
                                straySql = straySql + allLifts.UpdateRFIDandGPS(dvRM03[0]["RM03_CUST"].ToString(), dvRM03[0]["RM03_SITE"].ToString(), dvRM03[0]["RM03_SERV"].ToString());

                                // Customer service, image and RFID/GPS statements run as one batch
                                // in a single transaction through ExecuteSqlNonQuery.
                                if (straySql != "")
                                    ExecuteSqlNonQuery(straySql);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in this handler is logged here, so ProcessMessage continues with
                    // timestamps and the move.
                    WriteErrorLog(ex, "Error Processing Confirm Message.", path);
                }
            }
        }
        #region "Process Call-In"

        /// <summary>
        /// Handles a call-in, a driver report tied to a scheduled call. The fields are checked and
        /// converted, and one FL08 row is inserted. A note with a note type adds a customer service
        /// issue, and pictures add image rows; all of these run as one batch.
        /// </summary>
        private void ProcessCallInMessage(string path, parser p)
        {
            if (File.Exists(path))
            {
                try
                {
                    MethodInfo CallInMessage = p.parserClass.GetMethod("CallInMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.CallInMessageFields");
                    ArrayList picInfo = new ArrayList();
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.CallInMessageFields");
                    object[] inputValues = { fieldsObject, picInfo, path };
                    if ((bool)CallInMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        string sql = "";
                        string logid = SqlNumber((string)messageFieldsType.GetField("logid").GetValue(fieldsObject));
                        // Without a logid the call-in cannot be tied to a call, so it is logged
                        // and nothing is written.
                        if (logid == "")
                        {
                            WriteErrorLog(new Exception("No parent found for call-in.  Cannot process file."), "No logid found for call in", path);
                        }
                        else
                        {

                            string driverid = SqlNumber((string)messageFieldsType.GetField("driverid").GetValue(fieldsObject));
                            string route = SqlNumber((string)messageFieldsType.GetField("route").GetValue(fieldsObject));
                            string date = (string)messageFieldsType.GetField("fdate").GetValue(fieldsObject);
                            string time = (string)messageFieldsType.GetField("ftime").GetValue(fieldsObject);
                            string lat = SqlNumber((string)messageFieldsType.GetField("lat").GetValue(fieldsObject));
                            string _long = SqlNumber((string)messageFieldsType.GetField("_long").GetValue(fieldsObject));
                            string odom = SqlNumber((string)messageFieldsType.GetField("odom").GetValue(fieldsObject));
                            string size = SqlNumber((string)messageFieldsType.GetField("size").GetValue(fieldsObject));
                            string quantity = SqlNumber((string)messageFieldsType.GetField("qty").GetValue(fieldsObject));
                            string note = (string)messageFieldsType.GetField("note").GetValue(fieldsObject);
                            string notetype = (string)messageFieldsType.GetField("notetype").GetValue(fieldsObject);
                            string rfid = (string)messageFieldsType.GetField("rfid").GetValue(fieldsObject);
                            string woid = SqlNumber((string)messageFieldsType.GetField("woid").GetValue(fieldsObject));
                            // An empty note type becomes the sentinel NULL. It is written unquoted
                            // to FL08 and also prevents the customer service issue below from
                            // being created.
                            if (notetype == "")
                                notetype = "NULL";
                            // A missing size is stored as 0.00.
                            if (size == "")
                                size = "0.00";
                            string servtype = (string)messageFieldsType.GetField("servtype").GetValue(fieldsObject);
                            string rclTransfer = "";
                            string actvCode = "";
                            // For the OBC interface, the service type is the activity code and the
                            // transfer type comes from the call's CM05 service record. For other
                            // interfaces, a longer value is split into a two-character transfer
                            // type and the next two characters as activity, for example ABCD into
                            // AB and CD. A value of two characters or fewer is used whole as the
                            // transfer type.
                            if (p.type == TxOBC.InterfaceType.OBC)
                            {
                                actvCode = servtype;
                                rclTransfer = fmDBForQueries.ExecuteScalar(@"select cm05_type 
                                                from (SELECT * FROM rm03 where RM03_LOGID = " + logid + @")R 
                                                left outer join cm05 on RM03_CUST=CM05_CUST and RM03_SITE=CM05_SITE and RM03_SERV=CM05_SERV ").ToString();
                            }
                            else if (servtype.Length > 2)
                            {
                                rclTransfer = servtype.Substring(0, 2);
                                actvCode = servtype.Substring(2, 2);
                            }
                            else
                                rclTransfer = servtype;
                            if (woid == "")
                                woid = "NULL";
                            // Coordinates are written only when both pass isGPSValid; otherwise
                            // both become NULL together, so a half-valid pair is never stored.
                            if (isGPSValid(lat, _long))
                            {
                                if ((lat == null) || (lat == ""))
                                    lat = "NULL";
                                if ((_long == null) || (_long == ""))
                                    _long = "NULL";
                            }
                            else
                            {
                                lat = "NULL";
                                _long = "NULL";
                            }

                            object[] oDate = { date };
                            object[] oTime = { time };

                            // The parser converts the message date and time into SQL text with
                            // quotes doubled.
                            string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                            string TIME = SqlString(p.timeParser.Invoke(p.parserClassInstance, oTime).ToString());

                            // Quoted, unless it is the NULL sentinel.
                            string notetypeToString = notetype == "NULL" ? "NULL" : "'" + SqlString(notetype) + "'";

                            // The note text has its quotes doubled, the other text values go
                            // through SqlString, and the numeric values were already checked by
                            // SqlNumber.
                            sql = @" INSERT INTO FL08(FL08_ROUTE,FL08_DATE,FL08_LAT,FL08_LONG,FL08_ODOM,FL08_LOGID,FL08_SIZE,FL08_SERVTYPE,
                                    FL08_ACTV,FL08_QTY,FL08_NOTE,FL08_NOTETYPE,FL08_RFID,FL08_DRIV,FL08_WOID) 
                                VALUES(" + route + ",'" + DATE + " " + TIME + "'," + lat + "," + _long + "," + odom + "," + logid + "," + size + ",'" + SqlString(rclTransfer) + "','" + SqlString(actvCode) + "'," + quantity + ",'" + note.Replace("'", "''") + "'," + notetypeToString + ",'" + SqlString(rfid) + "'," + driverid + "," + woid + ")";

                            // The customer service issue is dated with the call-in date only,
                            // without the time.
                            if (note != "" && notetype != "" && notetype != "NULL")
                            {
                                sql = sql + GenerateCustomerServiceSQL(logid, DATE, driverid, notetype, note, p);
                            }
                            // Pictures from call-ins are stored with processed set to false.
                            if (picInfo.Count > 0)
                            {
                                sql = sql + GenerateImageSQL(picInfo, logid, false, Convert.ToDateTime(DATE), p);
                            }
                            if (sql != "")
                                ExecuteSqlNonQuery(sql);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Call-In.", path);
                }
            }
        }
        #endregion "Process Call-In"
        #region "Process Disposal Ticket"
        /// <summary>
        /// Handles a disposal ticket message, which can carry several entries. For each entry it
        /// rejects duplicates and old or invoiced ticket numbers, finds the route date, and looks
        /// up the facility cost rate. For a ticket linked to a scheduled call, it also looks up a
        /// billing rate. It then works out disposal and billing amounts, applies weight caps and
        /// inserts an LM02 row. Any rejection returns from the method, which also skips the later
        /// entries and the picture rows.
        /// </summary>
        private void ProcessDisposalTicket(string path, parser p)
        {
            if (File.Exists(path))
            {
                try
                {
                    MethodInfo DisposalMessage = p.parserClass.GetMethod("DisposalMessage");
                    ArrayList valuesArray = new ArrayList();
                    ArrayList picInfo = new ArrayList();
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.DisposalFields");
                    object[] inputValues = { valuesArray, picInfo, path };
                    if ((bool)DisposalMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        //7/8/10 - adding the check for the "duplicate" issue
                        string ticketID = "";
                        string facility = "";
                        DateTime date = DateTime.MinValue;
                        // The ticket number, facility and date of the first entry are used in the
                        // duplicate checks for every entry and for the pictures at the end.
                        if (valuesArray.Count > 0)
                        {
                            ticketID = (string)messageFieldsType.GetField("ticketid").GetValue(valuesArray[0]);
                            facility = (string)messageFieldsType.GetField("facility").GetValue(valuesArray[0]);
                            object[] oDate = { (string)messageFieldsType.GetField("date").GetValue(valuesArray[0]) };
                            date = Convert.ToDateTime(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                        }

                        foreach (object o in valuesArray)
                        {
                            string dsql = "";
                            //10/14/10 - schedule date of the call
                            string scheduleDate = "";
                            //12/29/10 - rates for OBC disposal tickets ("DCOST" and "BCOST")
                            string scheduleDispCost = "NULL";
                            // Per-entry defaults: disposal cost NULL and bill cost 0, unless the
                            // message carries values for them.
                            string scheduleBillCost = "0";

                            string route = SqlNumber((string)messageFieldsType.GetField("routeid").GetValue(o));
                            string date1 = (string)messageFieldsType.GetField("date").GetValue(o);
                            string weight = SqlNumber((string)messageFieldsType.GetField("weight").GetValue(o));
                            string uom = (string)messageFieldsType.GetField("uom").GetValue(o);
                            string material = (string)messageFieldsType.GetField("material").GetValue(o);
                            //BCOST field (pay amount) -
                            string logid = SqlNumber((string)messageFieldsType.GetField("xref").GetValue(o));
                            string woid = (string)messageFieldsType.GetField("woid").GetValue(o);
                            string dcost = SqlNumber((string)messageFieldsType.GetField("dcost").GetValue(o));
                            string bcost = SqlNumber((string)messageFieldsType.GetField("bcost").GetValue(o));
                            if (dcost != "")
                                scheduleDispCost = dcost;
                            if (bcost != "")
                                scheduleBillCost = bcost;
                            string timeIn = (string)messageFieldsType.GetField("timein").GetValue(o);
                            string timeOut = (string)messageFieldsType.GetField("timeout").GetValue(o);


                            object[] dateObject = { date1 };
                            // The unit is translated by the parser's GetUOM with the open company
                            // connection, the same translation used for lifts.
                            object[] uomObject = { uom, fmDBForQueries.GetCurrentConnection() };
                            string parsedDate = SqlString(p.dateParser.Invoke(p.parserClassInstance, dateObject).ToString());
                            string parsedUOM = p.uomParser.Invoke(p.parserClassInstance, uomObject).ToString();

                            //If the disposal ticket number already exsists... quit processing
                            if (fmDBForQueries.GetRecordCount("lm02 where lm02_numb='" + ticketID.Replace("'", "''") + "' and lm02_dste='" + facility.Replace("'", "''") + "' and lm02_matl='" + material.Replace("'", "''") + "'") > 0)
                            {
                                // A ticket with the same number, facility and material is already
                                // on file, so the method stops. The exception carries an empty
                                // message, so only the comment is logged.
                                WriteErrorLog(new Exception(""), "Duplicate disposal ticket found id=" + ticketID + " facility=" + facility + " material=" + material, path);
                                return;
                            }

                            //1/4/06 If there is no xref and the route date based on route number from the handheld doesn't 
                            //       match the schedule date then take the date from the handheld..
                            //       This is for catching non schedule disposal tickets for programmed fields.
                            string routeDate = "";
                            // Without a cross-reference, the route date is derived from the route
                            // number and the ticket date.
                            if (logid == "")
                            {
                                routeDate = GetRouteDateBasedOnRouteNumber(Convert.ToDateTime(parsedDate), Convert.ToInt32(route)).ToShortDateString();
                            }
                            else
                            {

                                //Else the xref is not blank, get the schedule date for the schedule call
                                // 6/26/07 - watch for no xref match when OBC gives us lifts without scheduled activity
                                object oRM03Date = fmDBForQueries.ExecuteScalar("SELECT RM03_DATE FROM RM03 WHERE RM03_LOGID=" + logid);
                                if (oRM03Date != null && oRM03Date != DBNull.Value)
                                {
                                    routeDate = Convert.ToDateTime(oRM03Date).ToShortDateString();
                                }
                                else
                                {
                                    // A cross-reference with no RM03 row is treated like no
                                    // cross-reference. Clearing logid also selects the unscheduled
                                    // insert further below.
                                    logid = "";
                                    routeDate = GetRouteDateBasedOnRouteNumber(Convert.ToDateTime(parsedDate), Convert.ToInt32(route)).ToShortDateString();
                                }
                            }

                            //if found in the database then log it and quit
                            DataView dv2 = fmDBForQueries.GetDataView("select * from lm02 where lm02_numb='" + ticketID.Replace("'", "''") + "' and lm02_dste='" + facility.Replace("'", "''") + "' and lm02_rdate<>'" + routeDate + "'", "lm02");
                            // Any ticket with this number and facility on a different route date
                            // rejects the entry.
                            if (dv2.Count > 0)
                            {
                                WriteErrorLog(new Exception(""), "Disposal ticket already exists.\r\nDriver Entered Ticket number-" + ticketID + ", facility-" + facility + " for " + routeDate + @".\r\n
                                                             Existing Ticket Ticket number-" + dv2[0]["LM02_NUMB"] + ", facility-" + dv2[0]["LM02_DSTE"] + " for " + Convert.ToDateTime(dv2[0]["LM02_RDATE"]).ToShortDateString(), path);
                                return;
                            }
                            // 11/18/08
                            //as long as this driver entered disposal ticket number isn't already on file and unconfirmed(not invoiced), let the driver enter the ticket again.
                            //this case occurs when a driver is about to dump, he enters that sure, but then finds out the disposal tix #1234 was already for an
                            //entirely separate load of material - that load on that date since has been confirmed and went out on a bill.
                            //he gets a new ticket for new disposal #1234, so the current logic writes an exception out because that number exists.
                            //rather than write the exception out, the best plan is to find if that ticket number has been confirmed, if it has,
                            //generate an exception and don't process the ticket.  if it hasn't been confirmed, go ahead and process the ticket and 
                            //delete/overwrite what's in the exasting ticket that hasn't been confirmed.
                            dv2 = fmDBForQueries.GetDataView("select top 1 lm02_rdate, lm02_idte from lm02 where lm02_numb='" + ticketID.Replace("'", "''") + "' and lm02_dste='" + facility.Replace("'", "''") + "'", "LM02");
                            if (dv2 != null && dv2.Count > 0)
                            {
                                DataRowView rTest = dv2[0];
                                Boolean indexOk = false;
                                Boolean invoiceOk = false;
                                // The first matching row returned passes when it has no route
                                // date, or when the new date is less than 7 days after its route
                                // date, and when it has no invoice date. For example, a gap of 6.5
                                // days passes and a gap of 7 days fails.
                                if (rTest["LM02_RDATE"] == DBNull.Value)
                                {
                                    //there is no rdate, so the lm02index is not a concern.
                                    indexOk = true;
                                }
                                else if ((Convert.ToDateTime(parsedDate) - Convert.ToDateTime(rTest["LM02_RDATE"])).TotalDays < 7)
                                {//if the existing disposal ticket and the new ticket have dates that fall within the 7 day lm02 index window, it's OK to let them process.
                                    indexOk = true;
                                }    //if the existing ticket has no date for idte, then the ticket has not been invoiced.
                                if (rTest["LM02_IDTE"] == DBNull.Value)
                                {
                                    invoiceOk = true;
                                }
                                if (!indexOk)
                                {//if we didn't pass the index test, log it and quit
                                    WriteErrorLog(new Exception(""), "Disposal Ticket number " + ticketID + " disposal site " + facility + " already exists in the database and  is more than a week older than the date from the OBC.", path);
                                    return;
                                }
                                if (!invoiceOk)
                                {//if we didn't pass the invoice test, log it and quit
                                    WriteErrorLog(new Exception(""), "Disposal Ticket number " + ticketID + " disposal site " + facility + " already exists in the database and  is already invoiced.", path);
                                    return;
                                }
                            }

                            //1/4/06 This is supposed to blank out the existing calls amounts if the OBC doesn't send the amounts
                            // 12/29/10 - check for Dispatch Cost not being in the DB (parser will send "")
                            bool scheduleRatesIn = (scheduleDispCost == "0.00" || scheduleDispCost == "" || scheduleDispCost == "NULL");
                            //12/29/10 - insert rates into the lm02 row if they are not in the OBC message.
                            DataView dvFacilityRate = fmDBForQueries.GetDataView(@"SELECT lm05_cost, lm05_cuom, lm05_bill, lm05_buom
                                FROM 
                                (   select top 1 lm05_cost, lm05_cuom, lm05_bill, lm05_buom,LM05_ACTIVE
	                                from lm05 
                                    LEFT JOIN LM04 ON LM04_CODE = LM05_MATL
	                                where lm05_matl = '" + SqlString(material) + "' and lm05_dste = '" + SqlString(facility) + @"' and 
		                                lm05_effd <= '" + parsedDate + @"' and LM04_ACTIVE = 1
	                                order by lm05_effd desc
                                )FACILITYRATES
                                where LM05_ACTIVE = 1", "RATES");

                            // By this point the facility rate query above has picked the latest
                            // active LM05 rate for this material and facility on or before the
                            // ticket date. dv4 stays empty unless the scheduled-call branch below
                            // fills it.
                            DataView dv4 = new DataView();
                            string cust = "";
                            string site = "";
                            string serve = "";
                            string seqNumb = "";
                            string cost = "NULL";
                            string costUom = "NULL";
                            string bill = "NULL";
                            string billUom = "NULL";
                            string lm03_id = "NULL";
                            string lm05_id = "NULL";
                            // With one facility row, its cost and cost unit are taken. With none,
                            // the entry is rejected because the disposal cost cannot be priced.
                            if (dvFacilityRate.Count == 1)
                            {
                                costUom = dvFacilityRate[0]["lm05_cuom"] != DBNull.Value ? "'" + dvFacilityRate[0]["lm05_cuom"] + "'" : "NULL";
                                cost = dvFacilityRate[0]["lm05_cost"] != DBNull.Value ? dvFacilityRate[0]["lm05_cost"].ToString() : "NULL";
                            }
                            else if (dvFacilityRate.Count < 1)
                            {
                                //if no rates are returned, we have to write out an exception you can't fail to bill the dispatch cost out.
                                WriteErrorLog(new Exception(""), "Facility: " + facility + " does not handle the material: " + material, path);
                                return;
                            }
                            // A ticket without a scheduled call bills at the facility's billing
                            // rate and unit.
                            if (logid == "")
                            {
                                if (dvFacilityRate.Count == 1)
                                {
                                    billUom = dvFacilityRate[0]["lm05_buom"] != DBNull.Value ? "'" + dvFacilityRate[0]["lm05_buom"] + "'" : "NULL";
                                    bill = dvFacilityRate[0]["lm05_bill"] != DBNull.Value ? dvFacilityRate[0]["lm05_bill"].ToString() : "NULL";
                                }
                            }
                            else
                            {
                                //12/29/10 - fall back to a not-in-message OBC disposal ticket, pull the data from the Route or Schedule
                                DataView dvCustRate = fmDBForQueries.GetDataView(@"select rm03_cust, rm03_site, rm03_serv, rm03_sequ, rm03_date
                                from rm03 where rm03_logid = " + logid, "TBL");

                                // Customer, site, service, sequence and schedule date of the
                                // linked call feed the rate query and the LM02 row.
                                if (dvCustRate.Count > 0)
                                {
                                    cust = dvCustRate[0]["rm03_cust"].ToString();
                                    site = dvCustRate[0]["rm03_site"].ToString();
                                    serve = dvCustRate[0]["rm03_serv"].ToString();
                                    seqNumb = dvCustRate[0]["rm03_sequ"].ToString();
                                    scheduleDate = dvCustRate[0]["rm03_date"].ToString();
                                }

                                // Collects candidate billing rates from six sources joined by
                                // UNION ALL: CM09 rates for this service at this facility and at
                                // any facility, CM09 rates for the site at this facility and at
                                // any facility, the LM03 company rate for the container's size,
                                // type and company, and the active LM05 facility rate. The code
                                // uses whichever row comes back first.
                                string qryRates = @"DECLARE @date SMALLDATETIME SET @date = '" + parsedDate + @"'
                                DECLARE @cust int SET @cust = " + cust + @" 
                                DECLARE @site int SET @site = " + site + @" 
                                DECLARE @serv int SET @serv = " + serve + @" 
                                DECLARE @fac char(2) SET @fac = '" + SqlString(facility) + @"' 
                                DECLARE @matl char(2) SET @matl = '" + SqlString(material) + @"' 
                                SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE
                                FROM 
                                (   SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SERVICE' AS RFROM,CM09_CAP AS CAP, 
	                                CM09_TYPE AS TYP,CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM CM09 
	                                WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV = @serv AND CM09_DSTE = @fac AND 
		                                CM09_MATL = @matl AND CM09_EFFD <= @date 
	                                ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC
                                )SERVICESpecific
                                UNION ALL 
                                SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE
                                FROM 
                                (   SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SERVICE' AS RFROM, CM09_CAP AS CAP, 
	                                CM09_TYPE AS TYP,CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,CM09_ID as ID,
                                        CM09_EFFD as EFFECTIVEDATE
	                                FROM CM09 
	                                WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV = @serv AND CM09_DSTE IS NULL AND 
		                                CM09_MATL = @matl AND CM09_EFFD <= @date 
	                                ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC
                                )SERVICEAll
                                UNION ALL 
                                SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE
                                FROM 
                                (   SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SITE' AS RFROM,CM09_CAP AS CAP, CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,CM09_ID as ID,CM09_EFFD as EFFECTIVEDATE
	                                FROM CM09 
	                                WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV IS NULL AND CM09_DSTE = @fac AND 
		                                CM09_MATL = @matl AND CM09_EFFD <= @date 
	                                ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC
                                )SITESpecific
                                UNION ALL 
                                SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE
                                FROM 
                                (   SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SITE' AS RFROM,CM09_CAP AS CAP, CM09_TYPE AS TYP,
                                        CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,CM09_ID as ID,CM09_EFFD as EFFECTIVEDATE
	                                FROM CM09 
	                                WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV IS NULL AND CM09_DSTE is null AND 
		                                CM09_MATL = @matl AND CM09_EFFD <= @date 
	                                ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC
                                )SITEAll
                                UNION ALL 
                                SELECT RATE, UOM, RFROM,CAP,TYP,'F' as PRICETYPE,'' as FORMULA,null as ID,@date as EFFECTIVEDATE
                                FROM 
                                (   select LM03_PRICE as RATE,LM03_UOM as UOM,'COMPANY' as RFROM,LM03_CAP as CAP,LM03_WTYP as TYP
	                                from cm05
	                                LEFT JOIN LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP
	                                where cm05_cust = @cust and cm05_site = @site and cm05_serv = @serv and LM03_MATL = @matl
                                )COMPANY
                                UNION ALL 
                                SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE
                                FROM 
                                (   SELECT TOP 1 LM05_BILL AS RATE, LM05_BUOM AS UOM,'FACILITY' AS RFROM,
		                                LM05_MINQTY as CAP,CASE WHEN LM05_MINQTY is null THEN null ELSE 0 END AS TYP,
                                        LM05_PRICETYPE as PRICETYPE,LM05_FMLA as FORMULA,LM05_ID as ID,
                                        LM05_EFFD as EFFECTIVEDATE,LM05_ACTIVE
	                                FROM LM05
	                                WHERE LM05_DSTE = @fac AND LM05_MATL = @matl AND LM05_EFFD <= @date 
	                                ORDER BY LM05_EFFD DESC
                                )FACILITY 
                                WHERE FACILITY.LM05_ACTIVE = 1 ";
                                // The rate rows come from the company database into dv4, which the
                                // weight cap step reuses for CAP and TYP.
                                dv4 = fmDBForQueries.GetDataView(qryRates, "T");

                                //From the Disposal summary we are adding Sort order now 
                                //SERVICE->FACILITY->SITE->ALL SITE->ALL SERVICE->COMPANY->FACILITY
                                if (dv4.Count > 0)
                                {
                                    // The first row supplies the billing unit. A PRICETYPE of F is
                                    // a flat rate; any other type is priced by TxFormula from the
                                    // row's formula, the material, the unit and the row's
                                    // effective date.
                                    string fromSched = dv4[0]["UOM"].ToString();
                                    billUom = "'" + dv4[0]["UOM"] + "'";
                                    if (dv4[0]["PRICETYPE"].ToString().ToUpper() == "F")
                                        bill = dv4[0]["RATE"].ToString();
                                    else
                                        bill = new TxFormula(dv4[0]["FORMULA"].ToString(), material, fromSched, Convert.ToDateTime(dv4[0]["EFFECTIVEDATE"])).Rate().ToString();

                                    // The row ID is kept as a link: FACILITY rows fill lm05_id,
                                    // and SITE or SERVICE rows fill lm03_id, which is written to
                                    // LM02_CM09ID. COMPANY rows have a null ID and link nothing.
                                    if (!string.IsNullOrWhiteSpace(dv4[0]["ID"].ToString()))
                                    {
                                        //12/29/10 - Removed hardcodeing for LM03 and assigned ID value depending on tablename
                                        if (dv4[0]["RFROM"].ToString().ToUpper() == "FACILITY")
                                            lm05_id = dv4[0]["ID"].ToString();
                                        else if (dv4[0]["RFROM"].ToString().ToUpper() == "SITE" || dv4[0]["RFROM"].ToString().ToUpper() == "SERVICE")
                                            lm03_id = dv4[0]["ID"].ToString();

                                    }
                                }
                                else
                                {
                                    // If no source yields a billing rate, the entry is rejected.
                                    WriteErrorLog(new Exception(""), "No rate found for a disposal UOM of " + parsedUOM + " having cust-site-service of " + cust + "-" + site + "-" + serve, path);
                                    return;
                                }
                            }
                            //12/29/10 - this code needs to come after the rates are inserted into the LM02 row.
                            // Open - Assuming that by having a rate per unit of the load, anything else can be broken down into those units with no conversion - KILLS UOM CONVERSIONS
                            decimal LM02_BAMT = Convert.ToDecimal(weight);
                            // Amounts are calculated only when the message did not carry a
                            // disposal cost.
                            if (scheduleRatesIn)
                            {
                                if (string.IsNullOrEmpty(scheduleDispCost) || scheduleDispCost == "0.00" || scheduleDispCost == "NULL")
                                {
                                    // The weight is converted to the cost unit when TxUOM knows a
                                    // factor. The disposal cost is cost times converted weight,
                                    // rounded to 2 places; for example, weight 4 with factor 0.5
                                    // and cost 30 gives 2 times 30, so 60.00.
                                    if (cost != "NULL" && weight != "")
                                    {
                                        decimal rate = Convert.ToDecimal(weight);
                                        decimal factor;
                                        if (TxUOM.HasConversionFactor(parsedUOM, costUom.Replace("'", ""), false, out factor))
                                            rate = Convert.ToDecimal(weight) * factor;
                                        scheduleDispCost = Math.Round(Convert.ToDecimal(cost) * Convert.ToDecimal(rate), 2).ToString();
                                    }
                                    // The billable quantity LM02_BAMT is the weight converted to
                                    // the billing unit, or the raw weight when no factor exists.
                                    // The bill cost is the rate times that quantity, rounded to 2
                                    // places.
                                    if (bill != "NULL" && weight != "")
                                    {
                                        decimal billFactor;
                                        if (TxUOM.HasConversionFactor(parsedUOM, billUom.Replace("'", ""), false, out billFactor))
                                            LM02_BAMT = Convert.ToDecimal(weight) * billFactor;
                                        scheduleBillCost = Math.Round(Convert.ToDecimal(bill) * Convert.ToDecimal(LM02_BAMT), 2).ToString();
                                    }
                                }
                            }

                            //10/15/08 - when writing out exception records, lots of data cast() issue with rm03_data and lm02_not2 (excpt_lg)
                            if (ticketID != "")
                            {
                                // Entries without a ticket number write nothing.
                                object[] oTimeIn = { timeIn };
                                object[] oTimeOut = { timeOut };
                                string time1 = p.timeParser.Invoke(p.parserClassInstance, oTimeIn).ToString();
                                string time2 = p.timeParser.Invoke(p.parserClassInstance, oTimeOut).ToString();
                                // Time in and time out are placed on today's date. When time in is
                                // later than time out, the visit crossed midnight, so time in
                                // moves back one day; for example, in at 23:50 and out at 00:20
                                // puts time in on the previous day.
                                DateTime startDate = Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + time1);
                                DateTime endDate = Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + time2);
                                if (startDate > endDate)
                                    startDate = startDate.AddDays(-1);
                                time1 = startDate.ToString("MM/dd/yyyy hh:mm tt");
                                time2 = endDate.ToString("MM/dd/yyyy hh:mm tt");
                                // With a linked call, the full LM02 row is written with customer,
                                // site, service, sequence, billing amounts and rate links.
                                if (logid != "")
                                {

                                    string note = "";
                                    decimal weightDecimal = Convert.ToDecimal(weight);
                                    decimal billedAMT = Convert.ToDecimal(bill);
                                    string billedUOM = costUom.Replace("'", "");
                                    decimal lm02_bamounts = Convert.ToDecimal(scheduleBillCost);

                                    // Weight caps apply only when cost, cost unit, bill rate and
                                    // bill unit are all present.
                                    if (cost != "NULL" && costUom != "NULL" && billUom != "NULL" && bill != "NULL")
                                    {
                                        decimal capAmount = 0.00m;
                                        decimal liftQty = 0.00m;
                                        TxFacility.WeightCapConstraintType wcType = TxFacility.WeightCapConstraintType.None;
                                        if (dv4.Count > 0)
                                        {
                                            // CAP holds the cap per lift. TYP 0 makes it a minimum
                                            // and 1 a maximum; any other type, or a cap of zero or
                                            // less, applies no cap.
                                            capAmount = Convert.ToDecimal(string.IsNullOrEmpty(dv4[0]["CAP"].ToString()) ? capAmount : dv4[0]["CAP"]);
                                            if (capAmount > 0)
                                            {
                                                int typeInt = int.Parse(dv4[0]["TYP"].ToString());
                                                switch (typeInt)
                                                {
                                                    case 0:
                                                        wcType = TxFacility.WeightCapConstraintType.Minimum;
                                                        break;
                                                    case 1:
                                                        wcType = TxFacility.WeightCapConstraintType.Maximum;
                                                        break;
                                                    default:
                                                        wcType = TxFacility.WeightCapConstraintType.None;
                                                        break;
                                                }
                                            }
                                        }
                                        // Lift quantity of the call at this date, route and
                                        // sequence, taken from RM03 first with SM01 as fallback
                                        // through UNION ALL; the code reads the first row.
                                        string Sql = @"DECLARE @date SMALLDATETIME 
                                        SET @date = '" + scheduleDate + "' SELECT " + @"
	                                        RM03_QTY AS QTY 
                                        FROM 
	                                        RM03 
                                        WHERE 
	                                        RM03_DATE = @date AND 
	                                        RM03_ROUT = " + route + " AND " +
                                                                         //6/26/07 - Because we can get stray lifts now, just take the first qty on the schedule along that route on that day
                                                                         @"	RM03_SEQU = " + seqNumb + " UNION ALL SELECT " + @"
	                                        SM01_QTY AS QTY 
                                        FROM 
	                                        SM01 
                                        WHERE 
	                                        SM01_DATE = @date AND 
	                                        SM01_ROUT = " + route + " AND " +
                                                //6/26/07 - Because we can get stray lifts now, just take the first qty on the schedule along that route on that day
                                                @"	SM01_SEQU = " + seqNumb;

                                        DataView dvQty = fmDBForQueries.GetDataView(Sql, "Lifts");
                                        if (dvQty.Count > 0)
                                        {
                                            // The value is unboxed directly to decimal, so the QTY
                                            // column must come back as a decimal.
                                            liftQty = (decimal)dvQty[0]["QTY"];
                                        }

                                        // The cap scales with the lifts; for example, a cap of 2
                                        // per lift and 3 lifts gives 6.
                                        capAmount = liftQty > 0 ? capAmount * liftQty : capAmount;
                                        switch (wcType)
                                        {
                                            // A maximum bills only the amount above the cap and
                                            // notes it: with a cap of 6, 8 billable units become 2
                                            // and 5 become 0. A minimum raises the amount to the
                                            // cap when it falls below, so 4 becomes 6, with a
                                            // note.
                                            case TxFacility.WeightCapConstraintType.Maximum:
                                                if (LM02_BAMT > capAmount)
                                                {
                                                    LM02_BAMT = LM02_BAMT - capAmount;
                                                }
                                                else
                                                {
                                                    LM02_BAMT = 0.00M;
                                                }
                                                note = "Disposal Over = " + capAmount.ToString("0.00") + " " + billUom.Replace("'", "");
                                                break;
                                            case TxFacility.WeightCapConstraintType.Minimum:
                                                if (LM02_BAMT < capAmount)
                                                {
                                                    LM02_BAMT = capAmount;
                                                    note = "Disposal Minimum = " + capAmount.ToString("0.00") + " " + billUom.Replace("'", "");
                                                }
                                                break;
                                        }

                                        // The billed amount is the capped quantity times the bill
                                        // rate, without rounding. It replaces the rounded bill
                                        // cost computed earlier.
                                        lm02_bamounts = LM02_BAMT * billedAMT;
                                    }
                                    // The unit text is stored quoted, or as NULL when empty.
                                    billedUOM = ((billedUOM == "NULL") || (billedUOM == "")) ? "NULL" : "'" + billedUOM + "'";
                                    //2/25/11 rather than copy data into LM02 we link with cm09id, lm05id, lm03id
                                    dsql = @"INSERT INTO LM02
                                    (
	                                    LM02_DSTE, 
	                                    LM02_NUMB, 
	                                    LM02_DATE, 
	                                    LM02_DQTY, 
	                                    LM02_DUOM,
	                                    LM02_DAMT, 
	                                    LM02_CUST, 
	                                    LM02_SITE, 
	                                    LM02_SERV, 
	                                    LM02_ROUT, 
	                                    LM02_SEQ1, 
	                                    LM02_SEQ2, 
	                                    LM02_MATL,
	                                    LM02_RDATE, 
	                                    LM02_DRATE, 
	                                    LM02_OWN, 
	                                    LM02_BQTY, 
	                                    LM02_BUOM, 
	                                    LM02_BAMT, 
	                                    LM02_UCHG, 
	                                    LM02_DRATEUOM, 
	                                    lm02_uchguom,
	                                    lm02_not2,
	                                    LM02_CDATE,
                                        LM02_TIN, 
	                                    LM02_TOUT, 
	                                    LM02_CM09ID, 
	                                    LM02_LM05ID
                                    ) 
                                    VALUES
                                    (
	                                    '" + SqlString(facility) + @"','" + SqlString(ticketID) + @"','" + parsedDate + "'," + weightDecimal + @",'" +
SqlString(parsedUOM) + @"', " +
scheduleDispCost + @" , " + cust + "," + site + "," + serve + "," + (string.IsNullOrEmpty(route) ? "NULL" : route) + "," + seqNumb + "," + seqNumb + ",'" + SqlString(material) + @"','" + scheduleDate + "'," + cost + ",1, " + LM02_BAMT + @", " +
billUom + ", " + lm02_bamounts + @", " +
billedAMT + @", " + billedUOM + @", " +
billUom + @",'" + note + @"', GETDATE(),'" + time1 + @"','" + time2 + @"'," + lm03_id + @"," + lm05_id + ")";

                                    // All rate parts are written as stored, including NULL where
                                    // no rate was found, and LM02_OWN is always 1.
                                    ExecuteSqlNonQuery(dsql);
                                }
                                else
                                {

                                    //12/29/10 - insert into LM02 needs to use UOM Conversion to assign only one BillUOM to all disposal amounts

                                    //1/13/11 - BUG - the earlier fix had blown the replacement of %ROUTE% and %SEQ% which
                                    //                also broke the RM03 and the SM01 updates
                                    DataTable dtDispTix = fmDBForQueries.GetDataSet(@"SELECT min(rm03_sequ) as start, max(rm03_sequ) as [end]
                                                                     from rm03 where rm03_rout = " + route + " and rm03_date = '" + routeDate + "'").Tables[0];

                                    // Without a linked call, the ticket covers the whole route:
                                    // the lowest and highest sequences of the route on its route
                                    // date fill LM02_SEQ1 and LM02_SEQ2. A route with no calls
                                    // that day rejects the entry.
                                    if (dtDispTix == null || dtDispTix.Rows.Count <= 0 || dtDispTix.Rows[0]["start"] == DBNull.Value || dtDispTix.Rows[0]["start"].ToString() == "" ||
                                        dtDispTix.Rows[0]["end"] == DBNull.Value || dtDispTix.Rows[0]["end"].ToString() == "")
                                    {
                                        WriteErrorLog(new Exception(""), "No scheduled calls found with route number of " + route + " and date of " + routeDate, path);
                                        return;
                                    }

                                    //12/29/10 - adding columns to insert statement
                                    dsql = @"INSERT INTO LM02(LM02_DSTE, LM02_NUMB, LM02_DATE, LM02_DQTY, LM02_DUOM,
                                LM02_DAMT, LM02_ROUT, LM02_SEQ1, LM02_SEQ2, LM02_MATL,
                                LM02_RDATE, LM02_DRATE, LM02_OWN, LM02_CDATE, LM02_TIN, LM02_TOUT,lm02_bamt,lm02_drateuom) VALUES('" +
SqlString(facility) + @"','" + SqlString(ticketID) + @"','" + parsedDate + "'," + weight + @",'" +
SqlString(parsedUOM) + @"', " +
// 2/20/11 assume dispcost is correct
scheduleDispCost + @" , " +
(route == "" || route == null ? "NULL" : route) + "," + dtDispTix.Rows[0]["start"] + "," + dtDispTix.Rows[0]["end"] + @",'" + SqlString(material) + @"','" + routeDate + "'," + cost + @",1,GETDATE(),'" + time1 + @"','" + time2 + @"',0.00, '" + costUom.Replace("'", "") + @"')";
                                    // This row has no customer, site or service and a billed
                                    // amount of 0.00.
                                    ExecuteSqlNonQuery(dsql);
                                }
                            }
                        } //end looping thru the datatable
                        //  12/9/10 - Image 

                        string msg = GenerateImageSQL(picInfo, ticketID, facility, date, p);
                        // Picture rows for the ticket are inserted after all entries, keyed on the
                        // first entry's ticket number and facility.
                        if (msg != "")
                            ExecuteSqlNonQuery(msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Disposal Ticket.", path);
                }
            }
        }
        #endregion "Process Disposal Ticket"
        #region "Process Driver Activity Code (Downtime)"
        /// <summary>
        /// Handles a downtime report. Parser conversions supply the dates, times, a downtime reason
        /// and the truck number from the GPS id, and one RM07 row records the downtime in minutes
        /// with truck, odometer, start, end and driver.
        /// </summary>
        private void ProcessDriverActivityCode(string path, parser p)
        {
            if (File.Exists(path))
            {
                string routeid = "", startDate = "", endDate = "", startTime = "", endTime = "", activityCode = "", gpsID = "", routeDate = "", odom = "";
                try
                {
                    MethodInfo DriverActivityCode = p.parserClass.GetMethod("DriverActivityCode");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.DriverActivityCodeFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.DriverActivityCodeFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)DriverActivityCode.Invoke(p.parserClassInstance, inputValues))
                    {
                        routeid = (string)messageFieldsType.GetField("routeid").GetValue(fieldsObject);
                        startDate = (string)messageFieldsType.GetField("startDate").GetValue(fieldsObject);
                        endDate = (string)messageFieldsType.GetField("endDate").GetValue(fieldsObject);
                        startTime = (string)messageFieldsType.GetField("startTime").GetValue(fieldsObject);
                        endTime = (string)messageFieldsType.GetField("endTime").GetValue(fieldsObject);
                        activityCode = (string)messageFieldsType.GetField("activityCode").GetValue(fieldsObject);
                        gpsID = (string)messageFieldsType.GetField("gpsID").GetValue(fieldsObject);
                        odom = SqlNumber((string)messageFieldsType.GetField("odom").GetValue(fieldsObject));

                        object[] sDate = { startDate };
                        object[] eDate = { endDate };
                        object[] sTime = { startTime };
                        object[] eTime = { endTime };
                        object[] acode = { activityCode, fmDBForQueries.GetCurrentConnection() };
                        object[] gpsObj = { gpsID, fmDBForQueries.GetCurrentConnection() };
                        // GetTruckIDFromGPSID maps the GPS id to the truck number using the
                        // company connection.
                        MethodInfo downTime = p.parserClass.GetMethod("GetTruckIDFromGPSID");

                        string sqlStartDate = SqlString(p.dateParser.Invoke(p.parserClassInstance, sDate).ToString());
                        string sqlEndDate = SqlString(p.dateParser.Invoke(p.parserClassInstance, eDate).ToString());
                        string sqlStartTime = SqlString(p.timeParser.Invoke(p.parserClassInstance, sTime).ToString());
                        string sqlEndTime = SqlString(p.timeParser.Invoke(p.parserClassInstance, eTime).ToString());
                        // The parser's GetDowntime turns the activity code into the reason stored
                        // in RM07_REASON.
                        string actCode = p.downTimeParser.Invoke(p.parserClassInstance, acode).ToString();
                        // The truck number must be a plain number to go into the RM07 insert.
                        string truck = SqlNumber(downTime.Invoke(p.parserClassInstance, gpsObj).ToString());

                        //Take the route number given and find the correct date for that route
                        //10/22/08 - reset the route date for close route ticket processing.
                        DateTime Rdate = GetRouteDateBasedOnRouteNumber(Convert.ToDateTime(sqlStartDate), Convert.ToInt32(routeid));
                        // The route date comes from the route number and the start date, as worked
                        // out in GetRouteDateBasedOnRouteNumber.
                        routeDate = Rdate.ToShortDateString();
                        if (odom == "")
                            odom = "0";
                        // The driver is the one in TR03 for this route on the route date, or the
                        // route's RM01 driver when TR03 has none.
                        string insertDwn = "   select case when tr03_driv is null then rm01_driv else tr03_driv end as tr03_driv\r\n";
                        insertDwn = insertDwn + "                                            from rm01\r\n";
                        insertDwn = insertDwn + "                                            left outer join (select * from tr03 where tr03_date='" + routeDate + "')tr03 on TR03_NUMB = RM01_NUMB\r\n";
                        insertDwn = insertDwn + "                                            where rm01_numb=" + routeid;
                        object driver = fmDBForQueries.ExecuteScalar(insertDwn);
                        //10/13/10 - odom is for the end of activity, need the driver id for the end
                        insertDwn = @"INSERT INTO RM07(RM07_RDTE, RM07_ROUT, RM07_REASON, RM07_TIME, RM07_TRUK,RM07_ODOM,RM07_STIME,RM07_ETIME,RM07_DRIV)
                        VALUES('" + routeDate + "', " + routeid + ",'" + actCode.Replace("'", "''") + "'," + Convert.ToInt32(GetLengthofDownTime(sqlStartDate, sqlEndDate, sqlStartTime, sqlEndTime)).ToString() + "," + truck + "," + odom + ",'" + sqlStartDate + " " + sqlStartTime + "','" + sqlEndDate + " " + sqlEndTime + "'," + driver.ToString() + ")";
                        // The duration in the insert above passes through Convert.ToInt32, which
                        // rounds to the nearest whole number with ties to even; for example, 20.5
                        // minutes becomes 20.
                        ExecuteSqlNonQuery(insertDwn);
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Driver Activity Code.", path);
                }
            }
        }
        #endregion "Process Driver Activity Code (Downtime)"

        #region "Process Driver Message"
        /// <summary>
        /// Handles a free-text driver message by writing one FL04 row with the message time,
        /// driver, route and text, marked unread with FL04_READ 0.
        /// </summary>
        private void ProcessDriverMessage(string path, parser p)
        {
            if (File.Exists(path))
            {
                string date = "", time = "", driver = "", route = "", msg = "";
                try
                {
                    MethodInfo DriverMessage = p.parserClass.GetMethod("DriverMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.DriverMessageFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.DriverMessageFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)DriverMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        driver = SqlNumber((string)messageFieldsType.GetField("driver").GetValue(fieldsObject));
                        route = SqlNumber((string)messageFieldsType.GetField("route").GetValue(fieldsObject));
                        msg = (string)messageFieldsType.GetField("message").GetValue(fieldsObject);
                        object[] oDate = { date };
                        object[] oTime = { time };

                        string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                        string TIME = SqlString(p.timeParser.Invoke(p.parserClassInstance, oTime).ToString());
                        // The seconds of the listener's current clock are appended to the parsed
                        // time after a colon. A null message concatenates as an empty string
                        // between the quotes.
                        ExecuteSqlNonQuery("INSERT INTO FL04 (FL04_DATE, FL04_DRIVER, FL04_ROUT, FL04_MSG, FL04_READ) VALUES ('" + DATE + " " + TIME + ":" + DateTime.Now.Second.ToString() + "', " + driver + "," + route + ", '" + (msg == null ? msg : msg.Replace("'", "''")) + "',0)");
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Driver Message.", path);
                }
            }
        }
        #endregion  "Process Driver Message"
        #region "Process Incomplete Call"
        /// <summary>
        /// Handles an incomplete-call message. The code is looked up in FL06 for this interface,
        /// and when all fields are present, a driver message saying the call was not completed is
        /// written to FL04.
        /// </summary>
        private void ProcessIncompleteCall(string path, parser p)
        {
            try
            {
                string code = "", route = "", date = "", sequ = "", time = "", driver = "";
                if (File.Exists(path))
                {
                    MethodInfo IncompleteMessage = p.parserClass.GetMethod("IncompleteMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.IncompleteMessageFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.IncompleteMessageFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)IncompleteMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        code = (string)messageFieldsType.GetField("code").GetValue(fieldsObject);
                        route = SqlNumber((string)messageFieldsType.GetField("route").GetValue(fieldsObject));
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        sequ = (string)messageFieldsType.GetField("sequ").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        driver = SqlNumber((string)messageFieldsType.GetField("driver").GetValue(fieldsObject));
                        // Only FL06 codes of this interface are considered, so an unknown code
                        // writes nothing.
                        DataView dvCode = fmDBForQueries.GetDataView("SELECT * FROM FL06 WHERE FL06_CODE = '" + SqlString(code) + "' and FL06_INTERFACE='" + TxOBC.GetCode(p.type) + "'", "TBL");
                        if (dvCode.Count > 0)
                        {
                            string desc = dvCode[0]["FL06_DESC"] != DBNull.Value ? dvCode[0]["FL06_DESC"].ToString() : "";
                            // Nothing is written unless the code has a description and route,
                            // date, time, driver and sequence are all present.
                            if (desc != "" && route != "" && date != "" && time != "" && driver != "" && sequ != "")
                            {
                                object[] oDate = { date };
                                object[] oTime = { time };

                                string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                                string TIME = SqlString(p.timeParser.Invoke(p.parserClassInstance, oTime).ToString());
                                // The sequence arrives in hundredths and is shown with two
                                // decimals; for example, 1250 appears as Seq: 12.50.
                                ExecuteSqlNonQuery("INSERT INTO FL04 (FL04_DATE, FL04_DRIVER, FL04_ROUT, FL04_MSG, FL04_READ) VALUES ('" + DATE + " " + TIME + ":" + DateTime.Now.Second.ToString() + "', " + driver + "," + route + ", 'Seq: " + (Convert.ToDecimal(sequ) / 100).ToString("F2") + "\r\nCall Not Complete: " + SqlString(desc) + "',0)");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex, "Error Processing Incomplete Call.", path);
            }
        }
        #endregion "Process Incomplete Call"
        #region "Process Delivery Confirmation"
        /// <summary>
        /// Handles a delivery confirmation by writing an event-log entry against the call's logid
        /// that states when the call reached the truck. Nothing else is written.
        /// </summary>
        private void ProcessDeliveryConfirmation(string path, parser p)
        {
            if (File.Exists(path))
            {
                string date = "", time = "", logid = "";
                try
                {
                    MethodInfo DeliveryConfirmation = p.parserClass.GetMethod("DeliveryConfirmation");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.DeliveryConfirmationFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.DeliveryConfirmationFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)DeliveryConfirmation.Invoke(p.parserClassInstance, inputValues))
                    {
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        logid = (string)messageFieldsType.GetField("logid").GetValue(fieldsObject);
                        //3/7/18 - inserting into the COMP EventLog

                        object[] oDate = { date };
                        object[] oTime = { time };

                        string DATE = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString();
                        string TIME = p.timeParserWithSeconds.Invoke(p.parserClassInstance, oTime).ToString();
                        // Date and time are joined and reformatted as MM/dd/yyyy hh:mm:ss tt. They
                        // are not quote-doubled because they pass through DateTime, and the logid
                        // must be an integer for Convert.ToInt32.
                        string DATETIME = Convert.ToDateTime(DATE + " " + TIME).ToString("MM/dd/yyyy hh:mm:ss tt");
                        MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.OBCListenerCallCreated, "Call has been received by OBC at " + DATETIME, Convert.ToInt32(logid));
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Delivery Confirmation.", path);
                }
            }
        }
        #endregion
        #region "Process Route Complete"
        /// <summary>
        /// Handles a route completion. One FL09 row with FL09_START 0 marks the driver off the
        /// route; the route is then resequenced when it has confirmed calls.
        /// </summary>
        private void ProcessRouteComplete(string path, parser p)
        {
            if (File.Exists(path))
            {
                string truck = "", driver = "", route = "", date = "", time = "", odometer = "", routeDate = "";
                try
                {
                    MethodInfo LogoffMessage = p.parserClass.GetMethod("LogoffMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.LogoffFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.LogoffFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)LogoffMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        truck = (string)messageFieldsType.GetField("truck").GetValue(fieldsObject);
                        driver = SqlNumber((string)messageFieldsType.GetField("driver").GetValue(fieldsObject));
                        route = SqlNumber((string)messageFieldsType.GetField("route").GetValue(fieldsObject));
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        odometer = SqlNumber((string)messageFieldsType.GetField("odometer").GetValue(fieldsObject));
                        routeDate = (string)messageFieldsType.GetField("routeDate").GetValue(fieldsObject);
                        object[] oDate = { date };
                        object[] oTime = { time };
                        object[] oRouteDate = { routeDate };

                        string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                        string TIME = SqlString(p.timeParserWithSeconds.Invoke(p.parserClassInstance, oTime).ToString());
                        string rDate = SqlString(p.dateParser.Invoke(p.parserClassInstance, oRouteDate).ToString());

                        // The truck id in the message is mapped to a truck number only when
                        // present; otherwise FL09_TRUK is NULL.
                        string ptruck = "";
                        //1/17/12 - log logoff and logon on the same date for the computer making and EP online panel have correct time stamps.
                        if (truck != "")
                        {
                            object[] gpsObj = { truck, fmDBForQueries.GetCurrentConnection() };

                            MethodInfo downTime = p.parserClass.GetMethod("GetTruckIDFromGPSID");

                            ptruck = downTime.Invoke(p.parserClassInstance, gpsObj).ToString();
                        }
                        // A missing odometer reading is stored as 0.
                        string sql = @"INSERT INTO FL09(FL09_DATE,FL09_RDATE, FL09_TRUK,FL09_DRIV,FL09_ROUT,FL09_ODOM,FL09_START) 
                                    VALUES('" + DATE + " " + TIME + @"','" + rDate + "'," + (ptruck == "" ? "NULL" : SqlNumber(ptruck)) + "," + driver + "," + route + "," + (odometer == "" ? "0" : odometer) + @",0)";
                        //10/12/10 - there is still a reference to the date the ticket was written out
                        //taken out the +45 log seconds stuff so that FL10 will accept + seconds inserted (increments) by the EP
                        ExecuteSqlNonQuery(sql);

                        // 6/29/11 - Syncronize Truck if there are no confirms
                        // It checks for "confirms" because the way drivers are selected on MELTEREN before a switch, in the event of a driver switch, MELTEREN will 
                        // recieve a route select and log off. In this event, the resquence is not needed because the RM03_LOGID
                        // is NULL (the driver begins instantly and hasn't even gotten confirmed). A sql query is used instead of
                        // the route record class because it is unsure if the route record class can handle the OBC folder and 
                        // a messagebox would have to be clicked through.

                        // 7/25/11 - Syncronize Truck if all items are confirmed and return flag has been entered
                        int count = fmDBForQueries.GetRecordCount("rm03 inner join RM03A on RM03A_LOGID=RM03_LOGID where RM03_DATE='" + rDate + "' and RM03_ROUT=" + route);
                        // Confirmed calls are RM03 rows on this route and route date that have an
                        // RM03A row. When there is at least one, TxRoute resequences the scheduled
                        // route through the company database.
                        if (count > 0)
                        {
                            TxRoute routeRecord = new TxRoute();
                            routeRecord.ResequenceScheduledRoute(Convert.ToInt32(route), Convert.ToDateTime(rDate), fmDBForQueries);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Route Completed Message.", path);
                }
            }
        }
        #endregion "Process Trip Complete"
        #region "Process Route Select"
        /// <summary>
        /// Handles a route selection, which logs a driver onto a route. Before the new start row is
        /// written, a route still open on this truck and route date is closed. A route counts as
        /// open when its FL09_START 1 rows outnumber its FL09_START 0 rows.
        /// </summary>
        private void ProcessRouteSelect(string path, parser p)
        {
            if (File.Exists(path))
            {
                string truck = "", driver = "", date = "", time = "", route = "", odometer = "", routeDate = "";
                try
                {
                    MethodInfo RouteSelectMessage = p.parserClass.GetMethod("RouteSelectMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.RouteSelectFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.RouteSelectFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)RouteSelectMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        driver = SqlNumber((string)messageFieldsType.GetField("driver").GetValue(fieldsObject));
                        route = SqlNumber((string)messageFieldsType.GetField("route").GetValue(fieldsObject));
                        truck = (string)messageFieldsType.GetField("truck").GetValue(fieldsObject);
                        odometer = SqlNumber((string)messageFieldsType.GetField("odometer").GetValue(fieldsObject));
                        routeDate = (string)messageFieldsType.GetField("routedate").GetValue(fieldsObject);

                        object[] oDate = { date };
                        object[] oTime = { time };
                        object[] oRouteDate = { routeDate };

                        //9/9/14 - code needs to handle outside entities that don't supply this value in e-receipt sessions.
                        if (odometer == "")
                            odometer = "0";

                        string DATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oDate).ToString());
                        string TIME = SqlString(p.timeParserWithSeconds.Invoke(p.parserClassInstance, oTime).ToString());
                        string rDATE = SqlString(p.dateParser.Invoke(p.parserClassInstance, oRouteDate).ToString());

                        string ptruck = "";
                        if (truck != "")
                        {
                            object[] gpsObj = { truck, fmDBForQueries.GetCurrentConnection() };

                            MethodInfo downTime = p.parserClass.GetMethod("GetTruckIDFromGPSID");

                            ptruck = SqlNumber(downTime.Invoke(p.parserClassInstance, gpsObj).ToString());
                        }
                        // Without a truck number the variable holds NULL, so under SQL null
                        // comparison the open-route query matches no rows.
                        if (ptruck == "")
                            ptruck = "NULL";
                        //8/03/18 - Re-writing entire code in response to RTE issues
                        DataView dvRoutes = fmDBForQueries.GetDataView(@"
                        declare @routeDate smalldatetime set @routedate='" + rDATE + @"'
                        declare @truck int set @truck=" + ptruck + @"
                        
                        select routeStart.FL09_rout, tr03_driv
                        from (  select fl09_rdate, fl09_rout, fl09_truk, count(*) as cnt 
                                from fl09 
                                where fl09_start=1 and fl09_rdate=@routedate and fl09_truk=@truck 
                                group by fl09_rdate,fl09_rout, FL09_TRUK)routeStart
                        left outer join (   select fl09_rdate, fl09_rout, fl09_truk, count(*) as cnt 
                                            from fl09 
                                            where fl09_start=0 and fl09_rdate=@routedate and fl09_truk=@truck
                                            group by fl09_rdate,fl09_rout, FL09_TRUK)routeEnd on routeStart.fl09_rdate=routeend.FL09_RDATE and routestart.fl09_truk=routeend.FL09_TRUK
                                                and routestart.fl09_rout=routeend.FL09_ROUT
                        left outer join tr03 on tr03_date=@routeDate and TR03_NUMB=routeStart.FL09_ROUT
                        where isnull(routeStart.cnt,0) > isnull(routeEnd.cnt,0)
                        ", "fl09");
                        //both of these strings are used in both the case of a route completed without driver logout and the insert into fl09 at run-time
                        if (dvRoutes != null && dvRoutes.Count > 0)
                        {
                            //if we have a previous route completed that doesn't have a matching driver entry, insert a record in fl09 which marks the driver out for that route.
                            string previousRouteNumber=dvRoutes[0]["FL09_ROUT"].ToString();
                            // The closing row uses the driver from TR03 for that route and date
                            // when there is one; otherwise it uses the driver in this message.
                            string strStopDriverID = driver;
                            if (dvRoutes[0]["TR03_DRIV"] != DBNull.Value)
                                strStopDriverID = dvRoutes[0]["TR03_DRIV"].ToString();

                            // The close is stamped one second before the new start; for example, a
                            // start at 08:00:00 closes the old route at 07:59:59, so the close
                            // sorts first.
                            DateTime logoffTime = Convert.ToDateTime(DATE + " " + TIME);
                            logoffTime = logoffTime.AddSeconds(-1);
                            // Only the first open route returned is closed.
                            string sql1 = "INSERT INTO FL09(FL09_DATE,FL09_RDATE,FL09_TRUK,FL09_DRIV,FL09_ROUT,FL09_START,FL09_ODOM) VALUES('" + logoffTime.ToString("MM/dd/yyyy hh:mm:ss tt") + @"','" + rDATE + "'," + ptruck + "," + strStopDriverID + "," + previousRouteNumber + @",0," + odometer + @")";
                            ExecuteSqlNonQuery(sql1);
                        }

                        // The new start row carries FL09_START 1 and the message's odometer
                        // reading, or 0 when it is missing.
                        string sql = "INSERT INTO FL09(FL09_DATE,FL09_RDATE,FL09_TRUK,FL09_DRIV,FL09_ROUT,FL09_START,FL09_ODOM) VALUES('" + DATE + " " + TIME + @"','" + rDATE + "'," + ptruck + "," + driver + "," + route + @",1," + odometer + @")";
                        //12/30/10 - changed the DateTime.now to a value sent in the PMT through the OBCListener                        
                        ExecuteSqlNonQuery(sql);
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Route Select Message.", path);
                }
            }
        }
        #endregion "Process Route Select"
        #region "Process Logon"
        /// <summary>
        /// Reads a logon message's date, driver, truck and time, and maps the truck id to a truck
        /// number. No database row is written here.
        /// </summary>
        private void ProcessLogon(string path, parser p)
        {
            if (File.Exists(path))
            {
                string truck = "", date = "", driver = "", time = "";
                try
                {
                    MethodInfo LogonMessage = p.parserClass.GetMethod("LogonMessage");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.LogonFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.LogonFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)LogonMessage.Invoke(p.parserClassInstance, inputValues))
                    {
                        date = (string)messageFieldsType.GetField("date").GetValue(fieldsObject);
                        driver = (string)messageFieldsType.GetField("driver").GetValue(fieldsObject);
                        truck = (string)messageFieldsType.GetField("truck").GetValue(fieldsObject);
                        time = (string)messageFieldsType.GetField("time").GetValue(fieldsObject);
                        object[] oDate = { date };
                        object[] oTime = { time };

                        //6/29/11 - left-over code from idea of dumping the lat/long in the logon log
                        string DATE = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString();
                        string TIME = p.timeParser.Invoke(p.parserClassInstance, oTime).ToString();
                        //4/19/11 - moved table population so it doesn't fill with useless data since the driverlog was reading log entries 
                        // and not listening to unique driver log instances. Anything involving gps is honestly useless to populate since it's the same truck every time.
                        if (truck != "")
                        {
                            object[] gpsObj = { truck, fmDBForQueries.GetCurrentConnection() };

                            MethodInfo downTime = p.parserClass.GetMethod("GetTruckIDFromGPSID");

                            string ptruck = downTime.Invoke(p.parserClassInstance, gpsObj).ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Route Select Message.", path);
                }
            }
        }
        #endregion "Process Logon"

        #region "Progress Notification"

        /// <summary>
        /// Handles a progress notification by setting the call's RM03_PROG to the numeric type from
        /// the message. A missing logid or type is logged instead.
        /// </summary>
        private void ProcessProgressNotification(string path, parser p)
        {
            if (File.Exists(path))
            {
                string logid = "";
                string type = "";
                try
                {
                    MethodInfo ProgressNotification = p.parserClass.GetMethod("ProgressNotification");
                    object fieldsObject = p.interfaceAssembly.CreateInstance("TxObjects.ProgressNotificationFields");
                    Type messageFieldsType = p.interfaceAssembly.GetType("TxObjects.ProgressNotificationFields");
                    object[] inputValues = { fieldsObject, path };
                    if ((bool)ProgressNotification.Invoke(p.parserClassInstance, inputValues))
                    {
                        logid = SqlNumber((string)messageFieldsType.GetField("logid").GetValue(fieldsObject));
                        // Both values must be plain numbers; the type is written unquoted into
                        // RM03_PROG.
                        type = SqlNumber((string)messageFieldsType.GetField("type").GetValue(fieldsObject));

                        if (logid != "" && type != "")
                        {
                            ExecuteSqlNonQuery("UPDATE RM03 SET RM03_PROG=" + type + " WHERE RM03_LOGID=" + logid);
                        }
                        else if (logid == "")
                        {
                            WriteErrorLog(new Exception(""), "Logid not found in progress notification.  Cannot update database.", path);
                        }
                        else if (type == "")
                        {
                            WriteErrorLog(new Exception(""), "Type not found in progress notification.  Cannot update database.", path);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Error Processing Driver Message.", path);
                }
            }
        }

        #endregion

        #region Post routines

        /// <summary>
        /// Moves processed messages to a different directory
        /// </summary>
        /// <param name="path">Path of the message to move</param>
        /// <param name="p">Parser that handled the message</param>

        private void MoveMessage(string path, parser p)
        {
            // Archives the file under the save folder, in a subfolder named after today's date.
            // When the parser entry carries no save folder, one is built from FMSETUP for the
            // interface, followed by the company code (or exceptions when there is none) and
            // received.
            try
            {
                //7/8/10 - When the save folder is not found in the config we still need to
                //  move the messgages away from their reader and not destroy them entirely
                string pathSave = "";
                if (p.truckSavePath == null || p.truckSavePath == "")
                {
                    //12/27/10 - Assigned appropriate SavePath for exceptions folder
                    pathSave = (fmDataDB.ExecuteScalar(@"
                        SELECT FMSETUP_SAVEFLDR 
                        from FMSETUP 
                        WHERE FMSETUP_INTERFACE='" + TxOBC.GetCode(p.type) + @"'")).ToString() + @"\" +
                                        (company == null || company == "" ? "exceptions" : company) +
                                        @"\received";
                }
                else
                    pathSave = p.truckSavePath;

                // The subfolder name is today in MM-dd-yy form, and the file keeps the name found
                // after the last backslash of path.
                string pathCreate = pathSave + @"\" + DateTime.Today.ToString("MM-dd-yy");
                string pathMove = pathCreate + @"\" + path.Substring(path.LastIndexOf("\\") + 1);

                if (!Directory.Exists(pathCreate))
                    Directory.CreateDirectory(pathCreate);

                //3/23/18 - if the file already exists at the destination, it was already moved to this location
                //          and we should go ahead and delete the file that we still have sitting where it is
                //          as it is probably just messing things up
                if (!File.Exists(pathMove) && File.Exists(path))
                {
                    // If a file with that name is already at the destination, or the source is
                    // gone, the source is deleted instead. File.Delete does not throw for a
                    // missing file.
                    File.Move(path, pathMove);
                }
                else
                {
                    File.Delete(path);
                }

            }
            catch (Exception ex)
            {
                //3/15/18 - added the exception info back to the log's message
                //  and don't bury the path - that IS the path
                WriteErrorLog(ex, "Error Moving File.", path);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Calculates the length of a downtime in minutes, also when the downtime
        /// runs past midnight (started at 11:55, due back at 12:15 -- shows a downtime of 20 minutes)
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        private double GetLengthofDownTime(string startdate, string enddate, string starttime, string endtime)
        {
            // Start and end are each parsed from date plus time, so a downtime crossing midnight
            // needs the next day as its end date: 23:55 to 00:15 on the following day gives 20
            // minutes. The result can be negative or fractional.
            DateTime startDateTime = Convert.ToDateTime(startdate + " " + starttime);
            DateTime endDateTime = Convert.ToDateTime(enddate + " " + endtime);

            return (endDateTime - startDateTime).TotalMinutes;
        }

        /// <summary>
        /// Asks the parser for this file's company code, using the shared data connection. A
        /// non-empty code sets company, reinitializes the global views, sets server, company
        /// database and company code on User, and opens fmDBForQueries on that company's COMP
        /// database. A null or empty code, or any exception, returns false and leaves the previous
        /// company and connection in place.
        /// </summary>
        private bool GetDatabase(string path, parser p)
        {
            try
            {
                MethodInfo m = p.parserClass.GetMethod("GetDataBase");
                object[] input = { path, fmDataDB.GetCurrentConnection() };
                object comp = m.Invoke(p.parserClassInstance, input);
                if (comp != null && comp.ToString().Length > 0)
                {
                    company = comp.ToString();
                    TxGlobalDataView.Initialization();
                    User.strServer = server;
                    User.strDataBase_COMP = "MELTEREN_" + company + "_COMP";
                    User.strLoggedInCompanyCode = company;
                    fmDBForQueries = new Database(server, "", "", "MELTEREN_" + company + "_COMP", windowsAuth);
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Checks two things from TRUXSYS: the expiry date in the interface's DATEKEY row and the
        /// truck limit in the interface's own row. Each failure shows a dialog and makes the method
        /// return false.
        /// </summary>
        private bool LicenceValid(parser p)
        {
            bool validLicence = false;
            bool validDate = false;
            DateTime expirationDate = DateTime.Today;
            DataView dv = fmDataDB.GetDataView("SELECT * FROM TRUXSYS WHERE TRUXSYS_KEY = '" + TxOBC.GetCode(p.type) + "DATEKEY'", "TBL");
            if (dv.Count > 0)
            {
                if (dv[0]["TRUXSYS_VALUE"] != DBNull.Value)
                {
                    string date = TxObjects.Cryptography.DateKey.ConvertDateKeyToDate(dv[0]["TRUXSYS_VALUE"].ToString());
                    // The decoded key is read as two digits of month followed by four digits of
                    // year. The licence lasts until 23:59:59 on the last day of that month, found
                    // by adding a month to the first and stepping back one day. With no row or no
                    // value, the expiry stays today, which passes.
                    expirationDate = new DateTime(Convert.ToInt32(date.Substring(2, 4)), Convert.ToInt32(date.Substring(0, 2)), 1, 23, 59, 59).AddMonths(1).AddDays(-1);
                }
            }
            if (expirationDate >= DateTime.Today)
                validDate = true;
            else
                MelveZo.MessageDialogs.TxMessageDialog.Show("" + TxOBC.GetName(p.type) + " licence has expired.  Please contact MELTEREN to have it extended.", "Licence Expired");
            if (validDate)
            {
                int trucksInUse = 0;
                MethodInfo util = p.parserClass.GetMethod("GetNumberOfTrucksUsingInterface");
                object[] input = { fmDataDB.GetCurrentConnection() };
                trucksInUse = Convert.ToInt32(util.Invoke(p.parserClassInstance, input));
                int trucksAllowed = -1;
                // The limit is read decrypted from TRUXSYS. An empty result leaves the limit at
                // -1, so any non-negative truck count fails.
                string result = GetSystemValue(false, true, true, p);
                if (result != "")
                    trucksAllowed = Convert.ToInt32(result);
                if (trucksInUse <= trucksAllowed)
                    validLicence = true;
                else
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Maximum number of " + TxOBC.GetName(p.type) + " trucks exceeded.  Please contact MELTEREN to add more trucks to the licence.", "Max Trucks Exceeded");
            }
            return validLicence;
        }

        /// <summary>
        /// Selects LM02 rows that have no disposal site only to obtain the table's columns, then
        /// clears any rows returned, leaving an empty table with the LM02 schema.
        /// </summary>
        private void CreateLM02Table()
        {
            dtLM02 = fmDBForQueries.GetDataView("SELECT * FROM LM02 WHERE LM02_DSTE is null", "LM02").Table;
            dtLM02.Clear();
        }

        /// <summary>
        /// Reads the TRUXSYS row keyed by the interface code. A stored value is returned decrypted
        /// when bDecrypt is set, otherwise as stored. A null value returns Yes or 1 only when bNull
        /// is false; in every other case, and when there is no row, the result is an empty string.
        /// </summary>
        private string GetSystemValue(bool bYesNo, bool bDecrypt, bool bNull, parser p)
        {
            DataView dv = fmDataDB.GetDataView("SELECT * FROM TRUXSYS WHERE TRUXSYS_KEY = '" + TxOBC.GetCode(p.type) + "'", "TRUXSYS");
            if (dv.Count > 0)
            {
                if (dv[0]["TRUXSYS_VALUE"] != DBNull.Value)
                {
                    if (bDecrypt)
                        return TxObjects.Cryptography.DateKey.GetSystemKeyValue(TxOBC.GetCode(p.type), (string)dv[0]["TRUXSYS_VALUE"]);
                    else
                        return (string)dv[0]["TRUXSYS_VALUE"];
                }
                else if (!bNull)
                {
                    if (bYesNo)
                        return "Yes";
                    if (bDecrypt)
                        return "1";
                }
            }
            return "";
        }

        //10/31/08 - generate the customer issue from driver message
        private string GenerateCustomerServiceSQL(string logid, string sqlDateTime, string driverid, string notetype, string note, parser p)
        {
            // Builds two INSERT statements for a customer service issue from a driver note, one
            // SC01 issue row and one SC02 system note, and returns them as text for the caller's
            // batch. The call number is drawn and the SY00 counter advanced immediately, before
            // the returned SQL runs.
            string str = "";
            string newCallID = fmDBForQueries.ExecuteScalar("SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE='SERVCALL' UPDATE SY00 SET SY00_LAST = SY00_LAST + 1 WHERE SY00_TYPE='SERVCALL'").ToString();
            // 7/20/11 - join clause created.
            DataView dv = fmDBForQueries.GetDataView(@"SELECT * FROM (SELECT * FROM RM03 WHERE RM03_LOGID=" + logid + ")RM03 " +
            "LEFT OUTER JOIN CM03 ON CM03_CUST=RM03_CUST ", "RM03");
            // The driver name is the first letter of the last name, a comma and the first name;
            // for example, last name Xy and first name Zed give X, Zed. When both are empty the
            // result is an empty string. The call's RM03 row must exist, since dv[0] is read
            // below.
            string driverName = fmDBForQueries.ExecuteScalar("SELECT CASE substring(rm04_lnam,1,1) + ', ' + RM04_FNAM WHEN ', ' then '' else substring(rm04_lnam,1,1) + ', ' + RM04_FNAM END FROM RM04 WHERE RM04_NUMB=" + SqlNumber(driverid)).ToString();
            //9/28/11 - don't put ' around NULL if there's no phone
            str = " INSERT INTO SC01(SC01_CALL,SC01_CUST,SC01_SITE,SC01_SERV,SC01_MISC,SC01_DREC,SC01_CMNT,SC01_TYPE,SC01_ROUT,SC01_SDTE,SC01_PHON," +
            "SC01_PROB,SC01_UREC) " +
            "VALUES (" + newCallID + "," + dv[0]["RM03_CUST"].ToString() + "," + dv[0]["RM03_SITE"].ToString()
            + "," + dv[0]["RM03_SERV"].ToString() +
            ",'" + dv[0]["CM03_NAME"].ToString().Replace("'", "''") +
            "','" + sqlDateTime
            + "','" + note.Replace("'", "''") + "','" + notetype.Replace("'", "''") + "'," + dv[0]["RM03_ROUT"].ToString() +
            ",'" + Convert.ToDateTime(dv[0]["RM03_DATE"]).ToShortDateString() + "'," + (dv[0]["CM03_PHON"] == DBNull.Value ? "null" : "'" + SqlString(dv[0]["CM03_PHON"].ToString()) + "'") + ",'Driver " + SqlString(driverName) + " using " + TxOBC.GetName(p.type)
            + "','" + driverid + "')";

            // The system note carries the same date-time and records the driver id as the user.
            str = str + " INSERT INTO SC02(SC02_CALL,SC02_DATE,SC02_USER,SC02_TEXT,SC02_SYSNOTE) " +
            "VALUES (" + newCallID + ",'" + sqlDateTime + "','" + driverid + "','The customer issue was created.',1) ";
            return str;
        }

        //5/18/11 - passing the pictures in the OBC folder into the system is going to require an object
        // each picture entry is collected per lift and image id, and signatures (image id 00) are written
        // to IM02 while all other pictures are written to IM01.
        private string GenerateImageSQL(ArrayList picInfo, string logid, bool processed, DateTime date, parser p)
        {
            // Turns the picture entries of a call message into image inserts. Each entry has the
            // form lift~image~tag~value, with the lift taken as the first three characters, and
            // entries for the same lift and image id are merged into one ImageInfo. Signatures,
            // which have image id 00, go to IM02 with an encoded logid and a sign time; all other
            // pictures go to IM01. Entries without a file name write nothing.
            List<ImageInfo> images = new List<ImageInfo>();
            string straySql = "";
            // An empty list returns an empty string, which adds nothing to the caller's batch.
            if (picInfo.Count == 0)
            {
                return straySql;
            }

            foreach (string pValue in picInfo)
            {
                string imageID = pValue.Split('~')[1];
                // For example, 001~05~PIC~x.jpg and 001~05~NOTE~broken fill one image whose name
                // is truckImageURL plus x.jpg and whose note is broken.
                string liftID = pValue.Substring(0, 3);
                int index = images.FindIndex(i => (i.imageID == imageID) && (i.liftID == liftID));
                bool isSign = false;
                if (imageID == "00")
                    isSign = true; // we should just be able to see if its 00
                ImageInfo ii;
                if (index == -1)
                {
                    images.Add(new ImageInfo("", "", isSign, imageID, liftID, ""));
                    index = images.Count - 1;
                    ii = images[images.Count - 1];
                }
                else
                {
                    ii = images[index];
                }

                // A PIC entry with a blank value leaves the name empty, and an image without a
                // name writes no row at the end.
                if (pValue.Contains("~PIC~"))
                {
                    string chk = pValue.Split('~')[3];
                    if (chk.Trim() != "")
                        ii.Name = p.truckImageURL + chk;
                }
                if (pValue.Contains("~NOTE~"))
                {
                    ii.Note = pValue.Split('~')[3];
                }

                if (pValue.Contains("~SIGNTIME~"))
                {
                    string chk = pValue.Split('~')[3];
                    string sqltime = "";
                    if (chk != "")
                    {
                        object[] sTime = { chk };
                        sqltime = SqlString(p.timeParser.Invoke(p.parserClassInstance, sTime).ToString());
                        ii.SignTime = "'" + date.ToShortDateString() + " " + sqltime + "'";
                    }
                    else
                    {
                        // A SIGNTIME entry with an empty value uses the current time; a filled
                        // value is placed on the message date.
                        ii.SignTime = "'" + DateTime.Now.ToString("MM/dd/yy hh:mm tt") + "'";
                    }
                }

                // ImageInfo is a struct, so ii is a copy and must be written back into the list
                // for the changes to be kept.
                images[index] = ii;
            }

            if (images.Count > 0)
            {
                foreach (ImageInfo ii in images)
                {
                    // A signature with no SIGNTIME entry also receives the current time.
                    if (ii.IsSignature && ii.Name.Trim().Length > 0)
                    {
                        string sqSignTime = "";
                        if (ii.SignTime == "")
                            sqSignTime = "'" + DateTime.Now.ToString("MM/dd/yy hh:mm tt") + "'";
                        else
                            sqSignTime = ii.SignTime;
                        // The processed flag is written as 1 or 0.
                        straySql = straySql + " INSERT INTO IM02(IM02_EN_LOGID,IM02_NAME,IM02_NOTE,IM02_PROCESSED,IM02_SIGNTIME) VALUES ('" + TxObjects.Cryptography.Cryptography.Encode(logid) + "','" + ii.Name.Replace("'", "''") + "','" + ii.Note.Replace("'", "''") + "'," + Convert.ToInt32(processed) + "," + sqSignTime + ")";
                    }
                    else if (ii.Name.Trim().Length > 0)
                    {
                        straySql = straySql + " INSERT INTO IM01(IM01_LOGID,IM01_NAME,IM01_NOTE,IM01_PROCESSED) VALUES (" + logid + ",'" + ii.Name.Replace("'", "''") + "','" + ii.Note.Replace("'", "''") + "'," + Convert.ToInt32(processed) + ")";
                    }
                }
            }
            return straySql;
        }

        /// <summary>
        /// Disposal-ticket variant. Entries have the form image~tag~value and are merged by image
        /// id, and each named image becomes an IM03 row keyed by facility and ticket number.
        /// </summary>
        private string GenerateImageSQL(ArrayList picInfo, string ticketNumber, string facility, DateTime date, parser p)
        {
            List<ImageInfo> images = new List<ImageInfo>();
            string straySql = "";

            foreach (string pValue in picInfo)
            {
                // Here the image id is the first part; for example, 02~PIC~t.jpg and 02~NOTE~wet
                // merge into one picture.
                string imageID = pValue.Split('~')[0];
                int index = images.FindIndex(i => (i.imageID == imageID));
                ImageInfo ii;
                if (index == -1)
                {
                    images.Add(new ImageInfo("", "", facility, ticketNumber, imageID));
                    index = images.Count - 1;
                    ii = images[images.Count - 1];
                }
                else
                {
                    ii = images[index];
                }

                if (pValue.Contains("~PIC~"))
                {
                    string chk = pValue.Split('~')[2];
                    if (chk.Trim() != "")
                        ii.Name = p.truckImageURL + chk;
                }
                if (pValue.Contains("~NOTE~"))
                {
                    ii.Note = pValue.Split('~')[2];
                }

                images[index] = ii;
            }

            if (images.Count > 0)
            {
                foreach (ImageInfo ii in images)
                {
                    if (ii.Name.Trim().Length > 0)
                    {
                        straySql = straySql + " INSERT INTO IM03(IM03_FAC,IM03_NUMB,IM03_NAME,IM03_NOTE) VALUES('" + facility.Replace("'", "''") + "','" + ticketNumber.Replace("'", "''") + "','" + ii.Name.Replace("'", "''") + "','" + ii.Note.Replace("'", "''") + "')";
                    }
                }
            }

            return straySql;
        }

        /// <summary>
        /// Return true if we can insert the GPS values into a 4-decimal precision database column.
        /// </summary>
        /// <param name="latt"></param>
        /// <param name="lng"></param>
        /// <returns></returns>
        private bool isGPSValid(string latt, string lng)
        {
            // A null or empty latitude or longitude fails. The decimal constructors build
            // -90.000000 and 90.000000 for latitude and -180.000000 and 180.000000 for longitude,
            // and the bounds are inclusive: 45.5 and -122.3 pass, while 91 fails.
            // Convert.ToDecimal uses the current culture and throws on text it cannot parse.
            if (latt == null || latt == "") return false;
            decimal pLatt = Convert.ToDecimal(latt);
            //9/15/10 - adjusted the max/min overflow numbers
            if (pLatt < new Decimal(90000000, 0, 0, true, 6) || pLatt > new Decimal(90000000, 0, 0, false, 6))
                return false;
            if (lng == null || lng == "") return false;
            decimal pLng = Convert.ToDecimal(lng);
            if (pLng < new Decimal(180000000, 0, 0, true, 6) || pLng > new Decimal(180000000, 0, 0, false, 6))
                return false;
            return true;
        }


        /// <summary>
        /// Stores the configured timestamps of the message in one FL10 row. The parser names the
        /// raw message type, and timestampconfig.xml must hold a table with that name whose rows
        /// link an FL10 column to an XPATH and a FIELD. The parser's GetTimeShots fills each link's
        /// returnValue, and the values are turned into SQL literals according to column type.
        /// </summary>
        private void SaveTimesInDB(string path, parser p)
        {
            try
            {
                DataView dv = null;

                MethodInfo get = p.parserClass.GetMethod("GetRawMessageType");
                object[] input = { path };
                string messageType = get.Invoke(p.parserClassInstance, input).ToString();
                if (messageType == "")
                    return;
                // A missing config file gives an empty DataSet, so the Contains check returns
                // early and nothing is written.
                DataSet ds = GetTimeShotConfig(messageType);
                if (!ds.Tables.Contains(messageType))
                    return;
                dv = ds.Tables[messageType].DefaultView;
                ArrayList links = new ArrayList();
                foreach (DataRowView drv in dv)
                {
                    ColumnLink cl = new ColumnLink();
                    cl.column = drv["COLUMN"].ToString();
                    cl.xpath = drv["XPATH"].ToString();
                    cl.field = drv["FIELD"].ToString();
                    links.Add(cl);
                }
                // GetTimeShots receives the link list and the path and sets returnValue on each
                // link; a false result writes nothing.
                MethodInfo ts = p.parserClass.GetMethod("GetTimeShots");
                object[] input2 = { links, path };
                if ((bool)ts.Invoke(p.parserClassInstance, input2))
                {
                    // A query that returns no rows supplies the FL10 column list. FL10_ID is
                    // removed, and every other column needs a link row: a missing one makes the
                    // value lookup null, so ToString throws and the error is logged.
                    DataView dvTimeShotSchema = fmDBForQueries.GetDataView("SELECT * FROM FL10 WHERE 1=0", "FL10");
                    if (dvTimeShotSchema.Table.Columns.Contains("FL10_ID"))
                        dvTimeShotSchema.Table.Columns.Remove("FL10_ID");

                    Hashtable values = new Hashtable();
                    foreach (ColumnLink cl in links)
                    {
                        // Hashtable.Add throws on a column that is listed twice in the config.
                        values.Add(cl.column, cl.returnValue);
                    }

                    string columns = "";
                    string sqlValues = "";
                    foreach (DataColumn col in dvTimeShotSchema.Table.Columns)
                    {
                        if (columns != "")
                            columns += ",";
                        columns += col.ColumnName;
                        string value = values[col.ColumnName].ToString();
                        // The truck column holds a GPS id and is mapped to a truck number first.
                        if (col.ColumnName == "FL10_TRUK")
                        {
                            object[] gpsObj = { value, fmDBForQueries.GetCurrentConnection() };

                            MethodInfo downTime = p.parserClass.GetMethod("GetTruckIDFromGPSID");

                            value = downTime.Invoke(p.parserClassInstance, gpsObj).ToString();
                        }
                        // Empty values become NULL, text values are quoted with quotes doubled,
                        // date-times are converted by the parser and quoted, and everything else
                        // must pass SqlNumber.
                        if (value == "")
                        {
                            value = "NULL";
                        }
                        else if (col.DataType == typeof(string))
                        {
                            value = "'" + value.Replace("'", "''") + "'";
                        }
                        else if (col.DataType == typeof(DateTime))
                        {
                            // A value of the form date+time is split at the plus sign, and each
                            // part is converted separately.
                            if (value.Contains("+"))
                            {
                                string[] dateTimes = value.Split('+');

                                object[] oDate = { dateTimes[0] };
                                object[] oTime = { dateTimes[1] };

                                value = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString() + " " + p.timeParser.Invoke(p.parserClassInstance, oTime).ToString();
                            }
                            else
                                //7/1/11 - Fleetmind sends date/time correctly
                                if (p.type == TxOBC.InterfaceType.OBC)
                                {
                                    // For the OBC interface, the same text is passed to both the
                                    // date and the time conversion, and FL10_RDATE keeps only the
                                    // date part. Other interfaces use the date conversion alone.
                                    object[] oDate = { value };
                                    object[] oTime = { value };
                                    if (col.ColumnName != "FL10_RDATE")
                                        value = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString() + " " + p.timeParser.Invoke(p.parserClassInstance, oTime).ToString();
                                    else
                                        value = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString();
                                }
                                else
                                {
                                    object[] oDate = { value }; ;
                                    value = p.dateParser.Invoke(p.parserClassInstance, oDate).ToString();
                                }
                            // The converted date-time is quoted after its quotes are doubled.
                            value = "'" + SqlString(value) + "'";
                        }
                        else
                        {
                            value = SqlNumber(value);
                        }
                        if (sqlValues != "")
                            sqlValues += ",";
                        sqlValues += value;
                    }
                    string sql = "INSERT INTO FL10 (" + columns + ") VALUES (" + sqlValues + ")";
                    ExecuteSqlNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex, "Error Processing TimeStamp.", path);
            }
        }

        /// <summary>
        /// Reads timestampconfig.xml from this assembly's folder into a DataSet whose tables are
        /// named by the XML elements. A missing file returns an empty set.
        /// </summary>
        private DataSet GetTimeShotConfig(string messageType)
        {
            DataSet ds = new DataSet();
            string dllPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string filePath = dllPath.Substring(0, dllPath.LastIndexOf('\\')) + @"\timestampconfig.xml";
            if (File.Exists(filePath))
            {
                ds.ReadXml(filePath);
            }
            return ds;
        }

        //7/20/11 - ability to create the call, which has to be done synchronously with disposal tickets, but isn't created unless the 
        //confirm calls are done having disposal tickets created (in the disposal case)
        //12/13/2010 - the route number now comes from the call since we are auto-populating the requests
        private TxAssignedCall AssignNewCall(TxUnassignedCall ua, int route)
        {
            //get the schdeuled calls for the day and get  the seq number
            object oSeq = fmDBForQueries.ExecuteScalar("SELECT MAX(RM03_SEQU) + .01 FROM RM03 WHERE RM03_DATE='" + ua.Date.ToShortDateString() + "' AND RM03_ROUT=" + route.ToString());
            // Copies an unassigned call into a new assigned call on the given route, placed after
            // the last stop of that date. The sequence is the highest RM03 sequence plus .01, so
            // 12.00 gives 12.01; with no calls that day it is 0.00.
            decimal myseqNbr = new Decimal(0, 0, 0, false, 2);
            if (oSeq != null && oSeq != DBNull.Value)
            {
                myseqNbr = Convert.ToDecimal(oSeq);
            }
            TxAssignedCall aa = new TxAssignedCall();
            aa.Date = ua.Date;
            aa.Cust = ua.Cust;
            aa.Site = ua.Site;
            aa.Serv = ua.Serv;
            aa.Quantity = ua.Quantity;
            aa.Activity = ua.Activity;
            aa.Reference = ua.Reference;
            aa.Time = ua.Time;
            // TimeTo keeps its own clock time but takes the date part of Time.
            aa.TimeTo = new DateTime(ua.Time.Year, ua.Time.Month, ua.Time.Day, ua.TimeTo.Hour, ua.TimeTo.Minute, ua.TimeTo.Second);
            aa.WorkOrderNum = ua.WorkOrderNum;
            aa.WorkOrderText = ua.WorkOrderText;
            aa.Route = route;
            aa.Sequence = myseqNbr;
            aa.TimeTaken = ua.TimeTaken;
            aa.UserTaken = ua.UserTaken;
            aa.TimeDispatched = DateTime.Now;
            // The dispatch time is now, and the dispatcher is the current User id.
            aa.UserDispatched = MelveZo.User.strUserId;
            // Log, call and staged ids are copied from the unassigned call; ProcessConfirmCall
            // sets LogID again once the insert returns the new id.
            aa.LogID = ua.LogID;
            aa.CallID = ua.CallID;
            aa.OriginalStagedID = ua.OriginalStagedID;
            aa.PreviousStagedID = ua.PreviousStagedID;
            aa.NextStagedID = ua.NextStagedID;
            aa.OriginalDate = ua.Date;

            return aa;
        }

        /// <summary>
        /// Gets the OBC Parser that handles the given disk folder
        /// </summary>
        /// <param name="path">Path to the file to process</param>
        /// <returns>the OBC parser for the truck that is reporting events</returns>
        private parser GetParser(string path)
        {
            // Compares the file's directory with each receive folder, ignoring case and trailing
            // slashes, so a folder In\ matches in. With no match the result is null.
            parser p = null;
            FileInfo fi = new FileInfo(path);
            string dir = fi.Directory.FullName;
            foreach (parser par in parsers)
            {
                // The configured receive folder is matched ignoring case and any trailing
                // separator. An unmatched folder leaves p null.
                if (string.Equals(par.truckReceivePath.TrimEnd('\\', '/'), dir.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                {
                    p = par;
                    break;
                }
            }
            return p;
        }

        /// <summary>
        /// Gets the scheduled date of a route object given the date/route info from the OBC.
        /// </summary>
        /// <param name="givenDate"></param>
        /// <param name="route"></param>
        /// <returns></returns>
        private DateTime GetRouteDateBasedOnRouteNumber(DateTime givenDate, int route)
        {
            // When the first digit of the route number equals the day of the week of the given
            // date (0 for Sunday to 6 for Saturday), that date is kept; for example, route 312 on
            // a Wednesday, day 3, keeps it. Otherwise the method returns the newest route date on
            // which this route was started more often than it was ended, or the given date when no
            // such date exists.
            DateTime Rdate = givenDate;
            int dow = (int)givenDate.DayOfWeek;
            if (dow == 7) dow = 0;
            if (dow.ToString() == route.ToString().Substring(0, 1))
            {
                Rdate = givenDate;
            }
            else
            {
                string gDateSql = @"
                    declare @route int set @route=" + route.ToString() + @"

                    select top 1 routestart.FL09_RDATE
                    from (  select fl09_rdate, FL09_ROUT, fl09_truk, count(*) as cnt 
                            from fl09 
                            where fl09_start=1 and fl09_rout=@route
                            group by fl09_rdate,fl09_rout,FL09_TRUK)routeStart
                    left outer join (   select fl09_rdate, FL09_ROUT, fl09_truk, count(*) as cnt 
                                        from fl09 
                                        where fl09_start=0 and fl09_rout=@route
                                        group by fl09_rdate,fl09_rout,FL09_TRUK)routeEnd on 
	                        routeStart.fl09_rdate=routeend.FL09_RDATE and routestart.fl09_rout=routeend.FL09_ROUT and routestart.fl09_truk=routeend.FL09_TRUK
                    where isnull(routeStart.cnt,0) > isnull(routeEnd.cnt,0)
                    order by routestart.fl09_rdate desc";
                object oRouteDate = fmDBForQueries.ExecuteScalar(gDateSql);
                if (oRouteDate != null && oRouteDate != DBNull.Value)
                {
                    Rdate = Convert.ToDateTime(oRouteDate);
                }
            }
            return Rdate;
        }

        /// <summary>
        /// Returns a message value that is written into SQL as a numeric literal; an empty value is
        /// returned as it is, anything that is not a plain number raises a FormatException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Accepts optional surrounding spaces, a sign and a decimal point under the invariant
            // culture: -12.5 passes, while 1,000 and 1e3 throw. The value is returned unchanged
            // rather than reformatted, so it goes into SQL exactly as received.
            decimal number;
            if (!string.IsNullOrEmpty(value) &&
                !decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                throw new FormatException("Numeric value expected: " + value);
            return value;
        }

        /// <summary>
        /// Returns a value for use inside a quoted SQL string literal.
        /// </summary>
        private static string SqlString(string value)
        {
            // Doubles single quotes, so O'Neil becomes O''Neil; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Executes a MSSQL non query against the company database.
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private int ExecuteSqlNonQuery(string strSql)
        {
            // Runs the SQL text as one command inside its own transaction on the company
            // connection, closing and reopening the connection first. The command timeout is 30
            // seconds. On success the transaction commits and the affected row count is returned;
            // on failure it rolls back, closes the connection and rethrows, so a multi-statement
            // batch is all or nothing.
            SqlConnection curConnection = null;
            SqlTransaction curTransaction = null;
            try
            {
                curConnection = fmDBForQueries.GetCurrentConnection();
                int numRecsAffected = 0;
                if (curConnection.State != ConnectionState.Closed) curConnection.Close();
                curConnection.Open();
                curTransaction = curConnection.BeginTransaction();
                SqlCommand curCommand = new SqlCommand(strSql, curConnection, curTransaction);
                curCommand.CommandTimeout = 30;
                numRecsAffected = curCommand.ExecuteNonQuery();
                curTransaction.Commit();
                curConnection.Close();
                return numRecsAffected;
            }
            catch (Exception ex)
            {
                if (curTransaction != null) curTransaction.Rollback();
                curConnection.Close();
                throw ex;
            }
        }


        #region struct declarations

        /// <summary>
        /// Collects one picture's data while entries are merged. Call pictures use the lift, image
        /// id, signature flag and sign time; disposal pictures use facility, ticket number and
        /// image id. Both constructors set every field, and the fields a variant does not use get
        /// empty strings or false.
        /// </summary>
        private struct ImageInfo
        {
            public string Name;
            public string Note;
            public bool IsSignature;
            public string imageID;
            public string liftID;
            public string Facility;
            public string TicketNumber;
            public string SignTime;

            public ImageInfo(string name, string note, bool isSignature, string imageid, string liftid, string signTime)
            {
                Name = name;
                Note = note;
                IsSignature = isSignature;
                imageID = imageid;
                liftID = liftid;
                this.Facility = "";
                this.TicketNumber = "";
                SignTime = signTime;
            }

            public ImageInfo(string name, string note, string facility, string ticketnumber, string imageid)
            {
                Name = name;
                Note = note;
                Facility = facility;
                TicketNumber = ticketnumber;
                imageID = imageid;
                IsSignature = false;
                liftID = "";
                SignTime = "";
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
