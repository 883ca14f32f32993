/*
 * Builds the price increase notification report. The constructor picks the Crystal report, its
 * dataset, file name, default flag and portrait layout, and keeps the caller's view and price id.
 * CustomizeReport then fills header parameters from the logged-in company's record and the
 * increase settings stored under that id, and finally points the report at the caller's data.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;

using TxReport.ReportBase;
using MelveZo;


namespace TxReport.ReportPriceIncreaseNotification
{
    public class Report_PriceIncreaseNotification : TxReport.ReportBase.TxReport
    {
        System.Data.DataView _dv;
        int _iPriceId;

        public Report_PriceIncreaseNotification(System.Data.DataView dv, int iPriceId)
            : base()
        {
            CrystalReport = new CrystalReport_PriceIncreaseNotification();
            ReportDataSet = new DataSet_PriceIncreaseNotification();
            ReportFileName = "CrystalReport_PriceIncreaseNotification.rpt";
            bDefaultReport = CustReport.bDefault_ReportPriceIncreaseNotification;
            ReportOrientation = TxReportOrientation.Portrait;

            _dv = dv;
            _iPriceId = iPriceId;
        }

        public override bool CustomizeReport()
        {
            System.Data.DataView dvCompany;
            System.Data.DataView dvParams;

            //Header
            SetDiscreteParameterValue("Company Name", User.strLoggedInCompanyName);
            // Only the first matching company row is read, so no match makes the indexing below
            // throw.
            dvCompany = TxGlobalDataView.GetDataView("SY03", "SY03_CODE = '" + User.strLoggedInCompanyCode + "'", "");
            SetDiscreteParameterValue("Company Address 1", dvCompany[0]["SY03_ADD1"].ToString());
            SetDiscreteParameterValue("Company Address 2", dvCompany[0]["SY03_ADD2"].ToString());
            SetDiscreteParameterValue("Company City", dvCompany[0]["SY03_CITY"].ToString());
            SetDiscreteParameterValue("Company State", dvCompany[0]["SY03_STAT"].ToString());
            SetDiscreteParameterValue("Company Zip", dvCompany[0]["SY03_PZIP"].ToString());
            SetDiscreteParameterValue("Company Phone", dvCompany[0]["SY03_PHON"].ToString());
            SetDiscreteParameterValue("Company Fax", dvCompany[0]["SY03_FAX"].ToString());

            // All settings for this id are loaded once. Each RowFilter below replaces the previous
            // one, so the order of the parameter numbers does not matter, and [0] throws if a
            // number has no row.
            dvParams = dbCompany.GetDataView("SELECT * FROM PI02 WHERE PI02_ID=" + _iPriceId.ToString(), "Increase");
            dvParams.RowFilter = "pi02_param =0";
            SetDiscreteParameterValue("Effective Date", dvParams[0]["PI02_VALUE"]);

            dvParams.RowFilter = "pi02_param =2";
            SetDiscreteParameterValue("Increase Type", dvParams[0]["PI02_VALUE"]);

            dvParams.RowFilter = "pi02_param =4";
            SetDiscreteParameterValue("Increase Amount", dvParams[0]["PI02_VALUE"]);

            dvParams.RowFilter = "pi02_param =3";
            SetDiscreteParameterValue("Rate Type", dvParams[0]["PI02_VALUE"]);
            
            
            // Replaces the dataset set in the constructor with the DataSet that owns the caller's
            // view, so the report shows the caller's rows.
            ReportDataSet = _dv.Table.DataSet;

            return true;
        }
    }
}
