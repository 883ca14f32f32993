/*
 * Imports the rows of a disposal-ticket DataView into the company's LM02 ticket table and builds a
 * report dataset that lists each kept row with its rejection reason. The constructor loads the
 * unit conversion table. DoImport walks the rows sorted by facility and ticket number and fills a
 * TicketInfo for each row. It then sends the ticket through duplicate checks, one identification
 * step (work order, call id, route and sequence, or non-billable route), pricing in
 * DetermineBillingAmount and the table checks in _CheckTicket. Rows that share a ticket number
 * share loop state, so a material that fails stops the later materials of that ticket from being
 * saved. Each accepted row is written by one SQL batch in _SaveTicket, and Processed and Rejected
 * expose the running counts.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace JalreRa.DisposalTickets
{
    /// <summary>
    /// Holds the import inputs, one company database object and running counters. DoImport does the
    /// work, and the counters and the returned dataset keep growing if it is called again on the
    /// same instance.
    /// </summary>
    public class TxImportTickets
    {
        /// <summary>
        /// The constructor replaces this with the caller's view, and DoImport re-sorts it before
        /// walking its rows.
        /// </summary>
        private DataView _dv = new DataView();
        /// <summary>
        /// Searched by IsInImportFile through DataView.Find on ticket number and ticket date, so a
        /// non-null view must be sorted on exactly those two keys in that order. A null value turns
        /// that check off.
        /// </summary>
        private DataView _dvBak = new DataView();
        /// <summary>
        /// Receives one row per imported line from _AddToDataSet and is returned by DoImport as the
        /// report source.
        /// </summary>
        private TxReport.ReportImportDisposalTickets.Dataset_ImportDisposalTickets _dsImport; 
        /// <summary>
        /// Selects the source of the route date, call id and time in/out: with this set, the route
        /// date comes from the ticket date and the others are zeroed.
        /// </summary>
        private bool _isDBF;
        /// <summary>
        /// Caches the CM05/CM04 lookup for the last customer, site and service, so consecutive rows
        /// for the same service reuse one query.
        /// </summary>
        private DataView _dvService;
        /// <summary>
        /// Copied into every ticket's site. An empty string makes every row be rejected.
        /// </summary>
        private string _strFacility;
        /// <summary>
        /// Raised for each row and lowered when the facility is missing or the row is found in the
        /// backup view. Rows rejected for other reasons stay counted.
        /// </summary>
        private int _nProcessed;
        /// <summary>
        /// Raised only inside _WriteRejection, once per row, at that row's first rejection.
        /// </summary>
        private int _nRejected;
        private string _company;
        /// <summary>
        /// When false, _SaveTicket also finds or creates a DISPLOG log number and records each
        /// saved ticket under it.
        /// </summary>
        private bool _bBatchClose;

        /// <summary>
        /// Conversion table keyed by from-unit and to-unit. DetermineBillingAmount calls Find with
        /// two keys, which needs the two-column sort set in the constructor.
        /// </summary>
        private DataView _dvUOM;
        /// <summary>
        /// Built when the instance is created, from the static MelveZo.User connection settings.
        /// Every query in this class goes through it, with table names prefixed by the company's
        /// database name.
        /// </summary>
        private MelveZo.Database _m_dbCompany = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);

        #region properties
        /// <summary>
        /// Read after DoImport. Because the decrements happen inside the loop, the value is only
        /// final once DoImport returns.
        /// </summary>
        public int Processed { get { return _nProcessed; } }
        public int Rejected { get { return _nRejected; } }
        #endregion

        /// <summary>
        /// Stores the inputs and zeroes the counters. The LM06 query runs here, so a bad company
        /// code fails when the object is constructed rather than when DoImport is called.
        /// </summary>
        public TxImportTickets(DataView dv, DataView dvBak, bool isDBF, string strFacility, string company, bool bBatchClose)
        {
            _dv = dv;
            _dvBak = dvBak;
            _isDBF = isDBF;
            _strFacility = strFacility;
            _nProcessed = 0;
            _nRejected = 0;
            _company = company;
            _bBatchClose = bBatchClose;
            _dsImport = new TxReport.ReportImportDisposalTickets.Dataset_ImportDisposalTickets();

            // The company code is pasted into the database name, so the code must match an
            // existing company database.
            _dvUOM = _m_dbCompany.GetDataView("SELECT * FROM MELTEREN_" + _company + "_COMP.dbo.LM06 ", "LM06");
            _dvUOM.Sort = "LM06_UOM1, LM06_UOM2";
        }

        /// <summary>
        /// The three flags decide whether the bill of lading, purchase order and carrier text are
        /// saved or blanked in _SaveTicket. Every row that is not found in the backup view gets a
        /// report row, whether it was saved or rejected.
        /// </summary>
        public TxReport.ReportImportDisposalTickets.Dataset_ImportDisposalTickets DoImport(bool bPrintBOL, bool bPrintPO, bool bPrintCAR)
        {
            // True while the current ticket number is blocked from saving. It is reset when the
            // number changes and set again by a duplicate rejection or a failed _CheckTicket. If
            // the first row's trimmed number is empty, it equals the initial strOldTicket, so the
            // flag stays true and that row is not saved.
            bool bAllOld = true;
            // Becomes true after UpdateFleetmindTicket accepts the first row of a duplicate
            // number. It is passed to _SaveTicket as the update flag and cleared when the number
            // changes.
            bool bFleetmind = false;
            // The trimmed number of the previous row. Comparing against it detects the first row
            // of each ticket number.
            string strOldTicket = "";
            // Reset on every row and filled only on the first row of a number, so later materials
            // of the same ticket always see false here.
            bool bOldDup = false;
            // Decided once per import and then used in the duplicate rejection test, the update
            // path and the column list of UPDATE statements.
            bool fleetmind = false;

            //check for Fleetmind
            if (_company.ToUpper() != MelveZo.User.strLoggedInCompanyCode.ToUpper() && MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT) {
                // Only reached when importing into a company other than the logged-in one under
                // the Weigh_iT software type. Any TR01 row whose GPS value starts with OBC: or
                // FM:, or any AN_ROUTE row for the company, sets fleetmind.
                int rc1 = _m_dbCompany.GetRecordCount("MELTEREN_" + _company + "_COMP.dbo.TR01 WHERE TR01_GPS LIKE 'OBC:%' or tr01_gps like 'FM:%'");
                int rc2 = _m_dbCompany.GetRecordCount("MELTEREN_DATA.DBO.AN_ROUTE WHERE AN_ROUTE_COMPANY='" + _company + "'");
                if ((rc1 + rc2) > 0) {
                    fleetmind = true;
                }

            } else if (TxObjects.TxOBC.AnyInterfaceImplemented()) {
                // In every other case the flag follows whether TxOBC reports any implemented
                // interface.
                fleetmind = true;
            }

            // Sorting by facility and then number keeps all the materials of one ticket on
            // adjacent rows. The per-ticket flags depend on this, because they reset whenever the
            // number differs from the previous row.
            _dv.Sort = "XM02_DSTE, XM02_NUMB";
            int nRecord = 0;
            // The dialog range is 0 to the row count, and Progress is set to the 1-based row
            // ordinal.
            using (MelveZo.StatusDialog.LaunchStatus ld = new MelveZo.StatusDialog.LaunchStatus("Import Disposal Tickets", 0, _dv.Count))
            {
                foreach (DataRowView m_drImportRow in _dv)
                {
                    nRecord += 1;
                    ld.MessageText = "Ticket Number: " + m_drImportRow["XM02_NUMB"].ToString();
                    ld.Progress = nRecord;
                    bOldDup = false;
                    // A new ticket number clears both the block and the update mode carried over
                    // from the previous ticket.
                    if (strOldTicket != m_drImportRow["XM02_NUMB"].ToString().Trim())
                    {
                        bAllOld = false;
                        bFleetmind = false;
                    }
                    TicketInfo ti = new TicketInfo();
                    // int.Parse throws on a non-numeric value, which ends the whole import at this
                    // row.
                    if (m_drImportRow["XM02_WONU"] != DBNull.Value)
                    {
                        ti.nWorkOrder = int.Parse(m_drImportRow["XM02_WONU"].ToString());
                    }
                    else
                    {
                        ti.nWorkOrder = 0;
                    }
                    ti.strSite = _strFacility;
                    // The file's BQTY and BAMT are taken as the disposal quantity and amount. For
                    // example, 3 and 150 give a disposal rate of 50, and a zero quantity gives a
                    // rate of 0 instead of a division error.
                    ti.dLM02_DQTY = decimal.Parse(m_drImportRow["XM02_BQTY"].ToString());
                    ti.dLM02_DAMT = decimal.Parse(m_drImportRow["XM02_BAMT"].ToString());
                    if (ti.dLM02_DQTY != 0)
                    {
                        ti.dLM02_DRATE = ti.dLM02_DAMT / ti.dLM02_DQTY;
                    }
                    else
                    {
                        ti.dLM02_DRATE = 0;
                    }
                    ti.strMaterial = m_drImportRow["XM02_MATL"].ToString().Trim();
                    // Both units start from XM02_BUOM. DetermineBillingAmount later replaces the
                    // billing unit with the unit of the rate it finds, and the disposal unit keeps
                    // the file value.
                    ti.strDUOM = m_drImportRow["XM02_BUOM"].ToString().Trim().ToUpper();
                    ti.strBUOM = m_drImportRow["XM02_BUOM"].ToString().Trim().ToUpper();
                    ti.strTicketNumber = m_drImportRow["XM02_NUMB"].ToString().Trim();
                    // A direct cast, so XM02_DATE must hold a DateTime. A DBNull value throws
                    // here.
                    ti.dtLM02_DATE = (DateTime)m_drImportRow["XM02_DATE"];
                    if (m_drImportRow["XM02_ROUT"] != DBNull.Value)
                    {
                        ti.nRoute = int.Parse(m_drImportRow["XM02_ROUT"].ToString());
                    }
                    else
                    {
                        ti.nRoute = 0;
                    }
                    // In file mode there is no separate route date column, so a row with a route
                    // uses its ticket date as the route date. Time in and out set to
                    // DateTime.MinValue are written as NULL in _SaveTicket.
                    if (_isDBF)
                    {
                        if (m_drImportRow["XM02_ROUT"] != DBNull.Value)
                        {
                            // When XM02_ROUT is null the route date is left as TicketInfo set it.
                            ti.dtRouteDate = (DateTime)m_drImportRow["XM02_DATE"];
                        }
                        ti.nCallId = 0;
                        ti.dtLM02_TIN = DateTime.MinValue;
                        ti.dtLM02_TOUT = DateTime.MinValue;
                    }
                    else
                    {
                        // DateTime.Parse reads the text form of the value under the current
                        // culture.
                        if (m_drImportRow["XM02_RDATE"] != DBNull.Value)
                        {
                            ti.dtRouteDate = DateTime.Parse(m_drImportRow["XM02_RDATE"].ToString());
                        }
                        if (m_drImportRow["XM02_CALLID"] != DBNull.Value)
                        {
                            ti.nCallId = int.Parse(m_drImportRow["XM02_CALLID"].ToString());
                        }
                        else
                        {
                            ti.nCallId = 0;
                        }

                        // Both time columns are cast directly and must not be null in this mode.
                        ti.dtLM02_TIN = (DateTime)m_drImportRow["xm02_dtei"];
                        ti.dtLM02_TOUT = (DateTime)m_drImportRow["xm02_dteo"];
                    }
                    // XM02_SEQU is the call sequence on the route. Zero means no sequence, which
                    // steers the identification step below away from CheckRouteSeq.
                    if (m_drImportRow["XM02_SEQU"] != DBNull.Value)
                    {
                        ti.dCALL = decimal.Parse(m_drImportRow["XM02_SEQU"].ToString());
                    }
                    else
                    {
                        ti.dCALL = 0.00M;
                    }
                    // These three strings are stored as read here. _SaveTicket later escapes them
                    // or blanks them, depending on the print flags.
                    ti.strBLAD = m_drImportRow["xm02_blad"].ToString();
                    ti.strPORD = m_drImportRow["xm02_pord"].ToString();
                    ti.strCARR = m_drImportRow["xm02_carr"].ToString();
                    ti.bLM02_LEED = System.Convert.ToBoolean(m_drImportRow["xm02_leed"]);                    
                    // A LEED weight is kept only when the billing unit's TxUOM type is 3.
                    // Otherwise the weight is 0 and the unit is null, and a null unit is written
                    // as an empty string in the SQL.
                    if (ti.bLM02_LEED)
                    {
                        TxObjects.TxUOM uom = new TxObjects.TxUOM(ti.strBUOM);
                        if (uom.Type == 3)
                        {
                            ti.strLUOM = m_drImportRow["XM02_DUOM"].ToString().Trim().ToUpper();
                            ti.dLM02_LEEDWEIGHT = decimal.Parse(m_drImportRow["XM02_DQTY"].ToString());
                        }
                        else
                        {
                            ti.strLUOM = null;
                            ti.dLM02_LEEDWEIGHT = 0.00M;
                        }
                    }
                    else { ti.strLUOM = null; ti.dLM02_LEEDWEIGHT = 0.00M;}
                    

                    // Counted before any check. The branches below lower the count for the two
                    // cases that should not be counted.
                    _nProcessed += 1;

                    bool b_ExistsOnCurrentImport = false;

                    //Disposal Site not defined
                    if (_strFacility == "")
                    {
                        _nProcessed -= 1;
                        _WriteRejection("Hauling facility is not defined", ref ti);
                    }
                    

                    // A row whose number and date appear in the backup view is marked not OK and
                    // left out of the report dataset. This step adds no rejection reason and no
                    // Rejected count.
                    if (_dvBak != null)
                    {
                        if (IsInImportFile(ti))
                        {
                            ti.bTicketOK = false;
                            b_ExistsOnCurrentImport = true;
                            _nProcessed -= 1;
                        }
                    }

                    // The database duplicate lookup runs only on the first row of each number. The
                    // result applies to that row, and later rows of the ticket inherit the outcome
                    // through bAllOld.
                    if (strOldTicket != ti.strTicketNumber)
                    {
                        bOldDup = IsDuplicateTicket(ti);
                    }

                    if (_dvBak != null && IsInImportFile(ti))
                    {
                        ti.bTicketOK = false;
                        b_ExistsOnCurrentImport = true;
                        _nProcessed -= 1;
                    }
                    else if (bAllOld || bOldDup)
                    {
                        // The rejection is skipped only when TxOBC has an implemented interface
                        // and fleetmind is true. In that case a duplicate first row goes on to the
                        // update path below. Otherwise setting bAllOld blocks every remaining row
                        // of this number.
                        if (!TxObjects.TxOBC.AnyInterfaceImplemented() || (TxObjects.TxOBC.AnyInterfaceImplemented() && !fleetmind))
                        {
                            _WriteRejection("Duplicate Ticket Rejected", ref ti);
                            bAllOld = true;
                        }
                    }
                    // Chooses one identification path in priority order. For example, work order
                    // 0, call id 0, route 1204 and sequence 3 go to CheckRouteSeq. The boolean
                    // results are ignored, and the outcome is read from ti.bTicketOK.
                    if (ti.bTicketOK)
                    {
                        if (ti.nWorkOrder > 0)
                        {
                            CheckWorkOrder(ref ti);
                        }
                        else if (ti.nCallId > 0)
                        {
                            CheckCallId(ref ti);
                        }
                        else if (ti.nRoute > 0 && ti.dCALL > 0)
                        {
                            CheckRouteSeq(ref ti);
                        }
                        else
                        {
                            _GetNonBillable(ref ti);
                        }
                    }

                    if (ti.bTicketOK)
                    {
                        // Updating an existing ticket needs both the detected fleetmind flag and
                        // the user-level bFleetMind setting. Without both, a duplicate that
                        // escaped rejection above is saved as a new insert.
                        if (fleetmind && MelveZo.User.bFleetMind)
                        {
                            if (bOldDup)
                            {
                                if (bAllOld)
                                {
                                    _WriteRejection("Ticket Rejected. No update was performed because the ticket failed validation on a previous material.", ref ti);
                                    bAllOld = true;
                                }
                                else
                                {
                                    // The return code is 1 for a customer, site or service
                                    // mismatch and 2 for a material missing from the stored
                                    // ticket. Any other value switches this ticket number into
                                    // update mode.
                                    int res = UpdateFleetmindTicket(ti);
                                    if (res == 1)
                                    {
                                        _WriteRejection("Duplicate Ticket Rejected. No Update can be performed because Customer/Site/Service do not match.", ref ti);
                                        bAllOld = true;
                                    }
                                    else if (res == 2)
                                    {
                                        _WriteRejection("Duplicate Ticket Rejected. No Update can be performed because the material was not found on the existing ticket.", ref ti);
                                        bAllOld = true;
                                    }
                                    else
                                    {
                                        // Setting bFleetmind makes the saves of this ticket number
                                        // an UPDATE, until the ticket number changes.
                                        bFleetmind = true;
                                    }

                                }
                            }
                        }
                    }

                    if (ti.bTicketOK)
                    {
                        // Runs after identification and pricing, because its customer, site and
                        // service checks use the values those steps filled in.
                        _CheckTicket(ref ti);

                        if (!ti.bTicketOK)
                        {
                            // A failed check blocks the later materials of this ticket. Materials
                            // saved on earlier rows of the same number stay saved.
                            bAllOld = true;
                        }
                    }

                    // Rejected rows are added as well, so the report shows each failure with its
                    // reason.
                    if (!b_ExistsOnCurrentImport)
                    {                  

                        _AddToDataSet(ref ti);
                    }
                    
                    // A row is saved only while its ticket number is unblocked and the row itself
                    // passed every check.
                    if (!bAllOld)
                    {
                        if (ti.bTicketOK)
                        {
                            // The file's own facility code is passed on so that _SaveTicket can
                            // find the matching LF05H ticket when it copies LEED breakdown and
                            // image rows.
                            string sW_Fcty = m_drImportRow["XM02_DSTE"].ToString().Trim();
                            _SaveTicket(ref ti, bPrintBOL, bPrintPO, bPrintCAR, bFleetmind, sW_Fcty, fleetmind);
                        }
                    }
                    // Updated after every row, including rejected ones, so the comparisons above
                    // always refer to the row just processed.
                    strOldTicket = m_drImportRow["XM02_NUMB"].ToString().Trim();
                }
            }
            return _dsImport;
        }

        /// <summary>
        /// Appends one report row for the ticket. The service lookup is requeried only when the
        /// customer, site or service differs from the cached view, so the first call or a change of
        /// service costs one query.
        /// </summary>
        private void _AddToDataSet(ref TicketInfo ti)
        {
            if (_dvService == null || _dvService.Count == 0 || (int)_dvService[0]["CM05_CUST"] != ti.nLM02_CUST || (int)_dvService[0]["CM05_SITE"] != ti.nLM02_SITE || (int)_dvService[0]["CM05_SERV"] != ti.nLM02_SERV)
            {
                // The left join keeps the service row even when no CM04 site row exists, and the
                // site name then comes back empty.
                _dvService = _m_dbCompany.GetDataView("SELECT * FROM MELTEREN_" + _company + "_COMP.dbo.CM05 LEFT OUTER JOIN MELTEREN_" + _company + "_COMP.dbo.CM04 ON CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE WHERE CM05_CUST = " + ti.nLM02_CUST.ToString() + " AND CM05_SITE = " + ti.nLM02_SITE.ToString() + " AND CM05_SERV = " + ti.nLM02_SERV.ToString(), "CM05");
            }
            DataView dv = _dsImport.Tables["ImportTickets"].DefaultView;
            // AddNew followed by EndEdit commits the new row to the ImportTickets table that backs
            // this view.
            DataRowView drv = dv.AddNew();
            drv["Customer"] = ti.nLM02_CUST;
            drv["Site"] = ti.nLM02_SITE;
            drv["Service"] = ti.nLM02_SERV;
            drv["DisposalQty"] = ti.dLM02_DQTY;
            drv["DisposalAmt"] = ti.dLM02_DAMT;
            drv["BillingQty"] = ti.dLM02_BQTY;
            drv["BillingAmt"] = ti.dLM02_BAMT;
            drv["Date"] = ti.dtLM02_DATE;
            drv["Route"] = ti.nRoute;
            drv["Number"] = ti.strTicketNumber;
            drv["RejectionReason"] = ti.strRejectionReason;
            drv["Rejected"] = !ti.bTicketOK;
            // When no service matches, for example on a rejected row with customer 0, the site and
            // service fields get blank defaults and the size gets "0".
            if (_dvService.Count == 0)
            {
                drv["SiteName"] = "";
                drv["ServiceType"] = "";
                drv["ServiceSize"] = "0";
            }
            else
            {
                drv["SiteName"] = _dvService[0]["CM04_NAME"].ToString();
                drv["ServiceType"] = _dvService[0]["CM05_TYPE"].ToString();
                drv["ServiceSize"] = _dvService[0]["CM05_SIZE"].ToString();
            }
            drv["HasCap"] = ti.bCap;
            // int.Parse needs strCapType to hold a number. _WriteWeightCap sets it to "0", "1" or
            // "2" when a cap applies.
            drv["CapType"] = int.Parse(ti.strCapType);
            drv["CapAmount"] = ti.dWeightCap;
            drv["CapLifts"] = ti.dWeightLifts;
            drv["CapUOM"] = ti.strBUOM;
            drv["Company"] = _company;
            drv["TimeIn"] = ti.dtLM02_TIN;
            drv["TimeOut"] = ti.dtLM02_TOUT;
            drv["Leed"] = ti.bLM02_LEED;
            drv.EndEdit();
        }

        /// <summary>
        /// Builds one T-SQL batch and runs it with a single call. The batch can log the ticket,
        /// inserts a new LM02 row or updates an existing one, and for new tickets copies LEED
        /// breakdown and image rows. bUpdate chooses between insert and update, and fleetmind
        /// narrows which columns an update touches.
        /// </summary>
        private void _SaveTicket(ref TicketInfo ti, bool bPrintBOL, bool bPrintPO, bool bPrintCAR, bool bUpdate, string sW_Fcty, bool fleetmind)
        {
            string m_strSQL = "";
            string m_strSQL1 = "";
            string strRoute;
            string strRteDate;
            string strCust;
            string strSite;
            string strServ;
            string strUOM;
            string strTimeIn;
            string strTimeOut;
            string couponNumber;
            string bidTicket;
            string strSEQBegin;
            string strSEQEnd;

            // Route numbers below 1000 are stored as NULL. For example, route 250 gives NULL and
            // route 1204 gives 1204.
            strRoute = ti.nRoute < 1000 ? "NULL" : ti.nRoute.ToString();
            // An unset route date is stored as NULL. Other dates are written in the short date
            // format of the current culture.
            strRteDate = ti.dtRouteDate == DateTime.MinValue ? "NULL" : "'" + ti.dtRouteDate.ToShortDateString() + "'";

            DataView dvCalls;
            // Lists every call of the route on the route date from both RM03 and SM01 that has a
            // sequence, ordered by sequence. It runs only in the case below.
            m_strSQL1 = "DECLARE @date SMALLDATETIME SET @date = '" + ti.dtRouteDate.ToShortDateString() + "' \r\n\t\t        " +
                        "SELECT SEQU, CUST, SITE, SERV\r\n\t\t        FROM (\r\n\t\t\t        SELECT RM03_CUST AS CUST, RM03_SITE AS SITE, RM03_SERV AS SERV,RM03_SEQU AS SEQU\r\n\t\t\t        FROM MELTEREN_" + _company + "_COMP.dbo.RM03\r\n\t\t\t        WHERE RM03_DATE = @date AND RM03_ROUT =" + ti.nRoute.ToString() + " AND RM03_QTY >= 0 AND RM03_SEQU IS NOT NULL\r\n\t\t\t        UNION ALL\r\n\t\t\t        SELECT SM01_CUST AS CUST, SM01_SITE AS SITE, SM01_SERV AS SERV, SM01_SEQU AS SEQU \r\n\t\t\t        FROM MELTEREN_" + _company + "_COMP.dbo.SM01 \r\n\t\t\t        WHERE SM01_DATE = @date AND SM01_ROUT =" + ti.nRoute.ToString() + " AND SM01_SEQU IS NOT NULL\r\n\t\t        ) CALLS ORDER BY SEQU";
            
            // A ticket that has a route but no call sequence covers the whole route. The first and
            // last sequences become SEQ1 and SEQ2, so calls numbered 3, 7 and 12 give 3 and 12. In
            // every other case both bounds equal the ticket's own sequence.
            if (ti.nRoute != 0 && ti.dCALL == 0)
            {
                dvCalls = _m_dbCompany.GetDataView(m_strSQL1, "CALLS");
                if (dvCalls.Count > 0)
                {
                    dvCalls.Sort = "SEQU";
                    // An empty value becomes the SQL literal NULL instead of an empty token that
                    // would break the statement.
                    strSEQBegin = dvCalls[0]["SEQU"].ToString() == "" ? "NULL" : dvCalls[0]["SEQU"].ToString();
                    dvCalls.Sort = "SEQU DESC";
                    strSEQEnd = dvCalls[0]["SEQU"].ToString() == "" ? "NULL" : dvCalls[0]["SEQU"].ToString();
                }
                else
                {
                    // With no calls found for that route and date, both bounds fall back to the
                    // ticket's sequence, which is 0 here.
                    strSEQBegin = ti.dCALL.ToString();
                    strSEQEnd = ti.dCALL.ToString();
                }
            }
            else
            {
                strSEQBegin = ti.dCALL.ToString();
                strSEQEnd = ti.dCALL.ToString();
            }

            // Zero means unknown, so the customer, site and service are stored as NULL instead of
            // 0.
            strCust = ti.nLM02_CUST == 0 ? "NULL" : ti.nLM02_CUST.ToString();
            strSite = ti.nLM02_SITE == 0 ? "NULL" : ti.nLM02_SITE.ToString();
            strServ = ti.nLM02_SERV == 0 ? "NULL" : ti.nLM02_SERV.ToString();
            // When the billing unit is empty the disposal unit is used for both the billing unit
            // and the unit-charge unit columns.
            strUOM = ti.strBUOM == "" ? ti.strDUOM : ti.strBUOM;
            // The date and the short time are joined into one quoted literal, so any seconds are
            // dropped.
            strTimeIn = ti.dtLM02_TIN == DateTime.MinValue ? "NULL" : "'" + ti.dtLM02_TIN.ToShortDateString() + " " + ti.dtLM02_TIN.ToShortTimeString() + "'";
            strTimeOut = ti.dtLM02_TOUT == DateTime.MinValue ? "NULL" : "'" + ti.dtLM02_TOUT.ToShortDateString() + " " + ti.dtLM02_TOUT.ToShortTimeString() + "'";
            // The coupon and bid ids set by DetermineBillingAmount go in as NULL when no rate id
            // was recorded.
            couponNumber = ti.iLM02_CM09ID == 0 ? "NULL" : ti.iLM02_CM09ID.ToString();
            bidTicket = ti.iLM02_LM05ID == 0 ? "NULL" : ti.iLM02_LM05ID.ToString();

            // These three fields go into the SQL without _SqlText, so their quotes are doubled
            // here. When a flag is off the field is blanked. Because ti is passed by reference,
            // the change is also visible to the caller.
            if (bPrintBOL)
            {
                ti.strBLAD = ti.strBLAD.Replace("'", "''");
            }
            else
            {
                ti.strBLAD = "";
            }
            if (bPrintPO)
            {
                ti.strPORD = ti.strPORD.Replace("'", "''");
            }
            else
            {
                ti.strPORD = "";
            }
            if (bPrintCAR)
            {
                ti.strCARR = ti.strCARR.Replace("'", "''");
            }
            else
            {
                ti.strCARR = "";
            }

            //Si la importacion no en lote, el numero de log se crea en compania y se borran los registros de
            //displog que fueron creados en el archivo
            m_strSQL = "DECLARE @ticketId INT; ";
            // Finds the user's open log number from DISPLOG rows joined to owned LM01 facilities.
            // If there is none, it reads or creates the DISPOSAL counter in SY00 and inserts a
            // placeholder row with ticket number '~'. It then deletes any existing DISPLOG entry
            // for this ticket and site under that log, so the insert at the end of the batch
            // leaves only one entry.
            if (!_bBatchClose)
            {
                m_strSQL += "DECLARE @iCount int " +
                          	"DECLARE @currentCounter int " +       
                            "SELECT @iCount = COUNT(*) FROM MELTEREN_" + _company + "_COMP.dbo.DISPLOG " +
                            "INNER JOIN MELTEREN_" + _company + "_COMP.dbo.LM01 ON LM01_DSTE = DISPLOG_DSTE " +
                            "WHERE LM01_OWN = '1' AND DISPLOG_USERID = '" + MelveZo.User.strUserId + "' " +
                            "IF @iCount = 0 " +
                            "BEGIN " +
                            "    SELECT @iCount = COUNT(*) FROM MELTEREN_" + _company + "_COMP.dbo.SY00 WHERE SY00_TYPE = 'DISPOSAL'\t    " +
                            "    IF @iCount = 0 " +
                            "    BEGIN " +
                            "        INSERT INTO MELTEREN_" + _company + "_COMP.dbo.SY00 VALUES ( 'DISPOSAL', 1, 'Log Number - Enter Disposal Tickets' ) " +
                            "        SET @currentCounter = 1 " +
                            "    END " +
                            "    ELSE " +
                            "    BEGIN " +
                            "        SELECT @currentCounter = SY00_LAST FROM MELTEREN_" + _company + "_COMP.dbo.SY00 WHERE SY00_TYPE = 'DISPOSAL'\t    " +
                            "    END " +
                            "    INSERT INTO MELTEREN_" + _company + "_COMP.dbo.DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_MATL, DISPLOG_USERID) " +
                            "    VALUES ('" + MelveZo.User.sTerminalID + "', @currentCounter , '~', '  ', '  ', '" + MelveZo.User.strUserId + "') " +
                            "END " +
                            "ELSE " +
                            "BEGIN " +
                            "    SELECT TOP 1 @currentCounter = DISPLOG_LOGNUM FROM MELTEREN_" + _company + "_COMP.dbo.DISPLOG " +
                            "INNER JOIN MELTEREN_" + _company + "_COMP.dbo.LM01 ON LM01_DSTE = DISPLOG_DSTE " +
                            "    WHERE LM01_OWN = '1' AND DISPLOG_USERID = '" + MelveZo.User.strUserId + "' " +
                            "END " +
                            "DELETE FROM MELTEREN_" + _company + "_COMP.dbo.DISPLOG WHERE DISPLOG_USERID ='" + MelveZo.User.strUserId + "' AND DISPLOG_LOGNUM = @currentCounter AND DISPLOG_TICKNUM = '" + ti.strTicketNumber.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + _SqlText(ti.strSite) + "' ";
            }

            // A new ticket is inserted with LM02_INOT 0 and LM02_OWN '1'. Both the disposal rate
            // unit and the unit-charge unit reuse the unit values chosen above.
            if (!bUpdate)
            {
                m_strSQL += "INSERT INTO MELTEREN_" + _company + "_COMP.dbo.LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN, LM02_TIN, LM02_TOUT, LM02_CM09ID, LM02_LM05ID, LM02_LEED,\r\n                        LM02_LEEDWEIGHT, LM02_LEEDWEIGHTUOM) \r\n                        VALUES ('" + _SqlText(ti.strSite) + "','" + ti.strTicketNumber.Replace("'", "''") +
                    "', 0,'" + ti.dtLM02_DATE.ToShortDateString() + "'," + strRoute + "," + strRteDate + "," + strSEQBegin + "," + strSEQEnd + ",'" + _SqlText(ti.strMaterial) + "'," + ti.dLM02_DQTY.ToString() + ",'" + _SqlText(ti.strDUOM) + "'," + ti.dLM02_DAMT.ToString() + "," + ti.dLM02_DRATE + ",'" + _SqlText(ti.strDUOM) +
                    "'," + strCust + "," + strSite + "," + strServ + "," + ti.dLM02_BQTY.ToString() + ", '" + _SqlText(strUOM) + "'," + ti.dLM02_BAMT.ToString() + "," + ti.dLM02_UCHG.ToString() + ", '" + _SqlText(strUOM) + "','" + ti.strBLAD + "','" + ti.strCARR + "','" + ti.strPORD + "','','" + _SqlText(ti.strNote2) + "','1'," + strTimeIn + "," + strTimeOut + "," + couponNumber + "," + bidTicket + "," + Convert.ToByte(ti.bLM02_LEED).ToString() + "," + ti.dLM02_LEEDWEIGHT.ToString() + ",'" + _SqlText(ti.strLUOM) + "' ) ";

                // SCOPE_IDENTITY gives the identity of the LM02 row just inserted in this batch.
                // The breakdown copy below links its rows to that id.
                m_strSQL += " SET @ticketId = SCOPE_IDENTITY(); ";

                // Copies the LEED material breakdown of the matching LF05H ticket, found by the
                // file's facility and the ticket number, onto the new LM02 row. Nothing is copied
                // when no LF05H ticket matches.
                m_strSQL += " INSERT INTO MELTEREN_" + _company + "_COMP.dbo.LEEDW_BREAKDOWN(LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN)";
                m_strSQL += " SELECT @ticketId, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, 1 FROM LEEDW_BREAKDOWN ";
                m_strSQL += " INNER JOIN LF05H ON LF05H_ID = LEEDW_TICKETID ";
                m_strSQL += " WHERE LF05H_FCTY = '" + _SqlText(sW_Fcty) + "' AND LF05H_NUMB = '" + ti.strTicketNumber.Replace("'", "''") + "'";

                // Image rows are copied from IM03LF only when IM03 has no rows yet for this site
                // and ticket number, so saving a second material of the same ticket does not copy
                // them twice.
                m_strSQL += " IF NOT EXISTS (SELECT * FROM MELTEREN_" + _company + "_COMP.dbo.IM03 WHERE IM03_FAC ='" + _SqlText(ti.strSite) + "' AND IM03_NUMB='" + ti.strTicketNumber.Replace("'", "''") + "') BEGIN ";
                m_strSQL += " INSERT INTO MELTEREN_" + _company + "_COMP.dbo.IM03(IM03_FAC, IM03_NUMB, IM03_NAME, IM03_NOTE, IM03_FILE)";
                m_strSQL += " select '" + _SqlText(ti.strSite) + "','" + ti.strTicketNumber.Replace("'", "''") + "', IM03LF_NAME, IM03LF_NOTE, IM03LF_FILE FROM IM03LF ";
                m_strSQL += " INNER JOIN LF05H ON LF05H_ID = IM03LF_TKID ";
                m_strSQL += " WHERE LF05H_FCTY = '" + _SqlText(sW_Fcty) + "' AND LF05H_NUMB = '" + ti.strTicketNumber.Replace("'", "''") + "'";
                m_strSQL += " end ";
            }
            else
            {
                // In fleetmind mode the route and route date already on the ticket are kept.
                // Otherwise they are overwritten with this row's values.
                m_strSQL += "UPDATE MELTEREN_" + _company + "_COMP.dbo.LM02 SET " + (fleetmind ? "" : "LM02_ROUT = " + strRoute + ", LM02_RDATE = " + strRteDate + ",") + " LM02_MATL = '" + _SqlText(ti.strMaterial) + "', LM02_DQTY = " + ti.dLM02_DQTY.ToString() + ", LM02_DUOM = '" + _SqlText(ti.strDUOM) + "', LM02_DAMT = " + ti.dLM02_DAMT.ToString() +
                    ", LM02_DRATE = " + ti.dLM02_DRATE + ", LM02_DRATEUOM = '" + _SqlText(ti.strDUOM) + "', LM02_CUST = " + strCust + ", LM02_SITE = " + strSite + ", LM02_SERV = " + strServ + ", LM02_BQTY = " + ti.dLM02_BQTY.ToString() +
                    ", LM02_BUOM = '" + _SqlText(strUOM) + "', LM02_BAMT = " + ti.dLM02_BAMT.ToString() + ", LM02_UCHG = " + ti.dLM02_UCHG.ToString() + ", LM02_UCHGUOM = '" + _SqlText(strUOM) + "', LM02_BLAD = '" + ti.strBLAD + 
                    "', LM02_CARR = '" + ti.strCARR + "', LM02_PORD = '" + ti.strPORD + "', LM02_NOT2 = '" + _SqlText(ti.strNote2) + "', LM02_OWN = 1 " +
                    ", LM02_CM09ID = " + couponNumber + ", LM02_LM05ID = " + bidTicket + ", LM02_LEED = " + Convert.ToByte(ti.bLM02_LEED).ToString() + ", LM02_LEEDWEIGHT = " + ti.dLM02_LEEDWEIGHT.ToString() + ", LM02_LEEDWEIGHTUOM = '" + _SqlText(ti.strLUOM) + "'";

                // The sequence range is overwritten only when a customer is known and fleetmind is
                // off.
                if (ti.nLM02_CUST != 0 && !fleetmind)
                {
                    m_strSQL += ", LM02_SEQ1 = " + strSEQBegin + ", LM02_SEQ2 = " + strSEQEnd;
                }
                // The update touches only the row with the same site, ticket number and material.
                // A material that is not already stored changes nothing.
                m_strSQL += " WHERE LM02_DSTE = '" + _SqlText(ti.strSite) + "' AND LM02_NUMB = '" + ti.strTicketNumber.Replace("'", "''") + "' AND LM02_MATL = '" + _SqlText(ti.strMaterial) + "'";
            }
            // Records the saved ticket under the log number found or created at the start of the
            // same batch. The @currentCounter variable exists only when that opening block was
            // added.
            if (!_bBatchClose)
            {
                m_strSQL += "INSERT INTO MELTEREN_" + _company + "_COMP.dbo.DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + MelveZo.User.sTerminalID + "', @currentCounter ,'" + ti.strTicketNumber.Replace("'", "''") + "','" + _SqlText(ti.strSite) + "','N', '" + _SqlText(ti.strMaterial) + "','" + MelveZo.User.strUserId + "') ";
            }
            // The whole batch runs as one statement, so every part shares the declared variables.
            _m_dbCompany.ExcuteSqlNonQuery(m_strSQL);                
        }

        /// <summary>
        /// Records a weight cap on the ticket together with the note text later saved in LM02_NOT2.
        /// Cap type "1" means maximum and "0" means minimum. Any other constraint gives type "2",
        /// clears the cap flag and empties the note.
        /// </summary>
        private void _WriteWeightCap(decimal dWeightCap, decimal dWeightLifts, TxObjects.TxFacility.WeightCapConstraintType wcct, ref TicketInfo ti)
        {
            ti.bCap = true;
            ti.dWeightCap = dWeightCap;
            ti.dWeightLifts = dWeightLifts;
            if (wcct == TxObjects.TxFacility.WeightCapConstraintType.MAXIMUM)
            {
                ti.strCapType = "1";
                ti.strNote2 = "Disposal Over " + dWeightCap.ToString() + " " + ti.strBUOM;
            }
            else if (wcct == TxObjects.TxFacility.WeightCapConstraintType.MINIMUM)
            {
                ti.strCapType = "0";
                ti.strNote2 = "Disposal Minimum = " + dWeightCap.ToString() + " " + ti.strBUOM;
            }
            else
            {
                ti.strCapType = "2";
                ti.bCap = false;
                ti.strNote2 = "";
            }
        }

        /// <summary>
        /// Only the first reason given to a ticket is kept, and later calls do nothing. Rejected is
        /// raised only if the ticket was still OK, so a ticket already marked not OK gets the
        /// reason without being counted.
        /// </summary>
        private void _WriteRejection(string strReason, ref TicketInfo ti)
        {
            if (string.IsNullOrEmpty(ti.strRejectionReason))
            {
                ti.strRejectionReason = strReason;
                if (ti.bTicketOK)
                {
                    _nRejected += 1;
                }
                ti.bTicketOK = false;
            }
        }

        /// <summary>
        /// True when LM02 already holds any material row for this site and ticket number, whatever
        /// the material.
        /// </summary>
        private bool IsDuplicateTicket(TicketInfo ti)
        {
            string m_strSQL = "SELECT * FROM MELTEREN_" + _company + "_COMP.dbo.LM02 WHERE LM02_DSTE='" + _SqlText(ti.strSite) + "' AND LM02_NUMB='" + ti.strTicketNumber.Replace("'", "''") + "'";

            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "LM02");

            if (m_dvTemp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the facility row exists and its first column is true. The direct cast to
        /// bool needs LM01_ACTIVE to be non-null.
        /// </summary>
        private bool IsActiveFacility(string dispSite)
        {
            string m_strSQL = "SELECT LM01_ACTIVE FROM MELTEREN_" + _company + "_COMP.dbo.LM01 WHERE LM01_DSTE='" + _SqlText(dispSite) + "'";

            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "LM01");
            if (m_dvTemp.Count > 0 && (bool)m_dvTemp[0][0])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Find returns -1 when no row matches, so any index of 0 or more means the number and date
        /// pair is present.
        /// </summary>
        private bool IsInImportFile(TicketInfo ti)
        {
            int i = _dvBak.Find(new object[] { ti.strTicketNumber, ti.dtLM02_DATE });            
            return (i >= 0);
        }

        /// <summary>
        /// Each failed check calls _WriteRejection, so only the first failure becomes the reason,
        /// but every query still runs.
        /// </summary>
        private void _CheckTicket(ref TicketInfo ti)
        {
            if(!IsActiveFacility(ti.strSite))
            {
                _WriteRejection("Ticket rejected, facility inactive.", ref ti);
            }
            // An empty unit skips its CD04 lookup, so a blank unit is accepted.
            if (ti.strBUOM.Length > 0)
            {
                if (!_ExistsInTable("CD04", "CD04_CODE='" + _SqlText(ti.strBUOM) + "'"))
                {
                    _WriteRejection("Ticket rejected, invalid billing unit of measure.", ref ti);
                }
            }
            if (ti.strDUOM.Length > 0)
            {
                if (!_ExistsInTable("CD04", "CD04_CODE='" + _SqlText(ti.strDUOM) + "'"))
                {
                    _WriteRejection("Ticket rejected, invalid disposal unit of measure.", ref ti);
                }
            }
            // The customer, site and service lookups run only for tickets with both a route and a
            // sequence.
            if (ti.nRoute != 0 && ti.dCALL != 0.00M)
            {
                if (!_ExistsInTable("CM03", "CM03_CUST='" + ti.nLM02_CUST + "'"))
                {
                    _WriteRejection("Ticket rejected, invalid customer.", ref ti);
                }
            }
            if (ti.nRoute != 0 && ti.dCALL != 0.00M)
            {
                if (!_ExistsInTable("CM04", "CM04_CUST='" + ti.nLM02_CUST + "' AND CM04_SITE='" + ti.nLM02_SITE + "'"))
                {
                    _WriteRejection("Ticket rejected, invalid site.", ref ti);
                }
            }

            if (ti.nRoute != 0 && ti.dCALL != 0.00M)
            {
                // When the service is not on file, the material must at least exist in LM04 for
                // the ticket to pass.
                if (!_ExistsInTable("CM05", "CM05_CUST='" + ti.nLM02_CUST + "' AND CM05_SITE='" + ti.nLM02_SITE + "' AND CM05_SERV='" + ti.nLM02_SERV + "'"))
                {
                    //not billable service, put into material table validation
                    if (!_ExistsInTable("LM04", "LM04_CODE='" + _SqlText(ti.strMaterial) + "'"))
                    {
                        _WriteRejection("Ticket rejected, invalid material.", ref ti);
                    }
                }
            }

            // Takes the most recent LM05 rate for this material and facility that is effective on
            // or before the ticket date and whose material is active in LM04. The outer filter
            // then requires that rate itself to be active, so an inactive latest rate rejects the
            // ticket even when an older active rate exists. The date is pasted in its default
            // string form.
            string m_strSQL = @"SELECT 
	                                count(*)
                                FROM 
                                (
	                                select top 1 
		                                *
	                                from 
		                                MELTEREN_" + _company + @"_COMP.dbo.lm05 
                                    LEFT JOIN MELTEREN_" + _company + @"_COMP.dbo.LM04 ON LM04_CODE = LM05_MATL
	                                where 
		                                lm05_matl = '" + _SqlText(ti.strMaterial) + @"' and 
		                                lm05_dste = '" + _SqlText(ti.strSite) + @"' and 
		                                lm05_effd <= '" + ti.dtLM02_DATE + @"' and
                                        LM04_ACTIVE = 1
	                                order by 
		                                lm05_effd desc
                                )FACILITYRATES
                                where 
	                                LM05_ACTIVE = 1";

            if ((int)_m_dbCompany.ExecuteScalar(m_strSQL) <= 0)
            {
                _WriteRejection("Ticket rejected, invalid material for facility.", ref ti);
            }

            // The route must exist in RM01 whenever the ticket carries a positive route.
            if (ti.nRoute > 0)
            {
                if (!_ExistsInTable("RM01", "RM01_NUMB='" + ti.nRoute + "'"))
                {
                    _WriteRejection("Ticket rejected, invalid route number.", ref ti);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. null passes
        /// through, and concatenating a null string adds nothing to the SQL.
        /// </summary>
        private static string _SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The condition is pasted in as written, so callers escape any text in it themselves.
        /// Returns true if at least one row matches.
        /// </summary>
        private bool _ExistsInTable(string strTable, string strCondition)
        {
            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView("SELECT * FROM MELTEREN_" + _company + "_COMP.dbo." + strTable + " WHERE " + strCondition, strTable);
            if (m_dvTemp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Identifies the customer, site and service from the work order, then reconciles the
        /// ticket date with the order's date and prices the ticket. The first row returned is used,
        /// taken from RM03, SM01 or RM03U.
        /// </summary>
        private bool CheckWorkOrder(ref TicketInfo ti)
        {
            System.DateTime dt_Route;
            string m_strSQL;
            System.Data.DataView m_dvTemp;

            dt_Route = System.DateTime.Now;

            // Only RM03 supplies ROUTEDT. Rows from SM01 keep the ticket's route date, and rows
            // from RM03U also keep its route and sequence.
            m_strSQL = "SELECT RM03_CUST AS CUST, RM03_SITE AS [SITE], RM03_SERV AS SERV, RM03_ROUT AS ROUT, RM03_SEQU AS SEQU, RM03_DATE AS RDATE, RM03_DATE AS ROUTEDT FROM MELTEREN_" + _company + "_COMP.dbo.RM03 WHERE RM03_WONU='" + ti.nWorkOrder.ToString() + "' " +
                "UNION ALL SELECT SM01_CUST AS CUST, SM01_SITE AS [SITE], SM01_SERV AS SERV, SM01_ROUT AS ROUT, SM01_SEQU AS SEQU, SM01_DATE AS RDATE, NULL AS ROUTEDT FROM MELTEREN_" + _company + "_COMP.dbo.SM01 WHERE SM01_WONU='" + ti.nWorkOrder.ToString() + "' " +
                "UNION ALL SELECT RM03U_CUST AS CUST, RM03U_SITE AS [SITE], RM03U_SERV AS SERV, NULL AS ROUT, NULL AS SEQU, RM03U_DATE AS RDATE, NULL AS ROUTEDT FROM MELTEREN_" + _company + "_COMP.dbo.RM03U WHERE RM03U_WONU='" + ti.nWorkOrder.ToString() + "'";
            m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "RM03");
            if (m_dvTemp.Count == 0)
            {
                _WriteRejection("Ticket rejected, work order not found", ref ti);
                return false;
            }
            // These direct casts need non-null customer, site and service values on the found row.
            ti.nLM02_CUST = (int)m_dvTemp[0]["CUST"];
            ti.nLM02_SITE = (int)m_dvTemp[0]["SITE"];
            ti.nLM02_SERV = (int)m_dvTemp[0]["SERV"];
            if (m_dvTemp[0]["ROUT"] != DBNull.Value)
            {
                ti.nRoute = (int)m_dvTemp[0]["ROUT"];
            }
            if (m_dvTemp[0]["ROUTEDT"] != DBNull.Value)
            {
                ti.dtRouteDate = (DateTime)m_dvTemp[0]["ROUTEDT"];
            }
            if (m_dvTemp[0]["SEQU"] != DBNull.Value)
            {
                ti.dCALL = (decimal)m_dvTemp[0]["SEQU"];
            }
            dt_Route = (DateTime)m_dvTemp[0]["RDATE"];

            ti.bTicketOK = true;

            // Days is the whole-day part of the ticket date minus the order date. For example, a
            // ticket 3 days after the order date gives 3, and the ticket date is moved to the
            // order date. A gap of 13 days is rejected. A ticket dated before the order gives a
            // negative count, which also passes the test and takes the order date.
            TimeSpan ts_days = ti.dtLM02_DATE - dt_Route;

            // An exact date match leaves the ticket date unchanged.
            if (ts_days.Days != 0)
            {
                //Ticket is within 5 days of the Route Date?
                if (ts_days.Days < 6)
                {
                    ti.dtLM02_DATE = dt_Route;
                }
                else
                {
                    _WriteRejection("Ticket rejected.  Ticket Date - Route Date mismatch", ref ti);
                    return false;
                }
            }

            DetermineBillingAmount(ref ti);

            return true;
        }

        /// <summary>
        /// Finds the call by route date, route and sequence in RM03 or SM01, takes the customer,
        /// site and service from the first row, and prices the ticket.
        /// </summary>
        private bool CheckRouteSeq(ref TicketInfo ti)
        {
            string m_strSQL = @"SELECT RM03_CUST AS CUST, RM03_SITE AS [SITE], RM03_SERV AS SERV, RM03_ROUT AS ROUT, RM03_SEQU AS SEQU, RM03_DATE AS RDATE FROM MELTEREN_" + _company + "_COMP.dbo.RM03 WHERE RM03_DATE='" + ti.dtRouteDate.ToShortDateString() + "' AND RM03_ROUT='" + ti.nRoute + "' AND RM03_SEQU='" + ti.dCALL.ToString()
                            + @"' UNION ALL SELECT SM01_CUST AS CUST, SM01_SITE AS [SITE], SM01_SERV AS SERV, SM01_ROUT AS ROUT, SM01_SEQU AS SEQU, SM01_DATE AS RDATE FROM MELTEREN_" + _company + "_COMP.dbo.SM01 WHERE SM01_DATE='" + ti.dtRouteDate.ToShortDateString() + "' AND SM01_ROUT='" + ti.nRoute + "' AND SM01_SEQU='" + ti.dCALL.ToString() + "'";
            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "RM03");
            if (m_dvTemp.Count == 0)
            {
                _WriteRejection("Ticket rejected, cannot find call on route.", ref ti);
                return false;
            }

            ti.nLM02_CUST = (int)m_dvTemp[0]["CUST"];
            ti.nLM02_SITE = (int)m_dvTemp[0]["SITE"];
            ti.nLM02_SERV = (int)m_dvTemp[0]["SERV"];
            ti.bTicketOK = true;

            DetermineBillingAmount(ref ti);

            return true;
        }

        /// <summary>
        /// Looks up the call number in RM03 and SM01 on dates from one month before the ticket's
        /// route date onward. For example, a route date on the 15th matches calls dated from the
        /// 15th of the previous month.
        /// </summary>
        private bool CheckCallId(ref TicketInfo ti)
        {
            string m_strSQL = @"SELECT RM03_CUST AS CUST, RM03_SITE AS [SITE], RM03_SERV AS SERV, RM03_ROUT AS ROUT, RM03_SEQU AS SEQU, RM03_DATE AS RDATE, RM03_WONU AS WONU FROM MELTEREN_" + _company + "_COMP.dbo.RM03 WHERE RM03_DATE >= '" + ti.dtRouteDate.AddMonths(-1).ToShortDateString() + "' AND RM03_CALLNUMBER=" + ti.nCallId.ToString()
                            + @"UNION ALL SELECT SM01_CUST AS CUST, SM01_SITE AS [SITE], SM01_SERV AS SERV, SM01_ROUT AS ROUT, SM01_SEQU AS SEQU, SM01_DATE AS RDATE, SM01_WONU AS WONU FROM MELTEREN_" + _company + "_COMP.dbo.SM01 WHERE SM01_DATE >= '" + ti.dtRouteDate.AddMonths(-1).ToShortDateString() + "' AND SM01_CALLNUMBER=" + ti.nCallId.ToString();
            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "RM03");
            if (m_dvTemp.Count == 0)
            {
                _WriteRejection("Ticket rejected, cannot identify call on route.", ref ti);
                return false;
            }

            ti.nLM02_CUST = (int)m_dvTemp[0]["CUST"];
            ti.nLM02_SITE = (int)m_dvTemp[0]["SITE"];
            ti.nLM02_SERV = (int)m_dvTemp[0]["SERV"];
            // The call found supplies the customer, site, service, route, route date and sequence,
            // and these replace whatever the file had. A null ROUT or SEQU becomes 0, and RDATE
            // is cast without a null check.
            ti.nWorkOrder = m_dvTemp[0]["WONU"] != DBNull.Value ? (int)m_dvTemp[0]["WONU"] : 0;
            ti.nRoute = m_dvTemp[0]["ROUT"] != DBNull.Value ? (int)m_dvTemp[0]["ROUT"] : 0;
            ti.dtRouteDate = (DateTime)m_dvTemp[0]["RDATE"];
            ti.dCALL = m_dvTemp[0]["SEQU"] != DBNull.Value ? (decimal)m_dvTemp[0]["SEQU"] : 0.00M;
            ti.bTicketOK = true;

            DetermineBillingAmount(ref ti);

            return true;
        }

        /// <summary>
        /// Handles tickets that have neither a work order, a call id, nor both a route and a
        /// sequence. The route must run on the route date in RM03 or SM01.
        /// </summary>
        private bool _GetNonBillable(ref TicketInfo ti)
        {
            string m_strSQL = @"SELECT RM03_ROUT AS ROUT FROM MELTEREN_" + _company + "_COMP.dbo.RM03 WHERE RM03_DATE='" + ti.dtRouteDate.ToShortDateString() + "' AND RM03_ROUT='" + ti.nRoute + "' " +
                 @"UNION ALL SELECT SM01_ROUT AS ROUT FROM MELTEREN_" + _company + "_COMP.dbo.SM01 WHERE SM01_DATE='" + ti.dtRouteDate.ToShortDateString() + "' AND SM01_ROUT='" + ti.nRoute + "'";
            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "RM03");
            if (m_dvTemp.Count == 0)
            {
                _WriteRejection("Ticket rejected, invalid route number or date.", ref ti);
                return false;
            }
            // This method is reached only when the route or the sequence is not positive. A zero
            // sequence gives a ticket that is not billed, with billing quantity and amount 0, and
            // any other sequence is rejected.
            if (ti.dCALL == 0.00M)
            {
                ti.dLM02_BAMT = 0.00M;
                ti.dLM02_BQTY = 0.00M;
            }
            else
            {
                _WriteRejection("Ticket rejected, invalid route number or date.", ref ti);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the billing rate and unit for the ticket and converts the disposal quantity into
        /// the rate's unit. It then applies any minimum or maximum cap, scaled by the lifts on the
        /// call, and sets the billing quantity and the amount.
        /// </summary>
        private void DetermineBillingAmount(ref TicketInfo ti)
        {
            string m_strSQL = @"DECLARE @date SMALLDATETIME ";
            m_strSQL += "SET @date = '" + ti.dtLM02_DATE.ToShortDateString() + "' ";

            m_strSQL += "DECLARE @cust int ";
            m_strSQL += "DECLARE @site int ";
            m_strSQL += "DECLARE @serv int ";
            m_strSQL += "SET @cust = " + ti.nLM02_CUST + " ";
            m_strSQL += "SET @site = " + ti.nLM02_SITE + " ";
            m_strSQL += "SET @serv = " + ti.nLM02_SERV + " ";

            // Both variables are char(2), so a longer facility or material code is cut to its
            // first two characters before it is compared.
            m_strSQL += "DECLARE @fac char(2) ";
            m_strSQL += "DECLARE @matl char(2) ";
            m_strSQL += "SET @fac = '" + _SqlText(_strFacility) + "' ";
            m_strSQL += "SET @matl = '" + _SqlText(ti.strMaterial) + "' ";

            // Each branch returns at most one candidate rate effective on or before the ticket
            // date, listed from most to least specific: service rate for this facility, service
            // rate for any facility, site rate for this facility, site rate for any facility,
            // company rate by service size and type, and facility rate. The company branch is
            // always a fixed price with no id. The facility branch is kept only when its latest
            // rate is active, and any minimum quantity it has becomes a type 0 cap.
            m_strSQL += @"SELECT
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            PRICETYPE,
                            FORMULA,
                            ID,
                            EFFECTIVEDATE
                        FROM 
                        (
	                        SELECT 
		                        TOP 1 CM09_RATE AS RATE, 
		                        CM09_UOM AS UOM, 
		                        'SERVICE' AS RFROM,
		                        CM09_CAP AS CAP, 
		                        CM09_TYPE AS TYP,
                                CM09_PRICETYPE as PRICETYPE,
                                CM09_FMLA as FORMULA,
                                CM09_ID as ID,
                                CM09_EFFD as EFFECTIVEDATE
	                        FROM 
		                        MELTEREN_" + _company + @"_COMP.dbo.CM09 
	                        WHERE 
		                        CM09_CUST = @cust AND 
		                        CM09_SITE = @site AND 
		                        CM09_SERV = @serv AND 
		                        CM09_DSTE = @fac AND 
		                        CM09_MATL = @matl AND
		                        CM09_EFFD <= @date
	                        ORDER BY 
		                        CM09_EFFD DESC, 
		                        CM09_DSTE DESC, 
		                        CM09_ID DESC
                        )SERVICESpecific
                        UNION ALL 
                        SELECT 
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            PRICETYPE,
                            FORMULA,
                            ID,
                            EFFECTIVEDATE
                        FROM 
                        (
	                        SELECT 
		                        TOP 1 CM09_RATE AS RATE, 
		                        CM09_UOM AS UOM, 
		                        'SERVICE' AS RFROM,
		                        CM09_CAP AS CAP, 
		                        CM09_TYPE AS TYP,
                                CM09_PRICETYPE as PRICETYPE,
                                CM09_FMLA as FORMULA,
                                CM09_ID as ID,
                                CM09_EFFD as EFFECTIVEDATE
	                        FROM 
		                        MELTEREN_" + _company + @"_COMP.dbo.CM09 
	                        WHERE 
		                        CM09_CUST = @cust AND 
		                        CM09_SITE = @site AND 
		                        CM09_SERV = @serv AND 
		                        CM09_DSTE IS NULL AND 
		                        CM09_MATL = @matl AND 
		                        CM09_EFFD <= @date
	                        ORDER BY 
		                        CM09_EFFD DESC, 
		                        CM09_DSTE DESC, 
		                        CM09_ID DESC
                        )SERVICEAll
                        UNION ALL 
                        SELECT 
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            PRICETYPE,
                            FORMULA,
                            ID,
                            EFFECTIVEDATE
                        FROM 
                        (
	                        SELECT 
		                        TOP 1 CM09_RATE AS RATE, 
		                        CM09_UOM AS UOM, 
		                        'SITE' AS RFROM,
		                        CM09_CAP AS CAP, 
		                        CM09_TYPE AS TYP,
                                CM09_PRICETYPE as PRICETYPE,
                                CM09_FMLA as FORMULA,
                                CM09_ID as ID,
                                CM09_EFFD as EFFECTIVEDATE
	                        FROM 
		                        MELTEREN_" + _company + @"_COMP.dbo.CM09 
	                        WHERE 
		                        CM09_CUST = @cust AND 
		                        CM09_SITE = @site AND 
		                        CM09_SERV IS NULL AND 
		                        CM09_DSTE = @fac AND 
		                        CM09_MATL = @matl AND 
		                        CM09_EFFD <= @date
	                        ORDER BY 
		                        CM09_EFFD DESC, 
		                        CM09_DSTE DESC, 
		                        CM09_ID DESC
                        )SITESpecific
                        UNION ALL 
                        SELECT 
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            PRICETYPE,
                            FORMULA,
                            ID,
                            EFFECTIVEDATE
                        FROM 
                        (
	                        SELECT 
		                        TOP 1 CM09_RATE AS RATE, 
		                        CM09_UOM AS UOM, 
		                        'SITE' AS RFROM,
		                        CM09_CAP AS CAP, 
		                        CM09_TYPE AS TYP,
                                CM09_PRICETYPE as PRICETYPE,
                                CM09_FMLA as FORMULA,
                                CM09_ID as ID,
                                CM09_EFFD as EFFECTIVEDATE
	                        FROM 
		                        MELTEREN_" + _company + @"_COMP.dbo.CM09 
	                        WHERE 
		                        CM09_CUST = @cust AND 
		                        CM09_SITE = @site AND 
		                        CM09_SERV IS NULL AND 
		                        CM09_DSTE is null AND 
		                        CM09_MATL = @matl AND 
		                        CM09_EFFD <= @date
	                        ORDER BY 
		                        CM09_EFFD DESC, 
		                        CM09_DSTE DESC, 
		                        CM09_ID DESC
                        )SITEAll
                        UNION ALL 
                        SELECT 
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            'F' as PRICETYPE,
                            '' as FORMULA,
                            null as ID,
                            @date as EFFECTIVEDATE
                        FROM 
                        (
	                        select 
		                        LM03_PRICE as RATE,
		                        LM03_UOM as UOM,
		                        'COMPANY' as RFROM,
		                        LM03_CAP as CAP,
		                        LM03_WTYP as TYP
	                        from 
		                        MELTEREN_" + _company + @"_COMP.dbo.cm05
	                        LEFT JOIN MELTEREN_" + _company + @"_COMP.dbo.LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP
	                        where 
		                        cm05_cust = @cust and
		                        cm05_site = @site and
		                        cm05_serv = @serv and 
		                        LM03_MATL = @matl
                        )COMPANY
                        UNION ALL 
                        SELECT 
	                        RATE, 
	                        UOM, 
	                        RFROM,
	                        CAP,
	                        TYP,
                            PRICETYPE,
                            FORMULA,
                            ID,
                            EFFECTIVEDATE
                        FROM 
                        (
	                        SELECT 
		                        TOP 1 LM05_BILL AS RATE, 
		                        LM05_BUOM AS UOM,
		                        'FACILITY' AS RFROM,
		                        LM05_MINQTY as CAP,
		                        CASE WHEN LM05_MINQTY is null THEN null ELSE 0 END AS TYP,
                                LM05_PRICETYPE as PRICETYPE,
                                LM05_FMLA as FORMULA,
                                LM05_ID as ID,
                                LM05_EFFD as EFFECTIVEDATE,
                                LM05_ACTIVE
	                        FROM 
		                        MELTEREN_" + _company + @"_COMP.dbo.LM05
	                        WHERE 
		                        LM05_DSTE = @fac AND 
		                        LM05_MATL = @matl AND 
		                        LM05_EFFD <= @date
	                        ORDER BY 
		                        LM05_EFFD DESC
                        )FACILITY 
                        WHERE 
                            FACILITY.LM05_ACTIVE = 1 ";

            System.Data.DataView m_dvTemp = _m_dbCompany.GetDataView(m_strSQL, "A");

            // The first row returned is used. With no candidate at all the ticket is rejected for
            // invalid material and no billing values are set.
            if (m_dvTemp.Count > 0)
            {
                // The billing unit is replaced by the rate's unit before the conversion lookup
                // below, so the weight is converted from the disposal unit into the rate's unit.
                ti.strBUOM = m_dvTemp[0]["UOM"].ToString();

                //Determine if this is a formula price or a normal price
                if (m_dvTemp[0]["PRICETYPE"].ToString().ToUpper() == "F" )
                {
                    // The cast needs RATE to be a non-null decimal.
                    ti.dLM02_UCHG = (decimal)m_dvTemp[0]["RATE"];
                } else
                {
                    //Formula rate
                    TxObjects.TxFormula tf = new TxObjects.TxFormula((m_dvTemp[0]["FORMULA"].ToString()), ti.strMaterial, ti.strBUOM, ti.dtLM02_DATE);
                    tf.sCompCode = _company;
                    ti.dLM02_UCHG = tf.Rate();
                }
                // The company branch has a null id, so a company rate leaves both the coupon id
                // and the bid id unset.
                if (!string.IsNullOrWhiteSpace(m_dvTemp[0]["ID"].ToString()))
                {                    
                    if (m_dvTemp[0]["RFROM"].ToString().ToUpper() == "FACILITY")
                    {
                         ti.iLM02_LM05ID = (int)m_dvTemp[0]["ID"];                        
                    }
                    else if (m_dvTemp[0]["RFROM"].ToString().ToUpper() == "SITE" || m_dvTemp[0]["RFROM"].ToString().ToUpper() == "SERVICE")
                    {                        
                        ti.iLM02_CM09ID = (int)m_dvTemp[0]["ID"];                                                
                    }
                }                
            }
            else
            {
                _WriteRejection("Ticket rejected, invalid material.", ref ti);
                return;
            }

            decimal dWeight;
            decimal dWeightCap = 0.00M;
            decimal dWeightLifts = 0.00M;
            // Without a conversion row the disposal quantity is used unchanged. With a factor of
            // 2000, for example, a quantity of 1.5 becomes 3000.
            int nRow = _dvUOM.Find(new object[] { ti.strDUOM, ti.strBUOM });
            if (nRow >= 0)
            {
                dWeight = ti.dLM02_DQTY * (decimal)_dvUOM[nRow]["LM06_FACT"];
            }
            else
            {
                dWeight = ti.dLM02_DQTY;
            }
            // Rounds to cents with midpoints away from zero, so 2.345 becomes 2.35.
            dWeight = Math.Round(dWeight, 2, MidpointRounding.AwayFromZero);

            TxObjects.TxFacility.WeightCapConstraintType wcct = TxObjects.TxFacility.WeightCapConstraintType.NONE;
            if (m_dvTemp.Count > 0)
            {
                // A null cap reads as an empty string and keeps 0, which leaves the constraint at
                // NONE.
                dWeightCap = Convert.ToDecimal(string.IsNullOrEmpty(m_dvTemp[0]["CAP"].ToString()) ? (object)dWeightCap : m_dvTemp[0]["CAP"]);
                if (dWeightCap > 0.00M)
                {
                    // TYP 0 makes the cap a minimum and TYP 1 a maximum. Any other value applies
                    // no cap.
                    int nTyp = int.Parse(m_dvTemp[0]["TYP"].ToString());
                    switch (nTyp)
                    {
                        case 0: wcct = TxObjects.TxFacility.WeightCapConstraintType.MINIMUM; break;
                        case 1: wcct = TxObjects.TxFacility.WeightCapConstraintType.MAXIMUM; break;
                        default: wcct = TxObjects.TxFacility.WeightCapConstraintType.NONE; break;
                    }
                }
            }

            // The lift count comes from the call that matches the route date, route and sequence.
            // With no match, lifts stay 0 and the cap is not scaled.
            m_strSQL = "DECLARE @date SMALLDATETIME SET @date = '" + ti.dtRouteDate.ToShortDateString() + "' SELECT RM03_QTY AS QTY FROM MELTEREN_" + _company + "_COMP.dbo.RM03 WHERE RM03_DATE = @date AND RM03_ROUT = " + ti.nRoute + " AND RM03_SEQU = " + ti.dCALL + " UNION ALL SELECT SM01_QTY AS QTY FROM MELTEREN_" + _company + "_COMP.dbo.SM01 WHERE SM01_DATE = @date AND SM01_ROUT = " + ti.nRoute + " AND SM01_SEQU = " + ti.dCALL;
            System.Data.DataView m_dvTemp2 = _m_dbCompany.GetDataView(m_strSQL, "L");
            if (m_dvTemp2.Count > 0)
            {
                dWeightLifts = (decimal)m_dvTemp2[0]["QTY"];
            }
            // A cap of 3 on a call with 2 lifts becomes 6. Zero lifts leave the cap as it is.
            dWeightCap = dWeightLifts > 0 ? dWeightCap * dWeightLifts : dWeightCap;

            // Over a maximum of 6, a weight of 8 is billed as 2. The excess is taken only when a
            // conversion row exists or both units match. Otherwise the full weight is billed, with
            // the cap still recorded.
            if (wcct == TxObjects.TxFacility.WeightCapConstraintType.MAXIMUM)
            {
                if (dWeight > dWeightCap)
                {
                    _WriteWeightCap(dWeightCap, dWeightLifts, wcct, ref ti);

                    if (nRow >= 0 || ti.strDUOM == ti.strBUOM)
                    {
                        dWeight -= dWeightCap;
                    }
                }
                else
                {
                    // A weight at or under the maximum is billed as 0, so with a cap of 6 a weight
                    // of 5 bills nothing.
                    dWeight = 0.00M;
                }
            }
            else if (wcct == TxObjects.TxFacility.WeightCapConstraintType.MINIMUM)
            {
                // Under a minimum the billed weight is raised to the cap, so with a cap of 6 a
                // weight of 4 bills 6.
                if (dWeight < dWeightCap)
                {
                    _WriteWeightCap(dWeightCap, dWeightLifts, wcct, ref ti);
                    dWeight = dWeightCap;
                }
            }

            // The amount is the billed weight times the unit charge, so 2 at 45 gives 90.
            ti.dLM02_BQTY = dWeight;
            ti.dLM02_BAMT = dWeight * ti.dLM02_UCHG;
        }

        /// <summary>
        /// Checks whether an existing ticket can take this row as an update. It returns 0 when it
        /// can, 1 when the stored customer, site or service differs, and 2 when the stored ticket
        /// lacks this material.
        /// </summary>
        private int UpdateFleetmindTicket(TicketInfo ti)
        {
            string m_strSQL = "";
            // With a call id or a known customer, the stored ticket's customer, site and service
            // must match this row. The isnull calls make stored nulls compare as 0, so two unknown
            // values match. When no stored row exists the result is 0.
            if (ti.nCallId != 0 || ti.nLM02_CUST != 0)
            {
                int nCustomer = 0;
                int nSite = 0;
                int nService = 0;

                m_strSQL = @"SELECT 1 AS HW,  isnull(lm02_cust,0) as lm02_cust, isnull(lm02_site,0) as lm02_site, isnull(lm02_serv,0) as lm02_serv, lm02_matl FROM MELTEREN_" + _company + "_COMP.dbo.LM02 WHERE LM02_DSTE='" + _SqlText(ti.strSite) + "' AND LM02_NUMB='" + ti.strTicketNumber.Replace("'", "''") + "' ";
                System.Data.DataView m_dv = _m_dbCompany.GetDataView(m_strSQL, "LM02");
                if (m_dv.Count > 0)
                {
                    nCustomer = (int)m_dv[0]["lm02_cust"];
                    nSite = (int)m_dv[0]["lm02_site"];
                    nService = (int)m_dv[0]["lm02_serv"];
                    // The three-part condition is true whenever any one of customer, site or
                    // service differs.
                    if (ti.nLM02_CUST != nCustomer ||
                        ((ti.nLM02_CUST == nCustomer) && (ti.nLM02_SITE != nSite)) ||
                        ((ti.nLM02_CUST == nCustomer) && (ti.nLM02_SITE == nSite) && (ti.nLM02_SERV != nService)))
                    {
                        return 1;
                    }
                    else
                    {
                        // After the identity check, the rows read above are filtered in memory to
                        // this material instead of querying again.
                        m_dv.RowFilter = "LM02_MATL='" + _SqlText(ti.strMaterial) + "'";
                        if (m_dv.Count == 0)
                        {
                            return 2;
                        }
                    }
                }
            }
            else
            {
                // Without a call id or a customer, the stored row for this material must exist and
                // must have no customer. A stored customer returns 1.
                m_strSQL = @"SELECT 1 AS HW, lm02_cust, lm02_matl FROM MELTEREN_" + _company + "_COMP.dbo.LM02 WHERE LM02_DSTE='" + _SqlText(ti.strSite) + "' AND LM02_NUMB='" + ti.strTicketNumber.Replace("'", "''") + "' AND LM02_MATL='" + _SqlText(ti.strMaterial) + "'";
                System.Data.DataView m_dv = _m_dbCompany.GetDataView(m_strSQL, "LM02");
                if (m_dv.Count == 0)
                {
                    return 2;
                }
                else if (m_dv[0]["lm02_cust"] != DBNull.Value)
                {
                    return 1;
                }
            }

            return 0;
        }
    }

}
