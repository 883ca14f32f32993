/*
 * Builds the simple vehicle list report from the vehicle ids selected on the parent control. It
 * shows a message and returns false when no vehicle is selected.
 */
using System.Collections.Generic;
using JalreRa.ReportCenter.Common;
using TxReport.ReportSimpleVehicleList;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.SimpleVehicleList
{
    public class RC_SimpleVehicleList : ReportBase
    {
        public ucSimpleVehicleList ucParent;

        public RC_SimpleVehicleList(ucSimpleVehicleList ucParent)
        {
            this.ucParent = ucParent;
        }

        public override bool BuildPrintReport()
        {
            List<int> lstVehicles = ucParent.Vehicles;
            if (lstVehicles.Count == 0)
            {
                TxMessageDialog.Show("At least one vehicle must be selected", "Simple Vehicle List");
                return false;
            }
            // The selected vehicle ids are passed straight to the report, which only gets here
            // with at least one id.
            CurrentReport = new Report_SimpleVehicleList(lstVehicles);

            return true;
        }
    }
}
