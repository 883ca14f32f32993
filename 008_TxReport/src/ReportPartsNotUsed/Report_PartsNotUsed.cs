/*
 * Produces the inventory report of parts that have gone unused. The constructor only stores the
 * filter settings. CustomizeReport later turns them into header parameters and one SQL string,
 * runs the query through dbCompany and copies the rows into a fresh DataSet_PartsNotUsed for the
 * Crystal layout. Mode 1 and mode 2 drop any part used inside the date range, and mode 1 stretches
 * that range over all dates. Any other mode keeps parts received in the range that have not been
 * used since. When no rows come back, the user is told and false is returned.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TxObjects;

using TxReport;
using TxReport.ReportBase;
using MelveZo;


namespace TxReport.ReportPartsNotUsed
{
    public class Report_PartsNotUsed : TxReport.ReportBase.TxReport
    {
        private DateTime _start;
        private DateTime _end;
        private string _parttype;
        private Boolean _bInactive;
        private Boolean _bOnlyQTYOnHand;
        private int _type;

        public Report_PartsNotUsed(DateTime start, DateTime end, int Type, Boolean bInactive, string parttype, Boolean bOnlyQTYOnHand)
        {
            // This DataSet is an empty placeholder, because CustomizeReport replaces ReportDataSet
            // with the filled one.
            CrystalReport = new CrystalReport_PartsNotUsed();
            ReportDataSet = new DataSet_PartsNotUsed();
            ReportFileName = "CrystalReport_PartsNotUsed.rpt";
            ReportOrientation = TxReportOrientation.Landscape; 
            _start = start;
            _end = end;
            _type = Type;
            _parttype = parttype;
            _bInactive = bInactive;
            _bOnlyQTYOnHand = bOnlyQTYOnHand;

            // Mode 1 ignores the dates passed in and uses 1900-01-01 through now, so the later NOT
            // IN filter drops every part ever used on a dated order, which leaves the never-used
            // parts.
            if (_type == 1)
            {
                _start = DateTime.Parse("1/1/1900");
                _end = DateTime.Now;
            }
        }

        /// <summary>
        /// Splits a comma list, trims spaces and surrounding single quotes, doubles any inner quote
        /// and wraps each code in quotes. For example, "A, 'B'" gives "'A'" and "'B'" and is joined
        /// as "'A','B'". An empty input yields "''".
        /// </summary>
        private static string QuoteCodeList(string codes)
        {
            string[] parts = codes.Split(',');
            for (int k = 0; k < parts.Length; k++)
                parts[k] = "'" + parts[k].Trim().Trim('\'').Replace("'", "''") + "'";
            return string.Join(",", parts);
        }

        public override bool CustomizeReport()
        {
            string strParam;
            string strSQL;
            DataSet_PartsNotUsed ds;
            DataView dv;
            DataRow dr;
            
            // Builds the header text from the user id, today's date as MM/dd/yyyy and the current
            // short time, all separated by spaces.
            strParam = MelveZo.User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString();
            
            //parameter
            SetDiscreteParameterValue("company", (new TxCompany(true)).Name.Trim());
            SetDiscreteParameterValue("user", strParam);

            // Only the header wording changes here. Mode 3 describes the receiving range, mode 2
            // the usage range, and any other mode reads as all dates.
            if(_type == 3)
                SetDiscreteParameterValue("daterange", "Part Received/Purchased Date Range: " + _start.ToString("MMMM dd, yyyy") + " to " + _end.ToString("MMMM dd, yyyy"));
            else if (_type == 2)
                SetDiscreteParameterValue("daterange", "Part Not Used in Date Range: " + _start.ToString("MMMM dd, yyyy") + " to " + _end.ToString("MMMM dd, yyyy"));
            else
                SetDiscreteParameterValue("daterange", "Part Not Used in All Dates");

            // Quotes are stripped only from the displayed text; the SQL filter further down quotes
            // the codes itself.
            SetDiscreteParameterValue("partselection", "Part Type(s) Selected: " + _parttype.Replace("'", ""));

            strSQL = "";

            // The dates are written as yyyyMMdd strings into SMALLDATETIME literals, so the
            // times of day are dropped. The inner query finds each part's latest repair order
            // date, using RANK, so ties keep more than one row. Voided orders, orders with no date
            // and 'D' stock lines are excluded.
            strSQL = @"DECLARE @DATE1 SMALLDATETIME SET @DATE1 = '" + _start.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                    DECLARE @DATE2 SMALLDATETIME SET @DATE2 = '" + _end.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                    DECLARE @AVGDATE SMALLDATETIME SET @AVGDATE = GETDATE()
                   
                    SELECT distinct h.*,q.PT01_QOH as QOH, q.PT01_QOH * h.AVGPRICE as AVGCOST, CD46.CD46_DESC as PartType
                    FROM 
                    (
                        select RO01.RO01_NUMBER as RO,PT01_NUMBER as partID , PT01_DESC as partdesc, PT01_TYPE AS PartTypeCode,a.LastUsedDate as LastDateUsed, case when a.LastUsedDate is null then cast(1 as bit) else cast(0 as bit) end as NeverUsed, dbo.FN_AVGCOST(@AVGDATE,PT01_NUMBER) as AVGPRICE,  PT01_ACTIVE as ACTIVE
                        from PT01 
                        left join
                        (
                            --for each part, the latest used RO date and RO Number
							Select RO03_PART,RO01_EDTE as LastUsedDate,RO01_ID as MaxID
							from
							(
								Select RO03_PART,PT03_TYPE,RO01_EDTE,RO01_ID,RANK() OVER(PARTITION BY RO03_PART ORDER BY RO01_EDTE desc) AS RNK
								from RO03 inner join RO01 on RO01_ID = RO03_ROID and RO01_VDATE is null
								left join PT03 on RO03_PT03ID=PT03_ID
								where RO01_EDTE  is not null and isnull(PT03_TYPE,'')<>'D'
							)A 
							where A.RNK=1
                        )a on PT01_NUMBER=a.RO03_PART 
                        left join RO01 on a.MaxID=RO01_ID";
            //used
            if (_type == 1 || _type == 2)
            {
                // Modes 1 and 2 exclude any part that appears on a non-voided, dated, non-'D'
                // order line whose date falls between @DATE1 and @DATE2.
                strSQL = strSQL + @"
                        where PT01_NUMBER not in 
					        (
						        --the part which as been used during the period, if the period is the max, then it become never used part 	
                                Select  RO03_PART
						        from RO03 inner join RO01 on RO01_ID = RO03_ROID and RO01_VDATE is null
								left join PT03 on RO03_PT03ID=PT03_ID
						        where (RO01_EDTE  is not null and RO01_EDTE between @DATE1 and @DATE2 and isnull(PT03_TYPE,'')<>'D')
					        )";
            }
            else
            {
                // Other modes keep only parts with an 'R' stock row in the range, taking the
                // earliest such date. A part is then kept if it has never been used, or if its
                // last use came before that first receipt.
                strSQL = strSQL + @"
                        inner join 
                        (
                            --filter based on the received/purchase date
	                        Select PT03_PARTID, Min(PT03_DATE) as PT03_DATE 
	                        from PT03 where PT03_TYPE='R' and PT03_DATE between @DATE1 AND @DATE2 
	                        group by PT03_PARTID
                        )PT03 on PT03_PARTID=PT01_NUMBER
                        where a.LastUsedDate is null or a.LastUsedDate<PT03_DATE ";
            }

            // Closes the derived table h. Quantity on hand is the sum of PT03_QTY over 'A' rows
            // that have a location plus 'R' rows. A part with none of these rows gets a null QOH,
            // which makes AVGCOST null as well. The part type description comes from CD46.
            strSQL = strSQL + @") h 
                    -- Get part's QOH
                    left outer join
                    (
                        Select PT01_NUMBER, d.PT03_QOH as PT01_QOH
                        from PT01 
                        left join   (
                                        SELECT PT03_PARTID, isnull(sum(isnull(PT03_QTY,0.00)),0.00) as PT03_QOH
                                        FROM PT03  
                                        WHERE ((PT03_TYPE = 'A' and PT03_LOC is not null) OR PT03_TYPE='R' ) 
                                        group by PT03_PARTID
                                    ) d on d.PT03_PARTID=PT01.PT01_NUMBER
	                )q on h.partID = q.PT01_NUMBER	
					LEFT OUTER JOIN CD46 ON CD46.CD46_CODE = h.PartTypeCode	"; 


            // Including inactive parts lets both active values through; otherwise only active = 1
            // rows are kept. The bActive parameter is set to the opposite of the flag.
            if (_bInactive)
            {
                SetDiscreteParameterValue("bActive", false);
                SetDiscreteParameterValue("isInactive", "Inactive Parts Included");
                strSQL = strSQL + " where h.active in (0, 1)";
            }
            else
            {
                SetDiscreteParameterValue("isInactive", "Active Parts");
                SetDiscreteParameterValue("bActive", true);
                strSQL = strSQL + " where h.active = 1 ";

            }


            // The value "All" skips type filtering. Any other value is treated as a comma list of
            // codes.
            if (_parttype != "All")
            {
                // When the list contains "***", parts with a null or empty type code are also
                // kept. The "***" entry itself stays in the IN list as an ordinary code.
                if(_parttype.Contains("***"))
                {
                    strSQL = strSQL + " and (h.parttypecode in (" + QuoteCodeList(_parttype) + ") or h.PartTypeCode is null or h.PartTypeCode = '')";
                }
                else
                {
                    strSQL = strSQL + " and h.parttypecode in (" + QuoteCodeList(_parttype) + ")";
                }
            }

                // A QOH of null fails this comparison, so parts with no stock rows are dropped as
                // well.
                if(_bOnlyQTYOnHand)
                {
                    strSQL = strSQL + " and q.PT01_QOH>0 ";
                 }
            // RANK ties can give one part several rows with different order numbers, and this
            // ordering keeps them together with the latest date first.
            strSQL = strSQL + " order by h.partID, h.LastDateUsed desc";
            // A new DataSet is built on each call, so calling this again does not add to old rows.
            ds = new DataSet_PartsNotUsed();


            dv = dbCompany.GetDataView(strSQL, "Data");

            // The column names here differ only in letter case from the SQL aliases such as
            // partID; DataRow lookups ignore case when the match is unique.
            foreach (DataRowView row in dv)
            {

                dr = ds.Tables["PartsNotUsed"].NewRow();
                dr["RO"] = row["RO"];
                dr["PARTID"] = row["PARTID"];
                dr["PARTDESC"] = row["PARTDESC"];
                dr["PARTTYPE"] = row["PARTTYPE"];
                dr["LASTDATEUSED"] = row["LASTDATEUSED"];
                dr["NEVERUSED"] = row["NEVERUSED"];
                dr["QOH"] = row["QOH"];
                dr["AVGPRICE"] = row["AVGPRICE"];
                dr["AVGCOST"] = row["AVGCOST"];
                dr["ACTIVE"] = row["ACTIVE"];
                ds.Tables["PartsNotUsed"].Rows.Add(dr);
            }

            ReportDataSet = ds;
            // An empty result shows a message and returns false instead of true.
            if (ReportDataSet.Tables["PartsNotUsed"].DefaultView.Count == 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("No records match the criteria!", "Inventory Unused Parts");
                return false;
            }

            return true;
        }
    }
}
