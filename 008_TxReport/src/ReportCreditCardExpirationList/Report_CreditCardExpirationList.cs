/*
 * Builds a Crystal Reports list of expiring credit cards. The constructor sets the report objects,
 * file name and page layout, and stores the caller's data view and filter values. CustomizeReport
 * then passes those values, the user stamp and the company name as report parameters, and supplies
 * the view's DataSet as the data. The constructor's fields must be set before CustomizeReport
 * runs.
 */
using System;
using System.Data;

namespace TxReport.ReportCreditCardExpirationList
{
    public class Report_CreditCardExpirationList : ReportBase.TxReport
    {
        private DataView _dvSource;
        private DateTime _expiryDate;
        private bool _single;
        private bool _recurrent;

        public Report_CreditCardExpirationList(DataView source, DateTime expiryDate, bool single, bool recurrent)
        {
            // Define report objects
            CrystalReport = new CrystalReport_CreditCardExpirationList();
            ReportDataSet = new Dataset_CreditCardExpirationList();

            // Set report file information
            ReportFileName = "CrystalReport_CreditCardExpirationList.rpt";
            bDefaultReport = ReportBase.CustReport.bdefault_ReportCreditCardExpirationList;

            // Set page defaults
            TopMargin = 500;
            ReportOrientation = ReportBase.TxReportOrientation.Portrait;

            _dvSource = source;
            _expiryDate = expiryDate;
            _single = single;
            _recurrent = recurrent;
        }

        public override bool CustomizeReport()
        {
            // The user id is followed by the current local time in month/day/year, 12-hour form
            // with an AM/PM marker.
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("ExpiryDate", _expiryDate);
            SetDiscreteParameterValue("SingleCharge", _single);
            SetDiscreteParameterValue("Recurring", _recurrent);

            // This renames the caller's shared DataTable itself, not a copy, so the new name stays
            // on the table after the report finishes.
            _dvSource.Table.TableName = "ExpirationList";
            // This replaces the dataset object assigned in the constructor; if the table belongs
            // to no DataSet, this assigns null.
            ReportDataSet = _dvSource.Table.DataSet;

            // The method always reports success.
            return true;
        }
    }
}
