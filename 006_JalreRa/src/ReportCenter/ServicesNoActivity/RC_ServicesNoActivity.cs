/*
 * Builds the services-with-no-activity report from the two radio-button groups on a
 * ucServicesNoActivity panel. BuildPrintReport maps the customer group and then the service group
 * to "All", "Active" or "Inactive", and stores the new report in CurrentReport.
 */
using System.Windows.Forms;

using MelveZo;

namespace JalreRa.ReportCenter.ServicesNoActivity 
{
    class RC_ServicesNoActivity : ReportCenter.Common.ReportBase
    {
        public ucServicesNoActivity ucParent;
        public RC_ServicesNoActivity(ucServicesNoActivity Parent)
        {
            ucParent = Parent;
        }
        override public bool BuildPrintReport()
        {
            string strCustomersStatus = "";
            string strServicesStatus = "";

            if (ucParent.radAllCustomers.Checked)
            {
                strCustomersStatus = "All";
            }
            else if (ucParent.radActiveCustomers.Checked)
            {
                strCustomersStatus = "Active";
            }
            else
            {
                strCustomersStatus = "Inactive";
            }

            if (ucParent.radAllServices.Checked)
            {
                strServicesStatus = "All";
            }
            else if (ucParent.radActiveServices.Checked)
            {
                strServicesStatus = "Active";
            }
            else
            {
                strServicesStatus = "Inactive";
            }                   

            CurrentReport = new TxReport.ReportServicesNoActivity.Report_ServicesNoActivity(strCustomersStatus, strServicesStatus);
            // Every radio combination is a valid choice, so this method never rejects the request.
            return true;
        }
    }
}
