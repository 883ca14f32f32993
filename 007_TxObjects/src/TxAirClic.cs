/*
 * Sends route call changes as list items for trucks whose tr01_gps value starts with "AC:", and
 * applies the events that come back. The assign, unassign and move entry points each check
 * User.bAirClic and whether the route's truck is flagged. They then call _CallAction, which reads
 * the call, lets the user edit the notes in DlgMessage, inserts an AcListItems row and writes a
 * log entry. CheckForAirClicUpdate handles incoming data: container events newer than a stored
 * timestamp, then finished work orders that close their RM03 rows. Each method opens its own
 * Database from the User settings, and the class keeps no state between calls.
 */
using System;
using System.Windows.Forms;
using TxObjects.AirClic;
using MelveZo;
using MelveZo.TxLogging;
using System.Data;

namespace TxObjects
{
    public static class TxAirClic
    {
        /// <summary>
        /// Forwards the call's route, date and log id to the overload below.
        /// </summary>
        public static void CallUnassigned(TxAssignedCall txA){ CallUnassigned(txA.Route, txA.Date, txA.LogID); }
        public static void CallUnassigned(int nRoute, DateTime rDate, int nLogid)
        {
            if (!User.bAirClic) return;
            if (IsTruckAirCliced(nRoute, rDate))
                _CallAction(GetAirClicID(nRoute, rDate), nLogid, "UNASSIGN", false);
        }

        public static void CallAssigned(TxAssignedCall txA) { CallAssigned(txA.Route, txA.Date, txA.LogID); }
        public static void CallAssigned(int nRoute, DateTime dtDate, int nLogid)
        {
            if (!User.bAirClic) return;
            if (IsTruckAirCliced(nRoute, dtDate))
                _CallAction(GetAirClicID(nRoute, dtDate), nLogid, "ASSIGN", false);
        }
        /// <summary>
        /// The move variants pass bMoveCall as true, so _CallAction reads RM03 even for UNASSIGN,
        /// whereas a plain unassign reads RM03U.
        /// </summary>
        public static void CallMoveFrom(int nRoute, DateTime dtDate, int nLogid)
        {
            if (!User.bAirClic) return;
            if (IsTruckAirCliced(nRoute, dtDate))
                _CallAction(GetAirClicID(nRoute, dtDate), nLogid, "UNASSIGN", true);
        }
        public static void CallMoveTo(int nRoute, DateTime dtDate, int nLogid)
        {
            if (!User.bAirClic) return;
            if (IsTruckAirCliced(nRoute, dtDate))
                _CallAction(GetAirClicID(nRoute, dtDate), nLogid, "ASSIGN", true);
        }

        public static void RouteUpdated(DateTime date, int nRoute)
        {
            if (!User.bAirClic)
                IsAnyTruckAirCliced();
        }

        public static void CallCompleted(int nLogID)
        {
            if (!User.bAirClic)
                IsAnyTruckAirCliced();
        }

        public static void CallFinished(int nLogID)
        {
            if (!User.bAirClic)
                IsAnyTruckAirCliced();
        }
        
