/*
 * Turns the Sales Journal options panel into a runnable report. BuildPrintReport checks that the
 * user may see pricing and that a period is chosen, then reads the period's dates from pett. For
 * Weigh_iT users it also builds a quoted, comma-separated list of the facilities marked INCLUDE
 * and refuses to run with none. It then stores the report in CurrentReport and returns true; a
 * failed check shows a message and returns false.
 */
using System;
namespace JalreRa.ReportCenter.SalesJournal
{
    public class RC_SalesJournal : Common.ReportBase
    {
        #region " Public Fields "
        public ucSalesJournal ucParent;
        #endregion

        #region " Constructors "
        public RC_SalesJournal(ucSalesJournal Parent)
        {
            this.ucParent = Parent;
        }
        #endregion

        #region " Public Methods "
        public override bool BuildPrintReport()
        {
            if (!MelveZo.User.bDisplayPricing)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You do not have access to display pricing!", "Sales Journal");
                return false;
            }

            if (ucParent.cmbPeriod.SelectedValue == null)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Report period is not valid!", "Sales Journal");
                return false;
            }

            int _period = (int)ucParent.cmbPeriod.SelectedValue;
            // The first row gives the period's start date (column 0) and end date (column 1).
            System.Data.DataTable pett = _m_dbCompany.GetDataSet("select pett_sdate, pett_edate from pett where pett_id=" + _period, "pett").Tables[0];

            DateTime _startDate = (DateTime)pett.Rows[0][0];
            DateTime _endDate = (DateTime)pett.Rows[0][1];
            // Detail means bill order; choosing Summary clears the flag.
            bool _billOrder = true;

            if (ucParent.radSummary.Checked)
                _billOrder = false;

            string _facilities = "";

            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                foreach (System.Data.DataRowView dr in ucParent.dvFacility)
                {
                    if ((bool)dr["INCLUDE"])
                    {
                        // Wraps each name in single quotes and doubles embedded quotes. For
                        // example, facilities A and O'B give 'A','O''B', once the trailing comma
                        // is trimmed below.
                        _facilities += "'" + dr["LM01_DSTE"].ToString().Replace("'", "''") + "',";
                    }
                }
            }

            if (_facilities.Length > 0)
            {
                _facilities = _facilities.Substring(0, _facilities.Length - 1);
            }
            else if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one Facility must be selected to run report", "Sales Journal");
                return false;
            }

            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
            {
                this.CurrentReport = new TxReport.ReportSalesRebateJournal.Report_SalesRebateJournalcs(_period, _startDate, _endDate, _billOrder, ucParent.chkInvAdj.Checked,
                                                                                                          ucParent.chkSeparate.Checked, _facilities);
            }
            else
            {
                // Other product types pass false as the fifth argument, shift both check boxes one
                // place right, and send no facility list.
                this.CurrentReport = new TxReport.ReportSalesRebateJournal.Report_SalesRebateJournalcs(_period, _startDate, _endDate, _billOrder, false, 
                                                                                                      ucParent.chkInvAdj.Checked, ucParent.chkSeparate.Checked);
            }

            return true;
        }
        #endregion
    }
}
