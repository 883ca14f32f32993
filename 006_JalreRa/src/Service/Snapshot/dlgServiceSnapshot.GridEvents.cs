/*
 * Handles clicks on the service snapshot dialog's grids and buttons. Each double-click handler
 * reads its grid's selected row from the bound DataView, posts a command message through WMessage
 * carrying that row's key values, and then reloads the same grid. Container changes depend on the
 * service's Ownership flag, and the customer issues grid recolours rows that have a value in
 * SC01_DCLO. Dispose frees the designer components before handing off to the base form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.MDIChildFormBase;
using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.Service.Snapshot
{
    public partial class dlgServiceSnapshot : TxUIBaseForm
    {
        private void dgvActivities_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header gives RowIndex -1, so it is ignored; a selected row is also
            // required because the row is read from the selection, not from e.
            if (dgvActivities.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                // The selected row's grid index is used as an index into the DataView, which
                // relies on grid order matching view order.
                var rowView = ((DataView)dgvActivities.DataSource)[dgvActivities.SelectedRows[0].Index];
                var callStatus = rowView["callstatus"].ToString();
                // Completed calls are matched without regard to case, so "completed" or
                // "COMPLETED" also take this branch.
                if (callStatus.Equals("Completed", StringComparison.OrdinalIgnoreCase))
                {
                    var complete = rowView["DATEI"];
                    var date = (DateTime)rowView["CALL_DATE"];
                    var route = (int)rowView["ROUTENUM"];
                    var number = Convert.ToDecimal(rowView["CALLNUMB"]);
                    // DBNull.ToString() returns an empty string, so a missing DATEI sends
                    // COLLECTED, while any non-empty DATEI value sends COMPLETE.
                    if (complete.ToString().Length == 0)
                    {
                        WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CALLINFO, TxCallInfo.EnumCallStatus.COLLECTED, date, route, number);
                        LoadActivities();
                    }
                    else
                    {
                        WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CALLINFO, TxCallInfo.EnumCallStatus.COMPLETE, date, route, number);
                        LoadActivities();
                    }
                    // Returning here keeps completed calls out of the ACTIVE and CALLID handling
                    // below.
                    return;
                }

                // A call that is not completed is sent as ACTIVE when CALLNUMB is present;
                // otherwise the handler falls back to CALLID.
                var loadNumber = rowView["CALLNUMB"];
                if (loadNumber != DBNull.Value)
                {
                    var date = (DateTime)rowView["CALL_DATE"];
                    var route = (int)rowView["ROUTENUM"];
                    WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CALLINFO, TxCallInfo.EnumCallStatus.ACTIVE, date, route, Convert.ToDecimal(loadNumber));
                    LoadActivities();
                }
                else
                {
                    // If CALLID is also blank, no message is sent and the grid is not reloaded.
                    if (!String.IsNullOrWhiteSpace(rowView["CALLID"].ToString()))
                    {
                        // The cast requires a non-blank CALLID to be stored as an int.
                        var callId = (int) rowView["CALLID"];
                        WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CALLINFO, callId, null);
                        LoadActivities();
                    }
                }
            }
        }

        /// <summary>
        /// Each toggle of the checkbox reloads the containers grid.
        /// </summary>
        private void chkContainers_CheckedChanged(object sender, EventArgs e)
        {
            LoadContainers();
        }

        private void dgvContainers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvContainers.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                // A fresh TxService is built from the dialog's _customer, _site and _service
                // fields on every double-click.
                var service = new TxService(_customer, _site, _service);
                // The containers message is sent only when Ownership is false; when it is true, a
                // warning is shown and the grid is not reloaded.
                if (!service.Ownership)
                {
                    WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CONTAINERSINFO, service);
                    LoadContainers();
                }
                else
                {
                    TxMessageDialog.Show("This site owns the containers used for this service and therefore cannot add or remove them.", "Container Ownership", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Uses the same ownership rule as the grid double-click, but does not need a selected row.
        /// </summary>
        private void btnAddRemoveContainer_Click(object sender, EventArgs e)
        {
            var service = new TxService(_customer, _site, _service);
            if (!service.Ownership)
            {
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CONTAINERSINFO, service);
                LoadContainers();
            }
            else
            {
                TxMessageDialog.Show("This site owns the containers used for this service and therefore cannot add or remove them.", "Container Ownership", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvReceivables_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvReceivables.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                var rowView = ((DataView)dgvReceivables.DataSource)[dgvReceivables.SelectedRows[0].Index];
                var invoiceNumber = rowView["DM01_INVC"].ToString();
                // The site is passed only when _billTo equals 3; for any other value 0 is sent in
                // its place.
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.INVOICE_VIEW, invoiceNumber, _customer, _billTo == 3 ? _site : 0);
                LoadReceivables();
            }
        }

        private void dgvDisposalTickets_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDisposalTickets.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                var rowView = ((DataView)dgvDisposalTickets.DataSource)[dgvDisposalTickets.SelectedRows[0].Index];
                var facility = rowView["LM02_DSTE"].ToString();
                // This column is read by its display name, which contains a space.
                var ticketNumber = rowView["Ticket Number"].ToString();
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.DISPOSALTICKET, facility, ticketNumber);
                LoadDisposalTickets();
            }
        }

        private void dgvCustomerIssues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCustomerIssues.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                var rowView = ((DataView)dgvCustomerIssues.DataSource)[dgvCustomerIssues.SelectedRows[0].Index];
                // The SC01_CALL column must hold an int for this cast to succeed.
                var callId = (int)rowView["SC01_CALL"];
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.INTERNALCUSTOMERSERVICECALLINFO, callId);
                LoadCustomerIssues();
            }
        }

        /// <summary>
        /// Runs once for each cell, so every cell of a row with a value in SC01_DCLO is drawn in
        /// dark orange.
        /// </summary>
        private void dgvCustomerIssues_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvCustomerIssues.RowCount > 0 &&
                e.RowIndex < dgvCustomerIssues.RowCount)
            {
                var rowView = ((DataView)dgvCustomerIssues.DataSource)[e.RowIndex];
                if (rowView["SC01_DCLO"] != DBNull.Value)
                {
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.DarkOrange;
                        // The selection colour is set as well, so the orange text stays orange
                        // when the row is selected.
                        e.CellStyle.SelectionForeColor = System.Drawing.Color.DarkOrange;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added nothing that needs disposing, so the
            // check avoids calling Dispose on null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
