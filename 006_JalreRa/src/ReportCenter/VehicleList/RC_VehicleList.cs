/*
 * Turns the vehicle list screen's current selections into a Report_VehicleList stored in
 * CurrentReport, and always returns true.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using TxReport;
using TxReport.ReportVehicleList;
using JalreRa;
using JalreRa.ReportCenter;
using JalreRa.ReportCenter.Common;
namespace JalreRa.ReportCenter.VehicleList
{
	public class RC_VehicleList: ReportBase
	{
		public ucVehicleList ucParent;

		public RC_VehicleList(ucVehicleList Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			// radAll gives -1, radInactive 0 and radActive 1; if none is checked the value stays
			// -1.
			int imVehicleActiveStatus = -1;
			if(ucParent.radAll.Checked)
				imVehicleActiveStatus = -1;
			else if(ucParent.radInactive.Checked)
				imVehicleActiveStatus = 0;
			else if(ucParent.radActive.Checked)
				imVehicleActiveStatus = 1;
			
			// When '- All Sizes -' is chosen, the size passed on is -999, the value of that row.
			CurrentReport = new Report_VehicleList(ucParent.cmbType.SelectedValue.ToString(),Convert.ToInt32(ucParent.cmbSize.SelectedValue), ucParent.cmbUOM.SelectedValue.ToString(),ucParent.radCust.Checked,ucParent.radCarrier.Checked,ucParent.radNoCust.Checked,imVehicleActiveStatus);
			return true;
		}
	}
}
