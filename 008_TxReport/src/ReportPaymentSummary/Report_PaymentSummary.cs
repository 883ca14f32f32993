/*
 * Builds the payment summary report: the constructor stores the query and check reference, and
 * CustomizeReport later fills the report parameters and loads the query result as the report data.
 */
using System.Data;
using TxObjects;
using MelveZo;

namespace TxReport.ReportPaymentSummary
{
    public class Report_PaymentSummary : ReportBase.TxReport
    {
        #region Variables

        private string _strSql;
        private string _strCheckNumb;

        #endregion

        #region Constructors

        /// <summary>
        /// strRefn is stored and later passed as the CheckNumber parameter, while strSql is not run
        /// until CustomizeReport.
        /// </summary>
        public Report_PaymentSummary(string strSql, string strRefn)
        {
            CrystalReport = new CrystalReport_PaymentSummary();
            ReportDataSet = new DataSet_PaymentSummary();
            ReportFileName = "CrystalReport_PaymentSummary.rpt";
            bDefaultReport = ReportBase.CustReport.bDefault_ReportPaymentSummary;
            TopMargin = 500;
            _strSql = strSql;
            _strCheckNumb = strRefn;
        }

        #endregion

        #region ITxReport Overrides

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("CheckNumber", _strCheckNumb);
            DataSet dsPayments = dbCompany.GetDataSet(_strSql, "PMNTS");
            // The queried DataSet, whose table is named PMNTS, replaces the typed
            // DataSet_PaymentSummary assigned in the constructor.
            ReportDataSet = dsPayments;

            return true;
        }

        #endregion
    }
}
