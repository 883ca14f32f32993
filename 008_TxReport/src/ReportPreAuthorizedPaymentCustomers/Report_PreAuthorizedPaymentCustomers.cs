/*
 * Keeps a customer view and an include-inactive flag from construction; CustomizeReport then sets
 * the company, user and flag parameters and copies the view's rows, in view order, into a
 * one-table DataSet that replaces the empty one the constructor set.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPreAuthorizedPaymentCustomers
{
	/// <summary>
	/// Lists the customers who pay by pre-authorized payment, as the Report Center's grid shows
	/// them: the rows of the given view, in its order.
	/// </summary>
	public class Report_PreAuthorizedPaymentCustomers : ReportBase.TxReport
	{
		DataView dvCustomers;
		bool bIncludeInactive;

		public Report_PreAuthorizedPaymentCustomers(DataView dv, bool includeInactive)
		{
			CrystalReport = new CrystalReport_PreAuthorizedPaymentCustomers();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PreAuthorizedPaymentCustomers.rpt";
			bDefaultReport = CustReport.bDefault_ReportPreAuthorizedPaymentCustomers;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dvCustomers = dv;
			bIncludeInactive = includeInactive;
		}

		public override bool CustomizeReport()
		{
			// Joined by single spaces: user id, today's short date, then the current short time.
			string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", strUserInfo);
			// The flag reaches the layout only as a parameter; no rows are filtered by it here.
			SetDiscreteParameterValue("includeInactive", bIncludeInactive);

			DataSet ds = new DataSet("PreAuthorizedPaymentCustomers");
			// ToTable copies the rows the view shows, with its filter and sort applied, so later
			// changes to the view do not reach the report.
			ds.Tables.Add(dvCustomers.ToTable("PreAuthorizedPaymentCustomers"));
			ReportDataSet = ds;

			return true;
		}
	}
}
