/*
 * Collects the attributes reported for each lift at one service stop into an in-memory table keyed
 * by lift id, then answers questions about those lifts and builds database writes from them.
 * Callers fill the table through AddLiftAttribute. The counting methods, LiftsByActivity,
 * CreateErrorMessage and UpdateActivityCode then compare each row's code and comp values with the
 * supplied fl06 view of activity codes. UpdateRFIDandGPS and UpdateActivityCode only return SQL
 * text for the caller to run, while CreateDisposalTickets totals the weights, looks up facility,
 * material and rates, fills the given LM02 row and inserts it at once through SaveNewTicket. The
 * fl06 view's Sort and the lifts table's DefaultView RowFilter are shared state that several
 * methods change, and the filter is cleared after each use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using MelveZo;
using MelveZo.TxLogging;

namespace TxObjects
{
    public class FMLifts
    {
        /// <summary>
        /// Text built by CreateErrorMessage and exposed through LiftMessages; it stays empty until
        /// that method runs.
        /// </summary>
        string _errorMessage;
        /// <summary>
        /// Activity code rows, read through the columns fl06_code, fl06_desc, FL06_UNASS and
        /// FL06_ACTV; the counting methods set its Sort to fl06_code so that Find can search it.
        /// </summary>
        private DataView _fl06;
        /// <summary>
        /// One row per lift id; every column holds a string except weight, which holds a decimal.
        /// </summary>
        private DataTable lifts;
        private Database _fmDB;
        private parser _parser;
        /// <summary>
        /// Unit of the stored weights; CreateDisposalTickets compares it with the cost UOM and
        /// passes it to fn_ConvertUOM when the two differ.
        /// </summary>
        public string _liftUOM = "";
        /// <summary>
        /// Only builds the empty table schema, so every lookup returns nothing until
        /// AddLiftAttribute has added rows.
        /// </summary>
        public FMLifts(DataView fl06, Database fmDB, parser p)
        {
            _errorMessage = "";
            _fl06 = fl06;
            _fmDB = fmDB;
            lifts = new System.Data.DataTable("Lifts");
            lifts.Columns.Add(new System.Data.DataColumn("code", typeof(string)));
            lifts.Columns.Add(new System.Data.DataColumn("comp", typeof(string)));
            lifts.Columns.Add(new System.Data.DataColumn("weight", typeof(decimal)));
            lifts.Columns.Add(new System.Data.DataColumn("uom", typeof(string)));
            lifts.Columns.Add(new System.Data.DataColumn("id", typeof(string)));

            //Holds GPS Values
            lifts.Columns.Add(new System.Data.DataColumn("gpslat", typeof(string)));
            lifts.Columns.Add(new System.Data.DataColumn("gpslng", typeof(string)));
            lifts.Columns.Add(new System.Data.DataColumn("rfid", typeof(string)));

            // The key on id lets Rows.Find locate a lift in AddLiftAttribute and GetWeight, and
            // the table rejects a second row with the same id.
            lifts.PrimaryKey = new DataColumn[] { lifts.Columns["id"] };
            _parser = p;
        }
        public string LiftMessages
        {
            get { return _errorMessage; }
        }
        /// <summary>
        /// Works as an upsert: the first attribute seen for an id creates the row, and later
        /// attributes fill other columns of that same row; sending the same attribute twice
        /// overwrites the earlier value. AttributeName must match one of the columns added in the
        /// constructor, and the value is stored under that column's type.
        /// </summary>
        public void AddLiftAttribute(string id, string AttributeName, string value)
        {
            DataRow ff = lifts.Rows.Find(id);
            if (ff == null)
            {
                ff = lifts.NewRow();
                ff["id"] = id;
                ff[AttributeName] = value;
                lifts.Rows.Add(ff);
            }
            else
            {
                ff[AttributeName] = value;
            }
        }
        /// <summary>
        /// Counts only rows whose comp is exactly "Y" and whose code is exactly "C". The comparison
        /// is case-sensitive, unlike the ToUpper checks used elsewhere, and a row with no comp
        /// value gives "" from ToString, so it is never counted.
        /// </summary>
        public int GetCountedLifts()
        {
            int i = 0;
            foreach (DataRow dr in lifts.Rows)
            {
                if ((dr["comp"].ToString() == "Y") && (dr["code"].ToString() == "C"))
                {
                    i++;
                }
            }
            return i;
        }
        /// <summary>
        /// Counts completed lifts whose fl06 entry has FL06_UNASS equal to 1, and sets newActivity
        /// to the FL06_ACTV of the last such lift in table order; if none match, newActivity is
        /// left as passed. Example: completed lifts with codes A (UNASS 1, ACTV X), B (UNASS 0) and
        /// A again return 2 and set newActivity to X.
        /// </summary>
        public int UnassignedLiftsToCreate(ref string newActivity)
        {
            int i = 0;

            // DataView.Find searches on the Sort column, so the sort must be set before each
            // lookup by code.
            _fl06.Sort = "fl06_code";

            foreach (DataRow dr in lifts.Rows)
            {
                // "CODE" resolves to the code column because DataRow column lookup falls back to a
                // case-insensitive match. A lift whose code has no fl06 entry is skipped.
                int fl06Index = _fl06.Find(dr["CODE"].ToString());
                if (fl06Index < 0) continue;
                DataRowView drv = _fl06[fl06Index];
                bool creadelift = (Convert.ToInt32(drv["FL06_UNASS"]) == 1) ? true : false;

                if (dr["comp"].ToString() == "Y")
                {
                    if (creadelift)
                    {
                        i += 1;
                        newActivity = drv["FL06_ACTV"].ToString();
                    }
                }
            }

            return i;
        }
        /// <summary>
        /// Same scan as UnassignedLiftsToCreate, but it selects fl06 entries whose FL06_UNASS is 2;
        /// newActivity again takes the FL06_ACTV of the last match and is left untouched when
        /// nothing matches.
        /// </summary>
        public int AssignedLiftsToCreate(ref string newActivity)
        {
            int i = 0;

            _fl06.Sort = "fl06_code";

            foreach (DataRow dr in lifts.Rows)
            {
                int fl06Index = _fl06.Find(dr["CODE"].ToString());
                if (fl06Index < 0) continue;
                DataRowView drv = _fl06[fl06Index];
                bool creadelift = (Convert.ToInt32(drv["FL06_UNASS"]) == 2) ? true : false;

                if (dr["comp"].ToString() == "Y")
                {
                    if (creadelift)
                    {
                        i += 1;
                        newActivity = drv["FL06_ACTV"].ToString();
                    }
                }
            }

            return i;
        }

        /// <summary>
        /// This gets a list of compartments of each activity, so at the end we can tell if any compartment that was
        /// picked up with some other activity should be assigned a different activity.
        /// </summary>
        /// <returns>List of Lifts and Compartments by Activity Code</returns>
        public List<FMActivity> LiftsByActivity()
        {
            // Groups completed lifts by code and keeps the groups in first-seen order. Example:
            // completed rows with codes C, R, C give [{C, 2}, {R, 1}]. Rows whose comp is not "Y"
            // add nothing, so an empty table or one with no completed lifts returns an empty list.
            List<FMActivity> act = new List<FMActivity>();
            foreach (DataRow dr in lifts.Rows)
            {
                if (dr["COMP"].ToString() == "Y")
                {
                    int actIndex = -1;
                    if ((actIndex = act.FindIndex(a => a.code == dr["CODE"].ToString())) > -1)
                    {
                        // The element is read, incremented and written back into the list, so the
                        // new count is stored whether FMActivity is a class or a struct.
                        FMActivity ff = act[actIndex];
                        ff.lifts = ff.lifts + 1;
                        act[actIndex] = ff;
                    }
                    else
                    {
                        FMActivity ff = new FMActivity();
                        ff.code = dr["CODE"].ToString();
                        ff.lifts = 1;
                        act.Add(ff);
                    }
                }
            }
            return act;
        }
        /// <summary>
        /// For each fl06 code other than C (checked case-insensitively), counts the lifts carrying
        /// that code and appends "count description; ". Example: two lifts coded R produce "2 "
        /// plus R's fl06_desc plus "; ". The result is empty when every lift is C or has no fl06
        /// entry, and it is also stored for LiftMessages.
        /// </summary>
        public string CreateErrorMessage()
        {
            _errorMessage = "";

            foreach (DataRowView drv in _fl06)
            {
                if (drv["fl06_code"].ToString().ToUpper() != "C")
                {
                    // The filter is applied to the shared DefaultView, so Count reflects only
                    // lifts with this code, whatever their comp value.
                    lifts.DefaultView.RowFilter = "code = '" + drv["fl06_code"].ToString() + "'";
                    if (lifts.DefaultView.Count > 0)
                    {
                        _errorMessage += lifts.DefaultView.Count.ToString() + " " + drv["fl06_desc"].ToString() + "; ";
                    }
                }
            }

            // Clears the filter so that later users of DefaultView, such as UpdateActivityCode,
            // start from all rows.
            lifts.DefaultView.RowFilter = "";

            return _errorMessage;
        }

        /// <summary>
        /// Returns the SQL fragment ", RM03_ACTV = 'X'" when every lift carries the same non-C code
        /// X, and logs an ActvityModified event in that case; otherwise it returns "" so the
        /// caller's update leaves the activity as it was.
        /// </summary>
        public string UpdateActivityCode(string originalActivity, int cust, int site, int serv, int logid, string name)
        {
            string updateActivity = ", RM03_ACTV = ";
            lifts.DefaultView.RowFilter = "";
            int liftCount = lifts.Rows.Count;
            MelveZo.User.strServer = TxListener.server;
            MelveZo.User.strUserId = "MELTEREN_USER";
            MelveZo.User.strLoggedInCompanyCode = TxListener.company;
            // Apostrophes in name are doubled before the name is passed to the event log.
            name = name.Replace("'", "''");
            // With exactly one lift, its code becomes the new activity unless that code is C.
            if (lifts.Rows.Count == 1 && lifts.Rows[0]["code"].ToString().ToUpper() != "C")
            {
                updateActivity = updateActivity + "'" + lifts.Rows[0]["code"].ToString() + "'";
                TxLog.WriteEventLog(TxLog.LogTypes.ActvityModified, "Acivity Modified from '" + originalActivity + "' to '" + lifts.Rows[0]["code"].ToString() + "'", cust, site, serv, logid, name);
            }
            else if(lifts.Rows.Count > 1)
            {
                // With several lifts, a non-C code wins only if the filter on it matches every
                // row. Example: three lifts all coded R give Count 3, which equals liftCount, so
                // the fragment ends with 'R'. Two R lifts and one C lift match no code, and the
                // method returns "".
                bool blnNothingButC = false;
                foreach (DataRowView drv in _fl06)
                {
                    if (drv["fl06_code"].ToString().ToUpper() != "C")
                    {
                        lifts.DefaultView.RowFilter = "code = '" + drv["fl06_code"].ToString() + "'";
                        if (lifts.DefaultView.Count == liftCount)
                        {
                            blnNothingButC = true;
                            updateActivity = updateActivity + "'" + lifts.DefaultView[0]["code"].ToString() + "'";
                            TxLog.WriteEventLog(TxLog.LogTypes.ActvityModified, "Acivity Modified from '" + originalActivity + "' to '" + lifts.Rows[0]["code"].ToString() + "'", cust, site, serv, logid, name);
                        }
                    }
                }
                // Clears the filter before returning, so the shared DefaultView is left
                // unfiltered.
                lifts.DefaultView.RowFilter = "";
                // No code covered every lift, so the prefix built so far is dropped.
                if (blnNothingButC == false)
                {
                    updateActivity = "";
                }
            }
            else
            {
                // Reached when there are no lifts, or when the single lift is coded C.
                updateActivity = "";
            }

            return updateActivity;
        }

        /// <summary>
        /// Builds a batch of up to two UPDATE statements: one writes the first valid lift
        /// coordinates to CM05 for the service, and one writes the RFID when exactly one lift
        /// exists. Returns "" when neither applies.
        /// </summary>
        public string UpdateRFIDandGPS(string cust, string site, string serv)
        {
            string updateSql = "";
            string gpslat;
            string gpslong;
            foreach (DataRow dr in lifts.Rows)
            {
                if (isGPSValid(dr["gpslat"], dr["gpslng"]))
                {
                    // Both values are formatted with the invariant culture, so the SQL text always
                    // uses '.' as the decimal separator whatever the thread's culture.
                    gpslat = (dr["gpslat"] == DBNull.Value || dr["gpslat"].ToString() == "") ? "NULL" : Convert.ToDecimal(dr["gpslat"]).ToString(CultureInfo.InvariantCulture);
                    gpslong = (dr["gpslng"] == DBNull.Value || dr["gpslng"].ToString() == "") ? "NULL" : Convert.ToDecimal(dr["gpslng"]).ToString(CultureInfo.InvariantCulture);

                    // SqlInteger parses cust, site and serv as integers, so only a normalized
                    // number reaches the SQL text; a non-numeric value throws instead.
                    updateSql = updateSql + " UPDATE CM05 SET CM05_LATT=" + gpslat + ", CM05_LONG=" + gpslong + " WHERE CM05_CUST=" + SqlInteger(cust) + " AND CM05_SITE=" + SqlInteger(site) + " AND CM05_SERV=" + SqlInteger(serv);
                    // Only the first lift with valid coordinates updates the service location; the
                    // others are ignored.
                    break;
                }
            }
            //only update rfid if only 1 lift is here
            if (lifts.Rows.Count == 1)
            {
                // The RFID is written only to CI01 units linked to this service through CI02 rows
                // whose CI02_UDATE is null, and only where CI01_RFID is null or empty, so an RFID
                // that is already set is never overwritten.
                if (lifts.Rows[0]["RFID"].ToString().Length > 0)
                {
                    updateSql += "   update CI01\r\n" +
                                "                            set CI01_RFID = '" + EscapeSql(lifts.Rows[0]["RFID"].ToString()) + "'\r\n" +
                                "                            from  CI02\r\n" +
                                "                            inner join CI01 on CI01_UNIT=CI02_UNIT\r\n" +
                                "                            where CI02_CUST=" + SqlInteger(cust) + " AND CI02_SITE=" + SqlInteger(site) + " AND CI02_SERV=" + SqlInteger(serv) + " AND CI02_UDATE IS NULL AND isnull(CI01_RFID,'') = ''";
                }
            }
            return updateSql;
        }

        /// <summary>
        /// Round-trips the value through int.Parse with invariant rules. Example: " 12 " becomes
        /// "12", because NumberStyles.Integer allows surrounding whitespace and a leading sign.
        /// "12a" throws FormatException, and a value outside the int range throws
        /// OverflowException.
        /// </summary>
        private static string SqlInteger(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True only when both values are present and in range, with the bounds included: latitude
        /// from -90 to 90 and longitude from -180 to 180. Latitude is checked first, so an
        /// out-of-range latitude returns false before longitude is read. Example: (45.1, -75.2)
        /// gives true, and (91, 0) gives false.
        /// </summary>
        private bool isGPSValid(object latt, object lng)
        {
            if (latt == null || latt == DBNull.Value || latt.ToString() == "") return false;

            // Convert.ToDecimal parses strings with the current culture and throws FormatException
            // on non-numeric text.
            decimal lattValue = Convert.ToDecimal(latt);
            if (lattValue < Convert.ToDecimal(-90.0000000) || lattValue > Convert.ToDecimal(90.0000000))
            {
                return false;
            }

            if (lng == null || lng == DBNull.Value || lng.ToString() == "") return false;
            decimal lngValue = Convert.ToDecimal(lng);
            if (lngValue < Convert.ToDecimal(-180.0000000) || lngValue > Convert.ToDecimal(180.0000000))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 both for an unknown id and for a lift with no weight, so the caller cannot
        /// tell the two cases apart.
        /// </summary>
        public decimal GetWeight(string id)
        {
            DataRow dr = lifts.Rows.Find(id);
            if (dr == null || dr["weight"] == DBNull.Value)
            {
                return (decimal)0.00;
            }
            else
            {
                return Convert.ToDecimal(dr["weight"]);
            }
        }
        /// <summary>
        /// Adds up every non-null weight, and returns 0 for an empty table. Example: 1.5, null and
        /// 2.25 sum to 3.75.
        /// </summary>
        private decimal GetAllWeights()
        {
            decimal weight = (decimal)0.00;
            foreach(DataRow nr in lifts.Rows)
            {
                if (nr["weight"] != DBNull.Value)
                {
                    weight += Convert.ToDecimal(nr["weight"]);
                }
            }
            return weight;
        }


        /// <summary>
        /// Does nothing unless the total lift weight is positive. Otherwise it looks up facility,
        /// material and cost UOM, converts the weight into the cost UOM, and fills dr with the
        /// disposal quantity, cost and ticket number. When a positive billing charge is found, it
        /// also applies any minimum or maximum cap to the billed quantity. It then inserts dr as a
        /// new LM02 ticket. The caller supplies dr, which must hold the LM02 columns.
        /// </summary>
        public void CreateDisposalTickets(int cust, int site, int serv, int route, decimal sequ, DateTime date, System.Data.DataRow dr, DateTime routeDate)
        {
            //See if there is a weight
            decimal Weight = GetAllWeights();
            if (Weight > 0)
            {
                string facility = "";
                string material = "";
                string costUOM = "";
                decimal rate = 0.00M;
                string uom = "";
                string facBUOM = "";

                // If none of the three lookups finds a row, facility, material and costUOM stay
                // empty strings.
                GetFacilityAndMaterial(cust, site, serv, ref facility, ref material, ref costUOM);

                //UOM needs to be donverted to material UOM if need-be
                string sql;
                // Conversion is done by the database function only when the two units differ.
                // Weight is written into the SQL through its default ToString.
                if (costUOM != _liftUOM)
                {
                    sql = "select [dbo].fn_ConvertUOM(" + Weight + ",'" + EscapeSql(_liftUOM) + "','" + EscapeSql(costUOM) + "')";
                    Weight = (decimal)_fmDB.ExecuteScalar(sql);
                }

                //Get Disposal Rate and UOM for entered facility and material
                GetDisposalRate(material, facility, ref rate, ref uom, ref facBUOM);

                // The ticket number is "*" followed by the next counter value for the key "DISP_"
                // plus the facility code.
                dr["LM02_NUMB"] = "*" + TxSystemParameters.GetNextCountFor("DISP_" + facility);

                dr["LM02_ROUT"] = route;
                dr["LM02_RDATE"] = routeDate;
                dr["LM02_SEQ1"] = sequ;
                dr["LM02_SEQ2"] = sequ;
                dr["LM02_CUST"] = cust;
                dr["LM02_SITE"] = site;
                dr["LM02_SERV"] = serv;
                dr["LM02_DATE"] = date;
                dr["LM02_MATL"] = material;
                dr["LM02_DQTY"] = Weight;
                dr["LM02_DUOM"] = costUOM;
                dr["LM02_DRATE"] = rate;
                dr["LM02_DRATEUOM"] = uom;

                if (dr["LM02_DRATE"] != DBNull.Value && dr["LM02_DRATEUOM"] != DBNull.Value)
                {
                    decimal factor = 0.00M;
                    // Cost amount is Weight × factor × rate when a conversion factor exists from
                    // the disposal UOM to the rate UOM, and Weight × rate otherwise. Example:
                    // Weight 3, factor 2 and rate 10 give 60.
                    if (TxUOM.HasConversionFactor(dr["LM02_DUOM"].ToString(), dr["LM02_DRATEUOM"].ToString(), out factor))
                    {
                        dr["LM02_DAMT"] = Weight * factor * (decimal)dr["LM02_DRATE"];//Costing
                    }
                    else
                    {
                        dr["LM02_DAMT"] = Weight * (decimal)dr["LM02_DRATE"];//Costing
                    }
                }

                decimal usrChg = 0.00M;
                int lm05id = -1;
                int cm09id = -1;
                string newUOM = "";
                
                // Gathers candidate billing rates. The branches are: service-level CM09 for this
                // facility; service-level CM09 with no facility; site-level CM09 (no service) for
                // this facility; site-level CM09 with no facility; the company price from LM03
                // matched on the service's size, type and comp; and the facility bill rate from
                // LM05. The CM09 and LM05 branches each keep the single latest row effective on or
                // before @date. The LM05_ACTIVE test runs after TOP 1, so an inactive latest LM05
                // row yields nothing rather than an older active row. The company branch has no
                // TOP 1 and fixes PRICETYPE to 'F'.
                sql = "  DECLARE @date SMALLDATETIME SET @date = '" + date + "'\r\n" +
                        "                        DECLARE @cust int SET @cust = " + cust + " \r\n" +
                        "                        DECLARE @site int SET @site = " + site + " \r\n" +
                        "                        DECLARE @serv int SET @serv = " + serv + " \r\n" +
                        "                        DECLARE @fac char(2) SET @fac = '" + EscapeSql(facility) + "' \r\n" +
                        "                        DECLARE @matl char(2) SET @matl = '" + EscapeSql(material) + "' \r\n" +
                        "                                \r\n" +
                        "                        SELECT RATE, UOM, RFROM, CAP, TYP, PRICETYPE, FORMULA, ID, EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n                        (\r\n" +
                        "\t                        SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SERVICE' AS RFROM, CM09_CAP AS CAP, \r\n" + 
                        "\t\t                        CM09_TYPE AS TYP, CM09_PRICETYPE as PRICETYPE, CM09_FMLA as FORMULA,\r\n" +
                        "                                CM09_ID as ID, CM09_EFFD as EFFECTIVEDATE\r\n" +
                        "\t                        FROM CM09 \r\n" + 
                        "\t                        WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV = @serv AND \r\n" +
                        "\t\t                        CM09_DSTE = @fac AND CM09_MATL = @matl AND CM09_EFFD <= @date \r\n" +
                        "\t                        ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC\r\n" +
                        "                        )SERVICESpecific\r\n" +
                        "                        UNION ALL \r\n" + 
                        "                        SELECT RATE, UOM, RFROM, CAP, TYP, PRICETYPE, FORMULA, ID, EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n" +
                        "                        (\r\n" + 
                        "\t                        SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SERVICE' AS RFROM,\r\n" +
                        "\t\t                        CM09_CAP AS CAP, CM09_TYPE AS TYP,CM09_PRICETYPE as PRICETYPE, CM09_FMLA as FORMULA,\r\n" +
                        "                                CM09_ID as ID, CM09_EFFD as EFFECTIVEDATE\r\n" +
                        "\t                        FROM CM09 \r\n" +
                        "\t                        WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV = @serv AND \r\n" +
                        "\t\t                        CM09_DSTE IS NULL AND CM09_MATL = @matl AND CM09_EFFD <= @date \r\n" +
                        "\t                        ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC\r\n" +
                        "                        )SERVICEAll\r\n" + 
                        "                        UNION ALL \r\n" +
                        "                        SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n" +
                        "                        (\r\n" +
                        "\t                        SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SITE' AS RFROM,CM09_CAP AS CAP, \r\n" +
                        "\t\t                        CM09_TYPE AS TYP,CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,\r\n" +
                        "                                CM09_ID as ID, CM09_EFFD as EFFECTIVEDATE\r\n" +
                        "\t                        FROM CM09 \r\n" +
                        "\t                        WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV IS NULL AND \r\n" +
                        "\t\t                        CM09_DSTE = @fac AND CM09_MATL = @matl AND CM09_EFFD <= @date \r\n" +
                        "\t                        ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC\r\n" +
                        "                        )SITESpecific\r\n" +
                        "                        UNION ALL \r\n" +
                        "                        SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n" +
                        "                        (\r\n" +
                        "\t                        SELECT TOP 1 CM09_RATE AS RATE, CM09_UOM AS UOM, 'SITE' AS RFROM, CM09_CAP AS CAP, \r\n" +
                        "\t\t                        CM09_TYPE AS TYP,CM09_PRICETYPE as PRICETYPE,CM09_FMLA as FORMULA,CM09_ID as ID, \r\n" +
                        "                                CM09_EFFD as EFFECTIVEDATE\r\n" +
                        "\t                        FROM CM09 \r\n" +
                        "\t                        WHERE CM09_CUST = @cust AND CM09_SITE = @site AND CM09_SERV IS NULL AND CM09_DSTE is null AND \r\n" +
                        "\t\t                        CM09_MATL = @matl AND CM09_EFFD <= @date \r\n" +
                        "\t                        ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC\r\n" +
                        "                        )SITEAll\r\n" +
                        "                        UNION ALL \r\n" +
                        "                        SELECT RATE, UOM, RFROM,CAP,TYP,'F' as PRICETYPE,'' as FORMULA,null as ID,@date as EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n" +
                        "                        (\r\n" +
                        "\t                        select LM03_PRICE as RATE,LM03_UOM as UOM,'COMPANY' as RFROM,LM03_CAP as CAP,LM03_WTYP as TYP\r\n" +
                        "\t                        from cm05\r\n" +
                        "\t                        LEFT JOIN LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP\r\n" +
                        "\t                        where cm05_cust = @cust and cm05_site = @site and cm05_serv = @serv and LM03_MATL = @matl\r\n" +
                        "                        )COMPANY\r\n" +
                        "                        UNION ALL \r\n" +
                        "                        SELECT RATE, UOM, RFROM,CAP,TYP,PRICETYPE,FORMULA,ID,EFFECTIVEDATE\r\n" +
                        "                        FROM \r\n" +
                        "                        (\r\n" +
                        "\t                        SELECT TOP 1 LM05_BILL AS RATE, LM05_BUOM AS UOM,'FACILITY' AS RFROM,LM05_MINQTY as CAP,\r\n" +
                        "\t\t                        CASE WHEN LM05_MINQTY is null THEN null ELSE 0 END AS TYP,LM05_PRICETYPE as PRICETYPE,\r\n" +
                        "                                LM05_FMLA as FORMULA,LM05_ID as ID,LM05_EFFD as EFFECTIVEDATE,LM05_ACTIVE\r\n" +
                        "\t                        FROM LM05\r\n" +
                        "\t                        WHERE LM05_DSTE = @fac AND LM05_MATL = @matl AND LM05_EFFD <= @date \r\n" +
                        "\t                        ORDER BY LM05_EFFD DESC\r\n" +
                        "                        )FACILITY \r\n" +
                        "                        WHERE FACILITY.LM05_ACTIVE = 1 ";
                DataView dw = _fmDB.GetDataView(sql, "T");
                if (dw.Count > 0)
                {
                    string uom1 = dw[0]["UOM"].ToString();
                    // The UOM is kept wrapped in quotes here; the quotes are stripped again before
                    // the value is used as a unit or stored.
                    newUOM = "'" + dw[0]["UOM"].ToString() + "'";
                    // Price type F uses RATE as a fixed charge; any other type evaluates the row's
                    // formula for the material, UOM and effective date.
                    if (dw[0]["PRICETYPE"].ToString().ToUpper() == "F")
                    {
                        usrChg = Convert.ToDecimal(dw[0]["RATE"].ToString());
                    }
                    else
                    {                        
                        TxFormula f = new TxFormula(dw[0]["FORMULA"].ToString(), material, uom1, Convert.ToDateTime(dw[0]["EFFECTIVEDATE"]));
                        usrChg = f.Rate();
                    }

                    // Records which rate table the charge came from. Company rows carry a null ID,
                    // so they set neither lm05id nor cm09id.
                    if (!string.IsNullOrWhiteSpace(dw[0]["ID"].ToString()))
                    {
                        if (dw[0]["RFROM"].ToString().ToUpper() == "FACILITY")
                        {
                            lm05id = Convert.ToInt32(dw[0]["ID"]);
                        }
                        else if (dw[0]["RFROM"].ToString().ToUpper() == "SITE" || dw[0]["RFROM"].ToString().ToUpper() == "SERVICE")
                        {
                            cm09id = Convert.ToInt32(dw[0]["ID"]);
                        }
                    }
                }

                // The billing fields are set only for a positive charge; otherwise they keep
                // whatever dr already held.
                if (usrChg > 0)
                {
                    decimal baseQty = Weight;
                    decimal nuConvFac;

                    // Converts the weight from the cost UOM into the charge UOM when a factor is
                    // known; otherwise the quantity is billed unconverted.
                    if (TxUOM.HasConversionFactor(costUOM, newUOM.Replace("'", ""), false, out nuConvFac))
                    {
                        baseQty = Convert.ToDecimal(Weight) * nuConvFac;
                    }                    

                    //Apply min/max constraints if they apply
                    decimal weightCap = 0.00M;
                    decimal tripQty = 0.00M;
                    TxFacility.WeightCapConstraintType capType = TxFacility.WeightCapConstraintType.None;

                    if (dw.Count > 0)
                    {
                        // An empty CAP leaves the cap at 0, which means no constraint. TYP 0 means
                        // a minimum and TYP 1 a maximum. The facility branch sets TYP to 0
                        // whenever LM05_MINQTY is present. int.Parse throws if TYP is empty while
                        // the cap is positive.
                        weightCap = Convert.ToDecimal(string.IsNullOrEmpty(dw[0]["CAP"].ToString()) ? weightCap : dw[0]["CAP"]);
                        if (weightCap > 0)
                        {
                            switch (int.Parse(dw[0]["TYP"].ToString()))
                            {
                                case 0:
                                    capType = TxFacility.WeightCapConstraintType.Minimum;
                                    break;
                                case 1:
                                    capType = TxFacility.WeightCapConstraintType.Maximum;
                                    break;
                                default:
                                    capType = TxFacility.WeightCapConstraintType.None;
                                    break;
                            }
                        }
                    }

                    //I need to check for trip quantity here
                    sql = "DECLARE @date SMALLDATETIME \r\n                        SET @date = '" + routeDate + "' SELECT \r\n\t                        RM03_QTY AS QTY \r\n                        FROM \r\n\t                        RM03 \r\n                        WHERE \r\n\t                        RM03_DATE = @date AND \r\n\t                        RM03_ROUT = " + route + " AND \r\n\t                        RM03_SEQU = " + sequ + " UNION ALL SELECT \r\n\t                        SM01_QTY AS QTY \r\n                        FROM \r\n\t                        SM01 \r\n                        WHERE \r\n\t                        SM01_DATE = @date AND \r\n\t                        SM01_ROUT = " + route + " AND \r\n\t                        SM01_SEQU = " + sequ;
                    // Reads the trip quantity for this route date, route and sequence from RM03 or
                    // SM01, and takes the first row returned; with no rows tripQty stays 0.
                    DataView dv = _fmDB.GetDataView(sql, "Lifts");
                    if (dv.Count > 0)
                    {
                        tripQty = (decimal)dv[0]["QTY"];
                    }

                    // A positive trip quantity scales the cap per trip. Example: a cap of 2 with a
                    // trip quantity of 3 becomes 6.
                    weightCap = (tripQty > (decimal)0.00) ? weightCap * tripQty : weightCap;

                    // A minimum raises the billed quantity to the cap: 4 against a cap of 6
                    // becomes 6. A maximum bills only the excess over the cap: 10 against 6
                    // becomes 4, and 5 against 6 becomes 0. With no constraint the quantity is
                    // unchanged.
                    switch (capType)
                    {
                        case TxFacility.WeightCapConstraintType.Minimum:
                            if (baseQty < weightCap)
                            {
                                baseQty = weightCap;
                            }
                            break;
                        case TxFacility.WeightCapConstraintType.Maximum:
                            if (baseQty > weightCap)
                            {
                                baseQty = baseQty - weightCap;
                            }
                            else
                            {
                                baseQty = 0.00M;
                            }
                            break;
                    }

                    // Billed amount is the constrained quantity times the charge. Example: 4 × 25
                    // = 100.
                    decimal amt = baseQty * usrChg;

                    dr["LM02_UCHG"] = usrChg;
                    dr["LM02_UCHGUOM"] = newUOM.Replace("'", "");
                    // The billing UOM is always the same as the charge UOM.
                    dr["LM02_BUOM"] = dr["LM02_UCHGUOM"].ToString();
                    dr["LM02_BQTY"] = baseQty;
                    dr["LM02_BAMT"] = amt; //Costing
                    if (lm05id > -1)
                    {
                        dr["LM02_LM05ID"] = lm05id;
                    }
                    if (cm09id > -1)
                    {
                        dr["LM02_CM09ID"] = cm09id;
                    }
                }

                // These free-text fields are blanked so that the INSERT writes empty strings into
                // them.
                dr["LM02_BLAD"] = "";
                dr["LM02_CARR"] = "";
                dr["LM02_PORD"] = "";
                dr["LM02_NOT1"] = "";
                dr["LM02_NOT2"] = "";

                // Called only when the total weight was positive, so no ticket is inserted for
                // lifts without weight.
                SaveNewTicket(TxSystemParameters.GetCurrentCountFor(TxSystemParameters.SystemParameters.DISPOSAL), dr["LM02_NUMB"].ToString(), facility, material,dr);
            }
        }

        /// <summary>
        /// Looks up the disposal facility, material and cost UOM: first from CM09 for the customer, site and service
        /// (or the site), then from the material of the service type, and last from FL03 for the interface.
        /// </summary>
        private void GetFacilityAndMaterial(int cust, int site, int serv, ref string facility, ref string material, ref string costUOM)
        {
            // Takes CM09 rows for this customer and site, for this service or for no service, that
            // are effective by now. It keeps only rows whose UOM has cd04_type 1, whose facility
            // has lm01_obweight 1 and whose facility appears in FL03 for the parser's interface
            // code. Ordering by origin puts service-level rows (0) before site-level rows (1), and
            // then the latest LM05 effective date.
            string sql = " select top 1 cm09_dste, cm09_matl, lm05_cuom,cm09_uom, lm05_effd,case when cm09_serv is null then 1 else 0 end as origin\r\n" +
                            "                            from (select * from cm09  where cm09_cust = " + cust.ToString() + " and cm09_site =" + site.ToString() + " and (cm09_serv = " + serv.ToString() + " or cm09_serv is null) and cm09_effd <= getdate())cm09\r\n" +
                            "                            left outer join cd04 on cd04_code = cm09_uom\r\n" +
                            "                            left outer join lm05 on lm05_dste = cm09_dste and lm05_matl = cm09_matl\r\n" +
                            "                            left outer join lm01 on lm01_dste = lm05_dste\r\n" +
                            "                            inner join (select * from fl03 where fl03_interface='" + TxOBC.GetCode(_parser.type) +"')fl03 on fl03.FL03_DSTE=LM01_DSTE\r\n" +
                            "                            where lm01_obweight=1 and cd04_type = 1\r\n" +
                            "                            group by cm09_dste, cm09_matl,lm05_cuom,lm05_effd,cm09_uom,case when cm09_serv is null then 1 else 0 end\r\n" +
                            "                            order by origin, lm05_effd desc";

            DataView dv = _fmDB.GetDataView(sql, "facility");
            if (dv != null && dv.Count > 0)
            {
                facility = dv[0]["cm09_dste"].ToString();
                material = dv[0]["cm09_matl"].ToString();
                // Prefers the LM05 cost UOM and falls back to the CM09 UOM when the LM05 value is
                // null or empty.
                if (dv[0]["lm05_cuom"] != DBNull.Value && dv[0]["lm05_cuom"].ToString() != "")
                {
                    costUOM = dv[0]["lm05_cuom"].ToString();
                }
                else
                {
                    costUOM = dv[0]["cm09_uom"].ToString();
                }
            }
            else
            {
                // Fallback: follows the service's type through cd05 to a material, then through
                // LM05 to a facility with lm01_obweight 1, and takes the latest LM05 row.
                sql = "select top 1 cd05_matl,lm01_dste,lm05_cuom,lm05_effd\r\n" +
                        "                        from (SELECT * FROM cm05 where cm05_cust=" + cust.ToString() + " and cm05_site=" + site.ToString() + " and cm05_serv=" + serv.ToString() + ")cm05 \r\n" +
                        "                        left outer join cd05 on cm05_type=cd05_code\r\n" +
                        "                        left outer join lm05 on lm05_matl = cd05_matl\r\n" +
                        "                        left outer join lm01 on lm01_dste = lm05_dste\r\n" +
                        "                        where lm01_obweight=1 order by lm05_effd desc";
                DataView ww = _fmDB.GetDataView(sql, "servTypeMaterial");
                if (ww != null && ww.Count > 0)
                {
                    facility = ww[0]["LM01_DSTE"].ToString();
                    material = ww[0]["CD05_MATL"].ToString(); 
                    costUOM = ww[0]["LM05_CUOM"].ToString();
                }
                else
                {                    
                    // Last fallback is the FL03 defaults for the interface; if that also finds no
                    // row, the ref values are left as passed.
                    DataView dw = _fmDB.GetDataView("SELECT * FROM FL03 where fl03_interface='"+TxOBC.GetCode(_parser.type)+"'", "FL03");
                    if (dw != null && dw.Count > 0)
                    {
                        facility = dw[0]["FL03_DSTE"].ToString();
                        material = dw[0]["FL03_MATL"].ToString();
                        costUOM = dw[0]["FL03_UOM"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the latest LM05 cost row effective as of the current server time, not the ticket
        /// date. Rate, uom and facbuom are set only when exactly one row comes back; otherwise they
        /// keep the caller's values, so rate stays 0 in CreateDisposalTickets.
        /// </summary>
        private void GetDisposalRate(string material, string facility, ref decimal rate, ref string uom, ref string facbuom)
        {
            DataView dv = _fmDB.GetDataView("select top 1 lm05_cost, lm05_cuom, lm05_bill, lm05_buom \r\n" +
                                "                    from lm05 \r\n" +
                                "                    where lm05_matl = '" + EscapeSql(material) + "' and lm05_dste = '" + EscapeSql(facility) + "' and lm05_effd <= GETDATE() order by lm05_effd desc", "RATES");
            if (dv.Count == 1)
            {
                facbuom = dv[0]["lm05_buom"].ToString();
                rate = Convert.ToDecimal(dv[0]["LM05_COST"]);
                uom = dv[0]["LM05_CUOM"].ToString();
            }
        }

        public void SaveNewTicket(int logNumber, string ticket, string facility, string material, System.Data.DataRow dr)
        {
            // Turns each optional LM02 value into a SQL literal or NULL. A customer, site or
            // service of 0 is written as NULL, and the casts require those columns to hold ints. A
            // missing billed amount is written as 0 rather than NULL.
            string routeOpt = (dr["LM02_ROUT"] == DBNull.Value) ? "NULL" : dr["LM02_ROUT"].ToString();
            // Dates are written with ToShortDateString, so their text follows the current culture.
            string dateOpt = (dr["LM02_RDATE"] == DBNull.Value) ? "NULL" : "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'";
            string seq1Opt = (dr["LM02_SEQ1"].ToString() == "") ? "NULL" : dr["LM02_SEQ1"].ToString();
            string seq2Opt = (dr["LM02_SEQ2"].ToString() == "") ? "NULL" : dr["LM02_SEQ2"].ToString();
            string custOpt = ((int)dr["LM02_CUST"] == 0) ? "NULL" : dr["LM02_CUST"].ToString();
            string siteOpt = ((int)dr["LM02_SITE"] == 0) ? "NULL" : dr["LM02_SITE"].ToString();
            string servOpt = ((int)dr["LM02_SERV"] == 0) ? "NULL" : dr["LM02_SERV"].ToString();
            string bqtyOpt = (dr["LM02_BQTY"] == DBNull.Value) ? "NULL" : dr["LM02_BQTY"].ToString();
            string buomOpt = (dr["LM02_BUOM"].ToString() == "") ? "NULL" : "'" + EscapeSql(dr["LM02_BUOM"].ToString()) + "'";
            string bamtOpt = (dr["LM02_BAMT"] == DBNull.Value) ? "0" : dr["LM02_BAMT"].ToString();
            string ucgOpt = (dr["LM02_UCHG"] == DBNull.Value) ? "NULL" : dr["LM02_UCHG"].ToString();
            string ucguomOpt = (dr["LM02_UCHGUOM"].ToString() == "") ? "NULL" : "'" + EscapeSql(dr["LM02_UCHGUOM"].ToString()) + "'";
            string dRateOpt = (dr["LM02_DRATE"] == DBNull.Value) ? "NULL" : dr["LM02_DRATE"].ToString();
            string dRateUomOpt = (dr["LM02_DRATEUOM"].ToString() == "") ? "NULL" : "'" + EscapeSql(dr["LM02_DRATEUOM"].ToString()) + "'";
            string lm05id = (dr["LM02_LM05ID"] == DBNull.Value) ? "NULL" : dr["LM02_LM05ID"].ToString();
            string cm09id = (dr["LM02_CM09ID"] == DBNull.Value) ? "NULL" : dr["LM02_CM09ID"].ToString();

            // Inserts the ticket with LM02_INOT set to 0, LM02_OWN set to '1' and LM02_CDATE taken
            // from the server clock. Text values go through EscapeSql or a doubled-quote Replace.
            string sql = " INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, " +
                                        "LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, " +
                                        "LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN,LM02_CDATE, LM02_LM05ID, LM02_CM09ID) VALUES " +
                                        "('" + EscapeSql(facility) + "','" + ticket.Replace("'","''") + "', 0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() +
                                        "'," + routeOpt + "," + dateOpt + "," + seq1Opt + "," + seq2Opt + ",'" + EscapeSql(dr["LM02_MATL"].ToString()) +
                                        "'," + dr["LM02_DQTY"].ToString() + ",'" + EscapeSql(dr["LM02_DUOM"].ToString()) + "'," + dr["LM02_DAMT"].ToString() +
                                        "," + dRateOpt + "," + dRateUomOpt + "," + custOpt + "," + siteOpt + "," + servOpt + "," + bqtyOpt +
                                        "," + buomOpt + "," + bamtOpt + "," + ucgOpt + "," + ucguomOpt + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''") +
                                        "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT2"].ToString().Replace("'", "''") + "','1',GETDATE()," + lm05id + "," + cm09id + ")";
            ExecuteSqlNonQuery(sql);
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a quoted SQL string, and turns null
        /// into "". Example: it's becomes it''s.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Closes any open state on the shared connection, reopens it and runs the statement inside
        /// its own transaction with a 30-second timeout. It then commits, closes the connection and
        /// returns the affected row count. On an exception it rolls back any transaction already
        /// begun, closes the connection and rethrows.
        /// </summary>
        private int ExecuteSqlNonQuery(string strSql)
        {
            System.Data.SqlClient.SqlConnection conn = null;
            System.Data.SqlClient.SqlTransaction tran = null;
            try
            {
                conn = _fmDB.GetCurrentConnection();
                int result = 0;

                // SqlConnection.Open throws on a connection that is already open, so the
                // connection is closed first.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

                conn.Open();
                tran = conn.BeginTransaction();

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(strSql, conn,tran);
                command.CommandTimeout = 30;
                result = command.ExecuteNonQuery();

                tran.Commit();
                conn.Close();
                return result;
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();

                if (conn.State == ConnectionState.Open)
                    conn.Close();

                throw ex;
            }

        }

        /// <summary>
        /// Returns the highest sequence for the route and date across SM01 and RM03, plus 0.01, so
        /// a new stop sorts after the existing ones. Example: a highest sequence of 5.00 returns
        /// 5.01. With no rows, MAX yields NULL and the method returns 0.
        /// </summary>
        public decimal GetLastSequence(int route, DateTime date)
        {
            decimal rtnSequ = 0.00M;
            string sql = " declare @date1 smalldatetime set @date1='" + date.ToShortDateString() + "'\r\n" +
                            "                            declare @rout int set @rout=" + route.ToString() + "\r\n\r\n" +
                            "                            select MAX(sequ) + .01\r\n" +
                            "                            from (\r\n" +
                            "\t\t                            select sm01_sequ as sequ from sm01 where SM01_DATE=@date1 and SM01_ROUT=@rout\r\n" +
                            "\t\t                            union\r\n" +
                            "\t\t                            select rm03_sequ as sequ from rm03 where rm03_date=@date1 and rm03_rout=@rout\r\n" +
                            "\t                             )x";
            object resutl = _fmDB.ExecuteScalar(sql);
            if (resutl != null && resutl != DBNull.Value)
            {
                rtnSequ = Convert.ToDecimal(resutl);
            }
            return rtnSequ;
        }
    }
}
