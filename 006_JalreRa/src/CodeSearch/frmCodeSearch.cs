/*
 * Shows a read-only grid of the codes in a table named by the caller, with their description and
 * active flag, and returns the chosen row's code and description through LaunchForm.ReturnValues.
 * On load the cell formatter is attached, then the table is queried and the grid bound.
 * Double-click or Enter on a row stores the two strings and closes the form. Inactive rows are
 * drawn in red.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRa.CodeSearch
{
	public class frmCodeSearch : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		private System.Data.DataView dvCode;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private TxInterface.TxDataGrid dgSearchResults;
		private TxInterface.TableStylesCollection tableStylesCollection1;
		private TxInterface.TextBoxColumn colCode;
		private TxInterface.TextBoxColumn colDesc;
		private TxInterface.BoolColumn colActive;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Column-name prefix; for example "dept" gives the columns dept_code, dept_desc and
		/// dept_active. It stays empty when the parameterless constructor is used.
		/// </summary>
		string _sTable = "";
		/// <summary>
		/// Caption copied into label4 on load.
		/// </summary>
		string _sCodeDesc = "";

		public frmCodeSearch()
		{
			this.DisplayAsDialog = true;
			InitializeComponent();
			this.components = null;
		}

		public frmCodeSearch(string sTableName, string sCodeTableDesc)
		{
			this.DisplayAsDialog = true;
			InitializeComponent();

			this.components = null;
			_sTable = sTableName;
			_sCodeDesc = sCodeTableDesc;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				while(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCodeSearch));
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.dgSearchResults = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.colCode = new TxInterface.TextBoxColumn();
			this.colDesc = new TxInterface.TextBoxColumn();
			this.colActive = new TxInterface.BoolColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).BeginInit();
			this.SuspendLayout();

			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Location = new System.Drawing.Point(8, 28);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(264, 1);
			this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 116;
			this.pictureBox3.TabStop = false;

			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ContentAlignment.MiddleLeft;
			this.label4.Location = new System.Drawing.Point(4, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 21);
			this.label4.TabIndex = 109;
			this.label4.TextAlign = ContentAlignment.MiddleLeft;

			this.label6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.label6.Location = new System.Drawing.Point(4, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(288, 21);
			this.label6.TabIndex = 110;

			this.dgSearchResults.AllowColumnMoving = false;
			this.dgSearchResults.AllowColumnResizing = false;
			this.dgSearchResults.AllowMouseWheelScroll = true;
			this.dgSearchResults.AllowRowDelete = false;
			this.dgSearchResults.AllowRowMoving = false;
			this.dgSearchResults.AllowRowResizing = false;
			this.dgSearchResults.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSearchResults.CannotMoveRowsBefore = -1;
			this.dgSearchResults.CaptionVisible = false;
			this.dgSearchResults.CatchCmdKeys = false;
			this.dgSearchResults.DataMember = "";
			this.dgSearchResults.FlatMode = true;
			this.dgSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSearchResults.HScrollPosition = 0;
			this.dgSearchResults.IgnoreMiddleClick = false;
			this.dgSearchResults.IntelligentContextMenu = null;
			this.dgSearchResults.KeyboardComboBox = false;
			this.dgSearchResults.Location = new System.Drawing.Point(8, 40);
			this.dgSearchResults.Name = "dgSearchResults";
			this.dgSearchResults.OnlyDoubleClickOnCell = true;
			this.dgSearchResults.OnlySelectEntireRow = false;
			this.dgSearchResults.OnlySelectOneRow = false;
			this.dgSearchResults.OnlySingleClickOnCell = false;
			this.dgSearchResults.ParentRowsVisible = false;
			this.dgSearchResults.RequireMouseDownBeforeMouseUp = false;
			this.dgSearchResults.RightMouseSelects = false;
			this.dgSearchResults.RowHeadersVisible = false;
			this.dgSearchResults.SelectEntireRowOnCellClick = false;
			this.dgSearchResults.Size = new System.Drawing.Size(284, 276);
			this.dgSearchResults.TabIndex = 119;
			this.dgSearchResults.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] { this.tableStylesCollection1 });
			this.dgSearchResults.VScrollPosition = 0;
			this.dgSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgSearchResults_KeyDown);
			this.dgSearchResults.DoubleClick += new System.EventHandler(this.dgSearchResults_DoubleClick);

			this.tableStylesCollection1.DataGrid = this.dgSearchResults;
			this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] { this.colCode, this.colDesc, this.colActive });
			this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection1.MappingName = "CODE";
			this.tableStylesCollection1.RowHeadersVisible = false;
			this.tableStylesCollection1.RowHeaderWidth = 0;
			this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;

      this.colCode.CellFormatHandler = null;
			this.colCode.ColumnNumber = 0;
			this.colCode.Format = "";
			this.colCode.FormatInfo = null;
			this.colCode.HeaderText = "Code";
			this.colCode.IsPhoneNumber = false;
			this.colCode.MakeCellsUnEditable = true;
			this.colCode.MappingName = "code";
			this.colCode.NullText = "";
			this.colCode.ReadOnly = true;
			this.colCode.Width = 40;

      this.colDesc.CellFormatHandler = null;
			this.colDesc.ColumnNumber = 0;
			this.colDesc.Format = "";
			this.colDesc.FormatInfo = null;
			this.colDesc.HeaderText = "Description";
			this.colDesc.IsPhoneNumber = false;
			this.colDesc.MakeCellsUnEditable = true;
			this.colDesc.MappingName = "descr";
			this.colDesc.NullText = "";
			this.colDesc.ReadOnly = true;
			this.colDesc.Width = 227;

			this.colActive.CellFormatHandler = null;
			this.colActive.ColumnNumber = 0;
			this.colActive.FalseValue = ((bool)(false));
			this.colActive.MappingName = "active";
			this.colActive.NullValue = ((object)(resources.GetObject("colActive.NullValue")));
			this.colActive.PaintRed = true;
			this.colActive.ReadOnly = true;
			this.colActive.SingleClickCheckBoxChange = false;
			this.colActive.TrueValue = ((bool)(true));
			this.colActive.Width = 0;
			
			// 
			// frmCodeSearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(306, 324);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dgSearchResults);

			this.DisplayAsDialog = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCodeSearch";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Code Reference";
			this.Load += new System.EventHandler(this.frmCodeSearch_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).EndInit();
			this.ResumeLayout(false);
		}

		private void InitializeGrid()
		{
			string sSQL = "";
			// Strips every character other than letters, digits, underscore and dot before the
			// name is pasted into the SQL text.
			string sTable = System.Text.RegularExpressions.Regex.Replace(_sTable ?? "", @"[^A-Za-z0-9_.]", "");

			// Sorting on active descending puts the active rows first, ordered by code within each
			// group.
			sSQL = "SELECT " + sTable + "_code as code, " + sTable + "_desc as descr, " + sTable + "_active as active FROM " + sTable + " order by " + sTable + "_active desc, " + sTable + "_code";
			dvCode = _m_dbCompany.GetDataView(sSQL,"code");
			dvCode.AllowNew = false;
			dvCode.AllowDelete = false;

			dgSearchResults.DataSource = dvCode;
			dgSearchResults.Visible = true;
			dgSearchResults.Refresh();
		}

		private void InitializeDataGridFormatting()
		{
			colCode.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorCell);
			colDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorCell);
			colActive.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorCell);
		}

		void ColorCell(object sender, TxInterface.CellFormatEventArgs e)
		{
			// Rows past the end of the table skip the red check. Inactive rows get red text, and
			// the current row gets the same yellow as the selection colour.
			if(e.Row<=dvCode.Table.Rows.Count - 1)
				if((bool)dvCode[e.Row]["active"]==false) 
					e.ForeBrush = System.Drawing.Brushes.Red;

			if(e.Row == dgSearchResults.CurrentRowIndex)
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(245,247,179));
			else
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
		}

		private void frmCodeSearch_Load(object sender, System.EventArgs e)
		{
			InitializeDataGridFormatting();
			InitializeGrid();
			label4.Text = _sCodeDesc;
		}

		private void dgSearchResults_DoubleClick(object sender, System.EventArgs e)
		{
			// Without a valid current row the handler leaves ReturnValues untouched and the form
			// stays open.
			if(dgSearchResults.CurrentRowIndex < 0 || dgSearchResults.CurrentRowIndex >= dvCode.Count) return;
			LaunchForm.ReturnValues = new object[] { dvCode[dgSearchResults.CurrentRowIndex]["code"].ToString(), dvCode[dgSearchResults.CurrentRowIndex]["descr"].ToString() };
			this.Close();
			if(Modal == false) { Dispose(true); }
		}

		private void dgSearchResults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == Keys.Enter)
			{
				// Enter goes through the double-click path, so both gestures return the same
				// values.
				dgSearchResults_DoubleClick(sender,e);
			}
		}
	}
}
