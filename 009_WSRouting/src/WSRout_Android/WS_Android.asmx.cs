/*
 * Exposes SOAP web methods that an Android tablet calls to check its app version, download code
 * tables and settings, and list companies and routes for a truck. Every method first calls the
 * inherited IsAuthorized, passing either the caller's company code or, for calls not tied to a
 * company, the fixed string "~~". None of them touches the database when that check fails. Queries
 * against db_Company run only after InitalizeCompDB(companyCode) has been called in the same
 * method, and the remaining lookups use db_Data. Most errors are caught and written through Log,
 * with the inputs in a Hashtable, and become an empty string, a null table or a partial list
 * rather than an exception reaching the tablet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using TxWebService;

namespace WSRouting.WSRout_Android
{
    /// <summary>
    /// Web service that serves as the link between an android tablet and the MELTEREN database
    /// </summary>
    [WebService(Namespace = "http://www.routing.example", Description = "Web Service that serves as the link between an android tablet and the MELTEREN database", Name = "WS_Android")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class WS_Android : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WS_Android()
        {
            // Both fields are inherited. ASP.NET creates a new service instance for each request,
            // so they are set before any web method on this instance runs.
            this.isAndroid = true;
            this.melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.Android;
        }

        /// <summary>
        /// Used to test the availability of web services.
        /// </summary>
        /// <param name="number">Any Number</param>
        /// <returns>A string.  If any value is returned, web services are available.</returns>
        [WebMethod(Description = @"
        <summary>Used to test the availability of web services.</summary>
        <param name='number'>Any Number</param>
        <returns>A string.  If any value is returned, web services are available.</returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public string HelloWorld(string number)
        {
            // The reply text is the only signal of the outcome: any string back means the service
            // answered, and its wording tells whether the key was accepted.
            string retVal = "";

            // Authorization uses the fixed "~~" argument rather than a company code, so this check
            // does not depend on any company.
            if (IsAuthorized("~~"))
            {
                retVal = "You passed " + number + " to HelloWorld";
            }
            else
            {
                retVal = "Incorrect authorization key!";
            }
            return retVal;
        }

        /// <summary>
        /// Compares the version passed to the method to version of web services.  If the version
        /// passed in is greater than the version number of web services, the method will return
        /// false.
        /// </summary>
        /// <param name="version">The version number of the app in the format '0.00.0000'</param>
        /// <returns>true if valid</returns>
        [WebMethod(Description = @"
        <summary>Compares the version passed to the method to version of web services.  If the version
            passed in is greater than the version number of web services, the method will return
            false.</summary>
        <param name='version'>The version number of the app in the format '0.00.0000'</param>
        <returns>true if valid</returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public string WS_VALIDATEVERSION(string version)
        {
            // Stays empty unless VersionsCompatible reports a problem, so an empty reply means the
            // version was accepted.
            string retMsg = "";

            if (IsAuthorized("~~"))
            {
                string msgVersion;
                // VersionsCompatible is inherited. When it returns false, its out message is sent
                // back to the tablet unchanged.
                if (!VersionsCompatible(version, out msgVersion))
                {
                    retMsg = msgVersion;
                }
            }
            else
            {
                // An unauthorized call is only logged, so the tablet receives the same empty
                // string as it would for an accepted version.
                Log("Invalid Authorization key.", "WS_VALIDATEVERSION");
            }

            return retMsg;
        }

        /// <summary>
        /// Compares the apk version passed in to the newest apk version saved in the database.
        /// </summary>
        /// <param name="apkVersion">The version number of the app in the format '0.00.0000'</param>
        /// <returns>validation error message if the passed in version is older than the saved one</returns>
        [WebMethod(Description = @" 
        <summary>
            Compares the apk version passed in to the version we have saved in the database.  The version
            in the database is the newest version that has been encountered by the api.  This ensures all
            tablets are running the same version when upgrading. (minor version numbers are not counted here)
        </summary>
        <param name='apkVersion'>The version number of the app in the format '0.00.0000'</param>
        <returns>validation error message if the passed in version is < the apk version saved in the db</returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public string WS_VALIDATEAPKVERSION(string apkVersion)
        {
            // An empty reply lets the tablet proceed, and any text is the mismatch message.
            string retMsg = "";

            if (IsAuthorized("~~"))
            {
                // Every exception in this block is swallowed and leaves retMsg empty, so a failed
                // parse or query lets the tablet through. For example, an empty apkVersion makes
                // Convert.ToInt32("") throw, a null one makes Regex.Replace throw, and a digit
                // string too long for an int overflows.
                try
                {
                    // Dropping every non-digit turns "1.02.0034" into "1020034", which is compared
                    // as the integer 1020034. All digits of the passed version are kept, so
                    // "1.02.0034.5" becomes 10200345.
                    string strPassedInVerion = Regex.Replace(apkVersion, "[^0-9]", "");
                    int intPassedInVerion = Convert.ToInt32(strPassedInVerion);

                    // -1 stands for no stored version. With no TRUXSYS row or an empty value, any
                    // non-negative passed version passes the comparison below.
                    int intCurrentAPKVersion = -1;
                    object objCurrentAPKVersion = db_Data.ExecuteScalar("SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY='ANDROID_APK_VERSION'");
                    if ((objCurrentAPKVersion != null) && (objCurrentAPKVersion.ToString() != ""))
                    {
                        // Only the first nine characters of the stored value are used, so
                        // "1.03.0001.7" yields 1030001 and the trailing part is ignored. A stored
                        // value shorter than nine characters makes Substring throw, which lands in
                        // the empty catch.
                        intCurrentAPKVersion = Convert.ToInt32(Regex.Replace(objCurrentAPKVersion.ToString().Substring(0, 9), "[^0-9]", ""));
                    }

                    // Example: passed 1020034 against stored 1030001 produces the message, while
                    // an equal or higher passed number leaves retMsg empty. The stored value is
                    // only read here, never written.
                    if (intPassedInVerion < intCurrentAPKVersion)
                    {
                        retMsg = "RouteAssist verison of this tablet (" + strPassedInVerion + ") doesn't match the most recent version of RouteAssist in the fleet (" + intCurrentAPKVersion + ")";
                    }
                }
                catch { }
            }
            else
            {
                Log("Invalid Authorization key.", "WS_VALIDATEAPKVERSION");
            }

            return retMsg;
        }

        /// <summary>
        /// Gets the description and version number of each table form ver01.
        /// </summary>
        /// <param name="companyCode">The company to use</param>
        /// <returns>A table consisting of all of the code tables and their version number
        ///     <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
        ///         <item><term>VER01_TABLE</term><description>Table Name</description></item>
        ///         <item><term>VER01_VERSION</term><description>Version Number</description></item>
        ///     </list>
        /// </returns>
        [WebMethod(Description = @"
        <summary>Gets the description and version number of each table form ver01.</summary>
        <param name='companyCode'>The company to use</param>
        <returns>A table consisting of all of the code tables and their version number
            <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
                <item><term>VER01_TABLE</term><description>Table Name</description></item>
                <item><term>VER01_VERSION</term><description>Version Number</description></item>
            </list>
        </returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable WS_GETVERSION(string companyCode)
        {
            // Null is returned when authorization fails, when the query throws, or when
            // GetDataView gives back no rows.
            DataTable retVal = null;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The UNION ALL appends a fixed row stating that LEEDW_MATERIAL is at version
                    // 1. WS_GETLIST serves that table through a three-part name outside the
                    // company tables, so it has no VER01 entry of its own.
                    string sqlCmd = @" SELECT VER01_TABLE, VER01_VERSION 
                                    FROM VER01
                                    UNION ALL
                                    SELECT 'LEEDW_MATERIAL' AS VER01_TABLE, 1 AS VER01_VERSION";

                    // Prepares db_Company for this company. Every method here that reads
                    // db_Company calls this first.
                    InitalizeCompDB(companyCode);
                    DataView dv = db_Company.GetDataView(sqlCmd, "VER01");

                    // if we found something
                    if ((dv != null) && (dv.Count > 0))
                    {
                        // Because of the fixed UNION row, a query that succeeds always returns at
                        // least one row. The whole table is sent back, with the VER01 rows and
                        // that extra row together.
                        retVal = dv.Table;
                    }
                }
                catch (Exception ex)
                {
                    Hashtable ht = new Hashtable();
                    ht.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETVERSION", ht);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETVERSION");
            }
            return retVal;
        }

        /// <summary>
        /// Returns a datatable containing data for a MELTEREN code table depending on the tableName parameter.
        /// </summary>
        /// <param name="tableName">Name of the table: LM01, LM04, RM04, TR01, CD18, CD22, CD04, CM12, LM05</param>
        /// <param name="companyCode">Company the vehicle belongs to.</param>
        /// <returns>
        ///     A datatable filled with the fields from the requested table.  The columns in the table
        ///     vary depending on the table returned.
        /// </returns>
        [WebMethod(Description = @"
        <summary>Returns a datatable containing data for a MELTEREN code table depending on the tableName parameter.</summary>
        <param name='tableName'>Name of the table: LM01, LM04, RM04, TR01, CD18, CD22, CD04, CM12, LM05</param>
        <param name='companyCode'>Company the vehicle belongs to.</param>
        <returns>
            A datatable filled with the fields from the requested table.  The columns in the table
            vary depending on the table returned.
        </returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable WS_GETLIST(string tableName, string companyCode)
        {
            // Stays null for an unknown table name, a failed authorization or a failed query.
            DataTable retVal = null;

            if (IsAuthorized(companyCode))
            {
                // Called before the switch so db_Company is ready for whichever query gets chosen.
                InitalizeCompDB(companyCode);

                string sql = "";

                // Names are matched case-insensitively by upper-casing them. An unlisted name
                // leaves sql empty, and the method returns null without querying. A null tableName
                // throws here, outside any try, so that exception reaches the caller unhandled.
                switch (tableName.ToUpper())
                {
                    case "LM01":
                        // Missing coordinates come back as 0. ADDITEMS is 1 when an FL03 row with
                        // interface 'AN' exists for the location. ADDRESS is built only when both
                        // street and city are filled: street "12 Main" and city "Elm" with no
                        // state give "12 Main Elm", but a missing city gives "".
                        sql = @"select lm01_dste as CODE, LM01_NAME as [DESCRIPTION], isnull(LM01_LATT,0.000000) as LAT, isnull(LM01_LONG,0.000000) as LONG, 
                                    cast(lm01_obweight as int) as [OBW], cast(case when isnull(fl03_dste,'') = '' then 0 else 1 end as int) as ADDITEMS,
	                                case when isnull(lm01_strt,'') = '' or isnull(lm01_city,'') = '' then 
		                                '' 
	                                else 
		                                rtrim(ltrim(ISNULL(LM01_STRT,'') + ' ' + ISNULL(lm01_city,'') + ' ' + ISNULL(lm01_stat, ''))) end as ADDRESS
                                from lm01
                                left outer join (SELECT * FROM FL03 WHERE FL03_INTERFACE='AN')FL03 on FL03_DSTE=LM01_DSTE
                                where LM01_ACTIVE = 1 and lm01_own=1
                                order by LM01_NAME asc";
                        break;
                    case "LM04":
                        sql = @"select LM04_CODE as CODE, LM04_DESC as [DESCRIPTION],cast(LM04_LEED as int) as [LEED] 
                                from lm04 where lm04_active=1 order by LM04_DESC asc";
                        break;
                    case "RM04":
                        // NAME is "last, first", with blanks for missing parts, yet the rows are
                        // ordered by first name.
                        sql = @"select RM04_NUMB as NUMB, isnull(RM04_LNAM, '') + ', ' + isnull(RM04_FNAM,'') as NAME, isnull(rm04_pwd,'') as [PASSWORD]
                            from rm04
                            where RM04_ACTIVE = 1
                            order by RM04_FNAM asc";
                        break;
                    case "TR01":
                        // A missing capacity or legal payload becomes 0, and a missing payload
                        // unit becomes an empty string.
                        sql = @"select TR01_NUMB as NUMB, TR01_DESC as [DESCRIPTION], TR01_TYPE as [TYPE], isnull(TR01_CAP,0) as [CAPACITY],
                                    isnull(TR01_LGLPAYLOAD,0) AS LEGALPAYLOAD, ISNULL(TR01_LGLPAYLOADUOM,'') AS LEGALPAYLOADUOM
                                from tr01
                                where tr01_ACTIVE = 1
                                order by TR01_DESC asc";
                        break;
                    case "CD18":
                        // REDO comes from AN06 and defaults to false when a code has no AN06 row.
                        // Only active codes flagged for drivers are returned.
                        sql = @"select cd18_code as CODE, cd18_desc as [DESCRIPTION], isnull(an06_redo, cast(0 as bit)) as REDO
                                from cd18 
                                left outer join an06 on an06_cstype=CD18_CODE
                                where cd18_active = 1 and cd18_driv=1";
                        break;
                    case "CD22":
                        // The company code is embedded with its single quotes doubled. When
                        // SY03_DOWNTIMESTARTEND is 0, only codes with CD22_NONPROD of 0 or less
                        // pass. Otherwise, codes up to 1 pass; this includes the case where no
                        // SY03 row matches, the value is null, and the CASE falls to its else
                        // branch.
                        sql = @"select cd22_code as CODE, cd22_desc as [DESCRIPTION]
                                from cd22 
                                left outer join melteren_data.dbo.sy03 on sy03_code='" + (companyCode ?? "").Replace("'", "''") + @"'
                                where cd22_active=1 and cd22_nonprod <= case when SY03_DOWNTIMESTARTEND = 0 then 0 else 1 end";
                        break;
                    case "CD04":
                        sql = @"select CD04_CODe as CODE, cd04_DESC as [DESCRIPTION], CD04_TYPE as [TYPE] from cd04 where cd04_active=1";
                        break;
                    case "FL06":
                    case "CM12":
                    case "AN02":
                        // FL06, CM12 and AN02 all return this same activity list. The inner query
                        // yields distinct rows per route type and activity for truck types that
                        // have an active truck. Grouping on every column except EXTRA means a pair
                        // seen with both EXTRA 0 and EXTRA 1 collapses into one row with COUNT 2
                        // and EXTRA 1, while a single row keeps its own EXTRA.
                        sql = @"select [TYPE], [CODE], [DESCRIPTION],  case when COUNT(*) > 1 then 1 else max(cast(EXTRA as int)) end as EXTRA, cast(staged as int) as [STAGED], [INVACTION]
                                from 
                                (
	                                select distinct AN02_RTYPE as [TYPE], AN02_ACTV AS CODE, 
		                                cm12_desc as [DESCRIPTION], case when isnull(AN02_EXTRA,0) = 0 then CAST(0 as bit) else CAST(1 as bit) end as EXTRA,
		                                CM12_STAGED as [staged], cm12_invn as [INVACTION]
	                                FROM AN02
	                                INNER JOIN CM12 ON AN02_ACTV = CM12_CODE
	                                inner join rm00c on RM00C_ROUT = AN02_rtype
	                                inner join tr01 on TR01_TYPE=RM00C_TRUK
	                                WHERE CM12_ACTIVE=1 and tr01_ACTIVE=1
                                )x
                                group by TYPE,code,DESCRIPTION,staged,invaction";
                        break;
                    case "LM05":
                        // For each facility and material, the subquery finds the latest effective
                        // date, and only rows on that date are returned. If that latest row is
                        // inactive, the pair is left out entirely rather than falling back to an
                        // earlier active row.
                        sql = @"select lm05.LM05_DSTE as FACILITY, lm05.LM05_MATL as MATERIAL, lm05.LM05_CUOM as UOM
                                from
                                (
	                                select lm05_matl, lm05_dste, MAX(lm05_effd) as lm05_effd
	                                from lm05
	                                group by LM05_MATL,LM05_DSTE
                                )x
                                inner join lm05 on lm05.LM05_MATL=x.LM05_MATL and lm05.LM05_DSTE=x.LM05_DSTE and x.lm05_effd=lm05.LM05_EFFD
                                where LM05_ACTIVE = 1
                                order by lm05.LM05_DSTE,lm05.LM05_MATL, lm05.LM05_CUOM";
                        break;
                    case "FL11":
                        // Every active CD13 type is listed even without FL11 data, in which case
                        // it gets speed 0 and an empty unit.
                        sql = @"SELECT CD13_CODE AS TYPE, ISNULL(FL11_SPEED,0) AS SPEED, ISNULL(FL11_UOM,'') as UOM
                                FROM cd13
                                LEFT OUTER JOIN FL11 ON FL11_TYPE=CD13_CODE
                                where cd13_active=1";
                        break;
                    case "CD30":
                        sql = @"SELECT CD30_CODE AS CODE, CD30_DESC AS [DESC], ISNULL(CD30_STREET,'') AS STREET, ISNULL(CD30_CITY,'') AS CITY,
                                    ISNULL(CD30_STAT,'') AS STATE, ISNULL(CD30_PZIP,'') AS PZIP, ISNULL(CD30_LATT,0.00) AS LATT,
                                    ISNULL(CD30_LONG,0.00) AS [LONG]
                                FROM CD30
                                WHERE CD30_ACTIVE=1";
                        break;
                    case "IL00":
                        sql = @"SELECT IL00_CODE AS CODE, IL00_NAME AS [DESCRIPTION]
                                FROM IL00
                                WHERE IL00_ACTIVE=1";
                        break;
                    case "IL01":
                        // Only active items that apply to a truck or a trailer are returned. Items
                        // marked for neither are left out, even if they are container items.
                        sql = @"SELECT IL01_ID AS [ID], IL01_DESC AS [DESCRIPTION], ISNULL(IL01_GROUP,'') AS [GROUPID], IL01_CHECKBOX AS [CHECKBOX],
                                    ISNULL(IL01_UOM,'') AS UOM, IL01_TRUK AS ISTRUCK, IL01_TRAILER AS ISTRAILER, IL01_CONT AS ISCONTAINER
                                FROM IL01
                                WHERE IL01_ACTIVE=1 AND (IL01_TRUK = 1 OR IL01_TRAILER = 1)";
                        break;
                    case "LEEDW_MATERIAL":
                        // Read by three-part name rather than from the company tables, although it
                        // still runs through db_Company.
                        sql = @"SELECT LEEDW_MATLID AS [ID], LEEDW_MATL AS [DESCRIPTION], LEEDW_DENSITY AS [DENSITY]
                                FROM MELTEREN_DATA.DBO.LEEDW_MATERIAL
                                WHERE LEEDW_ACTIVE=1";
                        break;
                }

                if (sql != "")
                {
                    DataView dv = null;
                    try
                    {
                        // showErrorMessage is a static member reached through the Database type,
                        // so clearing it here leaves it cleared for later calls in the same
                        // process.
                        MelveZo.Database.showErrorMessage = false;
                        dv = db_Company.GetDataView(sql, "TEMP");
                    }
                    catch (Exception ex)
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add("tableName", tableName);
                        ht.Add("companyCode", companyCode);
                        Log(ex.ToString(), "WS_GETLIST", ht);
                    }
                    // A query error leaves dv null, so the method returns null just as it does for
                    // an unknown table. Unlike WS_GETVERSION, a table with zero rows is still
                    // returned here.
                    if ((dv != null) && (dv.Table != null))
                    {
                        retVal = dv.Table;
                    }
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETLIST");
            }

            return retVal;
        }

        /// <summary>
        /// Returns a list of Setting objects containing a key and value pair
        /// </summary>
        /// <param name="settingKeys">the key names to be retrieved</param>
        /// <param name="companyCode">Company the vehicle belongs to.</param>
        /// <returns>A list of the requested settings</returns>
        [WebMethod(Description = @"
        <summary>Returns a list of Setting objects containing a key and value pair</summary>
        <param name='settingKeys'>the key names to be retrieved</param>
        <param name='companyCode'>Company the vehicle belongs to.</param>
        <returns>A list of the requested settings</returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public List<Setting> WS_GETSETTINGS(string[] settingKeys, string companyCode)
        {
            // Starts as an empty list, so the caller never receives null. A failure returns
            // whatever settings were added before it.
            List<Setting> retVal = new List<Setting>();

            if (IsAuthorized(companyCode))
            {
                // A null settingKeys array throws on Length, outside the try. An empty array is
                // logged and answered with an empty list.
                if (settingKeys.Length == 0)
                {
                    Hashtable ht = new Hashtable();
                    ht.Add("settingKeys", string.Join(",", settingKeys));
                    ht.Add("companyCode", companyCode);
                    Log("No setting keys found.", "WS_GETSETTINGS", ht);
                    return retVal;
                }

                try
                {
                    InitalizeCompDB(companyCode);

                    //------------------------
                    // populate from truxsys

                    // grab the keys the client requested that contain "~TRUXSYS"
                    List<string> lstTruxsysKeys = new List<string>();
                    // Keys carrying "~TRUXSYS" are looked up in TRUXSYS on db_Data, using the part
                    // before the first "~". For example, "ANDROID_APK_VERSION~TRUXSYS" becomes
                    // "ANDROID_APK_VERSION", while "~TRUXSYS" alone gives a blank key, which is
                    // skipped.
                    foreach (string strKey in settingKeys)
                    {
                        if (strKey.Contains("~TRUXSYS"))
                        {
                            string[] arrPair = strKey.Split(new string[] { "~" }, StringSplitOptions.None);
                            string cleanKey = arrPair.Length > 0 ? arrPair[0] : "";
                            if (cleanKey.Trim() != "")
                            { lstTruxsysKeys.Add(cleanKey); }
                        }
                    }

                    if (lstTruxsysKeys.Count > 0)
                    {
                        // Each key has its single quotes doubled before being joined into the IN
                        // list. The returned Setting carries the stored key without the "~TRUXSYS"
                        // suffix, so the client gets back a different name from the one it sent.
                        string strSQL = "SELECT TRUXSYS_VALUE,TRUXSYS_KEY FROM TRUXSYS WHERE TRUXSYS_KEY IN('" + string.Join("','", lstTruxsysKeys.Select(k => k.Replace("'", "''"))) + "')";
                        DataView dv = db_Data.GetDataView(strSQL, "truxsys");

                        foreach (DataRowView drv in dv)
                        {
                            Setting s = new Setting();

                            s.Key = drv["truxsys_key"].ToString();
                            s.Value = drv["truxsys_value"].ToString();

                            retVal.Add(s);
                        }
                    }

                    // pull from sy03
                    if (settingKeys.Contains("LEED"))
                    {
                        // Runs only when the exact key "LEED" was requested, and reads the
                        // company's SY03 row on db_Data.
                        object objLeed = db_Data.ExecuteScalar("SELECT SY03_LEED FROM SY03 WHERE SY03_CODE='" + companyCode.Replace("'", "''") + "'");
                        // A missing row, a database null or a blank value adds no setting.
                        // Otherwise the value is converted to a boolean and sent as "1" or "0".
                        if ((objLeed != null) && (objLeed != DBNull.Value) && (objLeed.ToString().Trim() != ""))
                        {
                            Setting s = new Setting();

                            s.Key = "LEED";
                            s.Value = Convert.ToBoolean(objLeed) ? "1" : "0";

                            retVal.Add(s);
                        }
                    }

                    //------------------------
                    // populate from an01
                    string sql = "SELECT AN01_KEY,AN01_VALUE FROM AN01 WHERE AN01_KEY IN ('" + string.Join("','", settingKeys.Select(k => k == null ? null : k.Replace("'", "''"))) + "')";
                    // Every requested key, including "LEED" and the suffixed TRUXSYS ones, is also
                    // looked up in AN01 on the company database, so a key found in more than one
                    // source appears once per source. Results come in order: TRUXSYS first, then
                    // LEED, then AN01.
                    DataView dvAn01 = db_Company.GetDataView(sql, "AN01");

                    // An empty AN01 result still returns the TRUXSYS and LEED settings gathered
                    // above.
                    if ((dvAn01 == null) || (dvAn01.Count == 0))
                    {
                        return retVal;
                    }

                    foreach (DataRowView drv in dvAn01)
                    {
                        Setting s = new Setting();

                        s.Key = drv["AN01_KEY"].ToString();
                        s.Value = drv["AN01_VALUE"].ToString();

                        retVal.Add(s);
                    }
                }
                catch (Exception ex)
                {
                    // Settings added before the exception stay in retVal and are returned after
                    // logging.
                    Hashtable ht = new Hashtable();
                    ht.Add("settingKeys", string.Join(",", settingKeys));
                    ht.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETSETTINGS", ht);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETSETTINGS");
            }
            return retVal;
        }

        /// <summary>
        /// Returns a list of companies found in SY03.
        /// </summary>
        /// <returns>A table filled with the companies requested.
        ///     <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
        ///         <item><term>CODE</term><description>Company Code</description></item>
        ///         <item><term>NAME</term><description>Company Name</description></item>
        ///     </list>
        /// </returns>
        [WebMethod(Description = @"
        <summary>Returns a list of companies found in SY03.</summary>
        <returns>A table filled with the companies requested.
            <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
                <item><term>CODE</term><description>Company Code</description></item>
                <item><term>NAME</term><description>Company Name</description></item>
            </list>
        </returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable WS_GETCOMPANIES()
        {
            // Null when authorization fails or when the query throws.
            DataTable retVal = null;

            // validate password
            if (IsAuthorized("~~"))
            {
                try
                {
                    // Lists only companies that have at least one AN_ROUTE entry and whose
                    // SY03_HWR starts with 1, ordered by name, with SY03_HWR returned as a third
                    // column. The distinct subquery keeps a company with many routes to a single
                    // row.
                    DataView dv = db_Data.GetDataView(@"                        
                        select sy03_code as [CODE], sy03_name as [NAME], SY03_HWR 
                        from SY03 
                        inner join (select distinct AN_ROUTE_COMPANY from an_route)an_Route on an_route.AN_ROUTE_COMPANY=SY03_CODE
                        where substring(SY03_HWR,1,1) = 1 
                        order by sy03_name", "SY03");

                    if ((dv != null) && (dv.Table != null))
                    {
                        retVal = dv.Table;
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.ToString(), "WS_GETCOMPANIES");
                }
            }
            else
            {
                Log("Invalid Authorization key.", "WS_GETCOMPANIES");
            }
            return retVal;
        }

        /// <summary>
        /// Get a list of routes for the desired vehicle.
        /// </summary>
        /// <param name="truck">Truck number</param>
        /// <param name="extraRoute">The current logged in route</param>
        /// <param name="companyCode">Company the truck belongs to</param>
        /// <returns>A table with the routes a driver can select for the vehicle</returns>
        [WebMethod(Description = @" 
        <summary>Get a list of routes for the desired vehicle.</summary>
        <param name='truck'>Truck number</param>
        <param name='extraRoute'>The current logged in route</param>
        <param name='companyCode'>Company the truck belongs to [2 chars]</param>
        <returns>A table with a list of routes that a driver can select based on the vehicle they are driving
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
            <item><term>DISPLAY</term><description>Route Number + Route Descriptoin</description></item>
            <item><term>VALUE</term><description>Route Number</description></item>
            <item><term>SCHEDULED</term><description>Boolean, true if the route is currently scheduled</description></item>
            <item><term>ROUTETYPE</term><description>Type of Route 1 = Roll Off, 2 = Commerical, 3 = All Others</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable WS_GETROUTES(string truck, string extraRoute, string companyCode)
        {
            // Cleared before authorization, so it is cleared even for calls that are then refused.
            MelveZo.Database.showErrorMessage = false;

            DataTable retVal = null;

            // validate password
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    // truck and extraRoute go through int.Parse, so a non-numeric or null value
                    // throws, is logged, and yields null. The day number is datepart(dw) minus
                    // one, with 0 replaced by 7, and is prefixed to each of the company's
                    // AN_ROUTE_ROUTE values: day 2 with route "15" gives 215. Both today's and
                    // tomorrow's numbers are tried. Each route needs a TR03 row on one of those
                    // midnight dates and a route type that RM00C allows for the truck's type.
                    string strSQL = @" 
                        declare @date smalldatetime set @date = cast(CONVERT(nvarchar(20),getdate(),101) as smalldatetime)
                        declare @date2 smalldatetime set @date2 = cast(CONVERT(nvarchar(20),DATEADD(day,1,getdate()),101) as smalldatetime)
                        declare @truck int set @truck = " + int.Parse(truck).ToString() + @"
                        declare @extraRoute int set @extraRoute = " + int.Parse(extraRoute).ToString() + @"
                        declare @routeNumberToday int
                        declare @routeNumberTomorrow int

                        select @routeNumberToday = cast(case when datepart(dw,@date) -1 = 0 then 7 else datepart(dw,@date) -1 end as varchar(1))
                        select @routeNumberTomorrow = cast(case when datepart(dw,@date2) -1 = 0 then 7 else datepart(dw,@date2) -1 end as varchar(1))

                        select distinct cast(RM01_NUMB as nvarchar(4)) + ' - ' + RM01_DESC as DISPLAY, CAST(RM01_NUMB as varchar(4)) as VALUE, 
                            case when routesheets_rptfilename='CrystalReport_RolloffRouteSheet.rpt' then 1 else
                            case when routesheets_rptfilename='CrystalReport_CommercialRouteSheet.rpt' then 2 else
                            3 end end as ROUTETYPE, isnull(ta01.cnt,0) as CALLCOUNT, RM01_TYPE as ROUTETYPECODE, isnull(an03_start,cast(0 as bit)) as START,
                            tr03_driv as DRIVER, tr03_truk as TRUCK, isnull(an05_ordered, cast(0 as bit)) as ordered,
                            isnull(cd14.CD14_FUELUOM, '') as FUELUOM
                        from (	select cast(cast(@routeNumberToday as varchar(1)) + an_route_route as int) as an_route_today,
			                        cast(cast(@routeNumberTomorrow as varchar(1)) + an_route_route as int) as an_route_tomorrow 
		                        from melteren_data.dbo.an_route where an_Route_company='" + companyCode.Replace("'", "''") + @"'
	                            )an_route
                        left outer join rm01 on rm01_numb = an_route.an_route_today or rm01_numb=an_route.an_route_tomorrow
                        inner join tr03 on tr03_numb=rm01_numb and tr03_date in (@date,@date2)
                        inner join tr01 on tr01_numb=@truck
                        left outer join cd14 on CD14_CODE=RM01_TYPE
                        inner join rm00c on rm00c_truk=tr01_type and RM00C_ROUT=rm01_type
                        left outer join MELTEREN_DATA.dbo.ROUTESHEETS on ROUTESHEETS_ID=CD14_ROUTESHEETID
                        left outer join (select count(*) as cnt, ta01_route from ta01 where ta01_action='A' and (ta01_date=@date or ta01_date=@date2) group by ta01_route)ta01 on ta01_route=rm01_numb
                        left outer join an03 on an03_rtype=CD14_CODE
                        left outer join an05 on AN05_ROUT=RM01_NUMB
                        where rm01_active=1 or rm01_numb=@extraRoute
                        group by RM01_NUMB,RM01_DESC,ROUTESHEETS_rptfilename, ta01.cnt, rm01.rm01_type,an03_start,tr03_driv,tr03_truk,an05_ordered,cd14_fueluom
                        order by VALUE asc";

                    // ROUTETYPE is 1 or 2 for the two named route-sheet files and 3 for any other
                    // file or none. CALLCOUNT counts TA01 action 'A' rows on either date. An
                    // inactive route is kept only when it equals extraRoute. VALUE is text, so
                    // ordering goes by characters: "1015" sorts before "215". A null view makes
                    // .Table throw, and that exception is logged like any other error.
                    retVal = db_Company.GetDataView(strSQL, "TEMP").Table;
                }
                catch (Exception ex)
                {
                    Hashtable ht = new Hashtable();
                    ht.Add("truck", truck);
                    ht.Add("extraRoute", extraRoute);
                    ht.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETROUTES", ht);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETROUTES");
            }
            return retVal;
        }
    }
}
