/*
 * Loads parser plug-in assemblies from the application folder and forwards dispatch, messaging,
 * master-file and truck-registration work to them through reflection. At construction, each parser
 * gets an interface type from its Name property and its save and send folders from the fmsetup row
 * for that type's code. Most public calls follow the same path: find a route's or truck's
 * interface type from the text before the colon in tr01_gps, pass it through isValidInterface
 * (user flag, static company flag, licence expiry and truck count), then invoke the parser method
 * of the same name with the folders and a live company connection. FixFL09Overlaps rewrites fl09
 * and rm03a rows for one route and date when start/end pairs from different sessions overlap. The
 * status-bar helpers add, wire and remove a message panel, and share the static driverMessageOpen
 * flag with the click handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using TxObjects;

namespace TxObjects
{
    /// <summary>
    /// Holds one parser record per loaded plug-in (assembly, reflected class, instance, interface
    /// type, save and send folders). Every call to a plug-in goes through MethodInfo.Invoke with a
    /// positional object array, so each array must match the plug-in method's parameter order
    /// exactly.
    /// </summary>
    public class TxFleetMind : IOBC
    {
        #region Variables and Constants
        /// <summary>
        /// Only the name of the chosen value reaches the parser: Enum.GetName turns DRV into the
        /// string "DRV". ALL is passed the same way, as the text "ALL".
        /// </summary>
        public enum MasterFileTypes { ACT, DRV, FAC, MAT, SRV, UOM, NTC, ALL }

        /// <summary>
        /// Company-database wrapper, built from the shared User settings. GetInterfaceType,
        /// IsTruckInTR03, DoesTruckHaveOBC and FixFL09Overlaps each assign a new instance to it, so
        /// parser calls get the connection of whichever instance is current at that moment.
        /// </summary>
        MelveZo.Database db = null;

        /// <summary>
        /// Filled once by Initialize, in file-listing order. FindParser returns the first entry of
        /// a type, so if two DLLs report the same type, only the first one ever handles calls.
        /// </summary>
        List<parser> parsers = new List<parser>();

        /// <summary>
        /// Set to true by sb_PanelClick when it opens the messages form. While it is true, further
        /// panel clicks open nothing; this class never sets it back to false.
        /// </summary>
        public static bool driverMessageOpen = false;
        /// <summary>
        /// Static, so it is shared by every instance. SetViewDriverMessages sets it from the
        /// current user's FL05_ACTIVE value.
        /// </summary>
        public static bool CanSeeDriverMessages = false;

        /// <summary>
        /// Static gates checked by isValidInterface. While both stay at their default of false,
        /// every interface is treated as invalid and the guarded calls do nothing.
        /// </summary>
        public static bool FleetMindCompany = false;
        public static bool OBCCompany = false;

        #endregion

        /// <summary>
        /// Construction fails with the exception Initialize throws when no parser DLL is found, the
        /// interface DLL is missing, or a parser lacks IParser.
        /// </summary>
        public TxFleetMind()
        {
            Initialize();
        }

        /// <summary>
        /// Builds the parser list. For each DLL it loads the assembly, checks the interface,
        /// creates the instance, reads its type, and fills its folders from fmsetup.
        /// </summary>
        private void Initialize()
        {
            //load dlls
            db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);
            

            // The folder is found by cutting the assembly's full path at the last backslash. The
            // path up to that backslash is the directory that gets searched.
            string appLocation = Assembly.GetExecutingAssembly().Location;
            appLocation = appLocation.Substring(0, appLocation.LastIndexOf("\\"));

            DirectoryInfo di = new DirectoryInfo(appLocation);
            // Only the top folder is searched. Any file whose name starts with FileParser and ends
            // in .dll counts as a parser.
            FileInfo[] dlls = di.GetFiles("FileParser*.dll", SearchOption.TopDirectoryOnly);

            // With no matching file the constructor throws, so an instance always has at least one
            // parser.
            if (dlls.Length == 0)
            {
                throw new Exception("Parsing DLL not present");
            }

            foreach (FileInfo dll in dlls)
            {
                parser newParser = new parser();

                // Every plug-in must expose a class named exactly FileParser.FileParser; that name
                // is also used for CreateInstance below.
                newParser.parserAssembly = Assembly.LoadFrom(dll.FullName);
                newParser.parserClass = newParser.parserAssembly.GetType("FileParser.FileParser");

                // The listing is redone on every pass of the loop. It throws if TxObjects.dll is
                // not in the same folder as the parsers.
                FileInfo[] interfaceDLLs = di.GetFiles("TxObjects.dll", SearchOption.TopDirectoryOnly);
                if (interfaceDLLs.Length == 0)
                {
                    throw new Exception("Interface DLL not present");
                }

                // Matching on the interface's full name, not type identity, means an IParser
                // loaded from another copy of this assembly still counts. Duplicate matches just
                // set valid to true again.
                Type[] interfaces = newParser.parserClass.GetInterfaces();
                bool valid = false;
                foreach (Type t in interfaces)
                {
                    if (t.FullName == "TxObjects.IParser")
                    {
                        valid = true;
                    }
                }

                if (!valid)
                {
                    throw new Exception("Parsing DLL does not implement IParser");
                }

                // CreateInstance with only a type name uses the public parameterless constructor.
                // That object then serves every later call for this parser.
                newParser.parserClassInstance = newParser.parserAssembly.CreateInstance("FileParser.FileParser");

                // Reads the Name property through its first accessor, invoked with no arguments as
                // a getter. Only the exact, case-sensitive text "FLEETMIND" gives the Fleetmind
                // type; any other name gives OBC.
                if ((string)newParser.parserClass.GetProperty("Name").GetAccessors()[0].Invoke(newParser.parserClassInstance, null) == "FLEETMIND")
                {
                    newParser.type = TxOBC.InterfaceType.Fleetmind;
                }
                else
                {
                    newParser.type = TxOBC.InterfaceType.OBC;
                }

                //get send, save paths
                DataTable dt = db.GetDataSet("select * from melteren_data.dbo.fmsetup where fmsetup_interface='" + TxOBC.GetCode(newParser.type) + "'").Tables[0];
                // With no fmsetup row, both folder fields are left unset here. The parser is still
                // added, but GenerateMasterFiles will then report that the paths are missing.
                if (dt.Rows.Count > 0)
                {
                    // A null column becomes "". A non-empty save folder gets a backslash and the
                    // logged-in company code added, e.g. folder X with company C1 becomes X\C1. An
                    // empty save folder stays empty.
                    string savePath = dt.Rows[0]["fmsetup_savefldr"] == DBNull.Value ? "" : dt.Rows[0]["fmsetup_savefldr"].ToString();
                    if (savePath.Length > 0)
                    {
                        savePath = savePath + "\\" + MelveZo.User.strLoggedInCompanyCode;
                    }

                    newParser.truckSavePath = savePath;
                    // The send folder is used as stored, with no company suffix.
                    newParser.truckSendPath = dt.Rows[0]["fmsetup_sndfldr"] == DBNull.Value ? "" : dt.Rows[0]["fmsetup_sndfldr"].ToString();
                }

                parsers.Add(newParser);
            }
        }

        /// <summary>
        /// Runs the master-file step for every parser that passes isValidInterface. A parser with a
        /// missing folder gets its own dialog and is skipped; the others still run.
        /// </summary>
        public void GenerateMasterFiles(MasterFileTypes type)
        {
            try
            {
                // Generate Master file for all companies in fmsetup table
                string msg = "";
                foreach (parser p in parsers)
                {
                    // isValidInterface may show licence dialogs of its own before anything is
                    // generated.
                    if (isValidInterface(p.type))
                    {
                        // Both folders must be non-null and non-empty; one missing folder is
                        // enough to skip this parser.
                        if (p.truckSavePath == null || p.truckSavePath == "" || p.truckSendPath == null || p.truckSendPath == "")
                        {
                            MelveZo.MessageDialogs.TxMessageDialog.Show("No Save Path or Send Path specified. Cannot generate master files.", TxOBC.GetName(p.type) + " - Generate Master Files");
                        }
                        else
                        {
                            MethodInfo generateFileMethod = p.parserClass.GetMethod("GenerateMasterFile");

                            // Argument order for GenerateMasterFile: master-file type name, save
                            // folder, send folder, company connection.
                            object[] paramaters = { Enum.GetName(typeof(MasterFileTypes), type), p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                            object result = generateFileMethod.Invoke(p.parserClassInstance, paramaters);

                            // Non-empty results are joined with CRLF, each prefixed with the
                            // interface name, e.g. "A: done" then "B: done" on the next line.
                            // Parsers that return null or "" add nothing.
                            if ((result != null) && (result.ToString() != ""))
                            {
                                msg += (msg == "" ? TxOBC.GetName(p.type) + ": " + result.ToString() : "\r\n" + TxOBC.GetName(p.type) + ": " + result.ToString());
                            }
                        }
                    }
                }

                if ((msg != null) && (msg.ToString() != ""))
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show(msg.ToString(), "Generate Master Files");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a parser exception (which Invoke wraps in a
                // TargetInvocationException), ends the whole loop and is shown in full text form.
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Same as the loop above, but for a single interface type. Here a missing folder returns
        /// at once, and the result is shown without an interface-name prefix.
        /// </summary>
        public void GenerateMasterFiles(MasterFileTypes type, TxOBC.InterfaceType interfaceType)
        {
            try
            {
                // Generate Master file for specified interface
                string msg = "";
                // If no parser has this type, p is null, the next line throws, and the catch block
                // shows that exception.
                parser p = FindParser(interfaceType);

                if (isValidInterface(p.type))
                {
                    if (p.truckSavePath == null || p.truckSavePath == "" || p.truckSendPath == null || p.truckSendPath == "")
                    {
                        MelveZo.MessageDialogs.TxMessageDialog.Show("No Save Path or Send Path specified. Cannot generate master files.", TxOBC.GetName(interfaceType) + " - Generate Master Files");
                        return;
                    }

                    MethodInfo generateFileMethod = p.parserClass.GetMethod("GenerateMasterFile");

                    object[] paramaters = { Enum.GetName(typeof(MasterFileTypes), type), p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                    object result = generateFileMethod.Invoke(p.parserClassInstance, paramaters);

                    if ((result != null) && (result.ToString() != ""))
                    {
                        msg += (msg == "" ? result.ToString() : "\r\n" + result.ToString());
                    }
                }

                if ((msg != null) && (msg.ToString() != ""))
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show(msg.ToString(), "Generate Master Files");
                }
            }
            catch (Exception ex)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Sends one call to the truck's parser after the validity gate. There is no try/catch, so
        /// parser and database exceptions reach the caller.
        /// </summary>
        public void AssignCall(TxAssignedCall txAC)
        {
            // The interface comes from the route and date, via the truck found for them.
            TxOBC.InterfaceType interfaceType = GetInterfaceType(txAC.Route, txAC.Date);
            
            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                // TxCompany is built only to read bShowParsedAddress, which is passed on to the
                // parser.
                TxCompany myCompany = new TxCompany(true);
                MethodInfo AssignCall = p.parserClass.GetMethod("AssignCall");
                // Argument order for AssignCall: whether a tr03 row exists for route and date,
                // route, date, sequence, show-parsed-address flag, save folder, send folder,
                // connection.
                object[] paramaters = { IsTruckInTR03(txAC.Route, txAC.Date), txAC.Route, txAC.Date, txAC.Sequence, myCompany.bShowParsedAddress, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                AssignCall.Invoke(p.parserClassInstance, paramaters);
            }
        }

        /// <summary>
        /// Same invocation as AssignCall but skips isValidInterface, so no flag, licence-date or
        /// truck-count check runs and no licence dialog appears. FindParser must still find a
        /// parser for the resolved type.
        /// </summary>
        public void AssignCallNoCheck(TxAssignedCall txAC)
        {
            TxCompany myCompany = new TxCompany(true);
            parser p = FindParser(GetInterfaceType(txAC.Route, txAC.Date));
            MethodInfo AssignCall = p.parserClass.GetMethod("AssignCall");
            object[] paramaters = { IsTruckInTR03(txAC.Route, txAC.Date) , txAC.Route, txAC.Date, txAC.Sequence, myCompany.bShowParsedAddress, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
            AssignCall.Invoke(p.parserClassInstance, paramaters);
        }

        /// <summary>
        /// Cancels one call. The fifth argument is the call's LogID, where AssignCall passes the
        /// show-parsed-address flag.
        /// </summary>
        public void CancelCall(TxAssignedCall txAC)
        {
            TxOBC.InterfaceType interfaceType = GetInterfaceType(txAC.Route, txAC.Date);

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                MethodInfo CancelCall = p.parserClass.GetMethod("CancelCall");
                object[] paramaters = { IsTruckInTR03(txAC.Route, txAC.Date), txAC.Route, txAC.Date, txAC.Sequence, txAC.LogID, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                CancelCall.Invoke(p.parserClassInstance, paramaters);
            }
        }

        /// <summary>
        /// Cancels a whole route through the parser, then sends the driver a fixed text through
        /// SendMessage.
        /// </summary>
        public void CancelRoute(int route, DateTime date)
        {
            TxOBC.InterfaceType interfaceType = GetInterfaceType(route, date);

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                MethodInfo CancelCall = p.parserClass.GetMethod("CancelRoute");
                object[] paramaters = { IsTruckInTR03(route, date), route, date, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                CancelCall.Invoke(p.parserClassInstance, paramaters);

                // SendMessage works out the interface again and rejects dates before today. So for
                // a past-dated route, CancelRoute has already been invoked when the date-error
                // dialog appears.
                SendMessage(route, date, "Your current route has been cancelled");
            }
        }

        /// <summary>
        /// Sends a text to the truck serving a route on a date. Its fourth argument, the truck id,
        /// is "".
        /// </summary>
        public void SendMessage(int route, DateTime date, string message)
        {
            TxOBC.InterfaceType interfaceType = GetInterfaceType(route, date);

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                // The date is compared with today at midnight: any time today passes, and any time
                // yesterday or earlier shows the error and stops.
                if (date < new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0))
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("The date must not be in the past.", "Send Message Error");
                    return;
                }

                MethodInfo SendMessage = p.parserClass.GetMethod("SendMessage");
                object[] paramaters = { IsTruckInTR03(route, date), route, date, "", message, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                SendMessage.Invoke(p.parserClassInstance, paramaters);
            }
        }

        /// <summary>
        /// Sends a text straight to a truck named by a "prefix:id" string, with no route or date.
        /// </summary>
        public void SendMessage(string wholeTruckGPS, string message)
        {
            // Takes the part after the first colon, e.g. "AB:17" gives "17". A value with no colon
            // throws IndexOutOfRangeException here, and a non-numeric id throws at Convert.ToInt32
            // below.
            string truckID = wholeTruckGPS.Split(new string[] { ":" }, StringSplitOptions.None)[1];
            TxOBC.InterfaceType interfaceType = GetInterfaceType(Convert.ToInt32(truckID));

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                MethodInfo SendMessage = p.parserClass.GetMethod("SendMessage");
                // With no route, the parser gets false for the tr03 check, route 0 and today's
                // date, plus the id text from the colon split.
                object[] paramaters = { false, 0, DateTime.Today, truckID, message, p.truckSavePath, p.truckSendPath, db.GetCurrentConnection() };
                SendMessage.Invoke(p.parserClassInstance, paramaters);
                
            }
        }

        /// <summary>
        /// Returns false if the interface is invalid or the file interface is not implemented.
        /// Otherwise it returns the parser's answer, converted to bool.
        /// </summary>
        public bool DoesTruckHaveOBC(int route, DateTime date)
        {
            object result = false;

            TxOBC.InterfaceType interfaceType = GetInterfaceType(route, date);

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                // This check runs after isValidInterface, so its licence dialogs can still appear
                // even when false is returned here.
                if(!TxOBC.FileInterfaceImplemented()) return false;

                db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

                MethodInfo DoesTruckHaveOBC = p.parserClass.GetMethod("DoesTruckHaveOBC");
                object[] paramaters = { IsTruckInTR03(route, date), route, date, db.GetCurrentConnection() };
                result = DoesTruckHaveOBC.Invoke(p.parserClassInstance, paramaters);
            }

            // Convert.ToBoolean turns a null parser result into false.
            return Convert.ToBoolean(result);
        }

        /// <summary>
        /// Works out which parser serves a route on a date, returning InterfaceType.None when it
        /// cannot tell.
        /// </summary>
        public TxOBC.InterfaceType GetInterfaceType(int route, DateTime date)
        {
            TxOBC.InterfaceType result = TxOBC.InterfaceType.None;
            // Replaces the shared db field, so callers that go on to use db afterwards get this
            // new instance's connection.
            db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            // The inner query takes one truck from the union of the route's tr03 truck for that
            // date and its rm01 truck, then reads that truck's tr01_gps. The date text comes from
            // ToShortDateString, so it uses the current culture's format.
            object xObject = db.ExecuteScalar(@"  declare @date smalldatetime set @date='" + date.ToShortDateString() + @"'
                                            declare @route int set @route = " + route + @"

                                            select isnull(tr01_gps,'') as tr01_gps
                                            from tr01
                                            inner join (select top 1 truck 
			                                            from (	select tr03_truk as truck from tr03 where tr03_numb=@route and tr03_date=@date
					                                            union all
					                                            select rm01_truk as truck from rm01 where rm01_numb=@route
				                                                )truk 
		                                                )truckTable on truckTable.truck = TR01_NUMB");

            // ExecuteScalar returns the first column of the first row; an empty or whitespace
            // value is treated the same as no row.
            if ((xObject != null) && (xObject.ToString().Trim() != ""))
            {
                string gps = xObject.ToString();

                // Only values containing a colon are used. "AB:12" gives the code "AB", which must
                // match a parser's code exactly, including case.
                if (gps.Contains(":"))
                {
                    string code = gps.Split(new[] { ':' })[0];

                    foreach (parser par in parsers)
                    {
                        if (TxOBC.GetCode(par.type) == code)
                        {
                            result = par.type;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same lookup, straight from a truck number in tr01, with the same colon and code
        /// matching.
        /// </summary>
        public TxOBC.InterfaceType GetInterfaceType(int truck)
        {
            TxOBC.InterfaceType result = TxOBC.InterfaceType.None;
            db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            object xObject = db.ExecuteScalar("SELECT ISNULL(TR01_GPS,'') AS TR01_GPS FROM TR01 WHERE TR01_NUMB=" + truck);

            if ((xObject != null) && (xObject.ToString().Trim() != ""))
            {
                string gps = xObject.ToString();

                if (gps.Contains(":"))
                {
                    string code = gps.Split(new[] { ':' })[0];

                    foreach (parser par in parsers)
                    {
                        if (TxOBC.GetCode(par.type) == code)
                        {
                            result = par.type;
                            break;
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Sends a whole route to the parser after the validity gate. excludedCalls defaults to
        /// null and is passed through as given, just before the connection argument.
        /// </summary>
        public void AssignRoute(int route, DateTime date, bool includeNoService, ArrayList excludedCalls = null)
        {
            TxOBC.InterfaceType interfaceType = GetInterfaceType(route, date);

            if (isValidInterface(interfaceType))
            {
                parser p = FindParser(interfaceType);

                TxCompany myCompany = new TxCompany(true);
                MethodInfo AssignRoute = p.parserClass.GetMethod("AssignRoute");
                object[] paramaters = { IsTruckInTR03(route, date), route, date, myCompany.bShowParsedAddress, p.truckSavePath, p.truckSendPath, excludedCalls, db.GetCurrentConnection() };
                AssignRoute.Invoke(p.parserClassInstance, paramaters);
            }
        }

        /// <summary>
        /// Repairs fl09 for one route and date once rows from more than one truck hold start/end
        /// pairs that overlap. Only the default truck's rows are kept, reduced to one start and one
        /// end, stretched to the widest times across fl09 and rm03a, and the rm03a odometer and end
        /// times are then adjusted. Nothing is written until both the truck count and the overlap
        /// test pass.
        /// </summary>
        public void FixFL09Overlaps(DateTime routeDate, int routeNumber)
        {
            db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            // Counts distinct trucks in fl09 for this route and date. The grouped filter gives one
            // row or none, so null means no rows.
            object o = db.ExecuteScalar(@"
                select count(fl09_truk) as cnt
                from (select distinct fl09_rout, fl09_rdate, fl09_truk from fl09)fl09
                where fl09_rdate='" + routeDate.ToShortDateString() + "' and fl09_rout=" + routeNumber.ToString() + @"
                group by fl09_rout,fl09_rdate");

            // Zero or one truck cannot overlap with another truck, so the method returns with
            // nothing changed. For trucks 5 and 8 the count is 2 and it goes on.
            if (o == null || o == DBNull.Value || System.Convert.ToInt32(o) <= 1) return;

            int counter = 1;

            // Loads the rows in date order with helper columns: id (placeholder -1), LOGOFF (null)
            // and PAIRED (false). These columns exist only in the in-memory view.
            DataView fl09 = db.GetDataView("SELECT -1 as id, FL09_DATE, cast(NULL as datetime) as LOGOFF, FL09_TRUK, CAST(0 AS BIT) AS PAIRED, FL09_START FROM FL09 " +
                                    "WHERE FL09_RDATE='" + routeDate.ToShortDateString() + "' AND FL09_ROUT=" + routeNumber.ToString() + " order by fl09_date asc", "FL09");
            foreach (DataRowView source in fl09)
            {
                // IDs 1, 2, 3 follow date order, so the overlap loop can tell a row apart from
                // itself.
                source["ID"] = counter;
                counter++;

                DateTime logonDate = DateTime.MinValue;
                DateTime logoffDate = DateTime.MinValue;
                int logonTruck = -1;

                // Each start row not yet paired looks for a matching row whose FL09_START is
                // false.
                if (Convert.ToBoolean(source["FL09_START"]) && !Convert.ToBoolean(source["PAIRED"]))
                {
                    logonDate = Convert.ToDateTime(source["FL09_DATE"]);
                    logonTruck = Convert.ToInt32(source["FL09_TRUK"]);

                    // The scan covers the whole view from the top and takes the first unpaired
                    // non-start row of the same truck with a different timestamp. E.g. truck 5
                    // start 08:00 and truck 5 end 12:00 give LOGOFF 12:00 on the start row.
                    foreach (DataRowView targ in fl09)
                    {
                        if (Convert.ToDateTime(targ["FL09_DATE"]) != logonDate
                            && !Convert.ToBoolean(targ["FL09_START"]) && !Convert.ToBoolean(targ["PAIRED"])
                            && Convert.ToInt32(targ["FL09_TRUK"]) == logonTruck)
                        {
                            logoffDate = Convert.ToDateTime(targ["FL09_DATE"]);

                            // Marking both rows stops one end row from being paired with two start
                            // rows.
                            targ["PAIRED"] = true;
                            source["PAIRED"] = true;
                            source["LOGOFF"] = Convert.ToDateTime(targ["FL09_DATE"]);

                            break;
                        }
                    }

                }

            }

            // Keeps only start rows that found a partner. End rows are also marked paired but have
            // a null LOGOFF, so they drop out.
            fl09.RowFilter = "PAIRED=1 AND LOGOFF IS NOT NULL";

            #region Check For Overlapping Dates

            bool overlapInFl09 = false;
            foreach (DataRowView source in fl09)
            {
                int sourceID = Convert.ToInt32(source["ID"]);
                DateTime sourceLogon = Convert.ToDateTime(source["FL09_DATE"]);
                DateTime sourceLogoff = Convert.ToDateTime(source["LOGOFF"]);

                foreach (DataRowView target in fl09)
                {
                    if (Convert.ToInt32(target["ID"]) != sourceID)
                    {
                        DateTime targetLogon = Convert.ToDateTime(target["FL09_DATE"]);
                        DateTime targetLogoff = Convert.ToDateTime(target["LOGOFF"]);

                        // Overlap means the target contains the source, or starts or ends strictly
                        // inside it. Source 08:00–12:00 with target 11:00–14:00 matches. Target
                        // 12:00–14:00 only touches the source and does not. Sessions of the same
                        // truck are compared too.
                        if (targetLogon <= sourceLogon && targetLogoff >= sourceLogoff
                            || targetLogon > sourceLogon && targetLogon < sourceLogoff
                            || targetLogoff > sourceLogon && targetLogoff < sourceLogoff)
                        {
                            overlapInFl09 = true;
                            break;
                        }
                    }

                }

                if (overlapInFl09) break;

            }
            // Without an overlap the method returns; up to here only the in-memory view has
            // changed.
            if (!overlapInFl09) return;

            #endregion

            DateTime smallestStartTime2 = DateTime.MinValue;
            DateTime largestEndTime2 = DateTime.MinValue;
            string date = routeDate.ToShortDateString();
            string route = routeNumber.ToString();

            // Earliest time from this route's fl09 start rows (all trucks, before any delete) and
            // rm03a start times. With no rows in either, MIN gives NULL and ExecuteScalar returns
            // DBNull.
            object startTimeTemp = db.ExecuteScalar(@"
                select min(startTime) as smallestStartTime from
                (
	                select fl09_date as startTime
	                from fl09
	                where fl09_rdate='" + date + "' and fl09_rout=" + route + @" and fl09_start=1
	                union
	                select rm03a_stim as startTime
	                from rm03a
	                left outer join rm03 on rm03_logid=rm03a_logid
	                where rm03_date='" + date + "' and rm03_rout=" + route + @"
                )x");
            if (startTimeTemp != null && startTimeTemp != DBNull.Value) smallestStartTime2 = Convert.ToDateTime(startTimeTemp);

            // Latest time from fl09 end rows and rm03a end times, taken the same way.
            object endTimeTemp = db.ExecuteScalar(@"
                select max(endTime) as largestEndTime from
                (
	                select fl09_date as endTime
	                from fl09
	                where fl09_rdate='" + date + "' and fl09_rout=" + route + @" and fl09_start=0
	                union
	                select rm03a_etim as endTime
	                from rm03a
	                left outer join rm03 on rm03_logid=rm03a_logid
	                where rm03_date='" + date + "' and rm03_rout=" + route + @"
                )x");
            if (endTimeTemp != null && endTimeTemp != DBNull.Value) largestEndTime2 = Convert.ToDateTime(endTimeTemp);

            // If neither time is found, it shows a message and stops before any delete. If only
            // one is found, both take it, e.g. start 07:30 with no end gives 07:30 for both.
            if (largestEndTime2 == DateTime.MinValue && smallestStartTime2 == DateTime.MinValue)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Couldn't not find a value for start time or end time in logon/logoff table or finished calls table", "Logon/Logoff Overlap");
                return;
            }
            else if (largestEndTime2 == DateTime.MinValue)
            {
                largestEndTime2 = smallestStartTime2;
            }
            else if (smallestStartTime2 == DateTime.MinValue)
            {
                smallestStartTime2 = largestEndTime2;
            }

            string defaultTruck = "";
            // The default truck is the tr03 truck for this date if there is one, otherwise the
            // rm01 truck. If neither is found, it stays "".
            object defaultTruckTemp = db.ExecuteScalar(@"
                select isnull(tr03_truk,rm01_truk) as defaultTruck
                from rm01
                left outer join (select * from tr03 where TR03_DATE='" + date + @"')tr03 on tr03_numb=rm01_numb
                where rm01_numb=" + route);
            if (defaultTruckTemp != null && defaultTruckTemp != DBNull.Value) defaultTruck = Convert.ToInt32(defaultTruckTemp).ToString();

            // First write: removes every fl09 row of this route and date that belongs to another
            // truck.
            db.ExecuteSqlNonQuery("delete from fl09 where fl09_rdate='" + date + "' and fl09_rout=" + route + " and fl09_truk<>" + defaultTruck);

            DateTime startMin = DateTime.MinValue;
            DateTime endMax = DateTime.MinValue;


            // Keeps only the earliest start row of the default truck by deleting its later ones. A
            // row with the same timestamp as the earliest is kept too.
            object startMinTemp = db.ExecuteScalar("SELECT MIN(fl09_date) as minTruckDate from fl09 where fl09_rdate='" + date + "' and fl09_rout=" + route + " and fl09_truk=" + defaultTruck + " and fl09_start=1");
            if (startMinTemp != null && startMinTemp != DBNull.Value)
            {
                startMin = Convert.ToDateTime(startMinTemp);
                db.ExecuteSqlNonQuery("delete from fl09 where fl09_date > '" + startMin.ToString() + @"' and fl09_rdate='" + date + @"'
                    and fl09_rout=" + route + " and fl09_truk=" + defaultTruck + " and fl09_start=1");
            }

            // Likewise keeps only the latest end row by deleting earlier ones.
            object endMaxTemp = db.ExecuteScalar("SELECT Max(fl09_date) as maxTruckDate from fl09 where fl09_rdate='" + date + "' and fl09_rout=" + route + " and fl09_truk=" + defaultTruck + " and fl09_start=0");
            if (endMaxTemp != null && endMaxTemp != DBNull.Value)
            {
                endMax = Convert.ToDateTime(endMaxTemp);
                db.ExecuteSqlNonQuery("delete from fl09 where fl09_date < '" + endMax.ToString() + @"' and fl09_rdate='" + date + @"'
                    and fl09_rout=" + route + " and fl09_truk=" + defaultTruck + " and fl09_start=0");
            }

            // The remaining start row, found by its old timestamp, is moved to the earliest time
            // found across fl09 and rm03a.
            if (startMin != DateTime.MinValue)
            {
                db.ExecuteSqlNonQuery(@"
                    update fl09 set fl09_date='" + smallestStartTime2.ToString() + @"'
                    where fl09_date='" + startMin.ToString() + @"' and fl09_rout=" + route + @" and fl09_truk=" + defaultTruck + @"
                        and fl09_rdate='" + date + @"' and fl09_start=1");
            }
            else
            {
                // With no start row left, one is inserted: rm03a's earliest start time, driver and
                // truck from tr03 falling back to rm01, and the odometer from the truck's
                // telemetry. A negative odometer becomes 0.
                int lo = 0;
                TxTelemetry liveData = new TxTelemetry(Convert.ToInt32(defaultTruck), Convert.ToDateTime(date));
                Telemetry blackboxData = liveData.GetLastOdomAndHours(true);
                lo = blackboxData.Odom;

                if (lo < 0) lo = 0;

                db.ExecuteSqlNonQuery(@"
                    insert fl09 (fl09_date, fl09_rout, fl09_driv, fl09_truk, fl09_odom, fl09_start, fl09_rdate)
                    select min(rm03a_stim) as [startTime], rm03_rout, isnull(tr03_driv,rm01_driv) as [driver], isnull(tr03_truk,rm01_truk) as [truck], 
                        " + lo + @" as [odom], cast(1 as bit) as [start], RM03_DATE
                    from rm03a
                    left outer join rm03 on rm03_logid=rm03a_logid
                    left outer join tr03 on tr03_numb=rm03_rout and tr03_date=rm03_date 
                    left outer join rm01 on rm01_numb=RM03_ROUT
                    where rm03_date='" + date + @"' and rm03_rout=" + route + @"
                    group by rm03_rout, tr03_driv,tr03_truk, rm03_date,rm01_truk,rm01_driv");
            }

            // The remaining end row, found by its old timestamp, is moved to the latest end time
            // found.
            if (endMax != DateTime.MinValue)
            {
                db.ExecuteSqlNonQuery(@"
                    update fl09 set fl09_date='" + largestEndTime2.ToString() + @"'
                    where fl09_date='" + endMax.ToString() + @"' and fl09_rout=" + route + @" and fl09_truk=" + defaultTruck + @"
                        and fl09_rdate='" + date + @"' and fl09_start=0");
            }
            else
            {
                // With no end row, one is inserted from rm03a's latest end time. Its odometer is
                // copied from the start row (so a start row inserted just above gives the same
                // value), engine hours come from telemetry, fuel is 0.0, and sy03_def2 comes from
                // the logged-in company's sy03 row.
                int odomLast = 0;
                double ehourLast = 0;

                object odomCountTemp = db.ExecuteScalar("SELECT FL09_ODOM FROM FL09 WHERE FL09_RDATE='" + date + @"' and fl09_rout=" + route + @"
                    and fl09_truk=" + defaultTruck + " and fl09_start=1");
                if(odomCountTemp!=null && odomCountTemp!=DBNull.Value) odomLast = Convert.ToInt32(odomCountTemp);

                TxTelemetry firstTemp = new TxTelemetry(Convert.ToInt32(defaultTruck), Convert.ToDateTime(date));
                Telemetry first = firstTemp.GetLastOdomAndHours(true);

                ehourLast = (double)first.EngineHours;

                db.ExecuteSqlNonQuery(@"
                    insert fl09 (fl09_date, fl09_rout, fl09_driv, fl09_truk, fl09_odom, fl09_start, fl09_rdate,fl09_enghour, fl09_fuel, fl09_fuom)
                    select max(rm03a_etim) as [endTime], rm03_rout, isnull(tr03_driv,rm01_driv) as [driver], isnull(tr03_truk,rm01_truk) as [truck], 
                        " + odomLast + @" as [odom], cast(0 as bit) as [start], RM03_DATE, " + ehourLast + @" as ehours, 0.0 as fuel, sy03_def2
                    from rm03a
                    left outer join rm03 on rm03_logid=rm03a_logid
                    left outer join tr03 on tr03_numb=rm03_rout and tr03_date=rm03_date 
                    left outer join rm01 on rm01_numb=RM03_ROUT
                    left outer join melteren_data.dbo.sy03 on sy03_code='" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"'
                    where rm03_date='" + date + @"' and rm03_rout=" + route + @"
                    group by rm03_rout, tr03_driv,tr03_truk, rm03_date,rm01_truk,rm01_driv,sy03_def2");
            }

            // The end row's odometer, or 0 if none can be read, becomes both the start and end
            // odometer of every rm03a row for this route and date.
            double realOdom = 0;
            object realOdomTemp = db.ExecuteScalar(@"SELECT FL09_ODOM FROM FL09 WHERE FL09_RDATE='" + date + @"' and FL09_ROUT=" + route + @"
                AND FL09_TRUK=" + defaultTruck + " AND FL09_START=0");
            if (realOdomTemp != null && realOdomTemp != DBNull.Value) realOdom = Convert.ToDouble(realOdomTemp);

            db.ExecuteSqlNonQuery(@"
                update rm03a set rm03a_sodo=" + realOdom.ToString() + @",rm03a_eodo=" + realOdom.ToString() + @"
                from rm03a
                left outer join rm03 on rm03_logid=rm03a_logid
                where rm03_date='" + date + @"' and rm03_rout=" + route);

            // rm03a rows are read in start-time order so each can be compared with the one after
            // it.
            DataView dv = db.GetDataView(@"
                select rm03a_stim,rm03a_etim,rm03a_logid
                from rm03a
                left outer join rm03 on rm03_logid=rm03a_logid
                where rm03_date='" + date + @"' and rm03_rout=" + route + @"
                order by rm03a_stim asc", "rm03a");

            int c = -1;
            foreach (DataRowView drv in dv)
            {
                c++;

                // The last row has no next row and is never changed.
                if (c < dv.Count - 1)
                {
                    DateTime etim = Convert.ToDateTime(drv["RM03a_ETIM"]);
                    DateTime nextStim = Convert.ToDateTime(dv[c + 1]["RM03a_STIM"]);
                    int logId = Convert.ToInt32(drv["RM03a_LOGID"]);

                    // An end time later than the next start time is cut back to that start, e.g.
                    // 09:00–10:30 then 10:00–11:00 makes the first end 10:00. Only this row's end
                    // is written, so later comparisons still use start times from the view as
                    // loaded.
                    if (etim > nextStim)
                    {
                        db.ExecuteSqlNonQuery("update rm03a set rm03a_etim = '" + nextStim.ToString() + "' where rm03a_logid=" + logId.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one tr03 row exists for the route and date. This flag is the first
        /// argument of most parser calls. It also replaces the shared db field.
        /// </summary>
        private bool IsTruckInTR03(int route, DateTime date)
        {
            db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            // GetRecordCount is given a table name followed by a where clause.
            if (db.GetRecordCount("tr03 where tr03_numb = " + route + " and tr03_date = '" + date.ToShortDateString() + "'") > 0)
            {
                return true;
            }
            return false;
        }

        #region Private methods from constructor of TxFleetMind
        /// <summary>
        /// Only the Fleetmind and OBC types can be valid; None or any other value gives false. For
        /// each, the user flag and the static company flag must both be true before LicenceValid
        /// runs, because || stops at the first failed check. So licence dialogs and the parser's
        /// truck count happen only when both flags hold.
        /// </summary>
        private bool isValidInterface(TxOBC.InterfaceType type)
        {
            bool valid = false;

            if (type == TxOBC.InterfaceType.Fleetmind)
            {
                if (!MelveZo.User.bFleetMind || !FleetMindCompany || !LicenceValid(FindParser(type)))
                {
                    valid = false;
                }
                else
                {
                    valid = true;
                }
            }
            else if (type == TxOBC.InterfaceType.OBC)
            {
                if (!MelveZo.User.bOBC || !OBCCompany || !LicenceValid(FindParser(type)))
                {
                    valid = false;
                }
                else
                {
                    valid = true;
                }
            }

            return valid;
        }

        #endregion

        #region private method TxFleetMind() - finds parser by interface
        /// <summary>
        /// Returns the first parser of the type, or null if there is none.
        /// </summary>
        private parser FindParser(TxOBC.InterfaceType type)
        {
            return parsers.Find(x => x.type == type);
        }
        /// <summary>
        /// Matches the interface code without regard to case, unlike the exact match in
        /// GetInterfaceType. Returns null if no parser's code matches.
        /// </summary>
        private parser FindParser(string code)
        {
            parser p = null;
            foreach(parser par in parsers)
            {
                if(TxOBC.GetCode(par.type).ToUpper() == code.ToUpper())
                {
                    p = par;
                    break;
                }
            }

            return p;
        }
        #endregion

        /// <summary>
        /// Runs the parser's FillCompGps for every parser, with no validity gate, and returns their
        /// messages joined with CRLF. If the file interface is not implemented, it returns a fixed
        /// message instead.
        /// </summary>
        public string FillCompGps()
        {
            if (!TxOBC.FileInterfaceImplemented()) return "Not a valid On-Board Computer Company";

            MelveZo.Database dataDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);
            MelveZo.Database compDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            string result = "";

            foreach (parser p in parsers)
            {
                MethodInfo AssignCall = p.parserClass.GetMethod("FillCompGps");
                // The system value stored under the interface code serves as the licence check
                // and, parsed as a number, as the maximum truck count.
                string licenceKey = Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false);

                if (licenceKey == "")
                {
                    string name = TxOBC.GetName(p.type);
                    result += (result.Length > 0 ? "\r\n" : "") + "Cannot designate any vehicle for " + name + " use because the licence key for " + name + " has not been set.  Please contact MELTEREN to add the licence.";
                }
                else
                {
                    int numOfTrucks = 0;

                    // Any failure, whether a non-numeric value or an exception from the parser,
                    // becomes the "Max Trucks not set" line for this parser. The loop then goes on
                    // to the next parser.
                    try
                    {
                        numOfTrucks = Convert.ToInt32(Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false));

                        // Argument order for FillCompGps: truck limit, logged-in company code,
                        // data connection, company connection.
                        object[] paramaters = { numOfTrucks, MelveZo.User.strLoggedInCompanyCode, dataDB.GetCurrentConnection(), compDB.GetCurrentConnection() };
                        result += (result.Length > 0 ? "\r\n" : "") + AssignCall.Invoke(p.parserClassInstance, paramaters).ToString();
                    }
                    catch(Exception e)
                    {
                        result += (result.Length > 0 ? "\r\n" : "") + "Max Trucks not set for " + TxOBC.GetName(p.type) + " interface.";
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// Single-type version, gated by isValidInterface. An invalid interface returns "".
        /// </summary>
        public string FillCompGps(TxOBC.InterfaceType type)
        {
            if (!TxOBC.FileInterfaceImplemented()) return "Not a valid On-Board Computer Company";

            MelveZo.Database dataDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);
            MelveZo.Database compDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            string result = "";

            parser p = FindParser(type);
            if (isValidInterface(p.type))
            {
                MethodInfo AssignCall = p.parserClass.GetMethod("FillCompGps");
                string licenceKey = Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false);

                if (licenceKey == "")
                {
                    string name = TxOBC.GetName(p.type);
                    result += (result.Length > 0 ? "\r\n" : "") + "Cannot designate any vehicle for " + name + " use because the licence key for " + name + " has not been set.  Please contact MELTEREN to add the licence.";
                }
                else
                {
                    int numOfTrucks = 0;

                    try
                    {
                        numOfTrucks = Convert.ToInt32(Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false));

                        object[] paramaters = { numOfTrucks, MelveZo.User.strLoggedInCompanyCode, dataDB.GetCurrentConnection(), compDB.GetCurrentConnection() };
                        result += (result.Length > 0 ? "\r\n" : "") + AssignCall.Invoke(p.parserClassInstance, paramaters).ToString();
                    }
                    catch (Exception e)
                    {
                        result += (result.Length > 0 ? "\r\n" : "") + "Max Trucks not set for " + TxOBC.GetName(p.type) + " interface.";
                    }
                }


            }


            return result;
        }

        /// <summary>
        /// Deletes the COMPGPS row in the data database that matches a truck's tr01_gps id. It
        /// returns quietly if the id is not an integer, the truck has no value, or the value has no
        /// colon.
        /// </summary>
        public void RemoveCOMPGPS(string truckID)
        {
            MelveZo.Database dataDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);
            MelveZo.Database compDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            int truckNumber;
            if (!int.TryParse(truckID, out truckNumber)) return;

            object o = compDB.ExecuteScalar("SELECT TR01_GPS FROM TR01 WHERE TR01_NUMB = " + truckNumber);

            if (o == null || String.IsNullOrEmpty(o.ToString().Trim())) return;
            if (!o.ToString().ToUpper().Contains(":")) return;

            // Splitting into at most two parts keeps any later colons in the id. The value is
            // uppercased first, so "ab:x1:y" gives "X1:Y".
            string fmid = o.ToString().ToUpper().Split(new string[] { ":" }, 2, StringSplitOptions.None)[1];
            if (fmid.Length > 0)
            {
                dataDB.ExecuteSqlNonQuery("DELETE FROM COMPGPS WHERE COMPGPS_GPSID = '" + fmid.Replace("'", "''") + "'");
            }

        }

        /// <summary>
        /// Registers or clears a truck's id with the right parser. It returns false after showing a
        /// message when the interface is not implemented or the licence value is empty.
        /// </summary>
        public bool UpdateCOMPGPS(string fmid, string truckid, string company)
        {
            //valid interface
            if (!TxOBC.FileInterfaceImplemented())
            {
                // The prefix only picks the wording of the message: "FM" in any case gives
                // FleetMind, anything else gives OBC.
                string code = fmid.Split(new[] { ':' })[0];
                string type = "";
                if(code.ToUpper()=="FM")
                {
                    type = "FleetMind";
                }
                else
                {
                    type = "OBC";
                }

                MelveZo.MessageDialogs.TxMessageDialog.Show(type + " interface is not implemented.");
                return false;
                //should look like "FM:0" or "AT:GPSID"

            }

            // A blank id means unregister: the truck's COMPGPS row is removed and true is
            // returned, with no parser call.
            if (fmid == null || String.IsNullOrEmpty(fmid.Trim()))
            {
                RemoveCOMPGPS(truckid);
                return true;
            }

            string errorMsg = "";
            // The parser is chosen by the id's prefix, matched without regard to case.
            parser p = FindParser(fmid.Split(new[] { ':' })[0]);

            string licenceKey = Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false);

            if (licenceKey == "")
            {
                string name = TxOBC.GetName(p.type);
                MelveZo.MessageDialogs.TxMessageDialog.Show( "Cannot designate this vehicle for " + name + " use because the licence key for " + name + " has not been set.  Please contact MELTEREN to add the licence.", name + " Interface");
                return false;
            }

            // The same system value, already known to be non-empty, is read again and parsed as
            // the truck limit. A non-numeric value throws and is not caught here.
            int numOfTrucks = Convert.ToInt32(Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false));

            MelveZo.Database dataDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);
            MelveZo.Database compDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);

            // errorMsg goes first. If the parser declares that parameter as ref or out, Invoke
            // writes its final value back into paramaters[0], which is read after the call.
            object[] paramaters = { errorMsg, numOfTrucks, fmid, truckid, company, dataDB.GetCurrentConnection(), compDB.GetCurrentConnection(), MelveZo.User.strDataBase_COMP };

            MethodInfo UpdateCOMPGPS = p.parserClass.GetMethod("UpdateCOMPGPS");
            bool result = Convert.ToBoolean(UpdateCOMPGPS.Invoke(p.parserClassInstance, paramaters));

            // Shows any message the parser left in the first argument slot, titled with the
            // interface name.
            if (paramaters[0].ToString() != "") MelveZo.MessageDialogs.TxMessageDialog.Show(paramaters[0].ToString(), TxOBC.GetName(p.type) + " Interface");

            return result;
        }

        /// <summary>
        /// Deletes files older than a given number of days under path, except master files, and
        /// removes folders left empty. It recurses depth-first, and the root folder itself is
        /// removed too if it ends up empty.
        /// </summary>
        public void PurgeMessages(string path, int days, TxOBC.InterfaceType type)
        {
            if (!TxOBC.FileInterfaceImplemented()) return;

            DirectoryInfo dir = new DirectoryInfo(path);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Files created before midnight of today minus days are removed. With days 7, anything
            // created before midnight seven days ago goes.
            DateTime keepFilesAfter = DateTime.Today.AddDays(-days);

            foreach (DirectoryInfo d in dirs)
            {
                PurgeMessages(d.FullName, days, type);
            }

            // The listing is taken after the recursion, so folders already removed by recursive
            // calls are not in it.
            FileSystemInfo[] files = dir.GetFileSystemInfos();

            parser p = FindParser(type);
            // The parser's masterFileTypes property, read through its first accessor, lists the
            // name prefixes to keep.
            string[] masterFiles = (string[])p.parserClass.GetProperty("masterFileTypes").GetAccessors()[0].Invoke(p.parserClassInstance, null);
            List<string> masterFilesList = new List<string>();

            foreach (string message in masterFiles)
            {
                masterFilesList.Add(message);
            }

            foreach (FileSystemInfo file in files)
            {
                if (file.Attributes != FileAttributes.Directory && file.CreationTime < keepFilesAfter)
                {
                    bool isMasterFile = false;

                    // A file is a master file when its first three characters match an entry
                    // exactly, including case. Names shorter than three characters are never
                    // master files.
                    if (file.Name.Length >= 3 && masterFilesList.Contains(file.Name.Substring(0, 3))) isMasterFile = true;

                    if (!isMasterFile) File.Delete(file.FullName);

                }

            }

            // dir.Delete without arguments removes only an empty folder, which this check ensures.
            if (dir.GetFiles().Length <= 0 && dir.GetDirectories().Length <= 0) dir.Delete();

        }

        #region private method LicenceValid(parser)

        /// <summary>
        /// Passes only when the licence has not expired and the trucks using the interface are
        /// within the allowed count. Each failing check shows its own dialog.
        /// </summary>
        private bool LicenceValid(parser p)
        {
            bool aOK = false;
            bool licenceOK = false;
            DateTime expiryDate = Cryptography.DateKey.GetExpiryDate(TxOBC.GetCode(p.type) + "DATEKEY");
            // The expiry day itself still counts as valid, because the test is expiry date >=
            // today.
            if (expiryDate >= DateTime.Today)
            {
                licenceOK = true;
            }
            else
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(TxOBC.GetName(p.type) + " licence has expired.  Please contact MELTEREN to have it extended.", "Licence Expired");
            }


            if (licenceOK)
            {
                MelveZo.Database dataDB = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);

                int numOfTrucks = 0;

                MethodInfo GetNumberOfTrucksUsingInterface = p.parserClass.GetMethod("GetNumberOfTrucksUsingInterface");

                object[] paramaters = { dataDB.GetCurrentConnection()};
                // The parser counts its trucks using the data-database connection.
                numOfTrucks = Convert.ToInt32(GetNumberOfTrucksUsingInterface.Invoke(p.parserClassInstance, paramaters));


                int numOfAllowedTrucks = -1;


                    // An empty value leaves the limit at -1, so even zero trucks fail. A
                    // non-numeric value throws and is not caught here.
                    string keyFromDashboard = Cryptography.DateKey.RetrieveSystemValue(TxOBC.GetCode(p.type), false);

                    if (keyFromDashboard != "")
                    {
                        numOfAllowedTrucks = Convert.ToInt32(keyFromDashboard);
                    }

                    // Reaching the limit is allowed: 10 trucks with a limit of 10 passes, 11 does
                    // not.
                    if (numOfTrucks <= numOfAllowedTrucks)
                    {
                        aOK = true;
                    }
                    else
                    {
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Maximum number of " + TxOBC.GetName(p.type) + " trucks exceeded.  Please contact MELTEREN to add more trucks to the licence.", "Max Trucks Exceeded");
                    }

            }

            return aOK;
        }

        #endregion

        #region private method frmMessageCount.CheckForNewWL
        /// <summary>
        /// Checks for new driver messages and shows a message panel in the status bar
        /// </summary>
        /// <param name="sb">the parent status bar</param>
        public void CheckForMessages(StatusBar sb)
        {
            // Without a status bar there is nothing to update.
            if (sb == null) return;

            int count = 0;
            bool result = true;

            FleetMindMessageStatusBarPanel panel = null;

            IEnumerator myEnum = sb.Panels.GetEnumerator();

            while (myEnum.MoveNext())
            {

                // Each message panel checks itself. One whose check returns false is kept in panel
                // for removal after the loop.
                if (myEnum.Current is FleetMindMessageStatusBarPanel)
                {
                    count++;
                    result = ((FleetMindMessageStatusBarPanel)myEnum.Current).CheckForMessages();
                    if (!result) panel = (FleetMindMessageStatusBarPanel)myEnum.Current;
                    // panel is set only when a check returned false. So the click handler is
                    // attached here only for such a panel not yet marked wired, and the wired flag
                    // stops it from being attached again.
                    if (panel != null && !panel.wired)
                    {
                        panel.wired = true;
                        sb.PanelClick += new StatusBarPanelClickEventHandler(sb_PanelClick);
                    }
                }

            }

            //The first time through wont find a panel, add one.
            if (count == 0)
            {
                // With no message panel on the bar, a new one is made, but it is added only if it
                // reports at least one message. Otherwise nothing is added.
                FleetMindMessageStatusBarPanel panelNew = new FleetMindMessageStatusBarPanel();
                if (panelNew.messageCount > 0)
                {
                    // The icon comes from an embedded GIF resource, turned into an icon handle
                    // through Bitmap.GetHicon.
                    System.Drawing.Bitmap b = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(@"TxObjects.Image.Menu_MessageManagement.gif"));
                    IntPtr Hicon = b.GetHicon();
                    panelNew.icon = System.Drawing.Icon.FromHandle(Hicon);
                    sb.Panels.Add(panelNew);
                    panelNew.BorderStyle = StatusBarPanelBorderStyle.None;
                    sb.PanelClick += new StatusBarPanelClickEventHandler(sb_PanelClick);
                    panelNew.wired = true;
                }

            }

            // result holds the last message panel's check. A panel is removed only when that last
            // check was false.
            if (!result && panel != null)
            {
                if (sb.Panels.Contains(panel))
                {
                    sb.Panels.Remove(panel);
                    panel = null;
                    sb.Invalidate();
                }
            }

        }

        #endregion

        /// <summary>
        /// Removes the last message panel found on the bar, if any, and redraws the bar.
        /// </summary>
        public void RemoveDriverMessagePanel(StatusBar sb)
        {
            if (sb == null) return;

            IEnumerator myEnum = sb.Panels.GetEnumerator();
            FleetMindMessageStatusBarPanel panel = null;

            while (myEnum.MoveNext())
            {
                if (myEnum.Current is FleetMindMessageStatusBarPanel)
                {
                    panel = (FleetMindMessageStatusBarPanel)myEnum.Current;
                }
            }

            if (panel != null)
            {
                sb.Panels.Remove(panel);
                panel = null;
                sb.Invalidate();
            }
        }

        void sb_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {
            // Opens the messages form only when none is marked open and the clicked panel is a
            // message panel. The status bar is passed to the form.
            if (!driverMessageOpen)
            {
                if (e.StatusBarPanel is FleetMindMessageStatusBarPanel)
                {
                    driverMessageOpen = true;
                    //drivermessages nav
                    FleetMind.frmDriverMessages f = new FleetMind.frmDriverMessages((System.Windows.Forms.StatusBar)sender);
                    f.Show();
                }
            }
        }

        /// <summary>
        /// Sets CanSeeDriverMessages from FL05_ACTIVE for the current user id, with quotes doubled.
        /// A local database object is used, so the shared db field stays as it is.
        /// </summary>
        public void SetViewDriverMessages(string userid, string companycode)
        {
            MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, MelveZo.User.bUseSSPISecurity);
            object user = db.ExecuteScalar("SELECT FL05_ACTIVE FROM FL05 WHERE FL05_USERID = '" + (MelveZo.User.strUserId ?? "").Replace("'", "''") + "'");
            // DBNull gives false. If no row exists, ExecuteScalar returns null, which passes this
            // check, and Convert.ToBoolean(null) also gives false.
            if (user != DBNull.Value)
            {
                CanSeeDriverMessages = Convert.ToBoolean(user);
            }
            else
            {
                CanSeeDriverMessages = false;
            }

        }
    }
}
