/*
 * Builds the data for a Crystal vendor list report from the company database. The constructor only
 * stores the part filter and two flags. CustomizeReport later sets the header parameters, runs a
 * vendor query and a vendor-part query, and puts both tables into one DataSet that becomes the
 * report's data. SanitizePartList turns the comma-separated part filter into literals for the SQL
 * "in (...)" lists that both queries use.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;


namespace TxReport.ReportVendorList
{
    public class Report_VendorList : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Holds either the literal "-All-", which turns off part filtering in both queries, or a
        /// comma-separated list of part ids that SanitizePartList rewrites as SQL literals.
        /// </summary>
        private string _Part;
        private Boolean _includeInActive;
        /// <summary>
        /// Only passed on to the report as the VendorListOnly parameter; neither query reads it.
        /// </summary>
        private Boolean _vendorListOnly;

        /// <summary>
        /// Ties this report to its Crystal layout file and class, and sets margins of 250 on every
        /// side with landscape orientation. The filter and flags are only stored here and are read
        /// later by CustomizeReport.
        /// </summary>
        public Report_VendorList(Boolean includeInActive, Boolean vendorListOnly, string Part)
        {
            ReportFileName = "CrystalReport_VendorList.rpt";
            CrystalReport = new CrystalReport_VendorList();
            ReportDataSet = new Dataset_VendorList();
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportVendorList;
            RightMargin = 250;
            LeftMargin = 250;
            TopMargin = 250;
            BottomMargin = 250;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;
            _includeInActive = includeInActive;
            _vendorListOnly = vendorListOnly;
            _Part = Part;
        }

        // builds a safe list of values for an SQL "in (...)" clause
        private static string SanitizePartList(string parts)
        {
            // A null list yields an empty string rather than failing in Split.
            if (parts == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            // For "12, 'AB',,C'D" the tokens give 12, then 'AB' (its outer quotes stripped and
            // added back), then the empty token is skipped, then 'C''D' with its inner quote
            // doubled, so the result is 12,'AB','C''D'.
            foreach (string token in parts.Split(','))
            {
                string value = token.Trim();
                if (value == "")
                {
                    continue;
                }
                // A comma goes in before every value except the first one appended, so skipped
                // empty tokens never leave a stray or doubled comma.
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                long number;
                // Whole numbers that fit in a long are written back bare, so "007" becomes 7 and
                // needs no quoting.
                if (long.TryParse(value, out number))
                {
                    sb.Append(number);
                }
                else
                {
                    // One enclosing quote pair is removed first so that already-quoted input is
                    // not quoted twice.
                    if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    sb.Append("'").Append(value.Replace("'", "''")).Append("'");
                }
            }
            return sb.ToString();
        }

        public override bool CustomizeReport()
        {
            // Parameters are set by name, so these strings must match the parameter names in the
            // .rpt layout.
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
            SetDiscreteParameterValue("User Time", MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("ShowInactive", _includeInActive);
            SetDiscreteParameterValue("VendorListOnly", _vendorListOnly);
            // vendor table
            string strActive = "";
            string strPart = "";
            string strWhere = "";
            string strPartList = SanitizePartList(_Part);
            if (_includeInActive == false)
            {
                strActive = " VE01_ACTIVE = 1";
            }
            if (_Part != "-All-")
            {
                strPart = " VE01_CODE in (select VE02_VEND from VE02 where VE02_INVPARTID in (" + strPartList + "))";
            }
            // With both conditions the clause reads " where  VE01_ACTIVE = 1 and  VE01_CODE in
            // (...)". With one condition the other string is empty, so concatenation leaves just
            // that one. With neither, no where clause is added.
            if (strActive != "" && strPart != "")
            {
                strWhere = " where " + strActive + " and " + strPart;
            }
            else if (strActive != "" || strPart != "")
            {
                strWhere = " where " + strActive + strPart;
            }
            // The contact is built from salutation, first and last name, with isnull keeping a
            // missing part from nulling the whole column. Rows sort active vendors first, then by
            // name.
            string strVendors =
                "select VE01_CODE,VE01_NAME,VE01_ADD2,VE01_CITY,VE01_STAT, VE01_PZIP,VE01_PHON, VE01_FAX, VE01_ACCT,isnull(CC01M_SALU,'')+' '+isnull(CC01M_FNAME,'')+' '+ isnull(CC01M_LNAME,' ') as VE01_CONTACT, VE01_WEB, VE01_EMAIL,VE01_POEMAIL, VE01_RSITE,VE01_NOTE,VE01_ACTIVE " +
                "from VE01 " +
                "left outer join CC01M on VE01_CONT=CC01M_ID " + strWhere + " order by  VE01_ACTIVE desc,VE01_NAME ";
            // Both queries fill the named tables VE01 and VE02 in this one DataSet, which then
            // replaces the empty Dataset_VendorList set in the constructor.
            DataSet datasetVendor = new DataSet();
            dbCompany.GetTableIntoDataSet(datasetVendor, "VE01", strVendors);
            //vendor part table
            strWhere = "";

            // The vendor-part rows are filtered by the part ids themselves, with strWhere reset
            // and then appended after all the joins.
            if (_Part != "-All-")
            {
                strWhere = " where VE02_INVPARTID in (" + strPartList + ")";
            }
            // The first derived table finds the latest date of a type R row with non-negative
            // quantity for each part and vendor part. It takes the highest PT03_ID on that date to
            // break ties and joins back to fetch that whole row. ISNULL(...,0) lets a null vendor
            // part id match itself. The second derived table gives the quantity-weighted average
            // cost: cost 10 for 2 and 16 for 1 gives (20+16)/3 = 12, with a divisor of 1 when
            // quantities sum to zero.
            string strVendorPart = 
                " select VE02_PARTNUM,VE02_DESC, VE02_VEND, VE02_INVPARTID, VE02_ESTCOST, VE02_ACTIVE,PT03_DATE, PT03_COST, PT03_QTY, AVERAGE " +
                "       from VE02 " +
                "       left outer join PT01 on VE02_INVPARTID=PT01_NUMBER " +
                "       left outer join (" +
                "                           SELECT PT03.* " +
                "                           FROM (" +
                "                               SELECT PID, VID, MAXDATE, MAX(PT03_ID) AS MID " +
                "                               FROM" +
                "                               (" +
                "                                   SELECT PT03_PARTID AS PID, PT03_VENDPARTID AS VID, MAX(PT03_DATE) AS MAXDATE " +
                "                                   FROM PT03 WHERE PT03_TYPE='R' and PT03_QTY>=0" +
                "                                   GROUP BY PT03_PARTID, PT03_VENDPARTID" +
                "                               )P" +
                "                               LEFT JOIN  PT03 ON PT03_PARTID = PID AND ISNULL(PT03_VENDPARTID,0) = ISNULL(VID,0) AND PT03_DATE = MAXDATE and PT03_QTY>=0 " +
                "                               GROUP BY PID, VID, MAXDATE" +
                "                           )PP " +
                "                           LEFT OUTER JOIN PT03 ON PT03_ID = MID " +
                "                       ) PT03 on VE02_INVPARTID = PT03_PARTID AND VE02_ID = PT03_VENDPARTID " +
                "       left outer join (" +
                "                           SELECT PT03_PARTID AS PARTID,PT03_VENDPARTID , SUM(ISNULL(PT03_COST*PT03_QTY,0.00))/(CASE WHEN SUM(PT03_QTY) = 0 THEN 1 ELSE SUM(ISNULL(PT03_QTY,0.00)) END) AS AVERAGE " +
                "                           FROM PT03" +
                "                           LEFT OUTER JOIN VE02 ON VE02_INVPARTID = PT03_PARTID AND VE02_ID = PT03_VENDPARTID " +
                "                           WHERE PT03_TYPE ='R' " +
				"							GROUP BY PT03_PARTID, PT03_VENDPARTID"+
                "                       )AVG on VE02_INVPARTID = AVG.PARTID AND VE02_ID = AVG.PT03_VENDPARTID " + strWhere +
				" " +
                "       order by  VE02_PARTNUM,VE02_DESC ";

            dbCompany.GetTableIntoDataSet(datasetVendor, "VE02", strVendorPart);

            // set dataset
            this.ReportDataSet = datasetVendor;

            // Always reports success; nothing here catches a failure in the query calls.
            return true;
        }
    }
}
