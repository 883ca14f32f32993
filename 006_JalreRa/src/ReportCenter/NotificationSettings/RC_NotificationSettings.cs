/*
 * Checks the notification-settings panel's inputs and turns them into a report. BuildPrintReport
 * checks the customer range first, then commits pending grid edits, then collects the ids of the
 * checked document-type rows. It assigns CurrentReport only when both checks pass. Each early
 * false return leaves CurrentReport as it was.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;


namespace JalreRa.ReportCenter.NotificationSettings
{
    internal class RC_NotificationSettings : Common.ReportBase
    {
        private readonly ucNotificationSettings _ucParent;
        
        public RC_NotificationSettings(ucNotificationSettings Parent)
        {
            _ucParent = Parent;
        }
        
        public override bool BuildPrintReport()
        {
            // Equal bounds are allowed, so 5..5 passes, while 6..5 shows the message and puts
            // focus back on the first-customer box.
            if (_ucParent.udFirstCustomer.Value > _ucParent.udLastCustomer.Value)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(
                    "First customer must be less than or equal to the last customer.", "Invalid Customer Selection");
                _ucParent.udFirstCustomer.Focus();
                return false;
            }

            // Commits a checkbox cell the user is still editing, so its value reaches the bound
            // DataView before the "selected" column is read below.
            _ucParent.dgvDocTypes.EndEdit();

            // Equals(true) on the boxed cell value drops rows whose "selected" is false or DBNull,
            // so only ticked document types reach the report.
            var lst =
                ((DataView)_ucParent.dgvDocTypes.DataSource).Cast<DataRowView>()
                    .Where(row => row["selected"].Equals(true))
                    .Select(row => (int)row["emailnotification_id"])
                    .ToArray();
            if (lst.Length < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(
                    "At least one document type must be selected.", "Invalid Document Type Selection");
                return false;
            }

            // The Customer radio button gives BY_CUSTOMER and anything else gives BY_DOCUMENTTYPE.
            // The email text is passed exactly as typed.
            CurrentReport = new TxReport.ReportNotificationSettings.Report_NotificationSettings((int)_ucParent.udFirstCustomer.Value, (int)_ucParent.udLastCustomer.Value, lst, (_ucParent.radCustomer.Checked) ? TxReport.ReportNotificationSettings.GroupBy.BY_CUSTOMER : TxReport.ReportNotificationSettings.GroupBy.BY_DOCUMENTTYPE, _ucParent.txtEmail.Text);

            return true;
        }
    }
}
