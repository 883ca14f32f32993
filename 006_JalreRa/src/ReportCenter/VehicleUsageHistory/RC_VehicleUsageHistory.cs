/*
 * Checks the dates and vehicle read from the owning control and, when both pass, creates the
 * vehicle usage history report with them.
 */
using System.Windows.Forms;

using TxInterface;
using TxReport;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.VehicleUsageHistory
{
	public class RC_VehicleUsageHistory : JalreRa.ReportCenter.Common.ReportBase
    {
        #region properties
        public ucVehicleUsageHistory ucParent;
        #endregion

        #region Constructor
        public RC_VehicleUsageHistory(ucVehicleUsageHistory parent)
		{
			ucParent = parent;
		}
		#endregion

		public override bool BuildPrintReport()
		{
			// Equal dates pass; only a start after the end is rejected.
			if (ucParent.StartDate > ucParent.EndDate)
			{
				TxMessageDialog.Show("Start Date must be before End Date.",
					"Vehicle Usage History");
				return false;
			}

			// -1 counts as no vehicle chosen; returning false stops before CurrentReport is
			// assigned.
			if (ucParent.Vehicle == -1)
			{
				TxMessageDialog.Show("'Vehicle' is a required field",
					"Vehicle Usage History");
				return false;
			}

			CurrentReport = new TxReport.ReportVehicleUsageHistory.Report_VehicleUsageHistory(
				ucParent.Vehicle,
				ucParent.StartDate,
				ucParent.EndDate);

			return true;
		}
	}
}
