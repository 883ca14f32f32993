/*
 * Hosts the start and end date pickers that RC_ApplyCreditBalances reads. It places itself inside
 * the given panel at the panel's full size, with both dates defaulting to today.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Transactions;

using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ApplyCreditBalances
{
    public partial class ucApplyCreditBalances : ucBase
    {
        
        #region Constructors and Destructors

        /// <summary>
        /// Apply Credit Balances
        /// </summary>
        public ucApplyCreditBalances(Panel parent)
        {
            InitializeComponent();
            this.components = null;

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            // With both dates set to today, the range check in RC_ApplyCreditBalances passes until
            // the user changes them.
            this.dtStartDate.Value = DateTime.Today;
            this.dtEndDate.Value = DateTime.Today;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion End of Constructors and Destructors
    }
}
