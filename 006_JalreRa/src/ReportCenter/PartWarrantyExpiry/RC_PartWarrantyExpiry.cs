/*
 * Checks the part warranty report's selections on its parent control and builds the report object
 * from them. BuildPrintReport rejects a reversed date range or empty part or vehicle selections.
 * It then passes the dates, two quoted code lists and the vehicle flag to the report.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.PartWarrantyExpiry
{
	public class RC_PartWarrantyExpiry:JalreRa.ReportCenter.Common.ReportBase
	{
		public ucPartWarrantyExpiry ucParent;
		public RC_PartWarrantyExpiry(ucPartWarrantyExpiry Parent)
		{			
			ucParent = Parent;
		}
		public override bool BuildPrintReport()
		{
			// Compares full DateTime values, so their times count as well as their days.
			if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("Start Date must be less than or equal to End Date",
					"Invalid Date Selection", MessageBoxButtons.OK);
				return false;
			}
			int PartSelectRowCount = 0;
			string PartInSelect = "";
			foreach (DataRowView drv in (DataView)ucParent.dgParts.DataSource)
			{
				if ((bool)drv["USE"])
				{
					PartSelectRowCount = PartSelectRowCount + 1;
					if (PartInSelect != "")
						PartInSelect = PartInSelect + ",";
					// Builds a SQL-style IN list with single quotes doubled; for example, codes A
					// and O'B give 'A','O''B'.
					PartInSelect = PartInSelect + "'" + drv["CODE"].ToString().Replace("'","''") + "'";
				}
			}
			if (PartSelectRowCount == 0)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one part must be selected",
					"Part Required", MessageBoxButtons.OK);
				return false;
			}

			// The counter is reused for the vehicle grid, so it must be reset here.
			PartSelectRowCount = 0;
			string AssetInSelect = "";
			foreach (DataRowView drv in (DataView)ucParent.dgAssets.DataSource)
			{
				if ((bool)drv["USE"])
				{
					PartSelectRowCount = PartSelectRowCount + 1;
					if (AssetInSelect != "")
						AssetInSelect = AssetInSelect + ",";
					AssetInSelect = AssetInSelect + "'" + drv["CODE"].ToString().Replace("'","''") + "'";
				}
			}
			if (PartSelectRowCount == 0)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one vehicle must be selected",
					"Vehicle Required", MessageBoxButtons.OK);
				return false;
			}

			bool EquipmentHold = false;
			if (ucParent.rbVehicle.Checked)
				EquipmentHold = true;
			this.CurrentReport = new TxReport.ReportPartWarrantyExpiry.Report_PartWarrantyExpiry(ucParent.dtpStart.Value, ucParent.dtpEnd.Value,
				PartInSelect,AssetInSelect,EquipmentHold);

			return true;
		}

	}
}
