/*
 * Edits the two messages of a customer site and, when a service number is given, the two messages
 * of that service, each with a print flag. On load, LoadMessages reads the CM04 row (and the CM05
 * row), and _Show copies it into boxes 0–1 (and 2–3). Save writes the boxes back through
 * SaveMessages and closes with OK. A service of -1 means site only, and it decides how many rows
 * are built and which tables are read and written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;

namespace JalreRa.SiteServiceNotes
{
	/// <summary>
	/// The two messages of a site (CM04_NOT1/NOT2) and, given a service, of the service
	/// (CM05_NOT1/NOT2), each with its "print on the work order" flag (_PRT1/_PRT2).
	/// </summary>
	public class dlgSiteServiceNotes : Form
	{
		#region Members
		private readonly int _cust;
		private readonly int _site;
		/// <summary>
		/// -1 marks a site-only dialog; the two-argument constructor leaves it so.
		/// </summary>
		private readonly int _serv = -1;
		private TextBox[] _txtNotes;
		private CheckBox[] _chkPrint;
		private Button btnSave;
		private Button btnCancel;
		#endregion

		#region Constructors
		public dlgSiteServiceNotes(int cust, int site)
		{
			_cust = cust;
			_site = site;
			InitializeComponent();
		}

		public dlgSiteServiceNotes(int cust, int site, int serv)
		{
			_cust = cust;
			_site = site;
			_serv = serv;
			InitializeComponent();
		}

		/// <summary>
		/// Each message row is 60 px tall, so with a service there are four rows, the buttons sit
		/// at y = 12 + 240 = 252 and the client height is 44 + 240 = 284.
		/// </summary>
		private void InitializeComponent()
		{
			int nBoxes = _serv == -1 ? 2 : 4;
			_txtNotes = new TextBox[nBoxes];
			_chkPrint = new CheckBox[nBoxes];
			for (int i = 0; i < nBoxes; i++)
			{
				Label lbl = new Label();
				lbl.Location = new System.Drawing.Point(8, 8 + i * 60);
				lbl.Size = new System.Drawing.Size(200, 18);
				lbl.Text = (i < 2 ? "Site" : "Service") + " message " + (i % 2 + 1) + ":";
				_txtNotes[i] = new TextBox();
				_txtNotes[i].Location = new System.Drawing.Point(8, 26 + i * 60);
				_txtNotes[i].Size = new System.Drawing.Size(360, 20);
				_txtNotes[i].MaxLength = 60;
				_chkPrint[i] = new CheckBox();
				_chkPrint[i].Location = new System.Drawing.Point(376, 26 + i * 60);
				_chkPrint[i].Size = new System.Drawing.Size(60, 20);
				_chkPrint[i].Text = "Print";
				this.Controls.AddRange(new Control[] { lbl, _txtNotes[i], _chkPrint[i] });
			}
			this.btnSave = new Button();
			this.btnSave.Location = new System.Drawing.Point(280, 12 + nBoxes * 60);
			this.btnSave.Size = new System.Drawing.Size(75, 24);
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new EventHandler(btnSave_Click);
			this.btnCancel = new Button();
			this.btnCancel.Location = new System.Drawing.Point(361, 12 + nBoxes * 60);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { btnSave, btnCancel });
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 44 + nBoxes * 60);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Site/Service Messages - " + _cust + "-" + _site + (_serv == -1 ? "" : "-" + _serv);
			this.Load += new EventHandler(dlgSiteServiceNotes_Load);
		}
		#endregion

		#region Events
		private void dlgSiteServiceNotes_Load(object sender, EventArgs e)
		{
			DataRow site = LoadMessages("CM04", _cust, _site, -1);
			_Show(site, 0, "CM04");
			if (_serv != -1)
				_Show(LoadMessages("CM05", _cust, _site, _serv), 2, "CM05");
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveMessages("CM04", _cust, _site, -1, _txtNotes[0].Text, _chkPrint[0].Checked, _txtNotes[1].Text, _chkPrint[1].Checked);
			if (_serv != -1)
				SaveMessages("CM05", _cust, _site, _serv, _txtNotes[2].Text, _chkPrint[2].Checked, _txtNotes[3].Text, _chkPrint[3].Checked);
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Fills two consecutive rows starting at index first; a missing row leaves them blank. A
		/// NULL print column gives an unticked box instead of a conversion error.
		/// </summary>
		private void _Show(DataRow row, int first, string table)
		{
			if (row == null)
				return;
			for (int i = 0; i < 2; i++)
			{
				_txtNotes[first + i].Text = row[table + "_NOT" + (i + 1)].ToString();
				_chkPrint[first + i].Checked = row[table + "_PRT" + (i + 1)] != DBNull.Value && Convert.ToBoolean(row[table + "_PRT" + (i + 1)]);
			}
		}

		private static Database _Company()
		{
			return new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
		}

		private static string _Where(string table, int serv)
		{
			return " WHERE " + table + "_CUST = @cust AND " + table + "_SITE = @site" + (serv == -1 ? "" : " AND CM05_SERV = @serv");
		}

		/// <summary>
		/// The site's (table CM04) or service's (CM05) NOT1/PRT1/NOT2/PRT2, or null when absent.
		/// </summary>
		public static DataRow LoadMessages(string table, int cust, int site, int serv)
		{
			SqlCommand cmd = new SqlCommand("SELECT " + table + "_NOT1, " + table + "_PRT1, " + table + "_NOT2, " + table + "_PRT2 FROM " + table + _Where(table, serv));
			cmd.Parameters.AddWithValue("@cust", cust);
			cmd.Parameters.AddWithValue("@site", site);
			cmd.Parameters.AddWithValue("@serv", serv);
			DataSet ds = new DataSet();
			_Company().GetTableIntoDataSet(ds, table, cmd);
			return ds.Tables[table].Rows.Count > 0 ? ds.Tables[table].Rows[0] : null;
		}

		/// <summary>
		/// Only updates an existing row; when no site or service row matches, nothing is written
		/// and no error is raised. Notes are trimmed before saving.
		/// </summary>
		public static void SaveMessages(string table, int cust, int site, int serv, string note1, bool bPrint1, string note2, bool bPrint2)
		{
			SqlCommand cmd = new SqlCommand("UPDATE " + table + " SET " + table + "_NOT1 = @not1, " + table + "_PRT1 = @prt1, " + table + "_NOT2 = @not2, " + table + "_PRT2 = @prt2" + _Where(table, serv));
			cmd.Parameters.AddWithValue("@cust", cust);
			cmd.Parameters.AddWithValue("@site", site);
			cmd.Parameters.AddWithValue("@serv", serv);
			cmd.Parameters.AddWithValue("@not1", note1.Trim());
			cmd.Parameters.AddWithValue("@prt1", bPrint1);
			cmd.Parameters.AddWithValue("@not2", note2.Trim());
			cmd.Parameters.AddWithValue("@prt2", bPrint2);
			using (SqlConnection conn = _Company().GetConnection())
			{
				conn.Open();
				cmd.Connection = conn;
				cmd.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
