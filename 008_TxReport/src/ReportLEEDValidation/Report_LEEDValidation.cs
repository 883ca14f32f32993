/*
 * Builds a LEED validation report. The constructor picks the report definition and file name by
 * software type, and stores the caller's dataset and date range. CustomizeReport then uses those
 * stored values to fill the title, company and user parameters and to set the report's data.
 */
using System;
using System.Data;
using TxObjects;
namespace TxReport.ReportLEEDValidation
{
	public class Report_LEEDValidation : ReportBase.TxReport
	{
        #region Attributes & Properties
        private DataSet _ds;
        private DateTime _startDate;
        private DateTime _endDate;
        #endregion		
		
        #region Constructors
        public Report_LEEDValidation(DataSet ds, DateTime startDate, DateTime endDate)
        {
            TopMargin = 500;
            CrystalReport = new CrystalReport_LEEDValidation();
            // When the user's software type is Haul_iT, the H-prefixed report definition and file
            // are used. Both branches use the same dataset class.
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                this.ReportFileName = "CrystalReport_HLEEDValidation.rpt";
                this.ReportDataSet = new Dataset_LEEDValidation();
                CrystalReport = new CrystalReport_HLEEDValidation();

            }
            else
            {
                this.ReportFileName = "CrystalReport_LEEDValidation.rpt";
                this.ReportDataSet = new Dataset_LEEDValidation();
                CrystalReport = new CrystalReport_LEEDValidation();
            }
            
            bDefaultReport = ReportBase.CustReport.bdefault_ReportLEEDValidation;
            ReportOrientation = ReportBase.TxReportOrientation.Portrait;
            _ds = ds;
            _startDate = startDate;
            _endDate = endDate;
        }

        #endregion
        public override bool CustomizeReport()
        {
            // The "MMMM dd, yyyy" format gives the full month name, a two-digit day and a
            // four-digit year, with the month name following the current culture.
            string dates = "From: " + _startDate.ToString("MMMM dd, yyyy") + " Through " + _endDate.ToString("MMMM dd, yyyy");
            string user = MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("DateRangeTitle", dates);
            SetDiscreteParameterValue("Company", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", user);
            // Replaces the dataset created in the constructor with the caller's dataset, then
            // always reports success.
            ReportDataSet = _ds;
            return true;
        }
	}

}
