/*
 * Saves disposal tickets to LM02, with their LEED rows in LEEDW_BREAKDOWN and their attachments in
 * IM03. It also keeps a per-user DISPLOG log of tickets added ('N'), modified ('M') or deleted
 * ('D'). Every statement is built as text, with single quotes doubled, and runs through the one
 * Database object the instance holds, often as several statements in one call. The overloads that
 * take a ref string only append their writes for the caller to execute. The other save and delete
 * methods execute at once, and most of them write an info event log entry. LogInfo, PrintLog,
 * ClearLog and PreviewLog read this user's DISPLOG rows to report, show and clear the log.
 */
using System;
using System.Data;
using TxObjects;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using MelveZo;
using MelveZo.TxLogging;
using TxObjects.Attachments;
using TxReport.ReportDisposalTicketLog;
using MelveZo.MessageDialogs;

namespace JalreRa.DisposalTickets
{
    /// <summary>
    /// Holds the terminal ID stamped on every DISPLOG row it inserts, plus a DataSet that the log
    /// methods each replace with a fresh query result.
    /// </summary>
    public class TxDisposalTicket
    {
        /// <summary>
        /// Set only by the constructor and written into DISPLOG_TERMID by every DISPLOG insert; the
        /// multi-material SaveNewTicket also uses it to scope its record counts.
        /// </summary>
        private string terminalID;

        /// <summary>
        /// Overwritten by LogInfo, PrintLog, ClearLog and PreviewLog; none of them relies on what
        /// an earlier call left here.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Built from the static User connection settings when the instance is created; every query
        /// here runs through it, including the parameterized attachment commands that borrow its
        /// current connection.
        /// </summary>
        private MelveZo.Database db_MELTEREN_COMP = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

        /// <summary>
        /// Only stores the terminal ID for later DISPLOG inserts.
        /// </summary>
        public TxDisposalTicket(string termID)
        {
            terminalID = termID;
        }

        /// <summary>
        /// Removes one ticket from LM02, LEEDW_BREAKDOWN and IM03, and records a 'D' entry for it,
        /// all in a single batch. LEEDW_BREAKDOWN must be cleared first because its rows are found
        /// through the LM02_ID values of the ticket's LM02 rows, which the next statement deletes;
        /// reversing the order would leave breakdown rows behind. The ticket number and facility
        /// are matched exactly, so every material row of the ticket goes.
        /// </summary>
        public void DeleteTicket(int logNumber, string ticket, string facility)
        {
            string sqlString = " DELETE FROM LEEDW_BREAKDOWN\r\n" +
            "WHERE LEEDW_BREAKDOWN.LEEDW_TICKETID IN \r\n" +
            "    (SELECT LM02_ID \r\n" +
            "     FROM LM02\r\n" +
            "     WHERE LM02_NUMB = '" + ticket.Replace("'", "''") + "' AND LM02_DSTE = '" + facility.Replace("'", "''") + "')";

            string message;
            // Appended straight after the subquery's closing parenthesis; all five statements
            // reach the server in one call below.
            sqlString += ("DELETE FROM LM02 WHERE LM02_DSTE = '" + facility.Replace("'", "''") + "' AND LM02_NUMB = '" + ticket.Replace("'", "''") + "'");
            // Clears every earlier entry of this user for this log, ticket and facility, whatever
            // its material or type, so the ticket is left with only the 'D' entry inserted below.
            sqlString += (" DELETE FROM DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' ");
            sqlString += (" DELETE FROM IM03 WHERE IM03_FAC='" + facility.Replace("'", "''") + "' AND IM03_NUMB='" + ticket.Replace("'", "''") + "' ");
            // The 'D' row carries no material, unlike the 'M' and 'N' rows the save methods write.
            sqlString += ("INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','D','" + User.strUserId + "' )");
            // One round trip for all five statements.
            db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);

            message = string.Format("Ticket '{0}' from facility '{1}' has been deleted.", ticket, facility);
            // The message uses the raw ticket and facility values, not the quote-doubled ones.
            TxLog.WriteEventLog(TxLog.LogTypes.Info, message);
        }

