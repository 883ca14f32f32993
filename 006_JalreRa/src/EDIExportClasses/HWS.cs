/*
 * Builds a comma-separated billing export for one broker and one invoice date. It returns the file
 * name without folder or extension, or an empty string when the broker is not a number or there is
 * nothing to write. CreateEDIFile runs one SQL batch that unions four kinds of invoice detail into
 * table DM05 and also loads the broker's BK01 row. It then writes one line per DM05 row into the
 * company's TRANOUT folder. A status dialog is shown during the query and another during the
 * writing, and each is disposed in a finally block.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Odbc;
using MelveZo.StatusDialog;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.EDIExportClasses
{
    public class HWS
    {
        public HWS()
        {
        }	
	
        public static string CreateEDIFile(System.DateTime dtInvoiceDate, string strBroker)
        {
            // An empty or non-numeric broker returns an empty string before any database work, and
            // the parsed integer, not the raw text, is what goes into the SQL below.
            if (strBroker == "") { return ""; }
            int iBroker;
            if (!int.TryParse(strBroker, out iBroker)) { return ""; }

            Database edidb = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            DataSet dsEDI = new DataSet();
            string strSQL;
            StreamWriter streamwriter;
            string strPath;
            string strFile = "";
            LaunchStatus frmOption;
            int i;
            char cPad;
            string strLine;
            string sType;
            string sBillDates;
            string sOrderNum;
            decimal dRecFactor;
            decimal dTotAmtLine;

            LaunchStatus frmStatus = new LaunchStatus("Searching Invoices...");
            try
            {
                // The date is written as yyyyMMdd with the invariant culture, so the text does not
                // change with regional settings; both variables serve all four branches.
                strSQL = "DECLARE @invdate smalldatetime SET @invdate = '" + dtInvoiceDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' DECLARE @broker int SET @broker = " + iBroker.ToString() + " ";
                // Type A rows are route service lines from dm05a, matched to their sm01 work order
                // by date, route and sequence. Any disposal line for the same stop is attached
                // from L_TYPE.
                strSQL = strSQL + "SELECT A_TYPE.dm01_invc AS invc, A_TYPE.cust, A_TYPE.site, A_TYPE.serv, ";
                strSQL = strSQL + "A_TYPE.dm05a_TDTE AS trandate, 'A' AS type, cm05.cm05_type, cm05.cm05_size, cm05.cm05_comp, L_TYPE.lm04_aux1, ";
                strSQL = strSQL + "cm05.cm05_maxl, cm05.cm05_qty, A_TYPE.sm01_wonu, A_TYPE.dm05a_qty AS svcqty, ";
                strSQL = strSQL + "A_TYPE.dm05a_amnt AS svcamt, L_TYPE.dm05l_qty AS dispqty, L_TYPE.dm05l_amnt AS dispamt, null AS othramt, ";
                strSQL = strSQL + "null AS bill_from, null AS bill_to, null AS misctran, A_TYPE.sm01_refn ";
                strSQL = strSQL + "FROM (SELECT dm05a.*, dm01.dm01_invc, sm01.sm01_cust AS cust, sm01.sm01_site AS site, ";
                strSQL = strSQL + "sm01.sm01_serv AS serv, sm01.sm01_wonu, sm01.sm01_refn FROM dm05a ";
                strSQL = strSQL + "INNER JOIN dm01 ON dm05a.dm05a_link = dm01.dm01_id ";
                strSQL = strSQL + "INNER JOIN sm01 ON dm05a.dm05a_tdte = sm01.sm01_date AND ";
                strSQL = strSQL + "dm05a.dm05a_rout = sm01.sm01_rout AND dm05a.dm05a_sequ = sm01.sm01_sequ ";
                // Every branch keeps only invoices dated @invdate whose DM01_ORIGINVID is null.
                strSQL = strSQL + "WHERE dm01_date = @invdate AND DM01_ORIGINVID IS NULL)AS A_TYPE ";
                strSQL = strSQL + "LEFT OUTER JOIN ";
                strSQL = strSQL + "(SELECT lm02.lm02_rout, lm02.lm02_seq1 AS lm02_sequ, lm02.lm02_matl, dm05l.dm05l_link, ";
                strSQL = strSQL + "dm05l.dm05l_tdte, dm05l.dm05l_qty, dm05l.dm05l_amnt, lm04.lm04_aux1 FROM lm02 ";
                strSQL = strSQL + "INNER JOIN dm05l ON lm02.lm02_id = dm05l.dm05l_dtid ";
                strSQL = strSQL + "LEFT OUTER JOIN lm04 ON lm02.lm02_matl = lm04.lm04_code ";
                // Only lm02 rows whose two sequence numbers are equal can join to a stop.
                strSQL = strSQL + "WHERE lm02.lm02_seq1 = lm02.lm02_seq2)AS L_TYPE ON A_TYPE.dm05a_tdte = L_TYPE.dm05l_tdte AND ";
                strSQL = strSQL + "A_TYPE.dm05a_rout = L_TYPE.lm02_rout AND A_TYPE.dm05a_sequ = L_TYPE.lm02_sequ LEFT OUTER JOIN cm05 ON ";
                strSQL = strSQL + "A_TYPE.cust = cm05.cm05_cust AND A_TYPE.SITE = cm05.cm05_site AND ";
                strSQL = strSQL + "A_TYPE.serv = cm05.cm05_serv ";
                // Because cm03_broke is tested in WHERE, a row whose customer has no cm03 row is
                // dropped even though cm03 is outer joined.
                strSQL = strSQL + "LEFT OUTER JOIN cm03 ON A_TYPE.cust = cm03.cm03_cust WHERE cm03_broke = @broker ";

                // Each branch selects the same 22 columns in the same order, which UNION ALL
                // needs; a column a branch lacks is filled with null.
                strSQL = strSQL + "UNION ALL ";
                // Type B rows are dm05b lines summed per invoice, customer, site, service, date,
                // rate and billing period, with the customer taken from the cm19 rate record.
                strSQL = strSQL + "SELECT B_TYPE.dm01_invc AS invc, B_TYPE.cust, B_TYPE.site, B_TYPE.serv, ";
                strSQL = strSQL + "B_TYPE.dm05b_tdte AS trandate, 'B' AS type, cm05.cm05_type, cm05.cm05_size, cm05.cm05_comp, null AS lm04_aux1, ";
                strSQL = strSQL + "cm05.cm05_maxl, cm05.cm05_qty, null AS sm01_wonu, B_TYPE.dm05b_qty AS svcqty, ";
                strSQL = strSQL + "B_TYPE.dm05b_amnt AS svcamt, null AS dispqty, null AS dispamt, null AS othramt, B_TYPE.dm05b_billf AS bill_from, ";
                strSQL = strSQL + "B_TYPE.dm05b_billt AS bill_to, null AS misctran, null AS sm01_refn ";
                strSQL = strSQL + "FROM (SELECT dm01.dm01_invc, cm19.cm19_cust AS cust, cm19.cm19_site AS site, ";
                strSQL = strSQL + "cm19.cm19_serv AS serv, dm05b.dm05b_tdte, dm05b.dm05b_billf, dm05b.dm05b_billt, SUM(dm05b.dm05b_qty) AS dm05b_qty, ";
                strSQL = strSQL + "SUM(dm05b.dm05b_amnt) AS dm05b_amnt ";
                strSQL = strSQL + "FROM dm05b INNER JOIN dm01 ON dm05b.dm05b_link = dm01.dm01_id ";
                strSQL = strSQL + "LEFT OUTER JOIN cm19 ON dm05b_arateid = cm19.cm19_id WHERE dm01_date = @invdate AND DM01_ORIGINVID IS NULL ";
                strSQL = strSQL + "GROUP BY dm01_invc, cm19_cust, cm19_site, cm19_serv, dm05b_tdte, dm05b_arateid, dm05b.dm05b_billf, dm05b.dm05b_billt)AS B_TYPE ";
                strSQL = strSQL + "LEFT OUTER JOIN cm03 ON B_TYPE.cust = cm03.cm03_cust ";
                strSQL = strSQL + "LEFT OUTER JOIN cm05 ON B_TYPE.cust = cm05.cm05_cust AND B_TYPE.site = cm05.cm05_site AND ";
                strSQL = strSQL + "B_TYPE.serv = cm05.cm05_serv WHERE cm03_broke = @broker ";

                strSQL = strSQL + "UNION ALL ";
                // Type Z rows are dm05z charges linked to mt02 by reference, with the mt00
                // description returned as misctran.
                strSQL = strSQL + "SELECT Z_TYPE.dm01_invc AS invc, Z_TYPE.cust, Z_TYPE.site, Z_TYPE.serv, Z_TYPE.dm05z_tdte AS trandate, ";
                strSQL = strSQL + "'Z' AS type, cm05.cm05_type, cm05.cm05_size, cm05.cm05_comp, null AS lm04_aux1, cm05.cm05_maxl, cm05.cm05_qty, ";
                strSQL = strSQL + "null AS sm01_wonu, null AS svcqty, null AS svcamt, null AS dispqty, null AS dispamt, Z_TYPE.dm05z_amnt AS othramt, ";
                strSQL = strSQL + "null AS bill_from, null AS bill_to, mt00.mt00_desc AS misctran, null AS sm01_refn FROM (SELECT dm05z.*, dm01.*, ";
                strSQL = strSQL + "mt02.mt02_cust AS cust, mt02.mt02_site AS site, mt02.mt02_serv AS serv, mt02.mt02_code ";
                strSQL = strSQL + "FROM dm05z INNER JOIN dm01 ON dm05z.dm05z_link = dm01.dm01_id ";
                strSQL = strSQL + "INNER JOIN mt02 ON dm05z.dm05z_refn = mt02.mt02_refr WHERE dm01_date = @invdate AND DM01_ORIGINVID IS NULL)AS Z_TYPE ";
                strSQL = strSQL + "LEFT OUTER JOIN cm03 ON Z_TYPE.cust = cm03.cm03_cust LEFT OUTER JOIN cm05 ON Z_TYPE.cust = cm05.cm05_cust AND ";
                strSQL = strSQL + "Z_TYPE.site = cm05.cm05_site AND Z_TYPE.serv = cm05.cm05_serv LEFT OUTER JOIN ";
                strSQL = strSQL + "mt00 ON Z_TYPE.mt02_code = mt00.mt00_code WHERE cm03_broke = @broker ";

                strSQL = strSQL + "UNION ALL ";
                // Type t rows are dm05ft amounts summed per invoice, customer, site, service and
                // date, with the customer taken from the invoice header.
                strSQL = strSQL + "SELECT t_TYPE.dm01_invc AS invc, t_TYPE.cust, t_TYPE.site, t_TYPE.serv, ";
                strSQL = strSQL + "t_TYPE.dm05ft_tdte AS trandate, 't' AS type, cm05.cm05_type, cm05.cm05_size, cm05.cm05_comp, null AS lm04_aux1, ";
                strSQL = strSQL + "cm05.cm05_maxl, cm05.cm05_qty, null AS sm01_wonu, null AS svcqty, null AS svcamt, null AS dispqty, null AS dispamt, ";
                strSQL = strSQL + "t_TYPE.dm05ft_amnt AS othramt, null AS bill_from, null AS bill_to, null AS misctran, null AS sm01_refn ";
                strSQL = strSQL + "FROM (SELECT dm01.dm01_invc, dm01.dm01_cust AS cust, ";
                strSQL = strSQL + "dm05ft.dm05ft_ssit AS site, dm05ft.dm05ft_serv AS serv, dm05ft.dm05ft_tdte, SUM(dm05ft.dm05ft_amnt) AS dm05ft_amnt ";
                strSQL = strSQL + "FROM dm05ft INNER JOIN dm01 ON dm05ft.dm05ft_link = dm01.dm01_id WHERE dm01_date = @invdate AND DM01_ORIGINVID IS NULL ";
                strSQL = strSQL + "GROUP BY dm01_invc, dm01_date, dm01_cust, dm05ft_ssit, dm05ft_serv, dm05ft_tdte) AS t_TYPE ";
                strSQL = strSQL + "LEFT OUTER JOIN cm03 ON t_TYPE.cust = cm03.cm03_cust LEFT OUTER JOIN cm05 ON ";
                strSQL = strSQL + "t_TYPE.cust = cm05.cm05_cust AND t_TYPE.site = cm05.cm05_site AND t_TYPE.serv = cm05.cm05_serv ";
                strSQL = strSQL + "WHERE cm03_broke = @broker ";
                // Rows come back grouped by invoice and then by customer, site, service and date.
                strSQL = strSQL + "ORDER BY invc, cust, site, serv, trandate, type";

                dsEDI = edidb.GetDataSet(strSQL, "DM05", 3600);
                // Each output line takes BK01_HID from the first row of this table.
                edidb.GetTableIntoDataSet(ref dsEDI, "BK01", "SELECT * FROM BK01 WHERE BK01_ID =" + iBroker.ToString());
            }
            finally { if (frmStatus != null) frmStatus.Dispose(); }

            // With no matching rows no file is written and the still empty strFile is returned.
            if (dsEDI.Tables["DM05"].Rows.Count > 0)
            {
                streamwriter = null;
                strPath = Directory.GetCurrentDirectory() + "\\" + User.CompanyFolder + "\\TRANOUT";
                // The name is HWS, then the two-digit month and day, then the year minus 2000
                // padded to two digits; for example, month 3, day 7 and a year ending in 09 give
                // HWS030709.
                strFile = "HWS" + dtInvoiceDate.Month.ToString("D2") + dtInvoiceDate.Day.ToString("D2") + (dtInvoiceDate.Year - 2000).ToString("00");

                try
                {
                    frmOption = new LaunchStatus("Build Export File", 0 , dsEDI.Tables["DM05"].Rows.Count);
                    try
                    {
                        // Any existing file of that name is removed first, so the append-mode
                        // writer starts from an empty file.
                        if (File.Exists(strPath + "\\" + strFile + ".txt")) { File.Delete(strPath + "\\" + strFile + ".txt"); }
                        streamwriter = new StreamWriter(strPath + "\\" + strFile + ".txt", true);

                        i = 0;
                        cPad = '0';
                        foreach (DataRow row in dsEDI.Tables["DM05"].Rows)
                        {
                            i++;
                            frmOption.MessageText = "Invoice Number: " + row["invc"].ToString();
                            frmOption.Progress = i;
                         
                            decimal dCmQty;
							// Each amount falls back to 0 when its column is null; for a type Z
							// row, for example, svcqty, svcamt, dispqty and dispamt all end up 0.
							// The cast needs the column value to be a decimal.
							if (row["cm05_qty"] != DBNull.Value) 
							{ 
								 dCmQty = (decimal)row["cm05_qty"];
							} 
							else 
							{
								 dCmQty = 0.00m;
							}
						
							decimal dMaximumLiftStd;
							if (row["cm05_maxl"] != DBNull.Value)
							{ 
								 dMaximumLiftStd = (decimal)row["cm05_maxl"];
							} 
							else 
							{
								 dMaximumLiftStd = 0.00m;
							}
						
							decimal dRolloffSvcQty;
							if (row["svcqty"] != DBNull.Value)
							{ 
								 dRolloffSvcQty = (decimal)row["svcqty"];
							} 
							else 
							{ 
								 dRolloffSvcQty = 0.00m;
							}
						
							decimal dRolloffSvcAmt;
							if (row["svcamt"] != DBNull.Value) 
							{
								 dRolloffSvcAmt = (decimal)row["svcamt"];
							} 
							else 
							{ 
								 dRolloffSvcAmt = 0.00m;
							}
						
							decimal dMaterialQty;
							if (row["dispqty"] != DBNull.Value) 
							{
								 dMaterialQty = (decimal)row["dispqty"];
							} 
							else 
							{
								 dMaterialQty = 0.00m;
							}
						
							decimal dMaterialAmt;
							if (row["dispamt"] != DBNull.Value) 
							{
								dMaterialAmt = (decimal)row["dispamt"];
							} 
							else 
							{
								dMaterialAmt = 0.00m;
							}
					 
							decimal dMiscAmt;
							if (row["othramt"] != DBNull.Value) 
							{ 
								 dMiscAmt = (decimal)row["othramt"];
							} 
							else 
							{
								 dMiscAmt = 0.00m;
							}
					 
							strLine = "";
							// Every field is followed by a comma, so each line ends with one; the
							// first field is the broker's BK01_HID.
							strLine = dsEDI.Tables["BK01"].Rows[0]["BK01_HID"].ToString() + ",";
							// The account key is the zero-padded customer, site and service; for
							// example, cust 123, site 5 and serv 7 give 000123-0005-007.
							strLine = strLine + row["cust"].ToString().PadLeft(6, cPad) + "-" + row["site"].ToString().PadLeft(4, cPad) + "-" + row["serv"].ToString().PadLeft(3, cPad) + ",";
							strLine = strLine + User.strLoggedInCompanyCode + ",";
							strLine = strLine + row["cm05_type"].ToString() + ",";
							strLine = strLine + row["cm05_size"].ToString();
                            // A true cm05_comp appends Y straight onto the size, inside the same
                            // field.
                            if (row["cm05_comp"] != DBNull.Value) { 
                                if ((bool)row["cm05_comp"]) {
                                    strLine = strLine + "Y";
                                }
                            }
							strLine = strLine + ",";
                            strLine = strLine + row["lm04_aux1"].ToString() + ",";
                            dRecFactor = 0.00m;
							// This is cm05_maxl over cm05_qty; for example, 8 over 4 gives 2.00,
							// and a zero or null quantity gives 0.00 instead of dividing.
							if (dCmQty != 0.00m) { dRecFactor = dMaximumLiftStd / dCmQty; }
                            strLine = strLine + dRecFactor.ToString("0.00") + ",";
                            // The invoice number must parse as an int, and it is written padded to
                            // ten digits; for example, 4521 becomes 0000004521.
                            strLine = strLine + int.Parse(row["invc"].ToString()).ToString("0000000000") + ",";
                            sType = row["type"].ToString();
                            // Type B shows its billing period as "from to to", and the other types
                            // show the transaction date, each as the column's text.
                            if (sType.Equals("B")) {
                                sBillDates = row["bill_from"].ToString() + " to " + row["bill_to"].ToString();
                            } else {
                                sBillDates = row["trandate"].ToString();
                            }
                            strLine = strLine + sBillDates + ",";
                            sOrderNum = "";
                            if (sType.Equals("A")) { sOrderNum = row["sm01_wonu"].ToString(); }
                            strLine = strLine + sOrderNum + ",";
                            // The company code is repeated, followed by two empty fields.
                            strLine = strLine + User.strLoggedInCompanyCode + ",,,";
                            // Type A writes the service quantity and the rate svcamt / svcqty.
                            // Other types divide by the cm05 quantity instead; for example, B with
                            // svcamt 90 and cm05_qty 3 gives 3.00 and 30.000. Z and t have no
                            // svcamt, so their rate is 0.000.
                            if (sType.Equals("A")) {
                                strLine = strLine + dRolloffSvcQty.ToString("0.00") + ",";
                                dRecFactor = 0.00m;
                                if (dRolloffSvcQty != 0.00m) { dRecFactor = dRolloffSvcAmt / dRolloffSvcQty; }
                                strLine = strLine + dRecFactor.ToString("0.000") + ",";
                            } else {
                                strLine = strLine + dCmQty.ToString("0.00") + ",";
                                dRecFactor = 0.00m;
                                if (dCmQty != 0.00m) { dRecFactor = dRolloffSvcAmt / dCmQty; }
                                strLine = strLine + dRecFactor.ToString("0.000") + ",";
                            }
                            strLine = strLine +",";
                            // The material quantity and unit rate come from the disposal columns
                            // and are written only for type A; other types get two empty fields.
                            if (sType.Equals("A"))
                            {
                                strLine = strLine + dMaterialQty.ToString("0.00") + ",";
                                dRecFactor = 0.00m;
                                if (dMaterialQty != 0.00m) { dRecFactor = dMaterialAmt / dMaterialQty; }
                                strLine = strLine + dRecFactor.ToString("0.000") + ",";
                            }else {
                                strLine = strLine + ",,";
                            }
                            strLine = strLine + ",";
                            // Only type t writes othramt in this column, while a type Z othramt
                            // shows up only in the total.
                            if (sType.Equals("t")) {
                                strLine = strLine + dMiscAmt.ToString("0.000") + ",";
                            } else {
                                strLine = strLine + ",";
                            }
                            // The total adds all three amounts, each 0 when null; for example, an
                            // A row with svcamt 50 and dispamt 20 totals 70.000.
                            dTotAmtLine = dRolloffSvcAmt + dMaterialAmt + dMiscAmt;
                            strLine = strLine + dTotAmtLine.ToString("0.000") + ",";
                            // The misctran field is filled only for Z rows, and the next field,
                            // sm01_refn, only for A rows.
                            if (sType.Equals("Z")) {
                                strLine = strLine + row["misctran"].ToString() + ",";
                            } else {
                                strLine = strLine + ",";
                            }
                            if (sType.Equals("A"))
                            {
                                strLine = strLine + row["sm01_refn"].ToString() + ",";
                            }else {
                                strLine = strLine + ",";
                            }
                            streamwriter.Write(strLine);
                            streamwriter.Write(streamwriter.NewLine);
                        }
                        streamwriter.Close();
                    }
                    finally { if (frmOption != null) frmOption.Dispose(); }
                } catch (OdbcException ex) {
                    TxMessageDialog.Show("Error creating txt file: " + ex.ToString());
                    return "";
                }

            }

            // strFile holds the name without folder or .txt, or is empty when the query found no
            // rows.
            return strFile;
	    } // CreateEDIFile()

    }
}
