/*
 * Validates the customer filter chosen on the parent control and builds the contract price list
 * report from it, assigning CurrentReport for the ReportBase caller. BuildPrintReport warns and
 * returns false on an invalid selection; otherwise it picks the constructor matching the filter
 * mode and returns true.
 */
namespace JalreRa.ReportCenter.ContractPriceList {
	using System.Windows.Forms;
	using JalreRa.ReportCenter.Common;
	using JalreRa;
	using JalreRa.ReportCenter;
	using TxInterface;
	using MelveZo;
	using MelveZo.MessageDialogs;
	using TxReport.ReportContractPriceList;

    internal class RC_ContractPriceList : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucContractPriceList ucParent;

        public RC_ContractPriceList(ucContractPriceList Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // The alphabetical range is rejected only when both bounds are empty, so a single
            // filled bound passes through.
            if (ucParent.customerFilter.ToString() == "Alpha" && ucParent.AlphaTo == "" && ucParent.AlphaFrom == "")
            {
                TxMessageDialog.Show("Select a valid alphabetical range", "Warning");
                return false;
            }
            else if (ucParent.customerFilter.ToString() == "Specific" && ucParent.SpecificCustomers.Length == 0)
            {
                TxMessageDialog.Show("At least one customer has to be selected", "Warning");
                return false;
            }

            // Filter modes are told apart by comparing the filter's string form.
            if (ucParent.customerFilter.ToString() == "Numeric")
            {
                CurrentReport = new Report_ContractPriceList(ucParent.customerFilter, ucParent.NumericFrom, ucParent.NumericTo, ucParent.effectiveDate);
            }
            else if (ucParent.customerFilter.ToString() == "Alpha")
            {
                CurrentReport = new Report_ContractPriceList(ucParent.customerFilter, ucParent.AlphaFrom, ucParent.AlphaTo, ucParent.effectiveDate);
            }
            else
            {
                // Any mode other than Numeric or Alpha, including Specific, uses the constructor
                // that takes the customer list.
                CurrentReport = new Report_ContractPriceList(ucParent.customerFilter, ucParent.SpecificCustomers, ucParent.effectiveDate);
            }

            return true;
        }
    }
}
