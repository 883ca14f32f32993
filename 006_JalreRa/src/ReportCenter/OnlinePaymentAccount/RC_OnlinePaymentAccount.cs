/*
 * Builds the online payment account report from the panel's selections. When all customers is not
 * chosen, it walks the customer grid and keeps each distinct positive customer number that has a
 * cm03 row. For Haul_iT it also keeps that row's division number. It stops with a message if any
 * lookup finds nothing. arrCusts and arrDivs are filled in step, so index i in one pairs with
 * index i in the other. The sort radio buttons then pick a ReportSort, and CurrentReport is
 * created only on the success path.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JalreRa.ReportCenter.OnlinePaymentAccount
{
    internal class RC_OnlinePaymentAccount : Common.ReportBase
    {
        public ucOnlinePaymentAccount ucParent;
        
        public RC_OnlinePaymentAccount(ucOnlinePaymentAccount Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            bool blnAllCustomers = ucParent.radAllCustomers.Checked;
            bool blnSelectCustomers = ucParent.radSelectCustomers.Checked;
            bool blnShowInactive = ucParent.chkShowInactive.Checked;

            // The dates are later passed To before From, which follows the report constructor's
            // parameter order.
            DateTime dteTo = ucParent.dtDateTo.Value ;
            DateTime dteFrom = ucParent.dtDateFrom.Value;

            ArrayList arrCusts = new ArrayList();
            ArrayList arrDivs = new ArrayList();

            if (!blnAllCustomers)
            {
                bool AllFound = true;

                
                // The row count comes from the bound DataView, and cells are read by row and
                // column index: column 0 is the customer and column 1 is the division.
                for (int i = 0; i < ((DataView)ucParent.dgSelectCustomers.DataSource).Count; i++)
                {
                    // Blank rows are skipped. Duplicates are checked only against customers
                    // already accepted, so grid rows 12, 12 and a blank give one entry 12.
                    if ((ucParent.dgSelectCustomers[i, 0] != System.DBNull.Value) &&
                         !arrCusts.Contains(Convert.ToInt32(ucParent.dgSelectCustomers[i, 0])))
                    {
                        // A customer number of 0 or less keeps the -1 path. Such a row is neither
                        // looked up nor counted as missing.
                        int lngBookCode = -1;
                        int lngDivNumber = 0;
                        if (ucParent.dgSelectCustomers[i, 0] != System.DBNull.Value)
                            lngBookCode = Convert.ToInt32(ucParent.dgSelectCustomers[i, 0]);
                        // The division is read only for the Haul_iT software type. For any other
                        // type, every customer gets division 0.
                        if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                        {
                            if (ucParent.dgSelectCustomers[i, 1] != System.DBNull.Value)
                                lngDivNumber = Convert.ToInt32(ucParent.dgSelectCustomers[i, 1]);
                        }

                        DataView dv;
                        if (lngBookCode > 0)
                        {
                            dv = this._m_dbCompany.GetDataView("select * from cm03 where cm03_cust = " + Convert.ToInt32(ucParent.dgSelectCustomers[i, 0]), "cm03");
                            // A customer counts as found when cm03 returns at least one row for
                            // it.
                            if (dv.Count > 0)
                            {
                                arrCusts.Add(lngBookCode);
                                arrDivs.Add(lngDivNumber);
                            }
                            else
                            {
                                AllFound = false;
                            }

                        }
                    }
                }
                // A single missing customer cancels the whole report, even when other customers
                // were found.
                if (!AllFound)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Could not find all selected customers.", "Online Payment Account");
                    return false;
                }
            }

            // This catches select mode where every row was blank, duplicate or not positive, which
            // leaves the list empty.
            if (blnSelectCustomers && arrCusts.Count <= 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Select a customer.", "Online Payment Account");
                return false;
            }

            // ORDER_BY_ID is the default. The other radio buttons are tested in order (company,
            // activation date, deactivation date), and the first one checked wins.
            TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount.ReportSort l_enumSort = TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount.ReportSort.ORDER_BY_ID;
            if (ucParent.rbCompany.Checked)
                l_enumSort = TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount.ReportSort.ORDER_BY_COMPANY;
            else if (ucParent.rbActvDte.Checked)
                l_enumSort = TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount.ReportSort.ORDER_BY_ACTVDTE;
            else if (ucParent.rbDeactDte.Checked)
                l_enumSort = TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount.ReportSort.ORDER_BY_DEACTDTE;

            CurrentReport = new TxReport.ReportOnlinePaymentAccount.Report_OnlinePaymentAccount(blnAllCustomers, blnSelectCustomers,
                                                                blnShowInactive, dteTo, dteFrom, arrCusts,arrDivs, l_enumSort);
            return true;
        }
    }
}
