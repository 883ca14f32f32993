/*
 * Runs the taxable / non-taxable revenue report, but only for users with pricing rights, and
 * leaves building the report to the owning control.
 */
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxInterface;
using TxReport;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.TaxableNontaxableRevenue
{
    public class RC_TaxableNontaxableRevenue : ReportBase
    {
        public ucTaxableNontaxableRevenue ucParent;

        public RC_TaxableNontaxableRevenue(ucTaxableNontaxableRevenue Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Returns false either after the rights message or when CreateCReport gives null. It
        /// returns true only once CurrentReport holds a report.
        /// </summary>
        public override bool BuildPrintReport()
        {
			if(!User.bDisplayPricing)
			{
				MessageDialogs.TxMessageDialog.Show("You don't have right to run this report!", "Taxable / Non-taxable Revenue");
				return false;
			}

            CurrentReport = ucParent.CreateCReport();
            if (CurrentReport != null) return true;
            else return false;
        }

    }
}
