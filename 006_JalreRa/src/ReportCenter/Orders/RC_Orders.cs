/*
 * Builds the orders report from the filter values held by a ucOrders control. BuildPrintReport
 * checks that control first. Only when it is valid does it create a Report_Orders from the
 * control's dates, status flags, part, vendor, vehicle and container selections and grouping, and
 * store it in CurrentReport.
 */
namespace JalreRa.ReportCenter.Orders
{
	public class RC_Orders : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucOrders ucParent;

		/// <summary>
		/// Keeps the control whose properties are read when the report is built. A null parent
		/// makes BuildPrintReport throw.
		/// </summary>
		public RC_Orders(ucOrders parent)
		{
			ucParent = parent;
		}

		public override bool BuildPrintReport()
		{
            // When validation fails, CurrentReport is left unchanged and false tells the caller
            // that no report was built.
            if (ucParent.isValid()) {
                CurrentReport = new TxReport.ReportOrders.Report_Orders(   ucParent.StartDate,
                                                                            ucParent.EndDate,
                                                                            ucParent.Outstanding,
                                                                            ucParent.PartiallyReceived,
                                                                            ucParent.Received,
                                                                            ucParent.Cancelled,
                                                                            ucParent.Purchased,
                                                                            ucParent.DirectPurchase,
                                                                            ucParent.FinishedDirectPurchase,
                                                                            ucParent.Adjustment,
                                                                            ucParent.Parts,
                                                                            ucParent.Vendors,
                                                                            ucParent.Groupby,
                                                                            ucParent.FilterByOrderDate,
                                                                            ucParent.Vehicles,
                                                                            ucParent.Containers,
                                                                            ucParent.IncludeNoAsset);
            // True signals that CurrentReport now holds the report just built from the current
            // filters.
            return true;
            }
            return false;
            }
		}
	}
