/*
 * Validates a ucFuelConsumption panel and builds a Report_FuelConsumption from it.
 * BuildPrintReport checks in turn the distance unit, the fuel unit, a company when the company
 * picker is enabled, and at least one selected vehicle row, returning false with a message at the
 * first failure. It then turns the radio buttons into detail and fuel flags and passes the dates,
 * unit values, vehicle numbers and companies to the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using TxReport;
using TxReport.ReportFuelConsumption;


namespace JalreRa.ReportCenter.FuelConsumption
{
	public class RC_FuelConsumption : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucFuelConsumption ucParent;

		public RC_FuelConsumption(ucFuelConsumption Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			// Validate Data
			if( ucParent.cmbDistanceUOM.SelectedValue == null )
			{
				TxMessageDialog.Show("Must select Distance Unit of Measure.", "Missing Unit of Measure");
				return( false );
			}
			if( ucParent.cmbFuelUOM.SelectedValue == null )
			{
				TxMessageDialog.Show("Must select Fuel Unit of Measure.", "Missing Unit of Measure");
				return( false );
			}
			// The company check applies only while the picker is enabled; a disabled picker's
			// selection is still passed on.
			if ( ucParent.ucTransferableCompany1.Enabled && ucParent.ucTransferableCompany1.SelectedCompanies().Length < 1)
			{
				TxMessageDialog.Show("Must select a Company.", "Missing Company");
				return (false);
			}
			DateTime dtStartDate = ucParent.dtStartDate.Value;
			DateTime dtEndDate = ucParent.dtEndDate.Value;

			string sDistanceUOM = ucParent.cmbDistanceUOM.SelectedValue.ToString();
			string sFuelUOM = ucParent.cmbFuelUOM.SelectedValue.ToString();
			// Find selected Vehicles
			ArrayList arrVehicles = new ArrayList();
			foreach(DataRow dr in ucParent.dtVehicle.Rows)
			{
				// Column 4 is read as a bool tick and column 0 as an int; with 3 of 5 rows ticked,
				// arrVehicles holds 3 numbers and bAllVehicles stays false.
				if( (bool)dr[4] == true )
				{
					arrVehicles.Add((int)dr[0]);
				}
			}
			if( arrVehicles.Count <= 0 )
			{
				TxMessageDialog.Show("At least one vehicle must be selected to run report", "Report");
				return( false );
			}
			bool bAllVehicles=false;
			if( arrVehicles.Count == ucParent.dtVehicle.Rows.Count )
			{
				bAllVehicles = true;
			}
			bool bIncludeDetail;
			if( ucParent.radSummary.Checked )
			{
				bIncludeDetail = false;
			}
			else
			{
				bIncludeDetail = true;
			}
			bool bShowFuel;
			if( ucParent.radFuel.Checked )
			{
				bShowFuel = true;
			}
			else
			{
				bShowFuel = false;
			}
			CurrentReport = new Report_FuelConsumption(dtStartDate, dtEndDate, sDistanceUOM, sFuelUOM, arrVehicles, bAllVehicles, bIncludeDetail, ucParent.ucTransferableCompany1.SelectedCompanies(), bShowFuel);
			return( true );
		}
	}
}
