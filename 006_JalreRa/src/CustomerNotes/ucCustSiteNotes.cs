/*
 * Lists the notes of one customer or site, taken from User when the control is built, in a grid
 * newest first, and edits one note at a time in the fields below it. A note is keyed by its
 * timestamp: _noteDate holds the key of the note shown, and SaveNote inserts when it is MinValue
 * and updates otherwise. While code fills the controls, _bLoading stops their change events from
 * setting _bChanged, so _bChanged reflects only user edits. _CheckChanged runs before any move to
 * another note. The static data methods build their SQL through _Table for the four table
 * variants.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.CustomerNotes
{
	/// <summary>
	/// Notes of the customer or site in User.CustSiteNotes_CustNo/_SiteNo (site 0: the customer):
	/// CN03 customer notes, CN04 site notes, or their prospect tables CN03P/CN04P keyed by the
	/// prospect number. A note is one row per customer (and site) and time of writing.
	/// </summary>
	public class ucCustSiteNotes : UserControl
	{
		#region Members
		private DataGridView dgvNotes;
		private Label lblType;
		private System.Windows.Forms.ComboBox cmbType;
		private Label lblSubject;
		private TextBox txtSubject;
		private TextBox txtNote;
		private CheckBox chkFollowUp;
		private DateTimePicker dtpFollowUp;
		private Label lblPurge;
		private NumericUpDown udPurge;
		private CheckBox chkPopup;
		private Button btnNew;
		private Button btnSave;
		private Button btnDelete;

		private readonly int _number;
		private readonly int _site;
		private readonly bool _bProspect;
		/// <summary>
		/// MinValue means the fields hold a new note that has not been saved yet.
		/// </summary>
		private DateTime _noteDate = DateTime.MinValue;
		private bool _bChanged = false;
		/// <summary>
		/// Set while the grid is rebound or the fields are filled, so Field_Changed and
		/// dgvNotes_SelectionChanged ignore the events this raises.
		/// </summary>
		private bool _bLoading = false;
		/// <summary>
		/// Set only by the listing-row constructor; its note_date picks the note selected on first
		/// load.
		/// </summary>
		private readonly DataRow _startRow;
		#endregion

		#region Constructors
		public ucCustSiteNotes(bool isProspect, bool isProspectSite)
		{
			_number = User.CustSiteNotes_CustNo;
			_site = User.CustSiteNotes_SiteNo;
			// Either flag selects the prospect tables; the site number still comes from User.
			_bProspect = isProspect || isProspectSite;
			InitializeComponent();
		}

		/// <summary>
		/// Opens on the note of a follow-up listing row (note_cust, note_site, note_date).
		/// </summary>
		public ucCustSiteNotes(DataRow dr, bool isProspect)
			: this(isProspect, false)
		{
			_startRow = dr;
		}

		private void InitializeComponent()
		{
			this.dgvNotes = new DataGridView();
			this.lblType = new Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.lblSubject = new Label();
			this.txtSubject = new TextBox();
			this.txtNote = new TextBox();
			this.chkFollowUp = new CheckBox();
			this.dtpFollowUp = new DateTimePicker();
			this.lblPurge = new Label();
			this.udPurge = new NumericUpDown();
			this.chkPopup = new CheckBox();
			this.btnNew = new Button();
			this.btnSave = new Button();
			this.btnDelete = new Button();
			this.SuspendLayout();

			this.dgvNotes.Location = new System.Drawing.Point(4, 4);
			this.dgvNotes.Size = new System.Drawing.Size(592, 150);
			this.dgvNotes.ReadOnly = true;
			this.dgvNotes.AllowUserToAddRows = false;
			this.dgvNotes.MultiSelect = false;
			this.dgvNotes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvNotes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvNotes.SelectionChanged += new EventHandler(dgvNotes_SelectionChanged);
			this.lblType.Location = new System.Drawing.Point(4, 164);
			this.lblType.Size = new System.Drawing.Size(60, 18);
			this.lblType.Text = "Type:";
			this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbType.Location = new System.Drawing.Point(68, 161);
			this.cmbType.Size = new System.Drawing.Size(180, 21);
			this.cmbType.SelectedIndexChanged += new EventHandler(Field_Changed);
			this.lblSubject.Location = new System.Drawing.Point(256, 164);
			this.lblSubject.Size = new System.Drawing.Size(56, 18);
			this.lblSubject.Text = "Subject:";
			this.txtSubject.Location = new System.Drawing.Point(316, 161);
			this.txtSubject.MaxLength = 50;
			this.txtSubject.Size = new System.Drawing.Size(280, 20);
			this.txtSubject.TextChanged += new EventHandler(Field_Changed);
			this.txtNote.Location = new System.Drawing.Point(4, 188);
			this.txtNote.Multiline = true;
			this.txtNote.ScrollBars = ScrollBars.Vertical;
			this.txtNote.Size = new System.Drawing.Size(592, 110);
			this.txtNote.TextChanged += new EventHandler(Field_Changed);
			this.chkFollowUp.Location = new System.Drawing.Point(4, 304);
			this.chkFollowUp.Size = new System.Drawing.Size(84, 20);
			this.chkFollowUp.Text = "Follow up:";
			this.chkFollowUp.CheckedChanged += new EventHandler(Field_Changed);
			this.dtpFollowUp.Format = DateTimePickerFormat.Short;
			this.dtpFollowUp.Location = new System.Drawing.Point(92, 303);
			this.dtpFollowUp.Size = new System.Drawing.Size(100, 20);
			this.dtpFollowUp.ValueChanged += new EventHandler(Field_Changed);
			this.lblPurge.Location = new System.Drawing.Point(204, 306);
			this.lblPurge.Size = new System.Drawing.Size(110, 18);
			this.lblPurge.Text = "Purge after (days):";
			this.udPurge.Location = new System.Drawing.Point(316, 303);
			this.udPurge.Maximum = 9999;
			this.udPurge.Size = new System.Drawing.Size(60, 20);
			this.udPurge.ValueChanged += new EventHandler(Field_Changed);
			this.chkPopup.Location = new System.Drawing.Point(388, 304);
			this.chkPopup.Size = new System.Drawing.Size(100, 20);
			this.chkPopup.Text = "Pop up";
			this.chkPopup.CheckedChanged += new EventHandler(Field_Changed);
			this.btnNew.Location = new System.Drawing.Point(358, 330);
			this.btnNew.Size = new System.Drawing.Size(75, 24);
			this.btnNew.Text = "&New";
			this.btnNew.Click += new EventHandler(btnNew_Click);
			this.btnSave.Location = new System.Drawing.Point(439, 330);
			this.btnSave.Size = new System.Drawing.Size(75, 24);
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new EventHandler(btnSave_Click);
			this.btnDelete.Location = new System.Drawing.Point(520, 330);
			this.btnDelete.Size = new System.Drawing.Size(75, 24);
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new EventHandler(btnDelete_Click);

			this.Controls.AddRange(new Control[] { dgvNotes, lblType, cmbType, lblSubject, txtSubject, txtNote, chkFollowUp, dtpFollowUp, lblPurge, udPurge, chkPopup, btnNew, btnSave, btnDelete });
			this.Size = new System.Drawing.Size(600, 360);
			this.Load += new EventHandler(ucCustSiteNotes_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void ucCustSiteNotes_Load(object sender, EventArgs e)
		{
			_bLoading = true;
			// Binding the combo raises SelectedIndexChanged, which must not count as a user edit.
			cmbType.DataSource = GetNoteTypes();
			cmbType.DisplayMember = "notetypes_name";
			cmbType.ValueMember = "notetypes_id";
			_bLoading = false;
			// Without a start row, _LoadNotes falls back to the newest note, or to an empty new
			// note when there are none.
			_LoadNotes(_startRow != null ? (DateTime?)Convert.ToDateTime(_startRow["note_date"]) : null);
		}

		private void Field_Changed(object sender, EventArgs e)
		{
			if (!_bLoading)
				_bChanged = true;
		}

		private void dgvNotes_SelectionChanged(object sender, EventArgs e)
		{
			if (_bLoading || dgvNotes.CurrentRow == null)
				return;
			// If the user cancels, the fields keep the edited note.
			if (!_CheckChanged())
				return;
			_ShowNote(((DataRowView)dgvNotes.CurrentRow.DataBoundItem).Row);
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			if (!_CheckChanged())
				return;
			_ShowNote(null);
			txtSubject.Focus();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			_Save();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// A new note has no stored row yet; _ShowNote also disables the button in that case.
			if (_noteDate == DateTime.MinValue)
				return;
			if (TxMessageDialog.Show("Delete this note?", "Notes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			DeleteNote(_number, _site, _bProspect, _noteDate);
			_bChanged = false;
			// Passing null selects the newest remaining note.
			_LoadNotes(null);
		}
		#endregion

		#region Methods
		/// <summary>
		/// True when nothing is left unsaved: no change, or the user saved or dropped it. False
		/// when the user cancels, so the caller stays on the note.
		/// </summary>
		public bool _CheckChanged()
		{
			if (!_bChanged)
				return true;
			DialogResult answer = TxMessageDialog.SaveOnCloseMessage();
			if (answer == DialogResult.Cancel)
				return false;
			// A failed save, such as an empty note, returns false, so the caller stays where it
			// is, just as on Cancel.
			if (answer == DialogResult.Yes)
				return _Save();
			_bChanged = false;
			return true;
		}

		private bool _Save()
		{
			// Subject or text is required; whitespace alone counts as empty, and the type,
			// follow-up, purge and popup settings are not enough on their own.
			if (txtNote.Text.Trim() == "" && txtSubject.Text.Trim() == "")
			{
				TxMessageDialog.RequiredFieldMessage("Note");
				return false;
			}
			// Keeping the returned key means a second save updates the same row instead of
			// inserting again. With no type selected, type 0 is written.
			_noteDate = SaveNote(_number, _site, _bProspect, _noteDate,
				cmbType.SelectedValue == null ? 0 : Convert.ToInt32(cmbType.SelectedValue), txtSubject.Text.Trim(), txtNote.Text,
				chkFollowUp.Checked ? (DateTime?)dtpFollowUp.Value.Date : null, (int)udPurge.Value, chkPopup.Checked);
			_bChanged = false;
			// Reloading reselects the saved note by its timestamp.
			_LoadNotes(_noteDate);
			return true;
		}

		private void _LoadNotes(DateTime? select)
		{
			_bLoading = true;
			DataTable dt = LoadNotes(_number, _site, _bProspect);
			dgvNotes.DataSource = dt;
			DataRow current = null;
			foreach (DataGridViewRow row in dgvNotes.Rows)
			{
				DataRow dr = ((DataRowView)row.DataBoundItem).Row;
				// The match is by exact timestamp. If several rows matched, the last one would
				// become current.
				if (select.HasValue && Convert.ToDateTime(dr["note_date"]) == select.Value)
				{
					row.Selected = true;
					current = dr;
				}
			}
			// dt.Rows[0] is the newest note because of the query's ORDER BY ... DESC.
			if (current == null && dt.Rows.Count > 0)
				current = dt.Rows[0];
			// Cleared here because _ShowNote sets and clears the flag itself.
			_bLoading = false;
			_ShowNote(current);
		}

		private void _ShowNote(DataRow dr)
		{
			_bLoading = true;
			_noteDate = dr == null ? DateTime.MinValue : Convert.ToDateTime(dr["note_date"]);
			txtSubject.Text = dr == null ? "" : dr["note_subj"].ToString();
			txtNote.Text = dr == null ? "" : dr["note_data"].ToString();
			// For a new note, or a note with no type, the combo keeps its previous selection.
			if (dr != null && dr["note_type"] != DBNull.Value)
				cmbType.SelectedValue = dr["note_type"];
			chkFollowUp.Checked = dr != null && dr["note_fwup"] != DBNull.Value;
			// With follow-up unchecked the picker resets to today, so checking the box later
			// starts from today.
			dtpFollowUp.Value = chkFollowUp.Checked ? Convert.ToDateTime(dr["note_fwup"]) : DateTime.Today;
			udPurge.Value = dr == null || dr["note_purg"] == DBNull.Value ? 0 : Convert.ToInt32(dr["note_purg"]);
			chkPopup.Checked = dr != null && dr["note_popup"] != DBNull.Value && Convert.ToBoolean(dr["note_popup"]);
			btnDelete.Enabled = dr != null;
			_bChanged = false;
			_bLoading = false;
		}

		/// <summary>
		/// Table and key column: CN03/CN04 by customer, CN03P/CN04P by prospect; site 0 is the
		/// customer's own notes.
		/// </summary>
		private static void _Table(int site, bool bProspect, out string table, out string prefix, out string key)
		{
			// Example: site 0 for a prospect gives table CN03P and key CN03_PROSPECT; site 2 for a
			// customer gives CN04 and CN04_CUST, and the queries also filter on CN04_SITE.
			prefix = site == 0 ? "CN03" : "CN04";
			table = prefix + (bProspect ? "P" : "");
			key = prefix + (bProspect ? "_PROSPECT" : "_CUST");
		}

		private static Database _Company()
		{
			return new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
		}

		public static DataTable LoadNotes(int number, int site, bool bProspect)
		{
			string table, p, key;
			_Table(site, bProspect, out table, out p, out key);
			// Only names from _Table are spliced into the SQL; values are passed as parameters.
			// @site is added even when site is 0 and the query does not use it.
			SqlCommand cmd = new SqlCommand("SELECT " + p + "_DATE AS note_date, " + p + "_USER AS note_user, " + p + "_TYPE AS note_type, " + p + "_SUBJ AS note_subj, "
				+ p + "_FWUP AS note_fwup, " + p + "_PURG AS note_purg, " + p + "_POPUP AS note_popup, " + p + "_DATA AS note_data FROM " + table
				+ " WHERE " + key + " = @number" + (site == 0 ? "" : " AND " + p + "_SITE = @site") + " ORDER BY " + p + "_DATE DESC");
			cmd.Parameters.AddWithValue("@number", number);
			cmd.Parameters.AddWithValue("@site", site);
			DataSet ds = new DataSet();
			_Company().GetTableIntoDataSet(ds, "NOTES", cmd);
			return ds.Tables["NOTES"];
		}

		/// <summary>
		/// Writes the note; a new one (noteDate MinValue) is stamped with the current time, which
		/// is returned as its key.
		/// </summary>
		public static DateTime SaveNote(int number, int site, bool bProspect, DateTime noteDate, int type, string subject, string note, DateTime? followUp, int purgeDays, bool bPopup)
		{
			string table, p, key;
			_Table(site, bProspect, out table, out p, out key);
			bool bNew = noteDate == DateTime.MinValue;
			if (bNew)
				noteDate = new DateTime(DateTime.Now.Ticks - DateTime.Now.Ticks % TimeSpan.TicksPerSecond);
			string where = " WHERE " + key + " = @number" + (site == 0 ? "" : " AND " + p + "_SITE = @site") + " AND " + p + "_DATE = @date";
			// An update leaves the key, date and original user as they are; an insert writes the
			// site column only for a nonzero site.
			SqlCommand cmd = new SqlCommand(bNew
				? "INSERT INTO " + table + " (" + key + (site == 0 ? "" : ", " + p + "_SITE") + ", " + p + "_DATE, " + p + "_USER, " + p + "_TYPE, " + p + "_SUBJ, " + p + "_DATA, " + p + "_FWUP, " + p + "_PURG, " + p + "_POPUP)"
					+ " VALUES (@number" + (site == 0 ? "" : ", @site") + ", @date, @user, @type, @subj, @data, @fwup, @purg, @popup)"
				: "UPDATE " + table + " SET " + p + "_TYPE = @type, " + p + "_SUBJ = @subj, " + p + "_DATA = @data, " + p + "_FWUP = @fwup, " + p + "_PURG = @purg, " + p + "_POPUP = @popup" + where);
			cmd.Parameters.AddWithValue("@number", number);
			cmd.Parameters.AddWithValue("@site", site);
			cmd.Parameters.AddWithValue("@date", noteDate);
			cmd.Parameters.AddWithValue("@user", User.strUserId);
			cmd.Parameters.AddWithValue("@type", type);
			cmd.Parameters.AddWithValue("@subj", subject);
			cmd.Parameters.AddWithValue("@data", note);
			// With no follow-up date, the column is written as NULL.
			cmd.Parameters.AddWithValue("@fwup", followUp.HasValue ? (object)followUp.Value : DBNull.Value);
			cmd.Parameters.AddWithValue("@purg", purgeDays);
			cmd.Parameters.AddWithValue("@popup", bPopup);
			_Execute(cmd);
			return noteDate;
		}

		public static void DeleteNote(int number, int site, bool bProspect, DateTime noteDate)
		{
			string table, p, key;
			_Table(site, bProspect, out table, out p, out key);
			SqlCommand cmd = new SqlCommand("DELETE FROM " + table + " WHERE " + key + " = @number" + (site == 0 ? "" : " AND " + p + "_SITE = @site") + " AND " + p + "_DATE = @date");
			cmd.Parameters.AddWithValue("@number", number);
			cmd.Parameters.AddWithValue("@site", site);
			cmd.Parameters.AddWithValue("@date", noteDate);
			_Execute(cmd);
		}

		private static void _Execute(SqlCommand cmd)
		{
			// Each command opens its own company-database connection, and the using block closes
			// it.
			using (SqlConnection conn = _Company().GetConnection())
			{
				conn.Open();
				cmd.Connection = conn;
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Active note types the user's profile may use in the logged-in company.
		/// </summary>
		public static DataTable GetNoteTypes()
		{
			// A type must be active, allowed by a profile the user has in the logged-in company,
			// and enabled for that company.
			SqlCommand cmd = new SqlCommand(@"SELECT notetypes_id, notetypes_name FROM notetypes
				WHERE notetypes_active = 1
				AND notetypes_id IN (SELECT profnote_notetype FROM profnote WHERE profnote_profile IN
					(SELECT usercomp_profile FROM usercomp WHERE usercomp_user = @user AND usercomp_company = @comp))
				AND notetypes_id IN (SELECT compnote_notetype FROM compnote WHERE compnote_company = @comp)
				ORDER BY notetypes_name");
			cmd.Parameters.AddWithValue("@user", User.strUserId);
			cmd.Parameters.AddWithValue("@comp", User.strLoggedInCompanyCode);
			DataSet ds = new DataSet();
			// Note types come from the DATA database, while the notes themselves are in the
			// company database.
			new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity).GetTableIntoDataSet(ds, "notetypes", cmd);
			return ds.Tables["notetypes"];
		}
		#endregion
	}
}
