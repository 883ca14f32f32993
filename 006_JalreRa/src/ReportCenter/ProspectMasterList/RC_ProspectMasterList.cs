/*
 * Validates the options chosen on the prospect master list panel and builds the report from them.
 * Four checks run first, and each applies only to the selection mode it concerns: prospect range
 * order, at least one specific prospect, customer range order, and at least one specific customer.
 * The first failure shows a message and returns false. Valid values are then copied into a
 * ReportParameters object, and the report is created from it. An error during construction is also
 * shown and returned as false.
 */
using System;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ProspectMasterList
{
    public class RC_ProspectMasterList : ReportBase
    {
        public ucProspectMasterList ucParent;

        public RC_ProspectMasterList(ucProspectMasterList Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {

            // Applies only in NumericRange mode. Equal bounds pass, while From 50 with To 20 is
            // rejected.
            if (ucParent.SelectionType == TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionTypes.NumericRange
                && ucParent.NumericTo < ucParent.NumericFrom)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("The 'From' Prospect number must be less than or equal to the 'To' Prospect number."
                    , "Invalid Prospect Range");
                return false;
            }

            // Applies only in Specific mode; an empty array from the panel stops the build.
            if (ucParent.SelectionType == TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionTypes.Specific
                && ucParent.SpecificProspects.Length < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one specific prospect must be selected."
                    , "Invalid Specific Prospect Selection");
                return false;
            }

            if (ucParent.SelectionCustomerType == TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionCustomerTypes.NumericCustomerRange
                && ucParent.NumericToCustomer < ucParent.NumericFromCustomer)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("The 'From' Customer number must be less than or equal to the 'To' Customer number."
                    , "Invalid Customer Range");
                return false;
            }

            if (ucParent.SelectionCustomerType == TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionCustomerTypes.SpecificCustomer
                && ucParent.SpecificCustomers.Length < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one specific Customer must be selected."
                    , "Invalid Specific Customer Selection");
                return false;
            }

            // Both ID arrays start out empty, so any mode other than Specific passes no IDs to the
            // report.
            TxReport.ReportProspectMasterList.ReportParameters Parameters = new TxReport.ReportProspectMasterList.ReportParameters();
            Parameters.SelectionType = ucParent.SelectionType;
            Parameters.SelectionCustomerType = ucParent.SelectionCustomerType;
            Parameters.ReportType = ucParent.ReportType;
            Parameters.SpecificProspects = new int[0];
            Parameters.SpecificCustomers = new int[0];
            Parameters.SuppressFilterSection = false;

            // Only the values for the chosen mode are copied; every other mode keeps the defaults
            // set above.
            switch (ucParent.SelectionType)
            {
                case TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionTypes.NumericRange:
                    Parameters.NumericTypeParam.NumericFrom = ucParent.NumericFrom;
                    Parameters.NumericTypeParam.NumericTo = ucParent.NumericTo;
                    break;
                case TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionTypes.Specific:
                    Parameters.SpecificProspects = ucParent.SpecificProspects;
                    break;
            }

            // The customer filter is filled the same way, independently of the prospect filter.
            switch (ucParent.SelectionCustomerType)
            {
                case TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionCustomerTypes.NumericCustomerRange:
                    Parameters.NumericTypeCustomerParam.NumericFromCustomer = ucParent.NumericFromCustomer;
                    Parameters.NumericTypeCustomerParam.NumericToCustomer = ucParent.NumericToCustomer;
                    break;
                case TxReport.ReportProspectMasterList.Report_ProspectMasterList.SelectionCustomerTypes.SpecificCustomer:
                    Parameters.SpecificCustomers = ucParent.SpecificCustomers;
                    break;
            }

            // If the report constructor throws, CurrentReport is left unassigned and the method
            // returns false after showing the error text.
            try
            {
                this.CurrentReport = new TxReport.ReportProspectMasterList.Report_ProspectMasterList(Parameters);
            }
            catch (Exception ex)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Error creating report: " + ex.Message);
                return false;
            }
            return true;
        }
    }
}
