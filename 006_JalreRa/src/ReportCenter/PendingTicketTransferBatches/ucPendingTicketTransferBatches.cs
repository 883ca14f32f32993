/*
 * Builds a panel that fills its parent and shows one fixed label describing the report; it has no
 * input controls.
 */
using System.Windows.Forms;

namespace JalreRa.ReportCenter.PendingTicketTransferBatches
{
	/// <summary>
	/// The pending ticket transfer batches take no options: the panel only says what the report
	/// lists.
	/// </summary>
	public class ucPendingTicketTransferBatches : Common.ucBase
	{
		private System.Windows.Forms.Label label1;

		public ucPendingTicketTransferBatches(Panel parent)
		{
			InitializeComponent();

			// The parent must not be null, since the next line reads its size.
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(420, 23);
			this.label1.Text = "Lists the ticket transfer batches whose merge is not confirmed.";
			// 
			// ucPendingTicketTransferBatches
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucPendingTicketTransferBatches";
			this.Size = new System.Drawing.Size(464, 476);
			this.ResumeLayout(false);

		}
	}
}
