/*
 * A user control that fills the panel it is given and shows the start and end date pickers
 * declared in its designer part; its Load handler does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using DataAccess;
using MelveZo.MessageDialogs;
using TxInterface;

namespace JalreRa.ReportCenter.RouteAuditSummary
{
    public partial class ucRouteAuditSummary : JalreRa.ReportCenter.Common.ucBase
    {
        public ucRouteAuditSummary(System.Windows.Forms.Panel parent)
        {
            InitializeComponent();
            this.Parent = parent;
            // The control is sized to the parent's size at construction time.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        private void ucRouteAuditSummary_Load(object sender, EventArgs e)
        {
           
           
        }
    }
}
