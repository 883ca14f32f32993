/*
 * Builds the vehicle cost summary print report from the settings on its parent control.
 * BuildPrintReport runs its checks in order: pricing permission, company selection, date order,
 * cost validation and vehicle-type validation. It returns false at the first one that fails.
 * Otherwise it fills eight cost-category slots and passes them, with the dates and option flags,
 * to the report constructor, storing the result in CurrentReport.
 */
using System;
using TxInterface;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using TxReport;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Data;

namespace JalreRa.ReportCenter.VehicleCostSummary
{
    public class RC_VehicleCostSummary : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucVehicleCostSummary ucParent;

        public RC_VehicleCostSummary(ucVehicleCostSummary Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            #region "Validation"
            if (!User.bDisplayPricing)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Cost Summary Report");
                return false;
            }
            // The company check runs only while the company picker is enabled; a disabled picker
            // skips it.
            if (ucParent.ucTransferableCompany1.Enabled)
            {
                if (ucParent.ucTransferableCompany1.SelectedCompanies().Length < 1)
                {
                    TxMessageDialog.Show("You must select at least one company!", "Cost Summary Report");
                    return false;
                }
            }
            DateTime dteLD = ucParent.dtStartDate.Value;
            DateTime dteLU = ucParent.dtEndDate.Value;
            // Only the date parts are compared, so a start later in the day than the end on the
            // same date still passes.
            if (dteLD.Date > dteLU.Date)
            {
                TxMessageDialog.Show("Invalid date range!", "Cost Summary Report");
                ucParent.dtStartDate.Focus();
                return false;
            }
            if (!ucParent.ValidateCost())
            {
                return false;
            }
            string strVEHTypes = "";
            // ValidateVehicleTypes fills strVEHTypes through ref, and that string is later passed
            // to the report.
            if (!ucParent.ValidateVehicleTypes(ref strVEHTypes))
            {
                return false;
            }
            #endregion "Validation"

            #region "Cost Categories"
            string[] strCostNames = new string[8];
            string[] strCostCodes = new string[8];
            // Each unused slot keeps an empty name and the "^^" code, so the report always
            // receives eight name and code pairs.
            for (int i = 0; i < 8; i++)
            {
                strCostNames[i] = "";
                strCostCodes[i] = "^^";
            }
            int intIdx = 0;
            // Rows whose REP flag is true fill slots in view order; for example, three flagged
            // rows fill slots 0 to 2, while slots 3 to 7 keep their defaults.
            foreach (DataRowView dr in ucParent._dvCostCtgs)
            {
                if ((bool)dr["REP"])
                {
                    strCostNames[intIdx] = dr["CD51_DESC"].ToString();
                    strCostCodes[intIdx] = dr["CD51_CODE"].ToString();
                    intIdx++;
                }
            }
            #endregion "Cost Categories"

            CurrentReport = new TxReport.ReportVehicleCostSummary.Report_VehicleCostSummary(
                dteLD, dteLU
                , ucParent.radSummary.Checked
                , strCostNames[0]
                , strCostNames[1]
                , strCostNames[2]
                , strCostNames[3]
                , strCostNames[4]
                , strCostNames[5]
                , strCostNames[6]
                , strCostNames[7]
                , strCostCodes[0]
                , strCostCodes[1]
                , strCostCodes[2]
                , strCostCodes[3]
                , strCostCodes[4]
                , strCostCodes[5]
                , strCostCodes[6]
                , strCostCodes[7]
                , ucParent.rdoContainers.Checked,
                strVEHTypes,
                ucParent.ucTransferableCompany1.SelectedCompanies());
            return true;
        }
    }
}
