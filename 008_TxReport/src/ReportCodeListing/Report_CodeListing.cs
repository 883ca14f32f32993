/*
 * Builds the data set and parameters for a Crystal code listing report from the code tables a user
 * picked. CustomizeReport loads an embedded XML field list chosen by software type, and
 * GetSQLCommandFromXML walks it twice. The first walk goes through GetSQLCommandFromXML2 and
 * builds one UNION query that gives every picked code table the same field and description
 * columns. The second walk goes through GetSQLCommandFromXML3 and builds a query of codes that
 * have linked tax or service codes. The first walk also sets the flag fields that tell
 * CustomizeReport which separately queried tables (TR01, RM01, RM04, FC01, SY05) to load, so it
 * must run before those flags are read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Data;

namespace TxReport.ReportCodeListing
{
    public class Report_CodeListing: TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Set to true by GetSQLCommandFromXML2 when sy05 is picked and the status filter is not 2;
        /// CustomizeReport then loads SY05 into the InvoicePP table and passes the flag as the
        /// Invoicepp parameter.
        /// </summary>
        private bool bInvoicepp = false;
        /// <summary>
        /// Set by GetSQLCommandFromXML2 when tr01 is picked; CustomizeReport clears it if the
        /// vehicle query returns no rows, then passes it as the Vehicles parameter.
        /// </summary>
        private bool bVehicles = false;
        /// <summary>
        /// Set when rm01 is picked and cleared when the Numbers query returns no rows, like the
        /// vehicle flag.
        /// </summary>
        private bool bNumbers = false;
        /// <summary>
        /// Set when a picked table is one of the eight tax-linked tables that get the ApplyTax
        /// join; passed as the Taxparm parameter.
        /// </summary>
        private bool bShowTax = false;
        /// <summary>
        /// Set when rm04 is picked and cleared when the Employee query returns no rows.
        /// </summary>
        private bool bEmployees = false;
        /// <summary>
        /// Set when fc01 is picked and the status filter is not 2; only then are fuel costs
        /// queried.
        /// </summary>
        private bool bFuelCosts = false;

        /// <summary>
        /// Table ids such as "cm12" or "cd02a"; ArrayList.Contains compares them with string
        /// equality, so they must match the XML id attribute's case exactly.
        /// </summary>
        private ArrayList _includedCodes;
        private bool _pageBreak;
        /// <summary>
        /// 0 adds no active condition, 1 keeps active rows, 2 keeps inactive rows, and any other
        /// value filters like 1 in the SQL conditions.
        /// </summary>
        private int _codestatus;

        /// <summary>
        /// constructor for the code listing report.  
        /// </summary>
        /// <param name="includedCodes">Code tables to include in the listing</param>
        /// <param name="pageBreak">Boolean to determine whether or not to page break a new section</param>
        /// <param name="codestatus">Active status filter for the codes</param>
        public Report_CodeListing(ArrayList includedCodes, bool pageBreak, int codestatus)
        {
            _includedCodes = includedCodes;
            _pageBreak = pageBreak;
            _codestatus = codestatus;

            CrystalReport = new CrystalReport_CodeListing();
            ReportDataSet = new Dataset_CodeListing();
            ReportFileName = "CrystalReport_CodeListing.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bdefault_ReportCompanyInfo;

            TopMargin = 500;
        }

        /// <summary>
        /// custom report needs to be overridden - Get a data set of data of
        /// the individual code listings chosen from the report form
        /// </summary>
        /// <returns></returns>
        public override bool CustomizeReport()
        {
            // Every query below adds a named table to this set, which replaces ReportDataSet at
            // the end.
            DataSet ds = new DataSet();
            bool bIncludeCodes = true;

            string Line1Message = MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("userIdField", MelveZo.User.strUserId);
			SetDiscreteParameterValue("DisplayPricing", new TxObjects.TxUser().Pricing);

            SetDiscreteParameterValue("pageBreak", _pageBreak);

            // Must run before the Invoicepp, Taxparm and FuelCosts parameters and the InvoicePP
            // and FuelCosts loads, because walking the XML is what sets those flags. It returns
            // the UNION of one select per picked code table, or an empty string when no branch was
            // added.
            string SqlCommand = GetSQLCommandFromXML(true);

            SetDiscreteParameterValue("Invoicepp", bInvoicepp);
            SetDiscreteParameterValue("Taxparm", bShowTax);
			SetDiscreteParameterValue("FuelCosts", bFuelCosts);

        	// Maps the status filter for the report: 1 stays 1, 2 becomes 0, and anything else,
        	// including 0 for no filter, becomes 2. For example, _codestatus 2 sends CodeActive
        	// "0".
        	int codestatus = _codestatus == 1 ? 1 : _codestatus == 2 ? 0 : 2;
            SetDiscreteParameterValue("CodeActive", codestatus.ToString());

            // With no listing branches, this select returns empty strings under the same column
            // names as a UNION branch (table, tableName, field1/desc1 through field11/desc11,
            // ApplyTax). That keeps the codes table's columns unchanged, and CodeSelect is sent as
            // false.
            if (SqlCommand.Length == 0)
            {
                bIncludeCodes = false;

                SqlCommand = "select '' as [table], '' as tableName, ";
                for (int i = 1; i <= 11; i++)
                {
                    SqlCommand = SqlCommand + "'' as field" + i.ToString() + ", ";
                    SqlCommand = SqlCommand + "'' as desc" + i.ToString() + ", ";
                }

                SqlCommand = SqlCommand + "'' as ApplyTax ";
            }

            dbCompany.GetTableIntoDataSet(ref ds, "codes", SqlCommand);
            // Picked tables whose selects return no rows also turn the code section off.
            if(ds.Tables["codes"].Rows.Count == 0)
            {
                bIncludeCodes = false;
            }
			
			if (bInvoicepp)
            {
                dbCompany.GetTableIntoDataSet(ref ds, "InvoicePP", "SELECT * FROM SY05");
            }

            // Runs whether or not tr01 was picked. TR01_RETI is 1 only when the reason code
            // matches a CD15 row with CD15_REPAIR = 0 and CD15_TUCK = 1, and missing TC01 costs
            // come back as 0.0.
            string strVehicles = "select TR01_NUMB, TR01_DESC, TR01_MAKE, TR01_MODL, TR01_YEAR, TR01_TYPE, TR01_OUOM, TR01_LICN, " +
                                    " TR01_RDTE, TR01_CST1, TR01_CST2, TR01_EMAIL, TR01_PHONE, TR01_ACTIVE, TR01_NOTE, TR01_GPS, CD13_DESC, CD04_DESC, " +
                                    "TR01_VIN, TR01_HOURRO, TR01_ODOMRO, " +
                                    "cast(case when CD15.CD15_CODE is null then 0 else 1 end as bit)as TR01_RETI, TC01_EFFD, " +
                                    "ISNULL(TC01_CST1, 0.0) AS TC01_CST1, ISNULL(TC01_CST2, 0.0) AS TC01_CST2, FC02_DESC as TR01_FTYPE, CD15_1.CD15_DESC as TR01_REACODE " +
                                    "from TR01 " +
                                    "LEFT OUTER JOIN CD13 ON TR01_TYPE = CD13_CODE LEFT OUTER JOIN CD04 on TR01_OUOM = CD04_CODE LEFT OUTER JOIN TC01 ON TR01_NUMB = TC01_NUMB LEFT OUTER JOIN FC02 ON TR01_FTYPE = FC02_CODE " +
									"LEFT OUTER JOIN CD15 CD15_1 ON TR01_REACODE = CD15_CODE Left outer join (select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=1)CD15 on CD15.CD15_CODE=TR01_REACODE ";

            // Status 2 gives TR01_ACTIVE = 0, and any other nonzero value gives 1; status 0 adds
            // no WHERE. The numbers, employee and code-table queries use the same pattern.
            if (_codestatus != 0)
            {
                strVehicles += " WHERE TR01_ACTIVE = " + (_codestatus == 1 ? "1" : _codestatus == 2 ? "0" : "1").ToString();
            }
            
            dbCompany.GetTableIntoDataSet(ref ds, "Vehicle", strVehicles);
            // This only clears the flag: an empty result hides the section even when tr01 was
            // picked, while an unpicked tr01 leaves it false regardless of rows.
            if (ds.Tables["Vehicle"].Rows.Count == 0)
            {
                bVehicles = false;
            }

            SetDiscreteParameterValue("LoginType", MelveZo.User.iHaulIt);
            // Single quotes in the company code are doubled so the value stays one SQL string
            // literal; a null code is sent as an empty string.
            SetDiscreteParameterValue("CompanyType",
                (string)dbDATA.ExecuteScalar("SELECT SY03_HWR FROM SY03 WHERE SY03_CODE = '" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'"));
            SetDiscreteParameterValue("Vehicles", bVehicles);

            // DOW comes from integer division of the number by 1000, and ROUTE_NUMB from
            // characters 2 to 4 of it, so 3105 gives Wednesday and "105". The name CASEs turn a
            // bare ", " into "". RM01_ROUT and RM01_SCHE count the matching rm02 and rm03 rows, or
            // 0 when there are none. The inner joins drop rows whose type, truck or driver has no
            // match.
            string strNumbers = "Select DOW = case RM01_NUMB/1000 when 1 then 'Monday' when 2 then 'Tuesday' when 3 then 'Wednesday' " +
							"when 4 then 'Thursday' when 5 then 'Friday' when 6 then 'Saturday' when 7 then 'Sunday' else 'error' end,  " +
							"SUBSTRING(CAST(rm01.rm01_numb AS varchar),2,3)AS ROUTE_NUMB, RM01_DESC, CD14_DESC, TR01_DESC, " +
							"CASE DRIV.RM04_LNAM + ', ' + DRIV.RM04_FNAM WHEN ', ' then '' else DRIV.RM04_LNAM + ', ' + DRIV.RM04_FNAM END as DRIVER_NAME,  " +
                            "CASE HELPER.RM04_LNAM + ', ' + HELPER.RM04_FNAM WHEN ', ' then '' else HELPER.RM04_LNAM + ', ' + HELPER.RM04_FNAM END as HELPER_NAME,  " +
							"ISNULL(rm02cnt.rm02_cnt,0) AS RM01_ROUT, ISNULL(rm03cnt.rm03_cnt ,0) AS RM01_SCHE, RM01_NOTE, SL01_NAME, RM01_CALLTIME, ISNULL(rm01_active,CAST(0 as bit)) as RM01_ACTIVE  " +
							"From RM01 inner join CD14 on RM01_TYPE = CD14_CODE inner join TR01 on RM01_TRUK = TR01_NUMB inner join RM04 DRIV on RM01_DRIV = DRIV.RM04_NUMB " +
							"Left outer join RM04 HELPER on RM01_HELP = HELPER.RM04_NUMB " +
							"LEFT OUTER JOIN (SELECT rm02_numb, Count(*) as rm02_cnt from rm02 group by rm02_numb) rm02cnt ON rm01_numb = rm02cnt.rm02_numb  " +
							"LEFT OUTER JOIN (SELECT rm03_rout, Count(*) as rm03_cnt from rm03 group by rm03_rout) rm03cnt ON rm01_numb = rm03cnt.rm03_rout " +
                            "LEFT OUTER JOIN SL01 on RM01_SLID = SL01_ID ";

            if (_codestatus != 0)
            {
                strNumbers += " WHERE RM01_ACTIVE = " + (_codestatus == 1 ? "1" : _codestatus == 2 ? "0" : "1").ToString();
            }           

            // Like the vehicle query, this runs whether or not rm01 was picked, and only its flag
            // decides whether the section shows.
            dbCompany.GetTableIntoDataSet(ref ds, "Numbers", strNumbers);
            if (ds.Tables["Numbers"].Rows.Count == 0)
            {
                bNumbers = false;
            }
            SetDiscreteParameterValue("Numbers", bNumbers);

            // The second walk gives one row per picked tax-linked code paired with each linked
            // code from cm20, cd05 or cd14.
            string strTaxes = GetSQLCommandFromXML(false);
            dbCompany.GetTableIntoDataSet(ref ds, "Taxes", strTaxes);

            // The left join keeps employees without an EC01 row, with their costs shown as 0.0; an
            // employee with several EC01 rows appears once per row.
            string strEmployees = "select RM04_NUMB, RM04_FNAM, RM04_LNAM, RM04_EMAIL, RM04_PHONE, RM04_EMPNUM, RM04_ACTIVE, EC01_EFFD, " +
                                            "ISNULL(EC01_CST1, 0.0) AS EC01_CST1, ISNULL(EC01_CST2, 0.0) AS EC01_CST2 from RM04 " + 
                                            "LEFT OUTER JOIN EC01 ON RM04_NUMB = EC01_NUMB";
            if(_codestatus != 0)
            {
                strEmployees += " WHERE RM04_ACTIVE = " + (_codestatus == 1 ? "1" : _codestatus == 2 ? "0" : "1").ToString();
            }
            
            dbCompany.GetTableIntoDataSet(ref ds, "Employee", strEmployees);
            if (ds.Tables["Employee"].Rows.Count == 0)
            {
                bEmployees = false;
            }
            SetDiscreteParameterValue("Employees", bEmployees);

			// The fuel cost query has no active filter and only runs when bFuelCosts was set
			// during the XML walk.
			if(bFuelCosts)
			{
					string strFuelCosts = "select FC01_TYPE, FC01_UOM, FC01_DATE, ISNULL(FC01_RATE, 0.0) AS FC01_RATE, FC02_DESC from FC01 " + 
												"left outer join FC02 ON FC01_TYPE = FC02_CODE";
					dbCompany.GetTableIntoDataSet(ref ds, "FuelCosts", strFuelCosts);
			}

            SetDiscreteParameterValue("CodeSelect", bIncludeCodes);



            // Replaces the empty Dataset_CodeListing assigned in the constructor with the filled
            // set.
            ReportDataSet = ds;

            return true;
        }

        /// <summary>
        /// Picks the embedded field list for the running software type (Haul_iT, Weigh_iT or
        /// Manage_iT) and loads it. With XmlResolver set to null, external DTDs or entities
        /// referenced by the XML are not fetched. Being static, it needs no report instance.
        /// </summary>
        public static XmlDocument GetCodeListingXML()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            Stream file = null;

            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                file = thisExe.GetManifestResourceStream("TxReport.ReportCodeListing.FieldListing.xml");
            }
            else if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                file = thisExe.GetManifestResourceStream("TxReport.ReportCodeListing.wFieldListing.xml");
            }
            else if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT)
            {
                file = thisExe.GetManifestResourceStream("TxReport.ReportCodeListing.mFieldListing.xml");
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);

            return xmlDoc;
        }

        /// <summary>
        /// Reads the field list again on each call, so CustomizeReport loads it twice. The method
        /// visits the children of each child of the fieldlist root; a node named codegroup holds
        /// its table nodes one level deeper. When bchoice is true, nodes go to
        /// GetSQLCommandFromXML2 for listing branches; when false, they go to GetSQLCommandFromXML3
        /// for tax branches. Each helper appends " UNION " plus a select to SQLCommand.
        /// </summary>
        private string GetSQLCommandFromXML(bool bchoice)
        {
            XmlDocument xmlDoc = GetCodeListingXML();
            string SQLCommand = "";

            foreach (XmlNode node in xmlDoc["fieldlist"].ChildNodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name != "codegroup")
                    {
                        if (bchoice)
                        {
                            GetSQLCommandFromXML2(childNode, ref SQLCommand);
                        }
                        else
                        {
                            GetSQLCommandFromXML3(childNode, ref SQLCommand);
                        }
                    }
                    else
                    {
                        foreach (XmlNode codeNode in childNode.ChildNodes)
                        {
                            if (bchoice)
                            {
                                GetSQLCommandFromXML2(codeNode, ref SQLCommand);
                            }
                            else
                            {
                                GetSQLCommandFromXML3(codeNode, ref SQLCommand);
                            }
                        }
                    }
                }
            }
            // Every branch starts with " UNION ", so Substring(7) drops the first one: " UNION
            // select E..." becomes "select E...".
            if (SQLCommand.Length > 0)
            {
                return SQLCommand.Substring(7);
            }
            else
            {
                return SQLCommand;
            }
        }

        /// <summary>
        /// Adds a tax branch for one table node when its id was picked. Eight ids have a link table
        /// and a linked code table, and any other picked id adds a fixed row. Both the id and name
        /// attributes must be present on the node.
        /// </summary>
        private void GetSQLCommandFromXML3(XmlNode tableNode, ref string command)
        {
            bool sybase_cm12 = false;
            bool sybase_cd09 = false;
            bool sybase_mt00 = false;
            bool sybase_lm04 = false;
            bool sybase_cd13 = false;
            bool sybase_cd14 = false;
            bool sybase_cd24 = false;
            bool sybase_cd16 = false;

            string TableName = tableNode.Attributes["id"].InnerXml.ToString();
            string tableDescription = tableNode.Attributes["name"].InnerXml.ToString();

            string sqlcommand = "";

            if (_includedCodes.Contains(TableName))
            {
                switch (TableName)
                {
                    case "cm12":
                        sybase_cm12 = true;
                        break;
                    case "cd09":
                        sybase_cd09 = true;
                        break;
                    case "mt00":
                        sybase_mt00 = true;
                        break;
                    case "lm04":
                        sybase_lm04 = true;
                        break;
                    case "cd13":
                        sybase_cd13 = true;
                        break;
                    case "cd14":
                        sybase_cd14 = true;
                        break;
                    case "cd24":
                        sybase_cd24 = true;
                        break;
                    case "cd16":
                        sybase_cd16 = true;
                        break;
                }

                // Placeholders: {0} and {1} are the code and description of table {2}; {3} is the
                // link table, joined where {4} equals the code; {5} is the link column joined to
                // {6}, the code of table {7}; {8} is that code's description. The WHERE keeps only
                // codes with a linked code. For cm12, this joins cm21a on A.cm12_code =
                // B.CM21A_ACTV, then cm20 on B.CM21A_TXID = C.cm20_code.
                sqlcommand = @"select {0} as field1, {1} as desc1, {6} as cm20_code, {8} as cm20_desc, '{2}' as [table]
                        from {2} A
                        left outer join {3} B
                        on {0} = {4}
                        left outer join {7} C 
                        on {5} = {6}
                        where {6} is not null";

                if (sybase_cm12)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cm12_code", "A.cm12_desc", "cm12",
                        "cm21a", "B.CM21A_ACTV", "B.CM21A_TXID", "C.cm20_code", "cm20", "C.cm20_desc");
                }
                else if (sybase_cd09)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cd09_code", "A.cd09_desc", "cd09",
                        "cm21d", "B.CM21D_JURI", "B.CM21D_TXID", "C.cm20_code", "cm20", "C.cm20_desc");
                }
                else if (sybase_mt00)
                {
                    sqlcommand = string.Format(sqlcommand, "A.mt00_code", "A.mt00_desc", "mt00",
                        "cm21c", "B.CM21C_MISC", "B.CM21C_TXID", "C.cm20_code", "cm20", "C.cm20_desc");
                }
                else if (sybase_lm04)
                {
                    sqlcommand = string.Format(sqlcommand, "A.lm04_code", "A.lm04_desc", "lm04",
                        "cm21b", "B.CM21B_MATL", "B.CM21B_TXID", "C.cm20_code", "cm20", "C.cm20_desc");
                }
                else if (sybase_cd14)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cd14_code", "A.cd14_desc", "cd14",
                        "rm00a", "B.RM00A_ROUT", "B.RM00A_SERV", "C.cd05_code", "cd05", "C.cd05_desc");
                }
                else if (sybase_cd13)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cd13_code", "A.cd13_desc", "cd13",
                        "rm00c", "B.RM00C_TRUK", "B.RM00C_ROUT", "C.cd14_code", "cd14", "C.cd14_desc");
                }
                else if (sybase_cd24)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cd24_code", "A.cd24_desc", "cd24",
                        "cm21e", "B.CM21E_ORIG", "B.CM21E_TXID", "C.cm20_code", "cm20", "C.cm20_desc");
                }
                else if (sybase_cd16)
                {
                    sqlcommand = string.Format(sqlcommand, "A.cd16_code", "A.cd16_desc", "cd16",
                        "rm00b", "B.RM00B_CONT", "B.RM00B_SERV", "C.cd05_code", "cd05", "C.cd05_desc");
                }
                else
                {
                    // Yields one '0' row per cm12 row; UNION removes duplicate rows, so these
                    // reduce to a single row, or to none when cm12 is empty.
                    sqlcommand = "select '0' as field1, '' as desc1, null as cm20_code, '' as cm20_desc, 'other' as [table] from cm12 A";
                }

                command = command + " UNION " + sqlcommand;
            }
        }

        /// <summary>
        /// Adds one listing branch for a picked table node and sets the flag fields CustomizeReport
        /// reads. Each branch wraps its select as E, with table, tableName, field and desc pairs 1
        /// to 11, and ApplyTax, so all branches have matching columns for the UNION.
        /// </summary>
        private void GetSQLCommandFromXML2(XmlNode tableNode, ref string command)
        {
            bool sybase_cm12 = false;
            bool sybase_cd09 = false;
            bool sybase_mt00 = false;
            bool sybase_lm04 = false;
            bool sybase_cd13 = false;
            bool sybase_cd14 = false;
            bool sybase_cd16 = false;
            bool sybase_cd24 = false;
            bool bTable = false;

            string SQLCommand = "";

            string TableName = tableNode.Attributes["id"].InnerXml.ToString();
            string tableDescription = tableNode.Attributes["name"].InnerXml.ToString();

            // These tables have no active column filter, and they add no branch at all when only
            // inactive rows (status 2) are wanted.
            ArrayList SpecialCodes = new ArrayList();
            SpecialCodes.Add("lm06"); SpecialCodes.Add("cm23a"); SpecialCodes.Add("cm23b");
            SpecialCodes.Add("cm23c"); SpecialCodes.Add("cm23d"); SpecialCodes.Add("cm23e");
            SpecialCodes.Add("cm23f"); SpecialCodes.Add("cm23g"); SpecialCodes.Add("cm14");
            SpecialCodes.Add("cm14a"); SpecialCodes.Add("cd21");  SpecialCodes.Add("lm09");
            SpecialCodes.Add("lf04");

            if (_includedCodes.Contains(TableName))
            {
                // Only the eight tax-linked ids set bTable. The ids sy05, tr01, rm01, rm04 and
                // fc01 just set their flags and add no branch below.
                switch (TableName)
                {
                    case "sy05":   
                        if (_codestatus != 2) 
                            bInvoicepp = true;
                        break;
                    case "tr01":
                        bVehicles = true;
                        break;
                    case "rm01":
                        bNumbers = true;
                        break;
                    case "cm12":
                        sybase_cm12 = true;
                        bTable = true;
                        break;
                    case "cd09":
                        sybase_cd09 = true;
                        bTable = true;
                        break;
                    case "mt00":
                        sybase_mt00 = true;
                        bTable = true;
                        break;
                    case "lm04":
                        sybase_lm04 = true;
                        bTable = true;
                        break;
                    case "cd13":
                        sybase_cd13 = true;
                        bTable = true;
                        break;
                    case "cd14":
                        sybase_cd14 = true;
                        bTable = true;
                        break;
                    case "cd16":
                        sybase_cd16 = true;
                        bTable = true;
                        break;
                    case "cd24":
                        sybase_cd24 = true;
                        bTable = true;
                        break;
                    case "rm04":
                        bEmployees = true;
                        break;
					case "fc01":
						if (_codestatus != 2)
							bFuelCosts = true;
						break;
                }

                // All cd02 ids read the one cd02 table and differ by the type letter, which is the
                // fifth character of the id: "cd02a" selects rows with cd02_type = 'a'. bTable is
                // never set for these ids, so ApplyTax is null.
                if (TableName.StartsWith("cd02"))
                {
                    SQLCommand = "select E.*," + Convert.ToString(bTable ? "checkfortax" : "null") + " as ApplyTax from (";
                    SQLCommand = SQLCommand + "SELECT";
                    SQLCommand = SQLCommand + " 'cd02' AS [table],";
                    SQLCommand = SQLCommand + " '" + tableDescription + "' AS tableName,";
                    int j = 1;

                    foreach (XmlNode childNode in tableNode.ChildNodes)
                    {
                        // Drops the first five characters of the field id and puts cd02 in front,
                        // so an id such as cd02a_desc reads column cd02_desc. The description
                        // attribute becomes the literal text of the desc column.
                        SQLCommand = SQLCommand + "Cast(cd02" + childNode.Attributes["id"].InnerXml.Substring(5) + " as varchar(50)) AS field" + j.ToString() + ",";
                        SQLCommand = SQLCommand + " '" + childNode.Attributes["description"].InnerXml + "' AS desc" + j.ToString() + ",";
                        j++;
                    }
                    // Pads to eleven field and description pairs so this branch has as many
                    // columns as the others. A table listing more than eleven fields would make
                    // the branch wider than the UNION allows.
                    for (int k = j; k <= 11; k++)
                    {
                        SQLCommand = SQLCommand + " '' AS field" + k.ToString() + ",";
                        SQLCommand = SQLCommand + " '' AS desc" + k.ToString() + ",";
                    }
                    // Trim removes the comma left after the last pair before FROM is appended.
                    SQLCommand = SQLCommand.Trim(new char[] { ',' }) + " FROM cd02 where cd02_type = '" + TableName[4] + "'";
                    if (TableName.ToUpper() == "CD02A")
                    {
                        SQLCommand += @" and cd02_code <> '~^' ";
                    }
                    if (_codestatus != 0)
                    {
                        SQLCommand = SQLCommand + " and cd02_active = " + (_codestatus == 1 ? "1" : _codestatus == 2 ? "0" : "1").ToString();
                    }
                    
                    SQLCommand += ") E ";

                    command = command + " UNION " + SQLCommand;
                    return;
                }
                else if (TableName.Equals("tr01") || TableName.Equals("sy05") || TableName.Equals("rm01") || TableName.Equals("rm04")||TableName.Equals("fc01"))
                {
                    SQLCommand = "";
                    return;
                }
                else if (_codestatus == 2 && SpecialCodes.Contains(TableName.ToLower()))
                {
                    return;
                }
                else
                {
                    SQLCommand = "select E.*," + Convert.ToString(bTable ? "checkfortax" : "null") + " as ApplyTax from (";
                    SQLCommand = SQLCommand + "SELECT";
                    SQLCommand = SQLCommand + " '" + TableName + "' AS [table],";
                    SQLCommand = SQLCommand + " '" + tableDescription + "' AS tableName,";
                    int j = 1;

                    foreach (XmlNode childNode in tableNode.ChildNodes)
                    {
                        string sTempFieldId = childNode.Attributes["id"].InnerXml;

                        // For ids containing cm23, a null code, customer type or service column
                        // shows as 'ALL'. A field named cd17_date is cast to varchar(11) here and
                        // below, and every other field to varchar(50).
                        if (TableName.IndexOf("cm23") >= 0)
                        {
                            if (sTempFieldId.IndexOf("_code") >= 0 || sTempFieldId.IndexOf("_custtype") >= 0 || sTempFieldId.IndexOf("_serv") >= 0)
                            {
                                SQLCommand = SQLCommand + "IsNull(Cast(" + childNode.Attributes["id"].InnerXml + " as varchar(50)), 'ALL') AS field" + j.ToString() + ",";
                            }
                            else
                            {
                                if (childNode.Attributes["id"].InnerXml.ToLower().Equals("cd17_date"))
                                {
                                    SQLCommand = SQLCommand + "Cast(" + childNode.Attributes["id"].InnerXml + " as varchar(11)) AS field" + j.ToString() + ",";
                                }
                                else
                                {
                                    SQLCommand = SQLCommand + "Cast(" + childNode.Attributes["id"].InnerXml + " as varchar(50)) AS field" + j.ToString() + ",";
                                }
                            }
                        }
                        else if (childNode.Attributes["id"].InnerXml.ToLower().Equals("cd17_date"))
                        {
                            SQLCommand = SQLCommand + "Cast(" + childNode.Attributes["id"].InnerXml + " as varchar(11)) AS field" + j.ToString() + ",";
                        }
                        else
                        {
                            SQLCommand = SQLCommand + "Cast(" + childNode.Attributes["id"].InnerXml + " as varchar(50)) AS field" + j.ToString() + ",";
                        }
                        SQLCommand = SQLCommand + " '" + childNode.Attributes["description"].InnerXml + "' AS desc" + j.ToString() + ",";
                        j++;
                    }
                    for (int k = j; k <= 11; k++)
                    {
                        SQLCommand = SQLCommand + " '' AS field" + k.ToString() + ",";
                        SQLCommand = SQLCommand + " '' AS desc" + k.ToString() + ",";
                    }
                    SQLCommand = SQLCommand.Trim(new char[] { ',' }) + " FROM " + TableName;
                    if (TableName.StartsWith("cd45"))
                    {
                        // cd45 rows are joined to cd44 on the cd45_comp column.
                        SQLCommand += " left outer join cd44 on cd45.cd45_comp = cd44.cd44_code";
                    }
                    // The active column is named after the table; for example, cm12 with status 2
                    // adds where cm12_active = 0. The special tables never get this filter.
                    if (_codestatus != 0 && !SpecialCodes.Contains(TableName.ToLower()))
                    {
                        // For the cross-database cccodes table, the name gains a second cccodes,
                        // so the condition qualifies cccodes_active with the full table path.
                        if (TableName.Contains("MELTEREN_DATA.dbo.cccodes"))
                        {
                            TableName = "MELTEREN_DATA.dbo.cccodes.cccodes";
                        }
                        SQLCommand = SQLCommand + " where " + TableName + "_active = " + (_codestatus == 1 ? "1" : _codestatus == 2 ? "0" : "1").ToString();
                    }

                    SQLCommand += ") E ";

                    // ApplyTax becomes the code itself when a link row joins it to a linked code,
                    // and otherwise null. Subquery D uses the same joins as GetSQLCommandFromXML3.
                    // Placeholders: {0} is the code column of table {1}; {2} is the link table,
                    // whose column {3} matches the code; {4} is the link column matched to {5},
                    // the code of table {6}.
                    if (bTable)
                    {
                        bShowTax = true;
                        SQLCommand += @"left outer join (select distinct A.field1 as checkfortax from 
                        (SELECT Cast({0} as varchar(50)) AS field1 FROM {1}) A
                        left outer join {2} B
                        on A.field1 = {3}
                        left outer join {6} C
                        on {4} = {5}
                        where {5} is not null
                        ) D
                        on E.field1 = D.checkfortax";

                        // For example, cm12 gives D as the distinct cm12_code values that join
                        // through cm21a (CM21A_ACTV) and CM21A_TXID to a cm20 code. The other
                        // seven ids follow the same pattern with their own link tables.
                        if (sybase_cm12)
                        {
                            SQLCommand = String.Format(SQLCommand, "cm12_code", "cm12",
                            "cm21a", "B.CM21A_ACTV", "B.CM21A_TXID", "C.cm20_code", "cm20");
                        }
                        else if (sybase_cd09)
                        {
                            SQLCommand = String.Format(SQLCommand, "cd09_code", "cd09",
                             "cm21d", "B.CM21D_JURI", "B.CM21D_TXID", "C.cm20_code", "cm20");
                        }
                        else if (sybase_mt00)
                        {
                            SQLCommand = String.Format(SQLCommand, "mt00_code", "mt00",
                            "cm21c", "B.CM21C_MISC", "B.CM21C_TXID", "C.cm20_code", "cm20");
                        }
                        else if (sybase_lm04)
                        {
                            SQLCommand = String.Format(SQLCommand, "lm04_code", "lm04",
                            "cm21b", "B.CM21B_MATL", "B.CM21B_TXID", "C.cm20_code", "cm20");
                        }
                        else if (sybase_cd14)
                        {
                            SQLCommand = String.Format(SQLCommand, "cd14_code", "cd14",
                            "rm00a", "B.RM00A_ROUT", "B.RM00A_SERV", "C.cd05_code", "cd05");
                        }
                        else if (sybase_cd13)
                        {
                            SQLCommand = String.Format(SQLCommand, "cd13_code", "cd13",
                            "rm00c", "B.RM00C_TRUK", "B.RM00C_ROUT", "C.cd14_code", "cd14");
                        }
                        else if (sybase_cd16)
                        {
                            SQLCommand = String.Format(SQLCommand, "cd16_code", "cd16",
                            "rm00b", "B.RM00B_CONT", "B.RM00B_SERV", "C.cd05_code", "cd05");
                        }
                        else if (sybase_cd24)
                        {
                            SQLCommand = String.Format(SQLCommand, "cd24_code", "cd24",
                            "cm21e", "B.CM21E_ORIG", "B.CM21E_TXID", "C.cm20_code", "cm20");
                        }
                    }

                    // Only added after the D join has been formatted in, so a bTable branch
                    // carries no unfilled placeholders.
                    command = command + " UNION " + SQLCommand;
                }
            }
        }
    }
}