        /// <summary>
        /// Marks one material of a ticket as modified in this user's log. If no DISPLOG row matches
        /// user, log number, ticket, facility and material, it inserts an 'M' row; otherwise it
        /// sets the type of the matching rows to 'M'. An entry first logged as 'N' therefore
        /// becomes 'M'. LM02 itself is not touched here.
        /// </summary>
        public void UpdateDisposalTicketLog(int logNumber, string ticket, string facility, string material)
        {
            // GetRecordCount receives the table name followed by its WHERE condition as one
            // string, which is why the text starts with DISPLOG rather than a column.
            string strField = "DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' AND DISPLOG_MATL = '" + material.Replace("'", "''") + "'";
            int iCnt = this.db_MELTEREN_COMP.GetRecordCount(strField);
            string sqlString;
    
            // Zero means this material has no entry yet under this user and log number.
            if (iCnt == 0)
            {
                sqlString = "INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','M','" + material.Replace("'", "''") + "', '" + User.strUserId + "')";
                db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);
            }
            else
            {
                // Every matching row becomes 'M', whatever type it had before.
                sqlString = "UPDATE DISPLOG SET DISPLOG_TYPE = 'M' WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = '" + logNumber.ToString() + "' AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' AND DISPLOG_MATL = '" + material.Replace("'", "''") + "'";
                db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);
            }

            string message = string.Format("Ticket '{0}' from facility '{1}' has been modified.", ticket, facility);
            TxLog.WriteEventLog(TxLog.LogTypes.Info, message);
		}

        /// <summary>
        /// Saves an edited multi-material ticket. dr holds header values shared by all materials,
        /// dvMaterial's table holds one row per material, images lists the attachments to keep and
        /// dvLEED holds LEED percentages. It first clears this user's log entries and all breakdown
        /// rows of the ticket. For each material row it then runs one batch that updates or inserts
        /// LM02, re-adds the breakdown rows and logs an 'M' row, and writes an event log entry.
        /// Attachments are synchronized last.
        /// </summary>
        public void SaveExistingTicket(int logNumber, string ticket, string facility, DataRow dr, DataView dvMaterial, DataView images, DataView dvLEED)
        {
           // db is the same Database object as the field; both names are used below.
           Database db = db_MELTEREN_COMP;
            // DELETE FROM DISPLOG ===========================================================
            string sqlString = " DELETE FROM DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "'";
            // Runs before the loop, so the per-material counts below no longer see this user's
            // entries for this log.
            db.ExcuteSqlNonQuery(sqlString);

           // DELETE FROM LEEDW_BREAKDOWN ===========================================================
            sqlString = 
	        " DELETE FROM LEEDW_BREAKDOWN\r\n" +
            "WHERE LEEDW_BREAKDOWN.LEEDW_TICKETID IN \r\n" +
            "    (SELECT LM02_ID \r\n" +
            "     FROM LM02\r\n" +
            "     WHERE LM02_NUMB = '" + ticket.Replace("'", "''") + "' AND LM02_DSTE = '" + facility.Replace("'", "''") + "')";
            // Needed because the loop only inserts breakdown rows; without this delete, saving the
            // same ticket twice would leave each breakdown row twice.
            db_MELTEREN_COMP.ExecuteSqlNonQuery(sqlString);

        // ADD NEW/UPDATE OLD DISPOSAL TICKETS / ADD CORESPONDING DispLog RECORDS ===========================================================
            foreach (DataRow row in dvMaterial.Table.Rows)
            {
               // TxMaterial's LEED flag and TxUOM's Type decide LM02_LEED and whether breakdown
               // rows are written for this material.
               TxMaterial material = new TxMaterial(row["DispMaterial"].ToString());
               TxUOM uom = new TxUOM(row["DispUOM"].ToString());
               // Counts log rows for this ticket, facility and material across all users and log
               // numbers. This user's rows for this log were deleted above, so a nonzero count
               // comes from other users or other logs.
               string strField = "DISPLOG WHERE DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' AND DISPLOG_MATL ='" + row["DispMaterial"].ToString().Replace("'", "''") + "'";
               int iCnt = db_MELTEREN_COMP.GetRecordCount(strField); 
               // Reset so each material row gets its own batch.
               sqlString = "";

            // IF OLD TICKET UPDAATE.    ELSE INSERT NEW DISPOSAL TICKET                                           
                if (!row["DispMaterial"].ToString().Equals("{{"))
                {
		            // Each value below is rendered as a ready SQL literal. Text is quoted with
		            // doubled single quotes, missing values become the bare word NULL, and numbers
		            // are inserted as their ToString text. For example, a DBNull route gives NULL
		            // and 12 gives 12.
		            string strRoute = (dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString());
                    // A whole assignment clause rather than a value, because the missing case must
                    // read LM02_RDATE = NULL. The short date follows the current culture's format.
                    string strDate = (dr["LM02_RDATE"] != DBNull.Value) ? " LM02_RDATE = '" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'" : "LM02_RDATE = NULL";
		            // Only empty text is tested; a DBNull also gives empty text from ToString, so
		            // it maps to NULL too.
		            string strSeq1 = (dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString());
		            string strSeq2 = (dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString());
		            // A customer, site or service of 0 is stored as NULL. The int cast requires dr
		            // to carry a non-null int in these columns.
		            string strCustTemp = ((int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString());
		            string strSiteTemp = ((int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString());
		            string strServTemp = ((int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString());
		            string strBillQtyTemp = (row["BillingQty"] == DBNull.Value ? "NULL" : row["BillingQty"].ToString());
		            string strBillUOMTemp = (row["BillingUOM"].ToString() == "" ? "NULL" : "'" + row["BillingUOM"].ToString().Replace("'", "''") + "'");
		            // A missing billing total becomes 0 rather than NULL, unlike the other billing
		            // fields.
		            string strBillAMTTemp = (row["BillingTotal"] == DBNull.Value ? "0" :row["BillingTotal"].ToString());
		            string strBillChgTemp = (row["BillingRate"] == DBNull.Value ? "NULL" : row["BillingRate"].ToString());
		            // The column names for both units of rate come from constants on
		            // dlgAddModifyDisposalTicket, so this row layout depends on those names.
		            string strBillUOMofRateTemp = (row[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate].ToString() == "" ? "NULL" : "'" + row[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate].ToString().Replace("'", "''") + "'");
		            string strDispRateTemp = (row["DispRate"] == DBNull.Value ? "NULL" : row["DispRate"].ToString());
		            string strDispUOMofRateTemp = (row[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate].ToString() == "" ? "NULL" : "'" + row[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate].ToString().Replace("'", "''") + "'");
		            // In and out times use a fixed month/day/year text with a 12-hour clock and
		            // AM/PM, so an afternoon time of five past three is written as 03:05 PM after
		            // the date.
		            string strTicketInTime = (dr["LM02_TIN"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TIN"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
		            string strTicketOutTime = (dr["LM02_TOUT"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TOUT"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
		            // Source and facility codes come from the material row, not from the header
		            // row dr.
		            string strUSrcCode = (row["LM02_CM09ID"] == DBNull.Value ? "NULL" : row["LM02_CM09ID"].ToString());
		            string strFacCode = (row["LM02_LM05ID"] == DBNull.Value ? "NULL" : row["LM02_LM05ID"].ToString());
			        // LM02_LEED is 1 only when CM04_LEED is set on dr, the material is LEED, and
			        // either the disposal unit's Type is below 3 or dr has a LEED weight. For
			        // example, a LEED material with a Type 3 unit and no LM02_LEEDWEIGHT gives 0.
			        string strLeed = (dr["CM04_LEED"] != DBNull.Value && (bool)dr["CM04_LEED"] && material.LEED && (uom.Type < 3 || dr["LM02_LEEDWEIGHT"] != DBNull.Value) ? "1" : "0" );
			        // The weight and its unit come from the material row, while the LEED decision
			        // above reads dr's LM02_LEEDWEIGHT.
			        string strLeedWeight = (row["LEEDWEIGHT"] == DBNull.Value ? "NULL" : row["LEEDWEIGHT"].ToString());
			        string strLeedWeightUOM = (row["LEEDUOM"] == DBNull.Value ? "NULL" : "'" + row["LEEDUOM"].ToString().Replace("'", "''") + "'");
		            // The per-material note; its quotes are doubled where it is appended.
		            string strNote = row["Note2"].ToString();
                    
                    // A row that already has an LM02_ID updates that LM02 row; a row without one
                    // is inserted as a new LM02 row.
                    if (row["LM02_ID"] != DBNull.Value)
                    {
                        // @ID_LEED is set to the updated row's ID so the breakdown inserts
                        // appended to this batch can reference it, exactly as they do after the
                        // INSERT branch. The variable is declared inside each material's batch
                        // because each batch runs on its own.
                        sqlString += " DECLARE @ID_LEED INT; "
                           + " UPDATE LM02 SET LM02_DATE = '" + ((DateTime)dr["LM02_DATE"]).ToShortDateString()
                           + "', LM02_ROUT = " + strRoute + "," + strDate + ", LM02_SEQ1 = " + strSeq1 + ", LM02_SEQ2 = " + strSeq2
                           + ", LM02_MATL = '" + row["DispMaterial"].ToString().Replace("'", "''") + "', LM02_DQTY = " + row["DispQty"].ToString().Replace("'", "''")
                           + ", LM02_DUOM = '" + row["DispUOM"].ToString().Replace("'", "''") + "', LM02_DAMT = " + row["DispTotal"].ToString().Replace("'", "''") + ", LM02_DRATE = " + strDispRateTemp + ", LM02_DRATEUOM = " + strDispUOMofRateTemp
                           + ", LM02_CUST = " + strCustTemp + ", LM02_SITE = " + strSiteTemp + ", LM02_SERV = " + strServTemp
                           + ", LM02_BQTY = " + strBillQtyTemp + ", LM02_BUOM = " + strBillUOMTemp
                           + ", LM02_BAMT = " + strBillAMTTemp + ", LM02_UCHG = " + strBillChgTemp + ", LM02_UCHGUOM = " + strBillUOMofRateTemp
                           + ", LM02_BLAD = '" + dr["LM02_BLAD"].ToString().Replace("'", "''") + "', LM02_CARR = '" + dr["LM02_CARR"].ToString().Replace("'", "''")
                           + "', LM02_PORD = '" + dr["LM02_PORD"].ToString().Replace("'", "''") + "', LM02_NOT1 = '" + dr["LM02_NOT1"].ToString().Replace("'", "''")
                           + "', LM02_NOT2 = '" + strNote.ToString().Replace("'", "''")
                           + "', LM02_TIN = " + strTicketInTime
                           + ", LM02_TOUT = " + strTicketOutTime
                           + ", LM02_CM09ID = " + strUSrcCode
                           + ", LM02_LM05ID = " + strFacCode
		                   + ",  LM02_LEED = " + strLeed
		                   + ",  LM02_LEEDWEIGHT = " + strLeedWeight
		                   + ",  LM02_LEEDWEIGHTUOM = " + strLeedWeightUOM
                           + " WHERE LM02_ID=" + row["LM02_ID"].ToString().Replace("'", "''")
                           + "  SET @ID_LEED = " + row["LM02_ID"].ToString().Replace("'", "''");

 
                    }
                    else
                    {
                        // Value-only form of the received date, for the INSERT's column list.
                        string strDateIn = (dr["LM02_RDATE"] != DBNull.Value) ? "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'" : "NULL";
                        // SCOPE_IDENTITY gives the LM02_ID generated by this INSERT, and the
                        // breakdown inserts that follow in the same batch use it as
                        // LEEDW_TICKETID. LM02_INOT is written as 0 and LM02_OWN as '1', and
                        // LM02_CDATE is taken from the server clock with GETDATE.
                        sqlString += " DECLARE @ID_LEED INT; "
                           + " INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN, LM02_CDATE, LM02_TIN, LM02_TOUT, LM02_CM09ID, LM02_LM05ID, LM02_LEED, LM02_LEEDWEIGHT, LM02_LEEDWEIGHTUOM) VALUES ('"
                           + facility.Replace("'", "''") + "','" + ticket.Replace("'", "''") + "', 0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + "'," + strRoute + "," + strDateIn + "," + strSeq1 + "," + strSeq2 + ",'" + row["DispMaterial"].ToString().Replace("'", "''") + "'," + row["DispQty"].ToString().Replace("'", "''") + ",'" + row["DispUOM"].ToString().Replace("'", "''") + "'," + row["DispTotal"].ToString().Replace("'", "''")
                           + "," + strDispRateTemp + "," + strDispUOMofRateTemp + "," + strCustTemp + "," + strSiteTemp + "," + strServTemp + "," + strBillQtyTemp + "," + strBillUOMTemp + "," + strBillAMTTemp + "," + strBillChgTemp + "," + strBillUOMofRateTemp + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''")
                           + "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + row["Note2"].ToString().Replace("'", "''") + "','1',GETDATE()," + strTicketInTime + "," + strTicketOutTime + "," + strUSrcCode + "," + strFacCode
		                   + "," + strLeed
		                   + " ,"+strLeedWeight
		                   + ", "+strLeedWeightUOM
                           + ") SET @ID_LEED = SCOPE_IDENTITY()";
                    }
                              
                    // save into LEEDW_BREAKDOWN table only when LEED = 1
                    if (dvLEED.Count > 0 && dr["CM04_LEED"] != DBNull.Value && Convert.ToBoolean(dr["CM04_LEED"]) && material.LEED)
                    {
                        // Collected on its own and appended only if at least one breakdown row was
                        // produced.
                        string insertTicketList = "";
                        // Narrows the shared view to this ticket's nonzero percentages; the filter
                        // stays set on the caller's view after this method returns.
                        dvLEED.RowFilter = "LEEDW_FACILITY='" + facility.Replace("'","''") + "' AND LEEDW_NUMB='" + ticket.Replace("'", "''") + "' and LEEDW_percent <> 0 ";
                        string py = "";
                        foreach (DataRowView drvLeed in dvLEED)
                        {
                            // LEEDW_PY is stored as 1 or 0 from the row's boolean.
                            py = (Convert.ToBoolean(drvLeed["LEEDW_PY"]) ? "1" : "0");
                            // Each breakdown row is tied to the current material's LM02 row
                            // through @ID_LEED and stamped with this material's code. The same
                            // filtered dvLEED rows are therefore inserted once for every LEED
                            // material of the ticket.
                            insertTicketList = insertTicketList + (" INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN\r\n" +
                                                "                                        ) VALUES (@ID_LEED, " + drvLeed["LEEDW_MATLID"].ToString()+ ", " + drvLeed["LEEDW_PERCENT"].ToString() + ", " + py + ", '" + material.Code.ToString().Replace("'", "''") + "', 1) ");
                        }
                        if (insertTicketList.Length > 0)
                        {
	                        // Added after the LM02 statement so that @ID_LEED already holds the
	                        // ID.
	                        sqlString += insertTicketList;
                        }
                    }
                }
                else if (row["LM02_ID"].ToString().Length > 0)
                {
                    // A removed row that was saved before loses its LM02 row and its breakdown
                    // rows; a removed row without an LM02_ID produces no SQL.
                    sqlString += " DELETE FROM LM02 WHERE LM02_ID=" + row["LM02_ID"].ToString().Replace("'", "''");
                    sqlString += " DELETE FROM LEEDW_BREAKDOWN WHERE LEEDW_BREAKDOWN.LEEDW_TICKETID =" + row["LM02_ID"].ToString();
                }

                // UPDATE LOG INFO
                if (iCnt == 0 && !row["DispMaterial"].ToString().Equals("{{"))
                {
                    // Only when no log row for this ticket, facility and material exists under any
                    // user or log, and never for a removed row; so if another user logged the
                    // material, this user gets no new entry.
                    sqlString += "INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "',"
                        + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" 
                        + facility.Replace("'", "''") + "','M', '" + row["DispMaterial"].ToString().Replace("'", "''") + "', '" + User.strUserId + "')";

                }

                // The batch can be empty, for example for a removed row that was never saved; then
                // nothing is sent.
                if (sqlString.Length > 0)
                {
                    db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);
                }
                
                // The event text depends on the row: removals report the removed values,
                // modifications report old and new values, and additions report the new values.
                string message = "";
                // A "{{" row, or a row in the Deleted or Detached state, is reported as a removal.
                if (row["DispMaterial"].ToString().Equals("{{") || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                {
                    // When an original version exists, the removal reports the last loaded values
                    // rather than any edits made before removal.
                    if (row.HasVersion(DataRowVersion.Original))
                    {
                        // Items 2 and 8 both print the material, once for the disposal part and
                        // once for the billing part. {5:C3} prints a rate as currency with three
                        // decimals and {7:C} prints a total with the culture's default currency
                        // digits, so a rate of 12.5 shows as 12.500 with the culture's symbol.
                        message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' has been removed",
                           ticket, facility, row["DISPMATERIAL", DataRowVersion.Original], row["DISPQTY", DataRowVersion.Original],
                           row["DISPUOM", DataRowVersion.Original], row["DISPRATE", DataRowVersion.Original], row["DISPUOMOFRATE", DataRowVersion.Original],
                           row["DISPTOTAL", DataRowVersion.Original], row["DISPMATERIAL", DataRowVersion.Original], row["BILLINGQTY", DataRowVersion.Original],
                           row["BILLINGUOM", DataRowVersion.Original], row["BILLINGRATE", DataRowVersion.Original], row["BILLINGUOMOFRATE", DataRowVersion.Original], 
                           row["BILLINGTOTAL", DataRowVersion.Original]);
                    }
                    else
                    {
                        // Without an original version, as for a row added in this session, the
                        // current values are reported.
                        message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' has been removed",
                           ticket, facility, row["DISPMATERIAL"], row["DISPQTY"], row["DISPUOM"], row["DISPRATE"], row["DISPUOMOFRATE"],
                           row["DISPTOTAL"], row["DISPMATERIAL"], row["BILLINGQTY"], row["BILLINGUOM"], row["BILLINGRATE"], row["BILLINGUOMOFRATE"], row["BILLINGTOTAL"]);
                    }
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    // Old and new values are listed only when one of the disposal or billing
                    // comparisons reports a difference; otherwise the plain modified message is
                    // used.
                    if (row.HasVersion(DataRowVersion.Original))
                    {
                        if (row["DISPMATERIAL", DataRowVersion.Original] != row["DISPMATERIAL"] || row["DISPQTY", DataRowVersion.Original] != row["DISPQTY"] || row["DISPUOM", DataRowVersion.Original] != row["DISPUOM"] ||
                            row["DISPRATE", DataRowVersion.Original] != row["DISPRATE"] || row["DISPUOMOFRATE", DataRowVersion.Original] != row["DISPUOMOFRATE"] || row["DISPTOTAL", DataRowVersion.Original] != row["DISPTOTAL"] ||
                            row["BILLINGQTY", DataRowVersion.Original] != row["BILLINGQTY"] || row["BILLINGUOM", DataRowVersion.Original] != row["BILLINGUOM"] || row["BILLINGRATE", DataRowVersion.Original] != row["BILLINGRATE"] ||
                            row["BILLINGUOMOFRATE", DataRowVersion.Original] != row["BILLINGUOMOFRATE"] || row["BILLINGTOTAL", DataRowVersion.Original] != row["BILLINGTOTAL"])
                        {
                            message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record changed from 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' to 'Disposal: {14} - {15}{16} {17:C3}/{18} {19:C}  Billing: {20} - {21}{22} {23:C3}/{24} {25:C}'",
                                ticket, facility, row["DISPMATERIAL", DataRowVersion.Original], row["DISPQTY", DataRowVersion.Original], row["DISPUOM", DataRowVersion.Original], 
                                row["DISPRATE", DataRowVersion.Original], row["DISPUOMOFRATE", DataRowVersion.Original], row["DISPTOTAL", DataRowVersion.Original], row["DISPMATERIAL", DataRowVersion.Original],
                                row["BILLINGQTY", DataRowVersion.Original], row["BILLINGUOM", DataRowVersion.Original], row["BILLINGRATE", DataRowVersion.Original], row["BILLINGUOMOFRATE", DataRowVersion.Original],
                                row["BILLINGTOTAL", DataRowVersion.Original], row["DISPMATERIAL"], row["DISPQTY"], row["DISPUOM"], row["DISPRATE"],  row["DISPUOMOFRATE"], row["DISPTOTAL"], row["DISPMATERIAL"],
                                row["BILLINGQTY"], row["BILLINGUOM"], row["BILLINGRATE"], row["BILLINGUOMOFRATE"], row["BILLINGTOTAL"]);
                        }
                        else
                        {
                            message = string.Format("Ticket '{0}' from facility '{1}' has been modified.", ticket, facility);
                        }
                    }
                    else
                    {
                        // A modified row without an original version gets the plain message.
                        message = string.Format("Ticket '{0}' from facility '{1}' has been modified.", ticket, facility);
                    }
                }
                else if (row.RowState == DataRowState.Added)
                {
                    // New rows list their disposal and billing values in the same layout as
                    // removals.
                    message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' has been added.",
                           ticket, facility, row["DISPMATERIAL"], row["DISPQTY"], row["DISPUOM"], row["DISPRATE"], row["DISPUOMOFRATE"], 
                           row["DISPTOTAL"], row["DISPMATERIAL"], row["BILLINGQTY"], row["BILLINGUOM"], row["BILLINGRATE"], row["BILLINGUOMOFRATE"], row["BILLINGTOTAL"]);
                }
                // An unchanged row that is not a "{{" row matches none of the branches, keeps an
                // empty message and is not logged.
                if (message.Length > 0)
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.Info, message);
                }

            }

            // deletes and adds attachments
            string imID = "";
            // Collects the IDs of the attachments still listed as a comma list, skipping rows
            // without an ID, since new attachments have none yet. For example, IDs 4, blank and 9
            // give "4,9".
            foreach (DataRowView dr1 in images)
            {
                if (dr1["ID"].ToString().Length > 0)
                {
                    if (imID != "")
                    {
                        imID += ",";
                    }
                    imID += dr1["ID"].ToString();
                }
            }
            // Every stored attachment of the ticket whose ID is not in the list is deleted; an
            // empty list deletes all of the ticket's attachments.
            if (imID != "")
            {
                db.ExecuteSqlNonQuery("DELETE FROM IM03 WHERE IM03_FAC='" + facility.Replace("'", "''") + "' AND IM03_NUMB='" + ticket.Replace("'", "''") + "' AND IM03_ID NOT IN (" + imID + ")");
            }
            else
            {
                db.ExecuteSqlNonQuery("DELETE FROM IM03 WHERE IM03_FAC='" + facility.Replace("'", "''") + "' AND IM03_NUMB='" + ticket.Replace("'", "''") + "'");
            }
            // Attachments whose STATUS is neither 'A' nor 'M' are left as stored.
            if (images.Count > 0) 
            {
                foreach (DataRowView image in images)
                {
                    if ((image["STATUS"].ToString().Equals("A") || image["STATUS"].ToString().Equals("M")))
                    {
                        string sqlImages = "";
                        // @file starts as NULL, so the row is saved without file data unless the
                        // company setting stores attachments in the database and bytes are found
                        // below.
                        SqlParameter imageParameter = new SqlParameter("file", SqlDbType.VarBinary);
                        imageParameter.Value = System.DBNull.Value;
                        if (TxCompanySettings.SaveAttachInDB && image["NAME"] != DBNull.Value && image["NAME"].ToString() != "")
                        {
                            // A file that exists at the stored name is read from disk; otherwise
                            // the bytes already stored under this attachment's ID are reused,
                            // provided the row carries IM03_FAC.
                            if (File.Exists(image["NAME"].ToString()))
                            {
                                // Files whose extension is in Extensions.Images are re-encoded as
                                // JPEG before storing; other files are stored byte for byte.
                                if (Extensions.Images.Contains(Path.GetExtension(image["NAME"].ToString())))
                                {
                                    using (Image img = Image.FromFile(image["NAME"].ToString()))
                                    {
                                        using (MemoryStream ms = new MemoryStream()) //create an empty Memory Stream
                                        {
                                            //save the image to the MemoryStream 
                                            img.Save(ms, ImageFormat.Jpeg);
                                            //save the Byte Array
                                            imageParameter.Value = ms.ToArray();
                                        }
                                    }
                                }
                                else
                                {
                                    imageParameter.Value = File.ReadAllBytes(image["NAME"].ToString());
                                }
                            }
                            else
                            {
                                if (image["IM03_FAC"] != null && image["IM03_FAC"] != DBNull.Value)
                                {
                                    // Read before the command below, which for status 'M' deletes
                                    // this same IM03 row before inserting the replacement.
                                    object objectImage = db_MELTEREN_COMP.ExecuteScalar("SELECT IM03_FILE FROM IM03 WHERE IM03_ID=" + image["ID"].ToString());
                                    if (objectImage != null && objectImage != DBNull.Value)
                                    {
                                        imageParameter.Value = (byte[])objectImage;
                                    }
                                    objectImage = null;
                                }
                            }
                        }

                        // A modified attachment is replaced by deleting its row and inserting a
                        // new one in the same command; an added attachment is only inserted.
                        sqlImages = (image["STATUS"].ToString().Equals("M") && image["ID"].ToString().Length > 0 ? "DELETE FROM IM03 WHERE IM03_ID=" + image["ID"].ToString() : "")
                                   + " INSERT INTO IM03 (IM03_FAC,IM03_NUMB,IM03_NAME,IM03_NOTE,IM03_FILE, IM03_ATTACHTOINVOICE) VALUES ('"
                                   + facility.Replace("'", "''")
                                   + "','" + ticket.Replace("'", "''") + "','" + image["NAME"].ToString().Replace("'", "''")
                                   + "','" + image["NOTE"].ToString().Replace("'", "''") + "',@file,"
                                   + (((bool)image["IM03_ATTACHTOINVOICE"] == true) ? "1": "0") + ")";
                        // Runs on the Database object's current connection, which is opened if
                        // needed and closed afterwards, including after an error.
                        SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlImages, db_MELTEREN_COMP.GetCurrentConnection());
                        cmd.Parameters.Add(imageParameter);

                        // execute query
                        try
                        {
                           if (cmd.Connection.State != ConnectionState.Open)
                              cmd.Connection.Open();
                           cmd.ExecuteNonQuery();
                           cmd.Connection.Close();
                        }
                        catch (Exception ex)
                        {
                           // A failure shows the exception text in a dialog and moves on to the
                           // next attachment instead of propagating.
                           TxMessageDialog.Show(ex.ToString());
                           cmd.Connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-material variant that appends an UPDATE of LM02 and a DISPLOG change to sqlString
        /// for the caller to execute, taking all values from dr's LM02 columns. It still queries
        /// directly: it counts DISPLOG rows first, then reads the stored LM02 row to compose the
        /// event message. Because that read happens before the caller runs the batch, it sees the
        /// values from before this save.
        /// </summary>
        public void SaveExistingTicket(int logNumber, string ticket, string facility, string material, DataRow dr, ref string sqlString)
        {
           // Counts log rows for this ticket and facility from any user, log number or material.
           string strField = "DISPLOG WHERE DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "'";
	        int iCnt = this.db_MELTEREN_COMP.GetRecordCount(strField);

            string strRoute = (dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString());
            string strDate = (dr["LM02_RDATE"] != DBNull.Value) ? " LM02_RDATE = '" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'" : "LM02_RDATE = NULL";
            // Unlike the multi-material overload, DBNull is tested before anything else here.
            string strSeq1 = (dr["LM02_SEQ1"] == DBNull.Value || dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString());
            string strSeq2 = (dr["LM02_SEQ2"] == DBNull.Value || dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString());
            // DBNull is tested before the int cast, so a missing customer, site or service becomes
            // NULL instead of failing the cast.
            string strCustTemp = (dr["LM02_CUST"] == DBNull.Value || (int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString());
            string strSiteTemp = (dr["LM02_SITE"] == DBNull.Value || (int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString());
            string strServTemp = (dr["LM02_SERV"] == DBNull.Value || (int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString());
            string strBillQtyTemp = (dr["LM02_BQTY"] == DBNull.Value ? "NULL" : dr["LM02_BQTY"].ToString());
            string strBillUOMTemp = (dr["LM02_BUOM"] == DBNull.Value || dr["LM02_BUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_BUOM"].ToString().Replace("'", "''") + "'");
            // As elsewhere, a missing billing total becomes 0.
            string strBillAMTTemp = (dr["LM02_BAMT"] == DBNull.Value ? "0" : dr["LM02_BAMT"].ToString());
            string strBillChgTemp = (dr["LM02_UCHG"] == DBNull.Value ? "NULL" : dr["LM02_UCHG"].ToString());
            string strBillUOMofRateTemp = (dr["LM02_UCHGUOM"] == DBNull.Value || dr["LM02_UCHGUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_UCHGUOM"].ToString().Replace("'", "''") + "'");
            string strDispRateTemp = (dr["LM02_DRATE"] == DBNull.Value ? "NULL" : dr["LM02_DRATE"].ToString());
            string strDispUOMofRateTemp = (dr["LM02_DRATEUOM"] == DBNull.Value || dr["LM02_DRATEUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_DRATEUOM"].ToString().Replace("'", "''") + "'");
            
           // Material and unit come from dr's LM02 columns, not from a material row.
           TxMaterial material1 = new TxMaterial(dr["LM02_MATL"].ToString());
           TxUOM uom1 = new TxUOM(dr["LM02_DUOM"].ToString());

		    // Same rule as the multi-material save: CM04_LEED set, a LEED material, and either a
		    // unit Type below 3 or a LEED weight on dr.
		    string strLeed = (dr["CM04_LEED"] != DBNull.Value && (bool)dr["CM04_LEED"] && material1.LEED && (uom1.Type < 3 || dr["LM02_LEEDWEIGHT"] != DBNull.Value) ? "1" : "0" );

            // Fetches the LM02 row as it is still stored, before the caller runs the UPDATE.
            string strSql = "Select * from lm02 where LM02_ID = " + dr["LM02_ID"].ToString().Replace("'", "''");

            // This UPDATE does not write in and out times, source and facility codes, LEED weights
            // or breakdown rows, so those columns keep their stored values.
            sqlString += " UPDATE LM02 SET LM02_DATE = '" + ((DateTime)dr["LM02_DATE"]).ToShortDateString()
                       + "', LM02_ROUT = " + strRoute + "," + strDate + ", LM02_SEQ1 = " + strSeq1 + ", LM02_SEQ2 = " + strSeq2
                       + ", LM02_MATL = '" + dr["LM02_MATL"].ToString().Replace("'", "''") + "', LM02_DQTY = " + dr["LM02_DQTY"].ToString().Replace("'", "''")
                       + ", LM02_DUOM = '" + dr["LM02_DUOM"].ToString().Replace("'", "''") + "', LM02_DAMT = " + dr["LM02_DAMT"].ToString().Replace("'", "''") + ", LM02_DRATE = " + strDispRateTemp + ", LM02_DRATEUOM = " + strDispUOMofRateTemp
                       + ", LM02_CUST = " + strCustTemp + ", LM02_SITE = " + strSiteTemp + ", LM02_SERV = " + strServTemp
                       + ", LM02_BQTY = " + strBillQtyTemp + ", LM02_BUOM = " + strBillUOMTemp
                       + ", LM02_BAMT = " + strBillAMTTemp + ", LM02_UCHG = " + strBillChgTemp + ", LM02_UCHGUOM = " + strBillUOMofRateTemp
					        + ", LM02_LEED = " + strLeed
                       + ", LM02_BLAD = '" + dr["LM02_BLAD"].ToString().Replace("'", "''") + "', LM02_CARR = '" + dr["LM02_CARR"].ToString().Replace("'", "''")
                       + "', LM02_PORD = '" + dr["LM02_PORD"].ToString().Replace("'", "''") + "', LM02_NOT1 = '" + dr["LM02_NOT1"].ToString().Replace("'", "''")+ "', LM02_NOT2 = '" + dr["LM02_NOT2"].ToString().Replace("'", "''")
                       + "' WHERE LM02_ID=" + dr["LM02_ID"].ToString().Replace("'", "''") + " ";

            // With no log row for the ticket anywhere, an 'M' row is added. Otherwise this user's
            // rows for the log, ticket and facility become 'M', which changes nothing when only
            // other users' rows matched.
            if (iCnt == 0)
            {
                sqlString += " INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','M', '" + material.Replace("'", "''") + "', '" + User.strUserId + "')";
            }
            else
            {
                sqlString += " UPDATE DISPLOG SET DISPLOG_TYPE = 'M' WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "'";
            }

            // The stored row, read before the batch built above has been run.
            DataView dv = db_MELTEREN_COMP.GetDataView(strSql, "LM02");
            string message = "";

            // With no stored row for this LM02_ID, the values are reported as added.
            if (dv.Count > 0)
            {
                // If any disposal or billing comparison reports a difference, the message lists
                // both the stored and the new values.
                if (dv[0]["LM02_MATL"] != dr["LM02_MATL"] || dv[0]["LM02_DQTY"] != dr["LM02_DQTY"]
                     || dv[0]["LM02_DUOM"] != dr["LM02_DUOM"] || dv[0]["LM02_DRATE"] != dr["LM02_DRATE"]
                     || dv[0]["LM02_DRATEUOM"] != dr["LM02_DRATEUOM"] || dv[0]["LM02_DAMT"] != dr["LM02_DAMT"]
                     || dv[0]["LM02_BQTY"] != dr["LM02_BQTY"] || dv[0]["LM02_BUOM"] != dr["LM02_BUOM"]
                     || dv[0]["LM02_UCHG"] != dr["LM02_UCHG"] || dv[0]["LM02_UCHGUOM"] != dr["LM02_UCHGUOM"] || dv[0]["LM02_BAMT"] != dr["LM02_BAMT"])
                {

                    message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record changed from 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' to 'Disposal: {14} - {15}{16} {17:C3}/{18} {19:C}  Billing: {20} - {21}{22} {23:C3}/{24} {25:C}'", ticket, facility, dv[0]["LM02_MATL"], dv[0]["LM02_DQTY"], dv[0]["LM02_DUOM"], dv[0]["LM02_DRATE"], dv[0]["LM02_DRATEUOM"], dv[0]["LM02_DAMT"], dv[0]["LM02_MATL"], dv[0]["LM02_BQTY"], dv[0]["LM02_BUOM"], dv[0]["LM02_UCHG"], dv[0]["LM02_UCHGUOM"], dv[0]["LM02_BAMT"], dr["LM02_MATL"], dr["LM02_DQTY"], dr["LM02_DUOM"], dr["LM02_DRATE"], dr["LM02_DRATEUOM"], dr["LM02_DAMT"], dr["LM02_MATL"], dr["LM02_BQTY"], dr["LM02_BUOM"], dr["LM02_UCHG"], dr["LM02_UCHGUOM"], dr["LM02_BAMT"]);
                }
                else
                {
                    message = string.Format("Ticket '{0}' from facility '{1}' has been modified.", ticket, facility);
                }
            }
            else
            {
                message = string.Format("Ticket '{0}' from facility '{1}' has been modified. Record 'Disposal: {2} - {3}{4} {5:C3}/{6} {7:C} Billing: {8} - {9}{10} {11:C3}/{12} {13:C}' has been added.", ticket, facility, dr["LM02_MATL"], dr["LM02_DQTY"], dr["LM02_DUOM"], dr["LM02_DRATE"], dr["LM02_DRATEUOM"], dr["LM02_DAMT"], dr["LM02_MATL"], dr["LM02_BQTY"], dr["LM02_BUOM"], dr["LM02_UCHG"], dr["LM02_UCHGUOM"], dr["LM02_BAMT"]);
            }

            // Every branch above sets a non-empty message, so this always logs.
            if (message.Length > 0)
            {
                TxLog.WriteEventLog(TxLog.LogTypes.Info, message);
            }
        }

        /// <summary>
        /// Inserts one new LM02 row for a single-material ticket, its LEED breakdown rows and an
        /// 'N' log row in one executed batch. Any earlier entry of this user for the same log,
        /// ticket, facility and material is deleted first, so the log holds one entry for it.
        /// </summary>
        public void SaveNewTicket(int logNumber, string ticket, string facility, string material, DataRow dr, DataView dvLEED)
        {
            TxMaterial material1 = new TxMaterial(dr["LM02_MATL"].ToString());
            TxUOM uom1 = new TxUOM(dr["LM02_DUOM"].ToString());

            // The batch opens with the DECLARE so that @ID_LEED exists for the SCOPE_IDENTITY
            // assignment and the breakdown inserts appended below.
            string sqlString = "DECLARE @ID_LEED INT; DELETE FROM DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' and displog_matl='" + material.Replace("'", "''")+ "'";

            string strRoute = (dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString());
            // Value-only received date, as the INSERT needs.
            string strDate = (dr["LM02_RDATE"] != DBNull.Value) ? "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'" : "NULL";
            string strSeq1 = (dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString());
            string strSeq2 = (dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString());
            // The int casts require non-null customer, site and service values on dr.
            string strCustTemp = ((int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString());
            string strSiteTemp = ((int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString());
            string strServTemp = ((int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString());
            string strBillQtyTemp = (dr["LM02_BQTY"] == DBNull.Value ? "NULL" : dr["LM02_BQTY"].ToString());
            string strBillUOMTemp = (dr["LM02_BUOM"] == DBNull.Value || dr["LM02_BUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_BUOM"].ToString().Replace("'", "''") + "'");
            string strBillAMTTemp = (dr["LM02_BAMT"] == DBNull.Value ? "0" : dr["LM02_BAMT"].ToString());
            string strBillChgTemp = (dr["LM02_UCHG"] == DBNull.Value ? "NULL" : dr["LM02_UCHG"].ToString());
            string strBillUOMofRateTemp = (dr["LM02_UCHGUOM"] == DBNull.Value || dr["LM02_UCHGUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_UCHGUOM"].ToString().Replace("'", "''") + "'");
            string strDispRateTemp = (dr["LM02_DRATE"] == DBNull.Value ? "NULL" : dr["LM02_DRATE"].ToString());
            string strDispUOMofRateTemp = (dr["LM02_DRATEUOM"] == DBNull.Value || dr["LM02_DRATEUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_DRATEUOM"].ToString().Replace("'", "''") + "'");
            string strTicketInTime = (dr["LM02_TIN"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TIN"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
            string strTicketOutTime = (dr["LM02_TOUT"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TOUT"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
            string strUSrcCode = (dr["LM02_CM09ID"] == DBNull.Value ? "NULL" : dr["LM02_CM09ID"].ToString());
            string strFacCode = (dr["LM02_LM05ID"] == DBNull.Value ? "NULL" : dr["LM02_LM05ID"].ToString());
		    // This overload's LEED rule differs: it requires a nonzero site and a unit Type below
		    // 3 and ignores any LEED weight. The bool cast requires CM04_LEED to be non-null.
		    string strLeed = ((int)dr["LM02_SITE"] != 0 && (bool)dr["CM04_LEED"] && material1.LEED && uom1.Type < 3 ? "1" : "0" );

            // No LEED weight columns are written by this INSERT.
            sqlString += " INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN, LM02_CDATE,LM02_TIN,LM02_TOUT, LM02_CM09ID, LM02_LM05ID, LM02_LEED) VALUES ('" 
                       + facility.Replace("'", "''") + "','" + ticket.Replace("'", "''") + "', 0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + "'," + strRoute + "," + strDate + "," + strSeq1 + "," + strSeq2 + ",'" + dr["LM02_MATL"].ToString().Replace("'", "''") + "'," + dr["LM02_DQTY"].ToString().Replace("'", "''") + ",'" + dr["LM02_DUOM"].ToString().Replace("'", "''") + "'," + dr["LM02_DAMT"].ToString().Replace("'", "''")
                       + "," + strDispRateTemp + "," + strDispUOMofRateTemp + "," + strCustTemp + "," + strSiteTemp + "," + strServTemp + "," + strBillQtyTemp + "," + strBillUOMTemp + "," + strBillAMTTemp + "," + strBillChgTemp + "," + strBillUOMofRateTemp + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''")
                       + "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT2"].ToString().Replace("'", "''") + "','1', GETDATE()," + strTicketInTime + "," + strTicketOutTime + "," + strUSrcCode + "," + strFacCode
		                   + "," + strLeed
                       + ") SET @ID_LEED = SCOPE_IDENTITY()";

             // save into LEEDW_BREAKDOWN table only when LEED = 1
            if (dvLEED.Count > 0 && Convert.ToInt32(dr["LM02_CUST"]) != 0 && Convert.ToInt32(dr["LM02_SITE"]) != 0 && Convert.ToBoolean(dr["CM04_LEED"]) && material1.LEED)
            {
               // Breakdown rows are added only when the view has rows, the customer and site are
               // nonzero, CM04_LEED is set and the material is LEED; the filter then limits the
               // view to this ticket's nonzero percentages.
               dvLEED.RowFilter = "LEEDW_FACILITY='" + facility.Replace("'", "''") + "' AND LEEDW_NUMB='" + ticket.Replace("'", "''") + "' and LEEDW_percent <> 0 ";
               string py = "0";
               foreach (DataRowView drvLeed in dvLEED)
               {
                    py = (Convert.ToBoolean(drvLeed["LEEDW_PY"]) ? "1" : "0");
                    // Here LEEDW_MATL comes from the view row, whereas the multi-material methods
                    // use the current material's code.
                    sqlString += " INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN\r\n" +
                                                "                                        ) VALUES (@ID_LEED, " + drvLeed["LEEDW_MATLID"].ToString() + ", " + drvLeed["LEEDW_PERCENT"].ToString() + ", " + py + ", '" + drvLeed["LEEDW_MATL"].ToString().Replace("'", "''") + "', 1) ";                  
               }
            }

            // The log row gets type 'N' and the given material.
            sqlString += " INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','N', '" + material.Replace("'", "''") + "','" + User.strUserId + "' )";
            db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);

			// Passes the executed batch to User.SetLoadTestScript together with "RouteComplete".
			MelveZo.User.SetLoadTestScript("RouteComplete", sqlString);
			 
        }

        public void SaveNewTicket(int logNumber, string ticket, string facility, string material, DataRow dr, ref string sqlString)
        {
            sqlString += " DELETE FROM DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "'";

            string strRoute = (dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString());
            string strDate = (dr["LM02_RDATE"] != DBNull.Value) ? "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'" : "NULL";
            string strSeq1 = (dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString());
            string strSeq2 = (dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString());
            string strCustTemp = ((int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString());
            string strSiteTemp = ((int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString());
            string strServTemp = ((int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString());
            string strBillQtyTemp = (dr["LM02_BQTY"] == DBNull.Value ? "NULL" : dr["LM02_BQTY"].ToString());
            // Only empty text is tested; a DBNull unit also gives empty text and becomes NULL.
            string strBillUOMTemp = (dr["LM02_BUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_BUOM"].ToString().Replace("'", "''") + "'");
            string strBillAMTTemp = (dr["LM02_BAMT"] == DBNull.Value ? "0" : dr["LM02_BAMT"].ToString());
            string strBillChgTemp = (dr["LM02_UCHG"] == DBNull.Value ? "NULL" : dr["LM02_UCHG"].ToString());
            string strBillUOMofRateTemp = (dr["LM02_UCHGUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_UCHGUOM"].ToString().Replace("'", "''") + "'");
            string strDispRateTemp = (dr["LM02_DRATE"] == DBNull.Value ? "NULL" : dr["LM02_DRATE"].ToString());
            string strDispUOMofRateTemp = (dr["LM02_DRATEUOM"].ToString() == "" ? "NULL" : "'" + dr["LM02_DRATEUOM"].ToString().Replace("'", "''") + "'");
            string strTicketInTime = (dr["LM02_TIN"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TIN"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
            string strTicketOutTime = (dr["LM02_TOUT"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TOUT"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
            string strUSrcCode = (dr["LM02_CM09ID"] == DBNull.Value ? "NULL" : dr["LM02_CM09ID"].ToString());
            string strFacCode = (dr["LM02_LM05ID"] == DBNull.Value ? "NULL" : dr["LM02_LM05ID"].ToString());

			// Convert.ToByte turns a boolean or numeric LM02_LEED into a number, so true is
			// written as 1.
			string strLeed =  Convert.ToByte(dr["LM02_LEED"]).ToString();
			string strNotes = dr["LM02_NOT2"].ToString();
            sqlString += " INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_DRATE, LM02_DRATEUOM, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG, LM02_UCHGUOM, LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN, LM02_CDATE,LM02_TIN,LM02_TOUT, LM02_CM09ID, LM02_LM05ID, LM02_LEED) VALUES ('" 
                       + facility.Replace("'", "''") + "','" + ticket.Replace("'", "''") + "', 0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + "'," + strRoute + "," + strDate + "," + strSeq1 + "," + strSeq2 + ",'" + dr["LM02_MATL"].ToString().Replace("'", "''") + "'," + dr["LM02_DQTY"].ToString().Replace("'", "''") + ",'" + dr["LM02_DUOM"].ToString().Replace("'", "''") + "'," + dr["LM02_DAMT"].ToString().Replace("'", "''")
                       + "," + strDispRateTemp + "," + strDispUOMofRateTemp + "," + strCustTemp + "," + strSiteTemp + "," + strServTemp + "," + strBillQtyTemp + "," + strBillUOMTemp + "," + strBillAMTTemp + "," + strBillChgTemp + "," + strBillUOMofRateTemp + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''")
                       + "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + strNotes.Replace("'","''") + "','1',GETDATE()," + strTicketInTime + "," + strTicketOutTime + "," + strUSrcCode + "," + strFacCode
		                   + "," + strLeed
                       + ")";

            // A null material is written as an empty string.
            sqlString += " INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','N', '" + (material ?? "").Replace("'", "''") + "','" + User.strUserId + "' )";
        }

        /// <summary>
        /// Saves a new multi-material ticket. It clears this user's log entries for the ticket,
        /// then for each material in dvMaterials runs one batch that inserts the LM02 row, its
        /// breakdown rows and, if missing, an 'N' log row. Finally it replaces the ticket's
        /// attachments. Header values shared by all materials come from dr; quantities, rates,
        /// billing and notes come from each material row. Unlike SaveExistingTicket, it writes no
        /// event log entries.
        /// </summary>
        public void SaveNewTicket(int logNumber, string ticket, string facility, DataRow dr, DataView dvMaterials, DataView images, DataView dvLeed)
        {
            string sqlString = "DELETE FROM DISPLOG WHERE DISPLOG_USERID ='" + User.strUserId + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "'";
            // Executed at once, so the counts in the loop no longer see this user's entries for
            // this log.
            db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);

            string strRoute = (dr["LM02_ROUT"] == DBNull.Value ? "NULL" : dr["LM02_ROUT"].ToString());
            // Value-only received date, shared by every material's INSERT.
            string strDate = (dr["LM02_RDATE"] == DBNull.Value ? "NULL" : "'" + ((DateTime)dr["LM02_RDATE"]).ToShortDateString() + "'");
            string strSeq1 = (dr["LM02_SEQ1"].ToString() == "" ? "NULL" : dr["LM02_SEQ1"].ToString());
            string strSeq2 = (dr["LM02_SEQ2"].ToString() == "" ? "NULL" : dr["LM02_SEQ2"].ToString());
            string strCustTemp = ((int)dr["LM02_CUST"] == 0 ? "NULL" : dr["LM02_CUST"].ToString());
            string strSiteTemp = ((int)dr["LM02_SITE"] == 0 ? "NULL" : dr["LM02_SITE"].ToString());
            string strServTemp = ((int)dr["LM02_SERV"] == 0 ? "NULL" : dr["LM02_SERV"].ToString());
            string strTicketInTime = (dr["LM02_TIN"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TIN"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");
            string strTicketOutTime = (dr["LM02_TOUT"] != DBNull.Value ? "'" + Convert.ToDateTime(dr["LM02_TOUT"]).ToString("MM/dd/yyyy hh:mm tt") + "'" : "NULL");

            // Starts each batch fresh; it is cleared again after every material, so each
            // material's statements run in their own call.
            sqlString = " ";
            foreach (DataRowView rowMaterial in dvMaterials)
            {
                // Scoped by terminal rather than by user, unlike the earlier DISPLOG delete.
                string strField = "DISPLOG WHERE DISPLOG_TERMID ='" + terminalID + "' AND DISPLOG_LOGNUM = " + logNumber.ToString() + " AND DISPLOG_TICKNUM = '" + ticket.Replace("'", "''") + "' AND DISPLOG_DSTE = '" + facility.Replace("'", "''") + "' AND DISPLOG_MATL = '" + rowMaterial["DispMaterial"].ToString().Replace("'", "''") + "'";
                int iCnt = this.db_MELTEREN_COMP.GetRecordCount(strField);               
                TxMaterial material = new TxMaterial(rowMaterial["DispMaterial"].ToString());
                TxUOM uom = new TxUOM(rowMaterial["DispUOM"].ToString());

                string strBillRateTemp = (rowMaterial["BillingRate"] == DBNull.Value ? "NULL" : rowMaterial["BillingRate"].ToString());
                string strBillUOMofRateTemp = (rowMaterial[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate].ToString() == "" ? "NULL" : "'" + rowMaterial[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate].ToString().Replace("'", "''") + "'");
                string strBillQtyTemp = (rowMaterial["BillingQty"] == DBNull.Value ? "NULL" : rowMaterial["BillingQty"].ToString());
                string strBillUOMTemp = (rowMaterial["BillingUOM"].ToString() == "" ? "NULL" : "'" + rowMaterial["BillingUOM"].ToString().Replace("'", "''") + "'");
                string strBillAMTTemp = (rowMaterial["BillingTotal"] == DBNull.Value ? "0" : rowMaterial["BillingTotal"].ToString());
                // Tested for DBNull rather than empty text, unlike the billing unit of rate above.
                string strDispUOMofRateTemp = (rowMaterial[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate] == DBNull.Value ? "NULL" : "'" + rowMaterial[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate].ToString().Replace("'", "''") + "'");
                string strUSrcCode = (rowMaterial["LM02_CM09ID"] == DBNull.Value ? "NULL" : rowMaterial["LM02_CM09ID"].ToString());
                string strFacCode = (rowMaterial["LM02_LM05ID"] == DBNull.Value ? "NULL" : rowMaterial["LM02_LM05ID"].ToString());
                // Same rule as the single-material SaveNewTicket: a nonzero site, CM04_LEED set, a
                // LEED material and a unit Type below 3.
                string strLeed = (Convert.ToInt32(dr["LM02_SITE"]) != 0 && (bool)dr["CM04_LEED"] && material.LEED && uom.Type < 3 ? "1" : "0");
                string strLeedNote = rowMaterial["Note2"].ToString();
                // The column list places LM02_DRATE and LM02_DRATEUOM before LM02_DAMT, and the
                // values follow that order; an empty disposal rate becomes NULL inline.
                sqlString += "DECLARE @ID_LEED INT; INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_INOT, LM02_DATE, LM02_ROUT, LM02_RDATE, LM02_SEQ1, LM02_SEQ2, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_DRATE, LM02_DRATEUOM, LM02_DAMT, LM02_CUST, LM02_SITE, LM02_SERV, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_UCHG,  LM02_UCHGUOM,  LM02_BLAD, LM02_CARR, LM02_PORD, LM02_NOT1, LM02_NOT2, LM02_OWN, LM02_CDATE, LM02_TIN, LM02_TOUT, LM02_CM09ID, LM02_LM05ID, LM02_LEED) VALUES ('"
                            + facility.Replace("'", "''") + "','" + ticket.Replace("'", "''") + "', 0,'" + ((DateTime)dr["LM02_DATE"]).ToShortDateString() + "'," + strRoute + "," + strDate + "," + strSeq1 + "," + strSeq2 + ",'" + rowMaterial["DispMaterial"].ToString().Replace("'", "''") + "'," + rowMaterial["DispQty"].ToString().Replace("'", "''") + ",'" + rowMaterial["DispUOM"].ToString().Replace("'", "''") + "'," + (rowMaterial[dlgAddModifyDisposalTicket.DGColNameDispRate].ToString() == "" ? "NULL" : rowMaterial[dlgAddModifyDisposalTicket.DGColNameDispRate].ToString().Replace("'", "''")) + "," + strDispUOMofRateTemp + "," + rowMaterial["DispTotal"].ToString().Replace("'", "''")
                            + "," + strCustTemp + "," + strSiteTemp + "," + strServTemp + "," + strBillQtyTemp + "," + strBillUOMTemp + "," + strBillAMTTemp + "," + strBillRateTemp + "," + strBillUOMofRateTemp + ",'" + dr["LM02_BLAD"].ToString().Replace("'", "''")
                       + "','" + dr["LM02_CARR"].ToString().Replace("'", "''") + "','" + dr["LM02_PORD"].ToString().Replace("'", "''") + "','" + dr["LM02_NOT1"].ToString().Replace("'", "''") + "','" + strLeedNote.Replace("'", "''") + "','1',GETDATE()," + strTicketInTime + "," + strTicketOutTime + "," + strUSrcCode + "," + strFacCode
                            + "," + strLeed
                            + ") SET @ID_LEED = SCOPE_IDENTITY()";
           
                // save into LEEDW_BREAKDOWN table only when LEED = 1
                if (dvLeed.Count > 0 && dr["CM04_LEED"] != DBNull.Value && Convert.ToBoolean(dr["CM04_LEED"]) && material.LEED)
                {
                    // Breakdown rows depend only on the view having rows, CM04_LEED being set and
                    // the material being LEED; the site and the unit type are not tested here.
                    dvLeed.RowFilter = "LEEDW_FACILITY='" + facility.Replace("'", "''") + "' AND LEEDW_NUMB='" + ticket.Replace("'", "''") + "' and LEEDW_percent <> 0 ";
                    string py = "0";
                    foreach (DataRowView drvLeed in dvLeed)
                    {
                        py = (Convert.ToBoolean(drvLeed["LEEDW_PY"]) ? "1" : "0");
                        // Each breakdown row references this material's new LM02 row through
                        // @ID_LEED and carries this material's code.
                        sqlString += " INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN\r\n" +
                                                    "                                        ) VALUES (@ID_LEED, " + drvLeed["LEEDW_MATLID"].ToString().Replace("'","''") + ", " + drvLeed["LEEDW_PERCENT"].ToString().Replace("'", "''") + ", " + py + ", '" + material.Code.ToString().Replace("'", "''") + "', 1) ";
                    }
                }
                
                // Logged only when no entry for this terminal, log, ticket, facility and material
                // exists yet.
                if (iCnt == 0)
                {
                    sqlString += " INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_TYPE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + logNumber.ToString() + ",'" + ticket.Replace("'", "''") + "','" + facility.Replace("'", "''") + "','N', '" + rowMaterial["DispMaterial"].ToString().Replace("'", "''") + "','" + User.strUserId + "' )";
                }

                // Runs this material's batch, passes it to User.SetLoadTestScript together with
                // "DisposalTicket", then clears it for the next material.
                db_MELTEREN_COMP.ExcuteSqlNonQuery(sqlString);
				MelveZo.User.SetLoadTestScript("DisposalTicket", sqlString);
                sqlString = "";
            }

            // attachments
            // deletes and adds attachments
            string imID = "";
            // Builds the comma list of IDs. A comma is added only before a non-empty ID once the
            // list already has content, and blank IDs add nothing; so blank, 4, 9 gives "4,9".
            foreach (DataRowView dr1 in images)
            {
                if (imID != "" && dr1["ID"].ToString().Length > 0)
                {
                    imID += ",";
                }
                imID += dr1["ID"].ToString();
            }
            // Stored attachments of the ticket that are not in the list are deleted; with no IDs,
            // all of them are.
            if (imID != "")
            {
                db_MELTEREN_COMP.ExecuteSqlNonQuery("DELETE FROM IM03 WHERE IM03_FAC='" + facility.Replace("'", "''") + "' AND IM03_NUMB='" + ticket.Replace("'", "''") + "' AND IM03_ID NOT IN (" + imID + ")");
            }
            else
            {
                db_MELTEREN_COMP.ExecuteSqlNonQuery("DELETE FROM IM03 WHERE IM03_FAC='" + facility.Replace("'", "''") + "' AND IM03_NUMB='" + ticket.Replace("'", "''") + "'");
            }
            if (images.Count > 0)
            {

                // Every listed attachment is inserted as a new IM03 row; there is no STATUS check
                // here, unlike in SaveExistingTicket.
                foreach (DataRowView image in images)
                {
                    string sqlImages = "";
                    SqlParameter imageParameter = new SqlParameter("file", SqlDbType.VarBinary);
                    imageParameter.Value = System.DBNull.Value;
                    // @file stays NULL unless attachments are stored in the database and a name is
                    // set.
                    if (TxCompanySettings.SaveAttachInDB && image["NAME"] != DBNull.Value && image["NAME"].ToString() != "")
                    {
                        if (File.Exists(image["NAME"].ToString()))
                        {
                            if (Extensions.Images.Contains(Path.GetExtension(image["NAME"].ToString())))
                            {
                                using (Image img = Image.FromFile(image["NAME"].ToString()))
                                {
                                    using (MemoryStream ms = new MemoryStream()) //create an empty Memory Stream
                                    {
                                        //save the image to the MemoryStream 
                                        img.Save(ms, ImageFormat.Jpeg);
                                        //save the Byte Array
                                        imageParameter.Value = ms.ToArray();
                                    }
                                }
                            }
                            else
                            {
                                imageParameter.Value = File.ReadAllBytes(image["NAME"].ToString());
                            }
                        }
                        else
                        {
                            if (image["IM03_FAC"] != null && image["IM03_FAC"] != DBNull.Value)
                            {
                                // Reuses the bytes already stored under this attachment's ID when
                                // the file is not on disk.
                                object objectImage = db_MELTEREN_COMP.ExecuteScalar("SELECT IM03_FILE FROM IM03 WHERE IM03_ID=" + image["ID"].ToString());
                                if (objectImage != null && objectImage != DBNull.Value)
                                {
                                    imageParameter.Value = (byte[])objectImage;
                                }
                                objectImage = null;
                            }
                        }
                    }   
                    
                    sqlImages = " INSERT INTO IM03 (IM03_FAC,IM03_NUMB,IM03_NAME,IM03_NOTE,IM03_FILE, IM03_ATTACHTOINVOICE) VALUES ('"
                               + facility.Replace("'", "''")
                               + "','" + ticket.Replace("'", "''") + "','" + image["NAME"].ToString().Replace("'", "''")
                               + "','" + image["NOTE"].ToString().Replace("'", "''") + "',@file,"
                               + (((bool)image["IM03_ATTACHTOINVOICE"] == true)? "1" : "0") +")";
                    // Uses the Database object's current connection and closes it after the
                    // command, also on error.
                    SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlImages, db_MELTEREN_COMP.GetCurrentConnection());
                    cmd.Parameters.Add(imageParameter);

                    // execute query
                    try
                    {
                        if (cmd.Connection.State != ConnectionState.Open)
                            cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }
                    catch (Exception ex)
                    {
                        // Errors are shown in a dialog, and the loop continues with the next
                        // attachment.
                        TxMessageDialog.Show(ex.ToString());
                        cmd.Connection.Close();
                    }
                }

            }
         }

        /// <summary>
        /// Reports this user's current log number and entry count through the two ref strings. If
        /// the user has no entries, the current DISP_COMP_LOG counter value decides the outcome:
        /// with bGetNextLog false, both outputs become empty. Otherwise the counter value is
        /// returned with a count of "0", and a DISPLOG row with ticket '~' is inserted for it if no
        /// row uses that number yet.
        /// </summary>
        public void LogInfo(bool bGetNextLog, ref string strLogNumber, ref string strRecCount)
        {
            // Counts typed entries that are either deletions or join to an LM02 row of this owner
            // with the same ticket, facility and material. Rows also need an LM01 row of this
            // owner for their facility, because the WHERE clause tests LM01_OWN despite the outer
            // join.
            string strSql = "   SELECT * \r\n" +
                            "                                    FROM DISPLOG \r\n" +
                            "                                    LEFT OUTER JOIN LM02 ON DISPLOG_TICKNUM = LM02_NUMB AND DISPLOG_DSTE = LM02_DSTE AND \r\n" +
                            "                                        DISPLOG_MATL = LM02_MATL AND LM02_OWN=" + User.iHaulIt + "\r\n" +
                            "                                    LEFT OUTER JOIN LM01 ON LM01_DSTE = DISPLOG_DSTE \r\n" +
                            "                                    WHERE LM01_OWN =" + User.iHaulIt + " AND DISPLOG_USERID = '" + User.strUserId + "' and \r\n" +
                            "                                        displog_type is not null and (displog_type = 'D' or lm02_dste is not null)";
                            
            this.ds = db_MELTEREN_COMP.GetDataSet(strSql, "DISPLOG");
            // With no entries, the log number comes from the DISP_COMP_LOG counter instead.
            if (ds.Tables["DISPLOG"].Rows.Count == 0)
            {
                strLogNumber = TxSystemParameters.GetCurrentCountFor(TxSystemParameters.SystemParameters.DISP_COMP_LOG).ToString();
                // Checks whether any user's DISPLOG row already uses that number.
                strSql = "SELECT * FROM DISPLOG WHERE DISPLOG_LOGNUM=" + strLogNumber;
                DataSet dsCheckLog = db_MELTEREN_COMP.GetDataSet(strSql, "DISPLOG");
                if (bGetNextLog)
                {
                    if (dsCheckLog.Tables["DISPLOG"].Rows.Count > 0) // IF LOG NUMBER REFERS TO RECORDS IN LOG .. DON'T INSERT - JUST SET COUNT TO ZERO
                    {
                        strRecCount = "0";
                        return;
                    }
                    else
                    {
                        // The counter is read again before the insert.
                        strLogNumber = TxSystemParameters.GetCurrentCountFor(TxSystemParameters.SystemParameters.DISP_COMP_LOG).ToString();
                        // The inserted row sets no DISPLOG_TYPE, and its ticket is '~' with blank
                        // facility and material.
                        strSql = "INSERT INTO DISPLOG (DISPLOG_TERMID, DISPLOG_LOGNUM, DISPLOG_TICKNUM, DISPLOG_DSTE, DISPLOG_MATL, DISPLOG_USERID) VALUES ('" + terminalID + "'," + strLogNumber + ", '~', '  ', '  ', '" + User.strUserId + "')";
                        db_MELTEREN_COMP.ExcuteSqlNonQuery(strSql);
                        strRecCount = "0";
                        return;
                    }
                }
                else
                {
                    // Empty outputs tell the caller there is no log when a new one was not
                    // requested.
                    strLogNumber = "";
                    strRecCount = "";
                    return;
                }
            }

            // The number is taken from the first entry and the count is the default view's row
            // count; no filter is set, so that is every loaded entry.
            strLogNumber = ds.Tables["DISPLOG"].Rows[0]["DISPLOG_LOGNUM"].ToString();
            strRecCount = ds.Tables["DISPLOG"].DefaultView.Count.ToString();
        }

        /// <summary>
        /// Shows the report for the given log number and this user, then offers a Yes/No prompt to
        /// clear the log when the user has more than one DISPLOG row. strLogNumber must hold an
        /// integer, because an empty string would make Convert.ToInt32 throw. It returns true
        /// whenever it completes.
        /// </summary>
        public bool PrintLog(string strLogNumber)
        {
            string strSql = "SELECT * FROM DISPLOG WHERE DISPLOG_USERID = '" + User.strUserId + "'";
            ds = this.db_MELTEREN_COMP.GetDataSet(strSql, "DISPLOG");


            Report_DisposalTicketLog rt = new Report_DisposalTicketLog(Convert.ToInt32(strLogNumber), User.strUserId);

            rt.Preview();
                       
            // At least two rows are required, so a user whose only row is the one LogInfo inserts
            // is not asked.
            if (ds.Tables["DISPLOG"].Rows.Count > 1)
            {
                this.ClearLog(MessageBoxButtons.YesNo);
            }
            return true;
        }

        /// <summary>
        /// Deletes all of this user's DISPLOG rows after a confirmation whose buttons come from
        /// butt, then calls GetNextCountFor on the DISP_COMP_LOG counter. Returns the dialog's
        /// answer, or No when the user has one row or none and only a notice was shown.
        /// </summary>
        public DialogResult ClearLog(MessageBoxButtons butt)
        {
            string strSql = "SELECT * FROM DISPLOG WHERE DISPLOG_USERID = '" + User.strUserId + "'";
            ds = this.db_MELTEREN_COMP.GetDataSet(strSql, "DISPLOG");

            DialogResult dr = DialogResult.No;
            if (ds.Tables["DISPLOG"].Rows.Count > 1)
            {
                dr = TxMessageDialog.Show("Do you want to clear the log?", "Clear Confirmation", butt, MessageBoxIcon.Question);
                if (DialogResult.Yes == dr)
                {
                    strSql = "DELETE FROM DISPLOG WHERE DISPLOG_USERID = '" + User.strUserId + "'";
                    this.db_MELTEREN_COMP.ExcuteSqlNonQuery(strSql);
                    // Runs only after the delete, and only when the answer is Yes.
                    TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.DISP_COMP_LOG);
                }
            }
            else
            {
                TxMessageDialog.Show("No LOG to clear!", "Clear Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return dr;
        }

        /// <summary>
        /// Shows the report and returns true only when this user has more than one DISPLOG row;
        /// otherwise it shows a notice and returns false.
        /// </summary>
        public bool PreviewLog(string strLogNumber)
        {
            string strSql = "SELECT * FROM DISPLOG WHERE DISPLOG_USERID = '" + User.strUserId + "'";
            ds = this.db_MELTEREN_COMP.GetDataSet(strSql, "DISPLOG");
            if (ds.Tables["DISPLOG"].Rows.Count > 1)
            {
                Report_DisposalTicketLog rt = new Report_DisposalTicketLog(Convert.ToInt32(strLogNumber), User.strUserId);                    

                rt.Preview();
                return true;
            }
            else
            {
                TxMessageDialog.Show("No log to preview!", "Preview Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }
    }
}
