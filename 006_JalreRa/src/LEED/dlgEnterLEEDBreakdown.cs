/*
 * Edits the percentage breakdown of a ticket's LEED load in one of two modes. With a caller's view
 * and no LEED id, the rows are changed in place and nothing is written here. With a LEED id, the
 * rows are loaded from LEEDW_BREAKDOWN, and OK replaces them in one transaction. The total label
 * is recomputed after every cell change, and new grid rows get facility, ticket and the next
 * material id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using JalreRa.MDIChildFormBase;

namespace JalreRa.LEED
{
	/// <summary>
	/// LEED breakdown of a disposal ticket's LEED material: which part (percent) of the load went
	/// to which material (LEEDW_BREAKDOWN rows). For a ticket being entered it edits the rows in
	/// the ticket screen's view, which the ticket save writes; for a saved ticket (its LEED id)
	/// it reads and writes LEEDW_BREAKDOWN itself.
	/// </summary>
	public class dlgEnterLEEDBreakdown : TxUIBaseForm
	{
		#region Members
		private Label lblJob;
		private DataGridView dgvBreakdown;
		private Label lblTotal;
		private Button btnOK;
		private Button btnCancel;

		private readonly DataView _leeds;
		/// <summary>
		/// -1 marks the mode for a ticket still being entered; any other value is a saved ticket's
		/// id and makes OK write to the database.
		/// </summary>
		private readonly int _leedID = -1;
		private readonly string _facility = "";
		private readonly string _ticket = "";
		#endregion

		#region Constructors
		/// <summary>
		/// A ticket being entered: its LEED row (material, quantity, UOM), its job details
		/// (facility "code - name", ticket, customer, site) and the breakdown rows to edit.
		/// </summary>
		public dlgEnterLEEDBreakdown(bool bNew, DataRow leedEntry, DataView jobDetails, DataView leeds)
		{
			_leeds = leeds;
			InitializeComponent();
			// Without job details, facility and ticket stay "", so new rows get empty values, and
			// the job label stays blank.
			if (jobDetails != null && jobDetails.Count > 0)
			{
				DataRowView job = jobDetails[0];
				string facility = job["facility"].ToString();
				// Keeps only the code before " - ", so "12 - North Yard" gives "12". A string with
				// no " - ", or one starting with it, is kept whole.
				_facility = facility.IndexOf(" - ") > 0 ? facility.Substring(0, facility.IndexOf(" - ")) : facility;
				_ticket = job["ticket"].ToString();
				lblJob.Text = "Ticket " + _ticket + " at " + facility + "\r\n" + job["custname"] + " / " + job["sitename"]
					+ "\r\n" + job["leedmat"] + ": " + leedEntry["DispQty"] + " " + leedEntry["DispUOM"];
			}
			_Bind();
		}

		/// <summary>
		/// A saved ticket, by its LEED id (LEEDW_TICKETID).
		/// </summary>
		public dlgEnterLEEDBreakdown(int leedID, bool showAnalysis)
		{
			_leedID = leedID;
			InitializeComponent();
			// LoadBreakdown adds empty LEEDW_FACILITY and LEEDW_NUMB columns, so
			// DefaultValuesNeeded finds those cells in this mode too.
			_leeds = LoadBreakdown(leedID);
			lblJob.Text = "LEED breakdown of ticket id " + leedID;
			lblTotal.Visible = showAnalysis;
			_Bind();
		}

		private void InitializeComponent()
		{
			this.lblJob = new Label();
			this.dgvBreakdown = new DataGridView();
			this.lblTotal = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.lblJob.Location = new System.Drawing.Point(8, 8);
			this.lblJob.Size = new System.Drawing.Size(464, 48);
			this.dgvBreakdown.Location = new System.Drawing.Point(8, 60);
			this.dgvBreakdown.Size = new System.Drawing.Size(464, 200);
			this.dgvBreakdown.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvBreakdown.CellValueChanged += new DataGridViewCellEventHandler(dgvBreakdown_CellValueChanged);
			this.dgvBreakdown.DefaultValuesNeeded += new DataGridViewRowEventHandler(dgvBreakdown_DefaultValuesNeeded);
			this.lblTotal.Location = new System.Drawing.Point(8, 270);
			this.lblTotal.Size = new System.Drawing.Size(200, 18);
			this.btnOK.Location = new System.Drawing.Point(316, 266);
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(397, 266);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 298);
			this.Controls.AddRange(new Control[] { lblJob, dgvBreakdown, lblTotal, btnOK, btnCancel });
			this.DisplayAsDialog = true;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "LEED Breakdown";
		}
		#endregion

		#region Events
		private void dgvBreakdown_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			e.Row.Cells["LEEDW_FACILITY"].Value = _facility;
			e.Row.Cells["LEEDW_NUMB"].Value = _ticket;
			// With existing material ids 2 and 5, a new row gets 6.
			e.Row.Cells["LEEDW_MATLID"].Value = NextMaterialID(_leeds);
			e.Row.Cells["LEEDW_PERCENT"].Value = 0.00M;
			e.Row.Cells["LEEDW_PY"].Value = 0;
			e.Row.Cells["LEEDW_OWN"].Value = 1;
			if (_leedID != -1)
				e.Row.Cells["LEEDW_TICKETID"].Value = _leedID;
		}

		private void dgvBreakdown_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			_ShowTotal();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Commits the cell still being edited, so its value is in the view before the save or
			// before the caller reads it.
			dgvBreakdown.EndEdit();
			if (_leedID != -1)
				SaveBreakdown(_leedID, _leeds);
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion

		#region Methods
		private void _Bind()
		{
			dgvBreakdown.DataSource = _leeds;
			foreach (DataGridViewColumn col in dgvBreakdown.Columns)
				col.Visible = col.DataPropertyName == "LEEDW_MATL" || col.DataPropertyName == "LEEDW_PERCENT" || col.DataPropertyName == "LEEDW_OWN";
			_ShowTotal();
		}

		private void _ShowTotal()
		{
			lblTotal.Text = "Total: " + TotalPercent(_leeds).ToString("0.00") + " %";
		}

		/// <summary>
		/// Sum of the rows' percentages.
		/// </summary>
		public static decimal TotalPercent(DataView leeds)
		{
			decimal total = 0.00M;
			// Walks the view, so deleted rows are left out, and a null percent counts as zero: 40
			// + 35.5 + null shows "Total: 75.50 %".
			foreach (DataRowView row in leeds)
				if (row["LEEDW_PERCENT"] != DBNull.Value)
					total += Convert.ToDecimal(row["LEEDW_PERCENT"]);
			return total;
		}

		/// <summary>
		/// The next free material id; 1 is the whole load, which the breakdown leaves out.
		/// </summary>
		public static int NextMaterialID(DataView leeds)
		{
			// Starting at 1 makes the first new id 2 even on an empty table. The table is walked
			// rather than the view, so rows hidden by a filter still count, while deleted rows are
			// skipped.
			int max = 1;
			foreach (DataRow row in leeds.Table.Rows)
				if (row.RowState != DataRowState.Deleted && row["LEEDW_MATLID"] != DBNull.Value)
					max = Math.Max(max, Convert.ToInt32(row["LEEDW_MATLID"]));
			return max + 1;
		}

		private static Database _Company()
		{
			return new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
		}

		public static DataView LoadBreakdown(int leedID)
		{
			// Material 1 is left out here and in the delete, so that row is neither shown nor
			// replaced.
			SqlCommand cmd = new SqlCommand("SELECT LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN, '' AS LEEDW_FACILITY, '' AS LEEDW_NUMB FROM LEEDW_BREAKDOWN WHERE LEEDW_TICKETID = @id AND LEEDW_MATLID <> 1 ORDER BY LEEDW_MATLID");
			cmd.Parameters.AddWithValue("@id", leedID);
			DataSet ds = new DataSet();
			_Company().GetTableIntoDataSet(ds, "LEED", cmd);
			return ds.Tables["LEED"].DefaultView;
		}

		/// <summary>
		/// Replaces the ticket's breakdown rows (all but material 1) by the view's rows.
		/// </summary>
		public static void SaveBreakdown(int leedID, DataView leeds)
		{
			using (SqlConnection conn = _Company().GetConnection())
			{
				conn.Open();
				using (SqlTransaction trans = conn.BeginTransaction())
				{
					SqlCommand del = new SqlCommand("DELETE FROM LEEDW_BREAKDOWN WHERE LEEDW_TICKETID = @id AND LEEDW_MATLID <> 1", conn, trans);
					del.Parameters.AddWithValue("@id", leedID);
					// The delete and the inserts share one transaction. If an insert throws, the
					// transaction is disposed uncommitted, which rolls back the delete, and the
					// exception reaches the caller.
					del.ExecuteNonQuery();
					// Rows deleted in the grid are not in the view, so they are not re-inserted.
					// The row's own LEEDW_TICKETID is ignored in favour of leedID.
					foreach (DataRowView row in leeds)
					{
						SqlCommand ins = new SqlCommand("INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, LEEDW_MATL, LEEDW_OWN) VALUES (@id, @matlid, @percent, @py, @matl, @own)", conn, trans);
						ins.Parameters.AddWithValue("@id", leedID);
						ins.Parameters.AddWithValue("@matlid", row["LEEDW_MATLID"]);
						ins.Parameters.AddWithValue("@percent", row["LEEDW_PERCENT"]);
						ins.Parameters.AddWithValue("@py", row["LEEDW_PY"]);
						ins.Parameters.AddWithValue("@matl", row["LEEDW_MATL"]);
						ins.Parameters.AddWithValue("@own", row["LEEDW_OWN"]);
						ins.ExecuteNonQuery();
					}
					trans.Commit();
				}
			}
		}
		#endregion
	}
}
