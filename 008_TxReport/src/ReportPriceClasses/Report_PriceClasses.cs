/*
 * Builds the price class report: the constructor attaches the Crystal report definition, typed
 * dataset, file name, margins, portrait layout and an optional class filter to the base report.
 * CustomizeReport sets the company name and login user parameters. It then assembles one SQL query
 * that joins price classes to their service lines, lookup descriptions, and a combined set of
 * activity and material rates with their zones. Finally it runs the query on the company database
 * and replaces ReportDataSet with the result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportPriceClasses
{
    public class Report_PriceClasses : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Placed as-is inside the SQL IN (...) list, so it must already be a valid list of PC01_ID
        /// values; null leaves every price class in, while an empty string still adds the WHERE
        /// clause.
        /// </summary>
        private string _strClass;
        public Report_PriceClasses(string strClass)
        {
            CrystalReport = new CrystalReport_PriceClasses();
            ReportDataSet = new Dataset_PriceClasses();
            ReportFileName = "CrystalReport_PriceClasses.rpt";
            bDefaultReport = CustReport.bdefault_ReportPriceClasses; //Default to custom report?
            TopMargin = 500;
            BottomMargin = 0;
            _strClass = strClass;
            ReportOrientation = TxReportOrientation.Portrait;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", User.strUserId);

            //Override the query to provide a bit more custom formatting..
            string strSQL = @"SELECT PC01_ID, PC01_NAME, PC01_ACTIVE, PC02_ID, CD05_DESC, CAST(PC02_SIZE AS varchar(10)) + ' ' + PC02_UOM AS SIZE, PC02_QTY, PC02_COMPACT, PC02_DEMDAYS, PC02_DEMRATE, LM01_NAME, LM04_DESC,
                    PC02_MAXLIFTS, CD17_DESC, CD50_DESC, WEEKCODE_DESC, PCZONE_ZONE, ZONEH_NAME, R_TYPE, R_DESC, R_RATE, R_UOM, R_MIN, R_MAX
                    FROM (SELECT * FROM PC01 ";

            // The filter sits inside the derived table PC, so it narrows only PC01 before any
            // join.
            if (_strClass != null) 
                strSQL += " WHERE PC01_ID IN (" + _strClass + ")";

            // Every join is a left outer join, so a selected class with no service lines still
            // yields one row with null PC02 and rate columns. RATES unions activity rates (R_TYPE
            // 'A', null min/max) with material rates ('M', carrying min and max quantity). A
            // service line with two activity rates and one material rate therefore appears three
            // times, and again once per matching zone row.
            strSQL += @" )PC
                    LEFT OUTER JOIN PC02 ON PC02_PCID = PC01_ID
                    LEFT OUTER JOIN CD05 ON CD05_CODE = PC02_SERVICE
                    LEFT OUTER JOIN CD17 ON CD17_CODE = PC02_BILLCYCLE
                    LEFT OUTER JOIN CD50 ON CD50_CODE = PC02_CTG
                    LEFT OUTER JOIN LM01 ON LM01_DSTE = PC02_FAC
                    LEFT OUTER JOIN LM04 ON LM04_CODE = PC02_MATL
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE ON WEEKCODE_CODE = PC02_WEEKCODE
                    LEFT OUTER JOIN (
                    SELECT 'A' AS R_TYPE, PC03_ID AS R_ID, PC03_PCSID AS PCSID, CM12_DESC AS R_DESC, PC03_RATE AS R_RATE, DEFAULTUNIT_DESC AS R_UOM, NULL AS R_MIN, NULL AS R_MAX
                    FROM PC03
                    LEFT OUTER JOIN CM12 ON PC03_ACTIVITY = CM12_CODE
                    LEFT OUTER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON DEFAULTUNIT_CODE = PC03_BILLUNIT
                    UNION ALL
                    SELECT 'M' AS R_TYPE, PC04_ID AS R_ID, PC04_PCSID AS PCSID, LM04_DESC AS R_DESC, PC04_RATE AS R_RATE, CD04_DESC AS R_UOM, PC04_MINQTY AS R_MIN, PC04_MAXQTY AS R_MAX
                    FROM PC04
                    LEFT OUTER JOIN LM04 ON PC04_MATERIAL = LM04_CODE
                    LEFT OUTER JOIN CD04 ON CD04_CODE = PC04_UNIT)RATES ON PC02_ID = PCSID
                    LEFT OUTER JOIN PCZONE ON PCZONE_PC03LINK = R_ID AND R_TYPE = 'A' OR PCZONE_PC04LINK = R_ID AND R_TYPE = 'M'
                    LEFT OUTER JOIN ZONEH ON ZONEH_CODE = PCZONE_ZONE "; 
  

            // The result table is named "PC02" and carries the SIZE column built from size and
            // unit in the select list.
            DataSet ds = dbCompany.GetDataSet(strSQL , "PC02");

            // This replaces the empty typed dataset set in the constructor with the query result.
            ReportDataSet = ds;

            // Returns true on every path, since no step here reports failure.
            return true;
        }
    }


}
