/*
 * Builds the repair kit report from a ucRepairKit panel. BuildPrintReport creates the report from
 * the panel's kits, assets and vehicle flag only when IsValid passes, and returns that validation
 * result.
 */
using System;
using TxReport;
using TxReport.ReportRepairKit;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;



namespace JalreRa.ReportCenter.RepairKit
{
	/// <summary>
	/// Summary description for RC_RepairKit.
	/// </summary>
	public class RC_RepairKit : ReportBase
	{
		public ucRepairKit ucParent;


		#region Constructor Methods
		public RC_RepairKit() : base()
		{
		}

		public RC_RepairKit(ucRepairKit Parent) : base()
		{
            ucParent = Parent;
        }
		#endregion

		#region Methods

		public override bool BuildPrintReport()
		{
			Boolean retVal = ucParent.IsValid();

			if( retVal )
			{
				this.CurrentReport = new TxReport.ReportRepairKit.Report_RepairKit(this.ucParent.Kits, this.ucParent.Assets, this.ucParent.IsVehicle);
			}
			return retVal;
		}
		#endregion
	}
}
