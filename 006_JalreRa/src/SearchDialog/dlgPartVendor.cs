/*
 * Shows a read-only grid of one part's vendors, each VE02 row with its vendor's VE01 name, ordered
 * by vendor code. The constructor only stores the part number and sets the title; the query runs
 * when the form loads, through GetVendors, which is public and static, so the table can be had
 * without the form. Close is the cancel button, so Escape also shuts the dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Lists the vendors of one part (VE02 rows with their VE01 names), opened from the part
	/// search when a part has more than one vendor part number.
	/// </summary>
	public class dlgPartVendor : Form
	{
		#region Members
		private DataGridView dgvVendors;
		private Button btnClose;
		private readonly string _strPartNumber;
		#endregion

		#region Constructor
		public dlgPartVendor(string strPartNumber, string strPartDesc)
		{
			// Kept for the Load handler, which runs the query after construction.
			_strPartNumber = strPartNumber;
			InitializeComponent();
			this.Text = "Vendors - " + strPartNumber + " " + strPartDesc;
		}

		private void InitializeComponent()
		{
			this.dgvVendors = new DataGridView();
			this.btnClose = new Button();
			this.dgvVendors.Dock = DockStyle.Fill;
			this.dgvVendors.ReadOnly = true;
			this.dgvVendors.AllowUserToAddRows = false;
			this.dgvVendors.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.btnClose.Text = "C&lose";
			this.btnClose.Dock = DockStyle.Bottom;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 260);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Controls.Add(this.dgvVendors);
			this.Controls.Add(this.btnClose);
			this.Load += new EventHandler(dlgPartVendor_Load);
		}
		#endregion

		#region Events
		private void dlgPartVendor_Load(object sender, EventArgs e)
		{
			dgvVendors.DataSource = GetVendors(_strPartNumber);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Vendor code, name and the vendor's own number for the part.
		/// </summary>
		public static DataTable GetVendors(string strPartNumber)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			// The outer join keeps a vendor code with no VE01 entry, showing it with no name.
			SqlCommand cmd = new SqlCommand("SELECT VE02_VEND AS Vendor, VE01_NAME AS Name, VE02_PARTNUM AS [Vendor Part No.] FROM VE02 LEFT OUTER JOIN VE01 ON VE01_CODE = VE02_VEND WHERE VE02_INVPARTID = @part ORDER BY VE02_VEND");
			cmd.Parameters.AddWithValue("@part", strPartNumber);
			DataSet ds = new DataSet();
			db.GetTableIntoDataSet(ds, "VE02", cmd);
			return ds.Tables["VE02"];
		}
		#endregion
	}
}
