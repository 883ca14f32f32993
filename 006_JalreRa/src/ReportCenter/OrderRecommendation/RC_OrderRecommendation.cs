/*
 * Builds the order-recommendation report from the part types ticked in the parent control's grid.
 * BuildPrintReport turns the ticked rows into a SQL condition on PT01_TYPE and calls Valid, which
 * stops the build when nothing was ticked. It then runs one SQL batch that works out stock on
 * hand, quantity on order and last received cost for each part, and loads the rows into a "RO01"
 * table that is passed to Report_OrderRecommendation. Both filter fields are reset at the start of
 * each build, so each report reflects only the grid's current ticks.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TxReport.ReportOrderRecommendation;
using MelveZo;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.OrderRecommendation
{
    public class RC_OrderRecommendation : ReportBase
    {
        /// <summary>
        /// Supplies dgPartType, whose DataSource is cast to a DataView with INCLUDE and CD46_CODE
        /// columns; any other source makes the cast throw.
        /// </summary>
        public ucOrderRecommendation ucParent;
        /// <summary>
        /// Quoted, comma-separated codes collected during a build, for example 'A','B'.
        /// </summary>
        private string PartType = "";
        /// <summary>
        /// The complete PT01_TYPE condition; left empty when no row is ticked, which is what Valid
        /// checks.
        /// </summary>
        private string sqlPartType = "";
        public RC_OrderRecommendation(ucOrderRecommendation Parent)
        {
            ucParent = Parent;
        }
        
        public override bool BuildPrintReport()
        {
            // These fields outlive a call, so without this reset a second build would append to
            // the previous selection.
            PartType = ""; sqlPartType = "";
            foreach (DataRowView row in (DataView)ucParent.dgPartType.DataSource)
            {
                if (Convert.ToBoolean(row["INCLUDE"]))
                {
                    // The "***" code selects parts with no type, so it becomes a null-or-empty
                    // test instead of an entry in the IN list.
                    if (row["CD46_CODE"].ToString() == "***")
                    {
                        sqlPartType = " (PT01_TYPE  is null or PT01_TYPE ='') ";
                    }
                    else
                    {
                        if (PartType != "")
                        {
                            PartType += ",";
                        }
                        // Doubling single quotes keeps each code a single SQL string literal.
                        PartType += "'" + row["CD46_CODE"].ToString().Replace("'", "''") + "'";
                    }
                }
            }
            // Ticking "***", "A" and "B" gives " (PT01_TYPE  is null or PT01_TYPE ='')  or
            // PT01_TYPE in ('A','B') ". The query wraps the whole condition in parentheses, so the
            // OR cannot escape the AND with the other filters.
            if (PartType != "")
            {
                if (sqlPartType == "")
                {
                    sqlPartType = " PT01_TYPE in (" + PartType + ") ";
                }
                else
                {
                    sqlPartType = sqlPartType + " or PT01_TYPE in (" + PartType + ") ";
                }
            }
            
            if (this.Valid() == true)
            {
                DataSet ds = new DataSet();
                // The temp table keeps only receipts that have a vendor part and order id and fall
                // on the latest receipt date for that part and vendor part. QTYLEFT sums R and A
                // quantities. ONORDER adds O quantities and subtracts receipts tied to an order.
                // With min 10, max 25, left 3 and on order 2, TOMIN is 5 and TOMAX is 20, and both
                // are clamped at 0. Parts with no history count as zero through ISNULL. Only
                // active parts below their minimum are returned, and lastcost comes from the
                // highest PT03_ID row for each part and vendor.
                string m_strSQL = @" 
                DECLARE @AVGDATE SMALLDATETIME SET @AVGDATE = GETDATE()
                            
                create table #maxpt03 (pt03_vendpartid nvarchar(20),pt03_partid nvarchar(20),pt03_date smalldatetime, pt03_id int)
                
                insert #maxpt03(pt03_vendpartid,pt03_partid,pt03.pt03_date,pt03.pt03_id)
                SELECT pt03.PT03_vendPARTID,pt03.PT03_PARTID,PT03_DATE,pt03_id
                FROM PT03
                left outer join(select pt03_vendpartid, pt03_partid, max(pt03_date) as maxDate from pt03 WHERE PT03_TYPE = 'R' and PT03_QTY>0 and PT03_VENDPARTID is not null and PT03_OID is not null group by pt03_vendpartid,pt03_partid)maxDate on pt03.pt03_date=maxDate.maxDate and maxdate.PT03_PARTID=pt03.PT03_PARTID and maxdate.PT03_VENDPARTID=pt03.PT03_VENDPARTID
                WHERE PT03_TYPE = 'R' and PT03_QTY>0 and pt03.PT03_VENDPARTID is not null and PT03_OID is not null and maxDate=PT03_DATE

                SELECT 
	                PT01.PT01_NUMBER,PT01.PT01_NUMBER + '-' + PT01.PT01_DESC as PT03_PARTID,
                    VE01_NAME as VE01_NAME,
	                ISNULL(QTYLEFT,0.00) AS QTYLEFT, 
	                ISNULL(ONORDER,0.00) AS ONORDER,
	                ISNULL(AVGORDERTIME, 0) as AvgOrderTime, 
	                DBO.FN_AVGCOST(@AVGDATE,PT01.PT01_NUMBER) as PT01_AVGCOST,  
                    CASE WHEN PT01.PT01_MIN - isnull(QTYLEFT,0) - ISNULL(ONORDER,0) < 0 THEN 0 ELSE PT01.PT01_MIN - isnull(QTYLEFT,0) - ISNULL(ONORDER,0) END AS TOMIN, 
                    CASE WHEN PT01.PT01_MAX - isnull(QTYLEFT,0) - ISNULL(ONORDER,0) < 0 THEN 0 ELSE PT01.PT01_MAX - isnull(QTYLEFT,0) - ISNULL(ONORDER,0) END AS TOMAX, 
                    PT01.PT01_UOM,
                    isnull(VENDOR.COST,0.00) as lastcost
                FROM PT01
                left outer join (SELECT PT03_PARTID, case when DATEDIFF(d, FIRST_DATE, GETDATE())<1 then 1 else DATEDIFF(d, FIRST_DATE, GETDATE()) end AS DAYSUSED FROM (SELECT PT03_PARTID, MIN(PT03_DATE) AS FIRST_DATE FROM PT03 GROUP BY PT03_PARTID)A)DAYS on DAYS.PT03_PARTID=PT01.PT01_NUMBER
                left outer JOIN (SELECT PT03_PARTID, -SUM(PT03_QTY) AS QTYUSED FROM PT03 WHERE PT03_TYPE = 'A' GROUP BY PT03_PARTID)USED ON DAYS.PT03_PARTID = USED.PT03_PARTID
                left outer JOIN (SELECT PT03_PARTID, SUM(PT03_QTY) AS QTYLEFT FROM PT03 WHERE PT03_TYPE IN ('R', 'A') GROUP BY PT03_PARTID)UNUSED ON DAYS.PT03_PARTID = UNUSED.PT03_PARTID
                left outer JOIN (   SELECT PT03_PARTID, SUM( CASE WHEN PT03_TYPE = 'O' THEN PT03_QTY WHEN PT03_TYPE = 'R' and PT03_OID is not null THEN PT03_QTY*-1 ELSE 0 END) AS ONORDER FROM PT03 GROUP BY PT03_PARTID)ORDERS ON DAYS.PT03_PARTID = ORDERS.PT03_PARTID
                left outer join (select * from ( 
                                    SELECT RECEIVED.PT03_PARTID, RECEIVED.PT03_VENDPARTID, pt03_cost, 
                                        AVG(ISNULL(DATEDIFF(d, ORDERED.PT03_DATE, RECEIVED.PT03_DATE), 1)) AS AVGORDERTIME, VE02_VEND,
                                        ROW_NUMBER() OVER(PARTITION BY RECEIVED.PT03_PARTID,VE02_VEND ORDER BY vendor.PT03_ID desc) as [rank],vendor.PT03_ID,VENDOR.cost
                                    FROM (	SELECT distinct PT03.PT03_PARTID, PT03.PT03_VENDPARTID,PT03.PT03_COST,VE02_VEND,pt03.pt03_id,ISNULL(PT03_COST,0.00) as cost
                                            FROM PT03
                                            inner join #maxpt03 a on a.pt03_id=pt03.pt03_id and a.pt03_date=pt03.pt03_date
                                            left outer JOIN VE02 ON VE02_ID = A.PT03_VENDPARTID
                                            WHERE PT03.PT03_TYPE = 'R' and PT03.PT03_VENDPARTID is not null and PT03_OID is not null
                                            )VENDOR
                                    INNER JOIN (SELECT PT03_PARTID,PT03_VENDPARTID,PT03_LOC,PT03_QTY,PT03_DATE,PT03_OID FROM PT03 WHERE PT03_TYPE = 'R' and PT03_QTY>0 and PT03_VENDPARTID is not null and PT03_OID is not null)RECEIVED ON VENDOR.PT03_VENDPARTID = RECEIVED.PT03_VENDPARTID 
                                    LEFT OUTER JOIN (SELECT PT03_ID, PT03_DATE FROM PT03 WHERE PT03_TYPE = 'O')ORDERED ON ORDERED.PT03_ID = RECEIVED.PT03_OID 
                                    GROUP BY RECEIVED.PT03_VENDPARTID, RECEIVED.PT03_PARTID, VENDOR.PT03_COST, vendor.PT03_ID,VE02_VEND,RECEIVED.PT03_DATE, VENDOR.cost
                                    )s where [rank] = 1
                                ) VENDOR ON DAYS.PT03_PARTID = VENDOR.PT03_PARTID

                    left outer join VE01 on VE01_CODE=VE02_VEND
                    WHERE PT01_ACTIVE=1 AND PT01_MIN - isnull(QTYLEFT,0) - ISNULL(ONORDER,0) > 0 and (" + sqlPartType + ") drop table #maxpt03";
                if (ds.Tables.Contains("RO01"))
                {
                    ds.Tables.Remove("RO01");
                }
                // Runs the batch on the company database and stores the result as table "RO01".
                // The temp table is dropped inside the same batch.
                this._m_dbCompany.GetTableIntoDataSet(ds, "RO01", m_strSQL);
                CurrentReport = new Report_OrderRecommendation(ds);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depends on BuildPrintReport having built sqlPartType first. It shows a message and
        /// returns false when the condition is empty, so no query runs.
        /// </summary>
        private bool Valid()
        {
            if (sqlPartType == "")
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You must select at least one part type!", "Inventory Listing");
                return false;
            }
            return true;
        }
    }
}
