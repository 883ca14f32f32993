/*
 * Builds the Overpaid Invoices report from the selection panel held in ucParent. BuildPrintReport
 * validates the range for the checked radio button, reads the matching pair of bounds from the
 * panel's public controls, and stores a new report in the inherited CurrentReport. A false return
 * means a dialog was shown and no report was built.
 */
using System;
using System.Xml.XPath;
using System.Windows.Forms;

using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.OverpaidInvoices
{
    public class RC_OverpaidInvoices : ReportBase
    {
      /// <summary>
      /// Set once by the constructor, and every read of the user's selection goes through this
      /// panel's controls.
      /// </summary>
      public ucOverpaidInvoices    ucParent;

      public RC_OverpaidInvoices(ucOverpaidInvoices Parent)
      {
         ucParent    = Parent;

      }
      //-----------------------------------------------------------------------------------------
      public override bool BuildPrintReport()
      {
         if(!ValidateSelection()) return false;

         // Date bounds are the default and are wrapped in single quotes. The invoice branch below
         // replaces them with other quoted text, while the customer branch replaces them with no
         // quotes at all.
         string From = "'" + ucParent.dtpDateFrom.Value.ToShortDateString()   + "'";
         string To   = "'" + ucParent.dtpDateTo.Value.ToShortDateString()     + "'";

         TxReport.ReportOverpaidInvoices.Report_OverpaidInvoices.SelectionType Sel =
               TxReport.ReportOverpaidInvoices.Report_OverpaidInvoices.SelectionType.Date;

         if(ucParent.rbInv.Checked) 
         {
            Sel  = TxReport.ReportOverpaidInvoices.Report_OverpaidInvoices.SelectionType.Invoice;
            // Invoice numbers are zero-padded to ten digits before quoting, so 42 becomes
            // '0000000042'.
            From = "'" + ucParent.udFirstInvoice.Value.ToString("0000000000") + "'"; 
            To = "'" + ucParent.udLastInvoice.Value.ToString("0000000000") + "'"; 
         }
         if(ucParent.rbCust.Checked) 
         {
            Sel  = TxReport.ReportOverpaidInvoices.Report_OverpaidInvoices.SelectionType.Customer;
            From = ucParent.udCustFrom.Value.ToString();
            To   = ucParent.udCustTo.Value.ToString(); 
         }

         // Sel always matches the pair of bounds, because each branch sets both together.
         CurrentReport = new TxReport.ReportOverpaidInvoices.Report_OverpaidInvoices( Sel, From, To);

         return true;
      }
      //-----------------------------------------------------------------------------------------
      private bool   ValidateSelection()
      {
         if(ucParent.rbDate.Checked && ucParent.dtpDateFrom.Value > ucParent.dtpDateTo.Value)
         {
            TxMessageDialog.Show("Invalid Date Range!", "Overpaid Invoices Report");
            return false;
         }

         if(ucParent.rbInv.Checked && ucParent.udFirstInvoice.Value > ucParent.udLastInvoice.Value)
         {
            TxMessageDialog.Show("Invalid Invoice Number Range!", "Overpaid Invoices Report");
            return false;
         }

         if(ucParent.rbCust.Checked && ucParent.udCustFrom.Value > ucParent.udCustTo.Value)
         {
            TxMessageDialog.Show("Invalid Customer Number Range!", "Overpaid Invoices Report");
            return false;
         }

         return true;
      }
   }
}
