/*
 * Builds a disposal-rates report listing sites with their material cost and charge rates. Both
 * constructors set the same report file, default flag and top margin. The first keeps a
 * caller-supplied rate dataset and rate type, with history on. The second keeps a site selection
 * dataset and switches to report-center mode. CustomizeReport then sets the report parameters and,
 * in report-center mode only, queries the database for the included sites before passing the data
 * to the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportDisposalRates
{
    /// <summary>Report showing disposal rates of the disposal sites.</summary>
    public class Report_DisposalRates : TxReport.ReportBase.TxReport
    {

        #region ---------- Private attribute ----------
        private System.Data.DataSet _ds = null; 
        private System.Data.DataSet _dsSites = null; 
        private string _rateType =null;
        private bool _bHistory = false;
        /// <summary>
        /// When true, CustomizeReport does not use _ds as given but loads it from the included rows
        /// of _dsSites.
        /// </summary>
        private bool _bFromReportCenter = false;
        #endregion


        #region ----- Constructor -----

        /// <summary>save active rate cost info.</summary> 
        public Report_DisposalRates(DataSet ds, string strRateType)
        {
            CrystalReport = new CrystalReport_DisposalRates();
            ReportDataSet = new Dataset_DisposalRates();

            ReportFileName = "CrystalReport_DisposalRates.rpt";
            bDefaultReport = CustReport.bdefault_ReportDisposalRates;
            TopMargin = 500;

            _ds = ds;
            _rateType = strRateType;
            // Rate-type reports always pass true for the bHistory parameter.
            _bHistory = true;
        }
        /// <summary>save Cost/rates info of selected sites </summary> 
        public Report_DisposalRates(DataSet ds, bool includeHistorical)
        {
            CrystalReport = new CrystalReport_DisposalRates();
            ReportDataSet = new Dataset_DisposalRates();

            ReportFileName = "CrystalReport_DisposalRates.rpt";
            bDefaultReport = CustReport.bdefault_ReportDisposalRates;
            TopMargin = 500;

            _dsSites = ds;
            _bHistory = includeHistorical;
            _bFromReportCenter = true;
        }
        #endregion


        #region ----- Public methods and functions -----

        /// <summary>Fill in data extracted from database to the report.</summary>
        public override bool CustomizeReport()
        {
            string strUserId = User.strUserId + ' ' + System.DateTime.Today.ToShortDateString() + ' ' + System.DateTime.Now.ToShortTimeString();
            // set report parameters
            SetDiscreteParameterValue("companyName", (new TxCompany(true).Name));
            SetDiscreteParameterValue("userIdField", strUserId);
            // A null rate type, as in report-center mode, is passed as an empty string.
            SetDiscreteParameterValue("rateType", _rateType == null ? "" : _rateType); 
            SetDiscreteParameterValue("bHistory", _bHistory);

            string strDBList = "";
            // The left joins keep sites that have no rates, giving one row with null rate columns
            // and Material set to 'No Rates Defined'.
            string strSelect = @" select 
						LM01_DSTE,LM01_NAME,LM01_STRT,LM01_CITY,LM01_STAT,LM01_PZIP,LM01_LATT,LM01_LONG,LM01_NOTE,
						cast( LM01_ACTIVE as bit) as lm01_active,
						isnull(lm04_desc, 'No Rates Defined') as Material, lm05_cuom as  CostUnits, lm05_cost as CostRate,  lm05_buom as ChargeUnits, 
						lm05_bill as ChargeRate, lm05_effd as EffectiveDate, lm05_minqty, lm05_fmla, lm05_pricetype
						from lm01
						left outer join lm05 on lm01_dste = lm05_dste			
						left outer join lm04 on lm04_code = lm05_matl ";

            if (_bFromReportCenter)
            {
                foreach (DataRow row in _dsSites.Tables["lm01"].Rows)
                {
                    // Single quotes in codes are doubled so each code stays one SQL literal; for
                    // example, codes A and B give "'A', 'B', ".
                    if ((bool)row["include"])
                        strDBList += "'" + Convert.ToString(row["lm01_code"]).Replace("'", "''") + "', ";
                }
                // The trailing comma and space are cut off. Without history, only rates already
                // effective, or sites with no rates, remain. If no site is included, no where
                // clause is added and every site is read.
                if (!_bHistory && strDBList != "")
                    strSelect += " where  lm01_dste in (" + strDBList.Substring(0, strDBList.Length - 2) + ") and (lm05_effd <= GetDate() or lm05_matl is null)";
                else if (strDBList != "")
                    strSelect += " where  lm01_dste in (" + strDBList.Substring(0, strDBList.Length - 2) + ")";
                _ds = dbCompany.GetDataSet(strSelect, "lm01");
            }
            // In the first constructor's mode, the caller's dataset is passed through unchanged.
            ReportDataSet = _ds;
            return true;
        }
        #endregion
    }
}
