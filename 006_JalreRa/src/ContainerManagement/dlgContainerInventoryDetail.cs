using System;
using System.Data;
using System.Windows.Forms;

namespace JalreRa.ContainerManagement
{
	/// <summary>
	/// The containers of one calendar day: for each type, size and UOM the availability
	/// calendar loaded, how many are free that day. The calendar's table holds one column per day
	/// of its month, named by the day.
	/// </summary>
	public class dlgContainerInventoryDetail : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		#region Members
		private DataGridView dgvInventory;
		private Button btnClose;
		private DateTime _viewDate;
		private DateTime _startDate;
		private DataView _dvContainers;
		#endregion

		#region Constructor
		/// <param name="viewDate">The day shown.</param>
		/// <param name="startDate">The date the calendar was opened for (DateTime.MinValue: none).</param>
		/// <param name="dvContainers">The calendar's availability rows.</param>
		public dlgContainerInventoryDetail(DateTime viewDate, DateTime startDate, DataView dvContainers)
		{
			_viewDate = viewDate;
			_startDate = startDate;
			_dvContainers = dvContainers;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dgvInventory = new DataGridView();
			this.btnClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).BeginInit();
			this.SuspendLayout();

			this.dgvInventory.AllowUserToAddRows = false;
			this.dgvInventory.AllowUserToDeleteRows = false;
			this.dgvInventory.AutoGenerateColumns = false;
			this.dgvInventory.Dock = DockStyle.Fill;
			this.dgvInventory.Name = "dgvInventory";
			this.dgvInventory.ReadOnly = true;
			this.dgvInventory.RowHeadersVisible = false;
			this.dgvInventory.Columns.Add(NewColumn("TypeDesc", "Container Type", 180));
			this.dgvInventory.Columns.Add(NewColumn("SizeDesc", "Size", 80));
			this.dgvInventory.Columns.Add(NewColumn(_viewDate.Day.ToString(), "Available", 70));

			this.btnClose.Dock = DockStyle.Bottom;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "&Close";

			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(360, 300);
			this.Controls.Add(this.dgvInventory);
			this.Controls.Add(this.btnClose);
			this.DisplayAsDialog = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgContainerInventoryDetail";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Container Inventory " + _viewDate.ToShortDateString() + (_startDate == DateTime.MinValue ? "" : " (calendar of " + _startDate.ToShortDateString() + ")");
			this.Load += new EventHandler(this.dlgContainerInventoryDetail_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).EndInit();
			this.ResumeLayout(false);
		}

		private static DataGridViewTextBoxColumn NewColumn(string strDataProperty, string strHeader, int nWidth)
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.DataPropertyName = strDataProperty;
			col.HeaderText = strHeader;
			col.Name = "col" + strDataProperty;
			col.Width = nWidth;
			return col;
		}
		#endregion

		#region Events
		private void dlgContainerInventoryDetail_Load(object sender, EventArgs e)
		{
			// A day the calendar did not load (before today) has no column: no counts to show.
			if (_dvContainers.Table.Columns.Contains(_viewDate.Day.ToString()))
				dgvInventory.DataSource = _dvContainers;
		}
		#endregion
	}
}
