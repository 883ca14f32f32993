/*
 * A panel that hosts the batch-number entry field and sizes itself to fill the given panel. It
 * exposes the field's unmasked text as batch, which RC_ReprintBatchCash reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ReprintBatchCash
{
    public partial class ucReprintBatchCash : ucBase
    {
        public String batch
        {
            get
            {
                return this.txtBatch.UnMaskedText;
            }
        }
        public ucReprintBatchCash(Panel parent)
        {
            this.InitializeComponent();
            this.components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }
    }
}
