/*
 * Reprints one ticket chosen in the parent control, which reports -1 when no ticket is selected.
 * BuildPrintReport reads the ticket's layout flag and creates the reprint report from it.
 * PostPrint adds one to the ticket's reprint count, reads back its number and cash flag, and
 * writes an event-log entry.
 */
using System;
using System.Linq;

namespace JalreRa.ReportCenter.ReprintTickets
{
    public class RC_ReprintTickets : ReportCenter.Common.ReportBase
    {
        public ucReprintTickets ucParent;
        
        public RC_ReprintTickets(ucReprintTickets Parent)
            : base()
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // -1 is the parent control's value for "no ticket selected", so no report is created
            // and printing is refused.
            if (ucParent.ticket == -1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("No ticket has been selected.", "Warning");
                return false;
            }
            else
            {
                // lm01_2up from the row joined on the ticket's lf05h_fcty decides the layout; the
                // scalar is taken as false when no row is joined.
                String strSQL =
@" select lm01_2up from lf05h
                                left outer join lm01 on lm01_dste=lf05h_fcty
                                where lf05h_id=" + ucParent.ticket;
                object o2up = _m_dbCompany.ExecuteScalar(strSQL);
                bool b2up = o2up is bool && (bool)o2up;
                CurrentReport = new TxReport.ReportPrintTicket.Report_ReprintTicket(ucParent.ticket, true, b2up , 0.00M,false);
                CurrentReport.showPrinter(false);
                if (CurrentReport != null)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        public override void PostPrint()
        {
            // The counter is raised before the ticket is read back, so each call adds exactly one
            // to lf05h_reprint.
            _m_dbCompany.ExcuteSqlNonQuery("update lf05h set lf05h_reprint=lf05h_reprint+1 where lf05h_id ="+ucParent.ticket);
            System.Data.DataView dv = new System.Data.DataView();
            
            dv = _m_dbCompany.GetDataView("select lf05h_cash, lf05h_numb from lf05h where lf05h_id =" + ucParent.ticket, "lf05h");
            String sLogMsg ="";
            String strTicketNum = dv[0]["lf05h_numb"].ToString();
            // The "Cash " prefix is added only when exactly one row matches the id and its
            // lf05h_cash text converts to true.
            if (dv.Table.Rows.Count == 1 && Convert.ToBoolean(dv[0]["lf05h_cash"].ToString()))
            {
                sLogMsg = "Cash ";
            }
            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.PrintReportPrinted, sLogMsg + "Ticket Reprinted from Reprint Ticket, Ticket No.: " + strTicketNum);
        }
    }
}
