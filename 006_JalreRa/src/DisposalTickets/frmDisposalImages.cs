/*
 * Lets the user edit a ticket's attached files in a DataView the caller owns, and writes nothing
 * to the database itself. The grid is bound straight to that view, so removing a row and editing a
 * cell change the caller's rows at once. Add creates rows with STATUS "A". Editing a row whose
 * STATUS is "U" marks it "M". Open hands the stored file path to the shell.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace JalreRa.DisposalTickets
{
	/// <summary>
	/// The images (attached files) of a disposal ticket, edited in the view the ticket screen
	/// saves (IM03): a new file is added with STATUS "A", a changed note or invoice flag marks
	/// a stored one "M", a removed row is dropped from the view (the save deletes it).
	/// </summary>
	public class frmDisposalImages : Form
	{
		#region Members
		private readonly DataView _images;
		private DataGridView dgvImages;
		private Button btnAdd;
		private Button btnRemove;
		private Button btnOpen;
		private Button btnClose;
		#endregion

		#region Constructor
		public frmDisposalImages(DataView images)
		{
			_images = images;
			InitializeComponent();
			dgvImages.DataSource = _images;
			foreach (DataGridViewColumn col in dgvImages.Columns)
				col.Visible = col.DataPropertyName == "NAME" || col.DataPropertyName == "NOTE" || col.DataPropertyName == "IM03_ATTACHTOINVOICE";
			// NAME holds the full file path that Open launches, so only the note and the flag stay
			// editable.
			foreach (DataGridViewColumn col in dgvImages.Columns)
				col.ReadOnly = col.DataPropertyName == "NAME";
		}

		private void InitializeComponent()
		{
			this.dgvImages = new DataGridView();
			this.btnAdd = new Button();
			this.btnRemove = new Button();
			this.btnOpen = new Button();
			this.btnClose = new Button();
			this.dgvImages.Location = new System.Drawing.Point(8, 8);
			this.dgvImages.Size = new System.Drawing.Size(544, 220);
			this.dgvImages.AllowUserToAddRows = false;
			this.dgvImages.AllowUserToDeleteRows = false;
			this.dgvImages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvImages.CellValueChanged += new DataGridViewCellEventHandler(dgvImages_CellValueChanged);
			int x = 8;
			foreach (Button btn in new[] { btnAdd, btnRemove, btnOpen, btnClose })
			{
				btn.Location = new System.Drawing.Point(x, 236);
				btn.Size = new System.Drawing.Size(80, 24);
				x += 86;
			}
			this.btnAdd.Text = "&Add...";
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new EventHandler(btnRemove_Click);
			this.btnOpen.Text = "&Open";
			this.btnOpen.Click += new EventHandler(btnOpen_Click);
			this.btnClose.Text = "&Close";
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(472, 236);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(560, 268);
			this.Controls.AddRange(new Control[] { dgvImages, btnAdd, btnRemove, btnOpen, btnClose });
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Disposal Ticket Images";
		}
		#endregion

		#region Events
		private void btnAdd_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Multiselect = true;
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				foreach (string file in dlg.FileNames)
					AddImage(_images, file);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (dgvImages.CurrentRow != null)
				((DataRowView)dgvImages.CurrentRow.DataBoundItem).Delete();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			if (dgvImages.CurrentRow == null)
				return;
			string file = ((DataRowView)dgvImages.CurrentRow.DataBoundItem)["NAME"].ToString();
			// A path that no longer exists on disk is skipped without a message; otherwise the
			// file opens in the program associated with its type.
			if (File.Exists(file))
				Process.Start(file);
		}

		private void dgvImages_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			DataRowView row = (DataRowView)dgvImages.Rows[e.RowIndex].DataBoundItem;
			// Only unchanged rows move to "M". A row added in this session keeps "A", and any
			// other status is left as it is.
			if (row["STATUS"].ToString() == "U")
				row["STATUS"] = "M";
		}
		#endregion

		#region Methods
		/// <summary>
		/// Adds a file as a new image of the ticket, attached to the invoice by default.
		/// </summary>
		public static void AddImage(DataView images, string file)
		{
			DataRowView row = images.AddNew();
			row["NAME"] = file;
			row["NOTE"] = "";
			row["SHORTNAME"] = Path.GetFileName(file);
			row["STATUS"] = "A";
			row["IM03_ATTACHTOINVOICE"] = true;
			// EndEdit commits the pending AddNew row into the view, so each selected file becomes
			// its own committed row.
			row.EndEdit();
		}
		#endregion
	}
}
