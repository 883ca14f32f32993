/*
 * Produces the hardware settings report from five device-type flags. The constructor sets the
 * report object, its file, its margins and portrait orientation, and stores the flags.
 * CustomizeReport must run next: it sends company, user and each flag to the report as parameters.
 * It then reads LF01 rows joined to the CD04 description, keeps only the enabled device codes, and
 * puts the result into ReportDataSet.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using System.Data.SqlClient;
using TxReport;

namespace TxReport.ReportHardwareSettings
{
    public class Report_HardwareSettings : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Each flag is sent to the report as a Print parameter and also decides whether its device
        /// code appears in the query filter.
        /// </summary>
        private bool _bScales;
        private bool _bCashDrawers;
        private bool _bSigPads;
        private bool _bGates;
        private bool _bCameraDVRs;

        //----------------------------------------------------------------------------
        //Constructor.
        //----------------------------------------------------------------------------
        public Report_HardwareSettings(bool bScales, bool bCashDrawers, bool bSigPads, bool bGates, bool bCameraDVRs)
        {
            CrystalReport = new CrystalReport_HardwareSettings();
            ReportDataSet = new DataSet_HardwareSettings();
            ReportFileName = "CrystalReport_HardwareSettings.rpt";
            bDefaultReport = CustReport.bDefault_ReportHardwareSettings;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;
            _bScales = bScales;
            _bCashDrawers = bCashDrawers;
            _bSigPads = bSigPads;
            _bGates = bGates;
            _bCameraDVRs = bCameraDVRs;
        }
        //----------------------------------------------------------------------------
        //Function CustomizeReport(). Used as the manual entry point to customizing the 
        //crystal report.
        //----------------------------------------------------------------------------
        public override bool CustomizeReport()
        {
            //Populate discrete parameters to the report.
            SetDiscreteParameterValue("Company", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", User.strUserId);
            SetDiscreteParameterValue("PrintScales", _bScales);
            SetDiscreteParameterValue("PrintCashDrawers", _bCashDrawers);
            SetDiscreteParameterValue("PrintSigPads", _bSigPads);
            SetDiscreteParameterValue("PrintGates", _bGates);
            SetDiscreteParameterValue("PrintCameraDVRs", _bCameraDVRs);

            //Get the data from the table and populate the data set.
            string strSQLStatement = "select LF01.*, CD04.CD04_DESC from LF01 left outer join CD04 on LF01.LF01_SUOM = CD04.CD04_CODE";
            DataSet ds = new DataSet();
            // The WHERE clause is added only when at least one flag is false, because with all
            // five true every LF01 row is wanted.
            if (!_bScales || !_bCashDrawers || !_bSigPads || !_bGates || !_bCameraDVRs)
            {
                strSQLStatement += " WHERE LF01_DEVICE IN(";
                string strFilter = "";
                // Each enabled flag adds its device code and a comma, so scales and gates give
                // "1,4,".
                if (_bScales)
                {
                    strFilter += "1,";
                }
                if (_bCashDrawers)
                {
                    strFilter += "2,";
                }
                if (_bSigPads)
                {
                    strFilter += "3,";
                }
                if (_bGates)
                {
                    strFilter += "4,";
                }
                if (_bCameraDVRs)
                {
                    strFilter += "5,";
                }
                // Dropping the last comma turns "1,4," into "1,4", and the length check stops
                // Substring from getting a length of -1 when no flag is set.
                if (strFilter.Length != 0)
                {
                    strFilter = strFilter.Substring(0, strFilter.Length - 1);
                }
                strSQLStatement += strFilter;
                strSQLStatement += ")";
            }
            dbCompany.GetTableIntoDataSet(ref ds, "LF01", strSQLStatement);
            // The query result replaces the typed data set assigned in the constructor.
            ReportDataSet = ds;

            // Returns true on every path, and the query call above is not wrapped in error
            // handling.
            return true;
        }
   }
}
