/*
 * Builds the overpaid-invoices report. The constructor stores a selection type and a from/to range
 * and sets the report, file name and typed data set. CustomizeReport then sets the company, user
 * and selection parameters and filters invoices by date, number or customer. It runs one SQL query
 * and replaces ReportDataSet with the result, keeping invoices with a positive amount and a
 * negative balance.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;

using TxRpt = TxReport.ReportBase;
using TxUtil = MelveZo;
using TxObjs = TxObjects;
using Rpt_Invs = TxReport.ReportOverpaidInvoices;
using System.Windows.Forms;

namespace TxReport.ReportOverpaidInvoices
{
	public class Report_OverpaidInvoices : TxRpt.TxReport
	{
		/// <summary>
		/// The aliases share the numeric values, so either name reaches the same switch case in
		/// CustomizeReport.
		/// </summary>
		public enum SelectionType {
			InvoiceDate = 0,
			InvoiceNumber = 1,
			CustomerNumber = 2,
			// the names the Report Center screen uses
			Date = InvoiceDate,
			Invoice = InvoiceNumber,
			Customer = CustomerNumber
		};

		private SelectionType _type;
		private string _strFrom;
		private string _strTo;

		/// <summary>
		/// The range strings are stored unchanged and used only when CustomizeReport builds the
		/// filter and the selection text.
		/// </summary>
		public Report_OverpaidInvoices(SelectionType selectionType, string strFromValue, string strToValue):base()
		{
			this._type = selectionType;
			this._strFrom = strFromValue;
			this._strTo = strToValue;
			this.CrystalReport = new CrystalReport_OverpaidInvoices();
			this.ReportFileName = "CrystalReport_OverpaidInvoices.rpt";
			this.ReportDataSet = new Rpt_Invs.DataSet_OverpaidInvoices();

			bDefaultReport = TxRpt.CustReport.bDefault_ReportOverpaidInvoicesReport;   // CustReport Setting
		}

		public override bool CustomizeReport()
		{
			TxObjs.TxCompany company = new TxObjs.TxCompany(true);
			SetDiscreteParameterValue("CompanyName", company.Name.Trim());

			SetDiscreteParameterValue("LoginUser", TxUtil.User.strUserId);



			SqlCommand cmd = new SqlCommand();
			string strRange = "";
			string strFilter = "";
			// Each case adds @from and @to to cmd through _AddListParameters and puts the returned
			// text into a SQL between, which includes both bounds.
			switch (_type)
			{
				case SelectionType.InvoiceDate:
					strRange = "Invoice Date " + _strFrom + " to " + _strTo;
					strFilter = "DM01_DATE between " + _AddListParameters(cmd, "@from", _strFrom) + " and " + _AddListParameters(cmd, "@to", _strTo);
					break;
				case SelectionType.InvoiceNumber:
					strRange = "Invoice Numbers " + _strFrom + " to " + _strTo;
					strFilter = "DM01_INVC between " + _AddListParameters(cmd, "@from", _strFrom) + " and " + _AddListParameters(cmd, "@to", _strTo);
					break;
				case SelectionType.CustomerNumber:
					strRange = "Customers " + _strFrom + " to " + _strTo;
					strFilter = "DM01_CUST between " + _AddListParameters(cmd, "@from", _strFrom) + " and " + _AddListParameters(cmd, "@to", _strTo);
					break;
			}
			SetDiscreteParameterValue("Selection", strRange);


			///
			/// SQL Statement als Datenquelle
			///
			string strSql = "select DM01_CUST, DM01_SITE, case when DM01_SITE = 0 then CM03_NAME else CM04_NAME end as CUST_NAME, \r\n" +
							"case when DM01_SITE = 0 then CM03_ADD1 else CM04_ADD2 end as CUST_ADD, DM01_INVC, DM01_DATE, DM01_AMOUNT, PMNTS, ADJS, BALANCE\r\n" +
							"from (\tselect DM01.*, PMNTS, ADJS, DM01_AMOUNT - isnull(PMNTS, 0.0) + isnull(ADJS, 0.0) as BALANCE\r\n\t\tfrom DM01 " +
							"\r\n\t\tleft outer join (select DM01P_LINK, sum(DM01P_AMNT) as PMNTS from DM01P where DM01P_TYPE = 'P' group by DM01P_LINK)P on DM01_ID = P.DM01P_LINK" +
							"\r\n\t\tleft outer join (select DM01P_LINK, sum(DM01P_AMNT) as ADJS from DM01P where DM01P_TYPE = 'A' group by DM01P_LINK)A on DM01_ID = A.DM01P_LINK" +
							"\r\n\t\twhere DM01_INVC not like '%O A%' and " + strFilter + "\r\n)I\r\n" +
							"left outer join CM03 on DM01_CUST = CM03_CUST\r\n" +
							"left outer join CM04 on DM01_CUST = CM04_CUST and DM01_SITE = CM04_SITE\r\n" +
							"where DM01_AMOUNT > 0 and BALANCE < 0\r\n" +
							"order by DM01_CUST, DM01_SITE";

			// Balance is amount minus payments ('P' rows) plus adjustments ('A' rows), with
			// missing sums taken as zero. For example, 100 - 120 + 5 = -15, so that invoice is
			// kept. Site 0 takes its name and address from CM03, and other sites from CM04.
			cmd.CommandText = strSql;
			DataSet ds = _GetDataSet(cmd, "DM01");
			// The query result replaces the typed data set created in the constructor.
			this.ReportDataSet = ds;
			return true;
		}
	}
}
