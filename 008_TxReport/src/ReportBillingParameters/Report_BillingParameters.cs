/*
 * Turns the stored billing run selections for the current terminal into a flat PARAM table that
 * the billing parameters report prints. CustomizeReport reads BPRM rows sorted by record kind,
 * either from a per-terminal BPRM_ table or from the shared BPRM table filtered by terminal; an
 * empty result returns false before any parameter is set. Each row is translated by its BPRM_REC
 * value into labelled lines under a section name, and flags carried across loop passes decide
 * which customer header is printed. Finally the source rows are cleared and the PARAM table is
 * added as the report data.
 */
using System;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportBillingParameters
{
    public class Report_BillingParameters: TxReport.ReportBase.TxReport
    {
        private string _terminalID;
        /// <summary>
        /// True selects the billing run source and the billing title; false selects the inquiry
        /// source and the inquiry title.
        /// </summary>
        private bool _billing;

        public Report_BillingParameters(bool isBilling)
            :base()
        {
            _terminalID = User.sTerminalID;
            _billing = isBilling;
            CrystalReport = new CrystalReportBillingParameters();
            ReportDataSet = new DatasetBillingParameters();
            ReportFileName = "CrystalReportBillingParameters.rpt";
            bDefaultReport = CustReport.bDefault_ReportBillingParameters;
            TopMargin = 500;
        }

        public override Boolean CustomizeReport()
        {
            DataSet _ds = new DataSet();
            string field;
            string field1;
            // The user stamp is the ID, the short date and the short time, separated by spaces.
            string userField = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            // bAllCust is set once an All, Range or Selected customer header has been written, and
            // it suppresses the customer type section. bAllType is set after the customer type
            // header is written, so that header appears only once.
            bool bAllCust = false;
            bool bAllType = false;
            DataTable parameters;
            string billingType;
            int i;

            // In billing mode the table name is BPRM_ plus the terminal ID, wrapped in brackets
            // with any closing bracket doubled so the name stays one identifier; for example
            // terminal T1 reads [BPRM_T1].
            if (_billing)
            {
                _ds = dbCompany.GetDataSet("SELECT BPRM.*, CD11_DESC FROM [BPRM_" + (User.sTerminalID ?? "").Replace("]", "]]") + 
                    "] BPRM LEFT OUTER JOIN CD11 ON BPRM_CODE = CD11_CODE ORDER BY BPRM_REC, BPRM_CODE, BPRM_CUST", "BPRM");
            }
            else  //Billing Inquiry
            {
                // Inquiry mode reads the shared BPRM table and matches BPRM_TERMID against the
                // terminal ID with single quotes doubled. Both branches sort by BPRM_REC, then
                // BPRM_CODE, then BPRM_CUST, so within one code a customer row with BPRM_CUST 0
                // comes before that code's customer list rows.
                _ds = dbCompany.GetDataSet("SELECT BPRM.*, CD11_DESC FROM BPRM LEFT OUTER JOIN CD11 ON BPRM_CODE = CD11_CODE WHERE BPRM_TERMID ='" + 
                    (User.sTerminalID ?? "").Replace("'", "''") + "' ORDER BY BPRM_REC, BPRM_CODE, BPRM_CUST", "BPRM");
            }

            // With no rows, false is returned; no parameter has been set and ReportDataSet is
            // still the typed data set from the constructor.
            if (_ds.Tables["BPRM"].Rows.Count == 0)
            {
                return false;
            }

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("userIdField", userField);
            if(_billing)
            {
                SetDiscreteParameterValue("reportTitle", "Customer Billing Parameters");
            }
            else
            {
                SetDiscreteParameterValue("reportTitle", "Customer Billing Inquiry Parameters");
            }
            // In PARAM, PARAM_NAME is the label, PARAM_VALUE the value and PARAM_TYPE the section
            // the row belongs to. PARAM_FIELD1 to PARAM_FIELD3 hold column values for list rows
            // such as site, service and name. No row gives PARAM_FIELD4 any content.
            parameters = new DataTable();
            parameters.Columns.Add("PARAM_NAME", typeof(String));
            parameters.Columns.Add("PARAM_VALUE", typeof(String));
            parameters.Columns.Add("PARAM_TYPE", typeof(String));
            parameters.Columns.Add("PARAM_FIELD1", typeof(String));
            parameters.Columns.Add("PARAM_FIELD2", typeof(String));
            parameters.Columns.Add("PARAM_FIELD3", typeof(String));
            parameters.Columns.Add("PARAM_FIELD4", typeof(String));
            parameters.TableName = "PARAM";
            // The billing type comes from BPRM_CODE of the first row, which after the sort has the
            // lowest BPRM_REC. It controls which customer columns and sections appear; for example
            // HW adds the site and service columns and the bill cycle section.
            billingType = _ds.Tables["BPRM"].Rows[0]["BPRM_CODE"].ToString();
            parameters.Rows.Add(new object[] { "User: ", MelveZo.User.strUserId, "General", "", "", "", "" });
            // The first two rows stamp the user and the start time; the start time is the
            // abbreviated weekday, month, two-digit day and year, followed by the short time.
            parameters.Rows.Add(new object[] { "Started: ", System.DateTime.Today.ToString("ddd MMM dd, yyyy") + " " + System.DateTime.Now.ToShortTimeString(), "General", "", "", "", "" });
            // The Billing Type line is added only when the company type starts with 11, and only
            // for the codes H, W and HW; any other code adds no line.
            if (MelveZo.User.sCompanyType.Substring(0, 2) == "11")
            {
                switch(billingType)
                {
                    case "H":
                        parameters.Rows.Add(new object[] { "Billing Type: ", "Hauling", "General", "", "", "", "" });
                        break;
                    case "W":
                        parameters.Rows.Add(new object[] { "Billing Type: ", "Scale", "General", "", "", "", "" });
                        break;
                    case "HW":
                        parameters.Rows.Add(new object[] { "Billing Type: ", "Hauling & Scale", "General", "", "", "", "" });
                        break;
                    default:
                        break;
                }
            }
            // Each BPRM row adds zero or more PARAM rows depending on its BPRM_REC; values other
            // than 1 to 5 add nothing.
            for (i = 0; i < _ds.Tables[0].Rows.Count; i++)
            {
                switch ((int)_ds.Tables[0].Rows[i]["BPRM_REC"])
                {
                    case 1:  //Start of Report
                        field = _ds.Tables[0].Rows[i]["BPRM_DESC"].ToString();
                        // A description starting with Billing prints the invoice date from
                        // BPRM_IDTE. Any other description, including one shorter than seven
                        // characters, prints a presumed date from BPRM_BDTE.
                        if (field.Length >= 7 && field.Substring(0, 7) == "Billing") 
                        {
                            parameters.Rows.Add(new object[] { "Invoice Date: ", ((DateTime)_ds.Tables[0].Rows[i]["BPRM_IDTE"]).ToShortDateString(), "General", "", "", "", "" });
                        }
                        else
                        {
                            parameters.Rows.Add(new object[] { "Presumed Invoice Date: ", ((DateTime)_ds.Tables[0].Rows[i]["BPRM_BDTE"]).ToShortDateString(), "General", "", "", "", "" });
                        }
                        // The Services and Recurring Charges flags print only for H and HW
                        // billing, while Disposal and Miscellaneous print for every billing type.
                        if (billingType == "H" || billingType == "HW")
                        {
                            field = (bool)_ds.Tables[0].Rows[i]["BPRM_SERVICE"] ? "Yes" : "No";
                            parameters.Rows.Add(new object[] { "Services: ", field, "General", "", "", "", "" });
                            field = (bool)_ds.Tables[0].Rows[i]["BPRM_PERIOD"] ? "Yes" : "No";
                            parameters.Rows.Add(new object[] { "Recurring Charges: ", field, "General", "", "", "", "" });
                        }
                        field = (bool)_ds.Tables[0].Rows[i]["BPRM_DISPOSAL"] ? "Yes" : "No";
                        parameters.Rows.Add(new object[] { "Disposal: ", field, "General", "", "", "", "" });
                        field = (bool)_ds.Tables[0].Rows[i]["BPRM_MISCTRAN"] ? "Yes" : "No";
                        parameters.Rows.Add(new object[] { "Miscellaneous: ", field, "General", "", "", "", "" });
                        break;
                    case 2:  //Customers
                        // BPRM_CUST 0 marks a selection header row, and its BPRM_ALL gives the
                        // mode: 1 all, 2 range, 3 selected, 4 customer types. Rows with a nonzero
                        // BPRM_CUST are list entries printed under whichever header was written
                        // earlier.
                        if ((int)_ds.Tables[0].Rows[i]["BPRM_CUST"] == 0)
                        {
                            switch((int)_ds.Tables[0].Rows[i]["BPRM_ALL"])
                            {
                                case 1:
                                    parameters.Rows.Add(new object[] {"Customer Selection:", "All Customers", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "Excluded Customers", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    if (billingType == "H" || billingType == "HW")
                                    {
                                        // These are the column headings for the customer list: H
                                        // and HW show site and service, while other types show
                                        // contract in PARAM_FIELD1 and leave PARAM_FIELD2 empty.
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Site", "Service", "Name", "" });
                                    }
                                    else
                                    {
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Contract", "", "Name", "" });
                                    }
                                    bAllCust = true;
                                    break;
                                case 2:
                                    parameters.Rows.Add(new object[] { "Customer Selection:", "Range of Customers", "Customers", "", "", "", "" });
                                    // The range bounds are read as integers and printed as plain
                                    // numbers, for example 100 and 250.
                                    parameters.Rows.Add(new object[] { "Customer From:", ((int)_ds.Tables[0].Rows[i]["BPRM_FROM"]).ToString(), "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "Customer To:", ((int)_ds.Tables[0].Rows[i]["BPRM_TO"]).ToString(), "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "Excluded Customers", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    if (billingType == "H" || billingType == "HW")
                                    {
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Site", "Service", "Name", "" });
                                    }
                                    else
                                    {
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Contract", "", "Name", "" });
                                    }
                                    bAllCust = true;
                                    break;
                                case 3:
                                    parameters.Rows.Add(new object[] { "Customer Selection:", "Selected Customers", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    // In selected mode the list that follows is headed Included
                                    // Customers rather than Excluded Customers.
                                    parameters.Rows.Add(new object[] { "", "Included Customers", "Customers", "", "", "", "" });
                                    parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                    if (billingType == "H" || billingType == "HW")
                                    {
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Site", "Service", "Name", "" });
                                    }
                                    else
                                    {
                                        parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Contract", "", "Name", "" });
                                    }
                                    bAllCust = true;
                                    break;
                                case 4:
                                    // Type rows are ignored once an All, Range or Selected header
                                    // has been written, so when modes are mixed only the customer
                                    // header that came first is printed.
                                    if (bAllCust)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // The first type row writes the section header and column
                                        // headings but not its own type. Each later type row adds
                                        // one Customers Type line with its CD11_DESC, which is
                                        // empty when the left join found no CD11 match.
                                        if (!bAllType)
                                        {
                                            parameters.Rows.Add(new object[] { "Customer Selection:", "Customers Types", "Customers", "", "", "", "" });
                                            parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                            parameters.Rows.Add(new object[] { "", "Excluded Customers", "Customers", "", "", "", "" });
                                            parameters.Rows.Add(new object[] { "", "", "Customers", "", "", "", "" });
                                            if (billingType == "H" || billingType == "HW")
                                            {
                                                parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Site", "Service", "Name", "" });
                                            }
                                            else
                                            {
                                                parameters.Rows.Add(new object[] { "", "Cust", "Customers", "Contract", "", "Name", "" });
                                            }
                                            bAllType = true;
                                        }
                                        else
                                        {
                                            parameters.Rows.Add(new object[] { "Customers Type:", _ds.Tables[0].Rows[i]["CD11_DESC"].ToString(), "Customers", "", "", "", "" });
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // A list entry shows its site or contract and prints All when the
                            // stored value is 0; for example site 0 gives All and site 12 gives
                            // 12.
                            if (billingType == "H" || billingType == "HW")
                            {
                                if (_ds.Tables[0].Rows[i]["BPRM_SITE"].ToString() == "0")
                                {
                                    field = "All";
                                }
                                else
                                {
                                    field = _ds.Tables[0].Rows[i]["BPRM_SITE"].ToString();
                                }
                            }
                            else
                            {
                                if (_ds.Tables[0].Rows[i]["BPRM_CONTRACT"].ToString() == "0")
                                {
                                    field = "All";
                                }
                                else
                                {
                                    field = _ds.Tables[0].Rows[i]["BPRM_CONTRACT"].ToString();
                                }
                            }
                            // Service is shown only for H and HW, with 0 printed as All; other
                            // types leave it empty to match their blank heading column.
                            if (billingType == "H" || billingType == "HW")
                            {
                                if (_ds.Tables[0].Rows[i]["BPRM_SERV"].ToString() == "0")
                                {
                                    field1 = "All";
                                }
                                else
                                {
                                    field1 = _ds.Tables[0].Rows[i]["BPRM_SERV"].ToString();
                                }
                            }
                            else
                            {
                                field1 = "";
                            }
                            // The customer number goes in PARAM_VALUE under the Cust heading, and
                            // BPRM_DESC goes in PARAM_FIELD3 under the Name heading.
                            parameters.Rows.Add(new object[] { "", _ds.Tables[0].Rows[i]["BPRM_CUST"].ToString(), "Customers", field, field1, _ds.Tables[0].Rows[i]["BPRM_DESC"].ToString(), "" });
                        }
                        break;
                    case 3:  //Billing Groups
                        // A non-null BPRM_ALL marks the group header row: 1 prints All Billing
                        // Groups and any other value prints Selected Groups Only, followed by a
                        // blank row and a Description heading. Each row with a null BPRM_ALL lists
                        // one group description.
                        if (_ds.Tables[0].Rows[i]["BPRM_ALL"] != DBNull.Value)
                        {
                            if ((int)_ds.Tables[0].Rows[i]["BPRM_ALL"] == 1)
                            {
                                parameters.Rows.Add(new object[] { "Billing Group Selection:", "All Billing Groups", "Billing Groups", "", "", "", "" });
                            }
                            else
                            {
                                parameters.Rows.Add(new object[] { "Billing Group Selection:", "Selected Groups Only", "Billing Groups", "", "", "", "" });
                            }
                            parameters.Rows.Add(new object[] { "", "", "Billing Groups", "", "", "", "" });
                            parameters.Rows.Add(new object[] { "", "", "Billing Groups", "", "Description", "", "" });
                        }
                        else
                        {
                            parameters.Rows.Add(new object[] { "", "", "Billing Groups", "", _ds.Tables[0].Rows[i]["BPRM_DESC"].ToString(), "", "" });
                        }
                        break;
                    case 4:  //Bill Cycle
                        // Bill cycles are printed only for H and HW billing; rows for W or any
                        // other code are skipped.
                        if (!(billingType == "H" || billingType == "HW"))
                        {
                            break;
                        }
                        // A BPRM_CODE of exactly two spaces marks the bill cycle header row. Other
                        // rows list a cycle, with its BPRM_BDTE date under Bill To and its
                        // description beside it.
                        if(_ds.Tables[0].Rows[i]["BPRM_CODE"].ToString() == "  ")
                        {
                            if ((int)_ds.Tables[0].Rows[i]["BPRM_ALL"] == 1)
                            {
                                parameters.Rows.Add(new object[] { "Bill Cycle Selection:", "All Bill Cycles", "Bill Cycles", "", "", "", "" });
                            }
                            else
                            {
                                parameters.Rows.Add(new object[] { "Bill Cycle Selection:", "Selected Bill Cycles Only", "Bill Cycles", "", "", "", "" });
                            }
                            parameters.Rows.Add(new object[] { "", "", "Bill Cycles", "", "", "", "" });
                            parameters.Rows.Add(new object[] { "", "", "Bill Cycles", "Bill To", "Description", "" });
                        }
                        else
                        {
                            parameters.Rows.Add(new object[] { "", "", "Bill Cycles", ((DateTime)_ds.Tables[0].Rows[i]["BPRM_BDTE"]).ToShortDateString(), _ds.Tables[0].Rows[i]["BPRM_DESC"].ToString(), "" });
                        }
                        break;
                    case 5: //Miscellaneous
                        // Miscellaneous rows follow the same header and list pattern as billing
                        // groups, keyed on whether BPRM_ALL is null.
                        if (_ds.Tables[0].Rows[i]["BPRM_ALL"] != DBNull.Value)
                        {
                            if ((int)_ds.Tables[0].Rows[i]["BPRM_ALL"] == 1)
                            {
                                parameters.Rows.Add(new object[] { "Miscellaneous Selection:", "All Miscellaneous", "Miscellaneous Transactions", "", "", "", "" });
                            }
                            else
                            {
                                parameters.Rows.Add(new object[] { "Miscellaneous Selection:", "Selected Miscellaneous Only", "Miscellaneous Transactions", "", "", "", "" });
                            }
                            parameters.Rows.Add(new object[] { "", "", "Miscellaneous Transactions", "", "", "", "" });
                            parameters.Rows.Add(new object[] { "", "", "Miscellaneous Transactions", "", "Description", "", "" });
                        }
                        else
                        {
                            parameters.Rows.Add(new object[] { "", "", "Miscellaneous Transactions", "", _ds.Tables[0].Rows[i]["BPRM_DESC"].ToString(), "", "" });
                        }
                        break;
                    default:
                        break;
                }
            }
            // Clear empties every table already in _ds, including BPRM, so the report receives an
            // empty BPRM table plus PARAM. PARAM is added after the clear, so its rows survive.
            parameters.AcceptChanges();
            _ds.Clear();
            _ds.Tables.Add(parameters);
            ReportDataSet = _ds;
            return true;
        }
    }
}