        /// <summary>
        /// Returns at once unless the flag is on and at least one truck carries the prefix.
        /// Container events are processed before work orders.
        /// </summary>
        public static void CheckForAirClicUpdate() { 
           if (!User.bAirClic || !IsAnyTruckAirCliced()) return;
           
                MelveZo.Database db_COMP = new  MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                //AIR CLIC
            _DoNewContainerActions(db_COMP);

            // Picks queued work orders whose RM03 row has no finish time yet, joined to CM12 by
            // activity code.
            DataView dv = db_COMP.GetDataView("SELECT * FROM AC_WorkOrders INNER JOIN RM03 ON RM03_WONU=WorkOrder INNER JOIN CM12 ON CM12_CODE=RM03_ACTV WHERE RM03_TFIN is null", "WO");
            foreach (DataRowView r in dv)
            {
                string strWorkOrder = CommonUtility.CheckSingleQuotation(r["WorkOrder"].ToString());
                // One batch per queued row: it marks the RM03 call finished with the queued
                // timestamp and the current user id, copies the start and end times into rm03a for
                // the matching log id, and deletes the queue row by tranid so it is not processed
                // again.
                string strUpdate = "UPDATE RM03 SET RM03_ASSIGNEDCONT=1, RM03_UNASSIGNEDCONT=1, RM03_TFIN='" + CommonUtility.CheckSingleQuotation(r["WorkOrderTimeStamp"].ToString()) + "' , RM03_UFIN = '" + CommonUtility.CheckSingleQuotation(User.strUserId) + "' WHERE RM03_WONU='" + strWorkOrder + "'"
                    + " insert into rm03a (rm03a_logid, rm03a_stim, rm03a_etim ) select rm03_logid, '" + CommonUtility.CheckSingleQuotation(r["WOStartTimeStamp"].ToString()) + "', '" + CommonUtility.CheckSingleQuotation(r["WOEndTimeStamp"].ToString()) + "' from rm03 where rm03_wonu='" + strWorkOrder + "'"
                    + " delete from AC_WorkOrders where tranid='" + CommonUtility.CheckSingleQuotation(r["tranid"].ToString()) + "'";
                db_COMP.ExcuteSqlNonQuery(strUpdate);
            }
        }
        public static bool IsTruckAirCliced(TxAssignedCall txA) { return IsTruckAirCliced(txA.Route, txA.Date); }
        public static bool IsAnyTruckAirCliced() {
            MelveZo.Database db_COMP =  new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            // Counts every truck with the prefix, whether or not it is active.
            object o = db_COMP.ExecuteScalar("select count(*) from tr01 where tr01_gps like 'AC:%'");
            if (o != System.DBNull.Value)
                if (Convert.ToInt32(o) > 0) return true;
                else return false;
            else return false;

        }
        public static bool IsTruckAirCliced(int nRoute, DateTime rDate)
        {
            MelveZo.Database db_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            // A tr03 entry for this route and date (in the current culture's short date format)
            // takes priority, and its truck must be active. Otherwise the route's default truck
            // from rm01 is checked by prefix alone.
            DataView dv = db_COMP.GetDataView("select * from tr03 where tr03_numb=" + nRoute.ToString() + " and tr03_date='" + rDate.ToShortDateString() + "'", "tr03");
            if (dv.Count > 0)
            {
                object o =db_COMP.ExecuteScalar("select count(*) from tr01 where tr01_gps like 'AC:%' and tr01_numb='"+CommonUtility.CheckSingleQuotation(dv[0]["tr03_truk"].ToString())+"' and tr01_active = 1");
                if (o != System.DBNull.Value)
                    if (Convert.ToInt32(o) > 0) return true;
                    else return false;
                else return false;
            }
            else
            {
                DataView dv2 = db_COMP.GetDataView("select tr01_gps from rm01 left outer join tr01 on tr01_numb=rm01_truk where rm01_numb=" + nRoute.ToString(), "RM01");
                // The value must be longer than three characters, so "AC:1234" counts but "AC:"
                // alone does not.
                if (dv2.Count > 0 && dv2[0]["tr01_gps"].ToString().Length > 3 && dv2[0]["tr01_gps"].ToString().Substring(0, 3).Equals("AC:"))
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// Returns the text after the "AC:" prefix, for example "AC:T17" gives "T17", or an empty
        /// string when the truck is missing or has no prefix; the active flag is not checked.
        /// </summary>
        public static string GetAirClicID(string sTruck)
        {
            MelveZo.Database db_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            DataView dv = db_COMP.GetDataView("select tr01_gps from tr01 where tr01_numb='" + CommonUtility.CheckSingleQuotation(sTruck.ToString()) + "'", "TR01");
            if (dv.Count > 0 && dv[0]["tr01_gps"].ToString().Length > 3 && dv[0]["tr01_gps"].ToString().Substring(0, 3).Equals("AC:"))
            {
                string s = dv[0]["tr01_gps"].ToString();
                return s.Substring(3, s.Length - 3);
            }
            else return "";
        }
        /// <summary>
        /// Resolves the truck in the same order as IsTruckAirCliced: the dated tr03 entry first,
        /// then the route's rm01 default.
        /// </summary>
        public static string GetAirClicID(int nRoute, DateTime dtDate)
        {
            MelveZo.Database db_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            DataView dv = db_COMP.GetDataView("select * from tr03 where tr03_numb=" + nRoute.ToString() + " and tr03_date='" + dtDate.ToShortDateString() + "'", "tr03");
            if (dv.Count > 0)
            {
                return GetAirClicID(dv[0]["tr03_truk"].ToString());
            }
            else
            {
                DataView dv2 = db_COMP.GetDataView("select tr01_gps from rm01 left outer join tr01 on tr01_numb=rm01_truk where rm01_numb=" + nRoute.ToString(), "RM01");
                if (dv2.Count > 0 && dv2[0]["tr01_gps"].ToString().Length > 3 && dv2[0]["tr01_gps"].ToString().Substring(0, 3).Equals("AC:"))
                {
                    string s = dv2[0]["tr01_gps"].ToString();
                    return s.Substring(3, s.Length-3);
                }
                else return "";
            }
        }

        private static void _CallAction(string sAireClicID, int nLogID, string strAction, bool bMoveCall)
        {
            MelveZo.Database db_COMP = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            // Address uses street number, prefix, road and direction when the road is not blank,
            // otherwise add2 to add5, followed by the city. Each note is included, with a trailing
            // space, only when its print flag is 1.
            string sql = @"select rm03_cust as Cust, rm03_site as Site, rm03_serv as Serv, rm03_wonu as Wonu, rm03_qty as Qty, rm03_actv as Actv, rm03_sequ as Sequ, rm03_data as Data, rm03_refn as Refn, cm12_desc, cm05_size, cm04_name, 
                case when cm04_road is not null and len(ltrim(cm04_road)) > 0 then isnull(cast(cm04_anum as varchar), '') +' '+isnull(cm04_spfx, '')+' '+isnull(cm04_road, '') +' '+isnull(cm04_nesw, '')
                else isnull(cm04_add2, '')+' '+isnull(cm04_add3, '')+' '+isnull(cm04_add4, '')+' '+isnull(cm04_add5, '') end + ', ' + cm04_city as Address,
                case when cm04_prt1=1 then cm04_not1 + ' ' else '' end as cm04_not1, case when cm04_prt2=1 then cm04_not2 + ' ' else '' end as cm04_not2,
                case when cm05_prt1=1 then cm05_not1 + ' ' else '' end as cm05_not1, case when cm05_prt2=1 then cm05_not2 + ' ' else '' end as cm05_not2
                from rm03
                inner join cm04 on cm04_cust=rm03_cust and cm04_site=rm03_site
                inner join cm05 on cm05_cust=rm03_cust and cm05_site=rm03_site and cm05_serv=rm03_serv
                inner join cm12 on cm12_code=rm03_actv WHERE RM03_LOGID=" + nLogID;
            if (!bMoveCall && strAction.Equals("UNASSIGN"))
            {
                // SEQU is replaced before the table rename; otherwise it would become RM03U_SEQU.
                // Because the whole query is uppercased and every "RM03" is renamed, the columns
                // and the LOGID filter must exist under the RM03U prefix, and Sequ becomes the
                // constant 0.00.
                sql = sql.ToUpper().Replace("RM03_SEQU", "0.00");
                sql = sql.ToUpper().Replace("RM03", "RM03U");
            }

            DataView dv = db_COMP.GetDataView(sql, "RM03");

            // Column lookups ignore case, so the uppercased aliases of the unassign path still
            // match names such as "refn" and "qty".
            DataRowView r = dv[0];
            string strWonu = r["WONU"].ToString();
            // A blank work order becomes 0 because the value goes unquoted into the numeric Code
            // column.
            if (strWonu.Trim().Length == 0) strWonu = "0";
            string strMessageText = r["refn"].ToString() + ' ' + r["cm04_not1"].ToString() + r["cm04_not2"].ToString() + r["cm05_not1"].ToString() + r["cm05_not2"].ToString() + r["data"].ToString();

            // The customer key is padded to 6-4-3 digits with dashes, for example 123, 45, 1 gives
            // 000123-0045-001.
            DlgMessage dlg = new DlgMessage(strAction, sAireClicID, strWonu,
                r["CUST"].ToString().PadLeft(6, '0') + "-" + r["SITE"].ToString().PadLeft(4, '0') + "-" + r["SERV"].ToString().PadLeft(3, '0'),
                r["cm04_name"].ToString(), r["Address"].ToString(), r["ACTV"].ToString() + "--" + r["cm12_desc"].ToString(),
                r["qty"].ToString(), r["cm05_size"].ToString(), strMessageText
                );
            dlg.ShowDialog();
            // If the dialog is not closed with OK, nothing is inserted or logged; with OK, the
            // edited notes replace the message text.
            if (dlg.DialogResult == DialogResult.OK)
                strMessageText = dlg.txtNotes.Text;
            else
                return;
            //insert AcListItem
            string strInsert = @"INSERT INTO AcListItems
           ([USER_ID]
           ,[Listname]
           ,[ListType]
           ,[HasParent]
           ,[HasChildren]
           ,[Code]
           ,[Title]
           ,[Description]
           ,[Opt1]
           ,[Opt2]
           ,[Opt3]
           ,[Category]
           ,[Priority]
           ,[Remove])
     VALUES
           ('" + CommonUtility.CheckSingleQuotation(sAireClicID) + @"'
           ,'WO'
           ,2
           ,0
           ,0
           ," + strWonu + @"
           ,'" + CommonUtility.CheckSingleQuotation(r["cm12_desc"].ToString() + ", " + r["qty"].ToString() + " x " + r["cm05_size"].ToString()) + @"'
           ,'" + CommonUtility.CheckSingleQuotation(r["cm04_name"].ToString()) + @"'
           ,'" + CommonUtility.CheckSingleQuotation(r["Address"].ToString()) + @"'
           ,'" + CommonUtility.CheckSingleQuotation(strMessageText) + @"'
           ,'" + CommonUtility.CheckSingleQuotation(r["ACTV"].ToString()) + ((Decimal)r["SEQU"]).ToString("0000.00") + ((Decimal)r["cm05_size"]).ToString("00") + r["CUST"].ToString().PadLeft(6, '0') + r["SITE"].ToString().PadLeft(4, '0') + r["SERV"].ToString().PadLeft(3, '0') + @"'
           ,'" + strAction + @"'
           ,0
           ,null)";
            // Opt3 joins activity, sequence as 0000.00, size as 00 and the undashed customer key.
            // For example, activity D, sequence 12.5, size 4 and 123/45/1 give
            // D0012.50040001230045001. Both casts need decimal columns, and the unassign path's
            // literal 0.00 satisfies that.
            db_COMP.ExcuteSqlNonQuery(strInsert);
            TxLog.WriteEventLog(TxLog.LogTypes.AirClicAction, "Work Order " + strAction + " Message("+strWonu+")(Activity:" + r["ACTV"].ToString() + "-" + r["cm12_desc"].ToString() + ", " + r["qty"].ToString() + " x " + r["cm05_size"].ToString() + " have been send to " + r["CUST"].ToString().PadLeft(6, '0') + r["SITE"].ToString().PadLeft(4, '0') + r["SERV"].ToString().PadLeft(3, '0') + ", GPS Identity(" + sAireClicID + "), Note: " + strMessageText);
            

        }

        private static void _DoNewContainerActions(MelveZo.Database db_COMP)
        {
            // The single stored timestamp row has id 0; when it is absent, reading starts from
            // 1970-01-01.
            DataView dvST = db_COMP.GetDataView("SELECT * FROM AirClicTimeStamps WHERE TimeStampID = 0", "ST");
            DateTime dtLast = new DateTime(1970,1,1);
            if(dvST.Count > 0) {
                dtLast = (DateTime)dvST[0]["LastTimeStamp"];
                // The stored stamp is the last row already handled, kept to the millisecond; the
                // strictly-greater select keeps that row out of the next pass.
            }

            // Rows are read oldest first, so the last row holds the newest timestamp, which is
            // stored at the end of this method.
            string str_sel = "SELECT * FROM AC_Containers WHERE ContainerTimeStamp > '" + dtLast.ToString("yyyyMMdd HH:mm:ss.fff") +"' ORDER BY ContainerTimeStamp";
            DataView dv = db_COMP.GetDataView(str_sel, "Containers");
            if(dv.Count > 0){
                // When new rows exist, the method waits 500 ms and reads again, and the loop works
                // on this second read.
                System.Threading.Thread.Sleep(500);
                dv = null;
                dv = db_COMP.GetDataView(str_sel, "Containers");
            }
            foreach(DataRowView r in dv) {
                // Yard events only change availability: DROP sets CI01_AVBL to 1 and PICK UP sets
                // it to 0, compared without regard to case; other actions are ignored.
                if (r["CustomerID"].ToString().ToUpper().Equals("YARD"))
                {
                    if (r["Action"].ToString().ToUpper().Equals("DROP"))
                        db_COMP.ExcuteSqlNonQuery("UPDATE CI01 SET CI01_AVBL=1 WHERE CI01_UNIT='" + CommonUtility.CheckSingleQuotation(r["ContainerID"].ToString()) + "'");
                    else if (r["Action"].ToString().ToUpper().Equals("PICK UP"))
                        db_COMP.ExcuteSqlNonQuery("UPDATE CI01 SET CI01_AVBL=0 WHERE CI01_UNIT='" + CommonUtility.CheckSingleQuotation(r["ContainerID"].ToString()) + "'");
                }
                else
                {
                    // A non-yard customer id is read as 6 digits customer, 4 site, 3 service, e.g.
                    // 0001230045001 gives 123, 45, 1. Shorter or non-numeric ids are skipped.
                    string sCustomerID = r["CustomerID"].ToString();
                    int nCust, nSite, nServ;
                    if (sCustomerID.Length < 13 || !int.TryParse(sCustomerID.Substring(0, 6), out nCust) || !int.TryParse(sCustomerID.Substring(6, 4), out nSite) || !int.TryParse(sCustomerID.Substring(10, 3), out nServ))
                        continue;

                    // Each event toggles the container's state: an existing current assignment for
                    // this container and customer string is ended, otherwise a new one is made.
                    if (!_IsContainerAssigned(db_COMP, r["ContainerID"].ToString(), r["CustomerID"].ToString()))
                    {
                        _AssignContainer(db_COMP, r["ContainerID"].ToString(), nCust, nSite, nServ);
                    }
                    else
                    {
                        _UnassignContainer(db_COMP, r["ContainerID"].ToString(), nCust, nSite, nServ);
                    }
                }
            }//loop each new container
            // The newest timestamp is inserted as row 0 when reading started from the 1970
            // default, and updated otherwise.
            if (dv.Count > 0)
                if (dtLast.Equals(new DateTime(1970, 1, 1)))
                    db_COMP.ExcuteSqlNonQuery("INSERT INTO AirClicTimeStamps VALUES('" + ((DateTime)dv[dv.Count-1]["ContainerTimeStamp"]).ToString("yyyyMMdd HH:mm:ss.fff") + "', 0)");
                else
                    db_COMP.ExcuteSqlNonQuery("UPDATE AirClicTimeStamps SET LastTimeStamp = '" + ((DateTime)dv[dv.Count-1]["ContainerTimeStamp"]).ToString("yyyyMMdd HH:mm:ss.fff") + "' WHERE TimeStampID=0");
        }
        private static bool _IsContainerAssigned(MelveZo.Database db_Comp, string sContainerID, string sCustomerID)
        {
            // Matches on the full customer string as received, not on the parsed numbers.
            string str_sql = "select * from AC_Current_Assignments where cont_id='" + CommonUtility.CheckSingleQuotation(sContainerID) + "' and cust_id='" + CommonUtility.CheckSingleQuotation(sCustomerID) + "'";
            DataView dv = db_Comp.GetDataView(str_sql, "AC_Current_Assignment");
            if (dv.Count > 0)
                return true;
            else
                return false;
        }
        private static void _AssignContainer(MelveZo.Database db_Comp, string strContainerID, int nCust, int nSite, int nServ)
        {
            // Events for units not present in CI01 are ignored.
            if (!_VerifyContainer(db_Comp, strContainerID)) return;
            // One batch closes any open ci02 row for the unit and opens a new one for the
            // customer, site and service, both with the same @now. The INSERT relies on ci02's
            // column order.
            string strSQL = string.Format("DECLARE @now DATETIME SET @now = getdate() " +
                "UPDATE CI02 SET CI02_UDATE=@now WHERE CI02_UDATE IS NULL AND CI02_UNIT='{0}'; "+
            "INSERT INTO ci02 VALUES ( '{0}', {1}, {2}, {3}, @now, NULL )",
            MelveZo.CommonUtility.CheckSingleQuotation(strContainerID), nCust, nSite, nServ);
            db_Comp.ExcuteSqlNonQuery(strSQL);

            //update the site assigned qty
            TxObjects.TxService txs = new TxService(nCust, nSite, nServ);
            decimal dOldQty = txs.ContainerQuantity;
            decimal dNewQty = txs.NumberOfContainersAssigned;

            // The service quantity is written back only when the two values differ.
            if (dNewQty != dOldQty) txs.UpdateServiceQuantity(dNewQty);
        }
        private static bool _VerifyContainer(MelveZo.Database db_Comp, string strContainerID)
        {
            DataView dv = db_Comp.GetDataView("SELECT CI01_SIZE FROM CI01 WHERE CI01_UNIT='" + CommonUtility.CheckSingleQuotation(strContainerID) + "'", "CI01");
            if (dv.Count == 0) return false;
            else return true;
        }
        private static void _UnassignContainer(MelveZo.Database db_Comp, string strContainerID, int nCust, int nSite, int nServ)
        {
            if (!_VerifyContainer(db_Comp, strContainerID)) return;
            // SMALLDATETIME keeps only minute precision, so the end date is rounded to the minute.
            string strSQL = string.Format("DECLARE @date SMALLDATETIME SET @date = getdate() UPDATE ci02 SET CI02_UDATE = @date " +
				"WHERE CI02_UNIT = '{0}' AND CI02_UDATE IS NULL",
            MelveZo.CommonUtility.CheckSingleQuotation(strContainerID)
            );
            db_Comp.ExcuteSqlNonQuery(strSQL);

            //update the site assigned qty
            TxObjects.TxService txs = new TxService(nCust, nSite, nServ);
            // The service is reloaded after the close, and its quantity is read before the batch
            // runs again.
            txs.RefreshServiceFromDatabase();

            decimal dOldQty = txs.ContainerQuantity;
            //now it's unassigned
            db_Comp.ExcuteSqlNonQuery(strSQL);

            decimal dNewQty = txs.NumberOfContainersAssigned;
            // Unlike the assign path, the quantity is written back every time, even when it is
            // unchanged.
            txs.UpdateServiceQuantity(dNewQty);
        }

    }
}
