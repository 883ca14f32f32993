/*
 * Builds the services-to-be-routed report from a ucServicesToBeRouted panel. BuildPrintReport
 * composes a heading from the queue option, the day combo and the date controls. It then copies
 * the panel's DvRouteFrom view into a new table in a fresh DataSet and passes that table's default
 * view and the heading to Report_ServicesToBeRouted. The method always returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MelveZo;

namespace JalreRa.ReportCenter.ServicesToBeRouted
{
    class RC_ServicesToBeRouted : ReportCenter.Common.ReportBase
    {
        private readonly ucServicesToBeRouted _ucParent;
        public RC_ServicesToBeRouted(ucServicesToBeRouted Parent)
        {
            _ucParent = Parent;
        }
        override public bool BuildPrintReport()
        {
            string strQueueType;
            if (_ucParent.radRouteQueue.Checked)
            {
                strQueueType = "All Services In The Routing Queue";

                // For the first five day entries, "Any Day" adds nothing, "This Week" adds the
                // range label and any other entry adds the picked date only. Higher indexes add
                // the full date and time. For example, "This Week" gives "... To Be Routed This
                // Week (" plus the label text plus ")".
                if (_ucParent.cmbDay.SelectedIndex < 5)
                {
                    if (!_ucParent.cmbDay.Text.Equals("Any Day"))
                    {
                        if (_ucParent.cmbDay.Text.Equals("This Week"))
                        {
                            strQueueType += " To Be Routed This Week (" + _ucParent.lblDateRange.Text + ")";
                        }
                        else
                        {
                            strQueueType += " To Be Routed " + _ucParent.dtQueueTime.Value.ToShortDateString();
                        }
                    }
                }
                else
                {
                    strQueueType += " To Be Routed On " + _ucParent.dtQueueTime.Value;
                }
            }
            else
            {
                // The other option stamps the heading with the moment the report is built.
                strQueueType = "All Services Needing Routing As Of " + DateTime.Now;
            }
            DataSet dsServCalls = new DataSet("ServicesToBeRouted");            
            // ToTable copies the view's current rows into a new table, so later changes to the
            // panel's view do not reach the report.
            dsServCalls.Tables.Add(_ucParent.DvRouteFrom.ToTable());
            CurrentReport = new TxReport.ReportServicesToBeRouted.Report_ServicesToBeRouted(dsServCalls.Tables[0].DefaultView, strQueueType);
            return true;
        }
    }
}
