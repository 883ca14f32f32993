/*
 * Shows a report-options panel listing security profiles and companies, each with a tick column,
 * plus detail or summary radios and an inactive-user box. On load it queries profiles and
 * companies through the base class's _m_dbData, filtered by the current system selection. It then
 * adds or fills a boolean include column and binds each grid to its table's default view. Two
 * header check boxes set every row's include flag at once, and the public views, radios and
 * database handle expose these choices outside the control.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace JalreRa.ReportCenter.SecurityProfileListing
{
	public class ucSecurityProfileListing : JalreRa.ReportCenter.Common.ucBase
	{
        private System.Windows.Forms.CheckBox checkBox1;
        private TxInterface.TextBoxColumn colProfile;
        private TxInterface.TxDataGrid dgProfiles;
        private TxInterface.TableStylesCollection tscProfiles;
        private TxInterface.BoolColumn colInclude;
		private System.ComponentModel.IContainer components;
        
		// Data related variables
		private System.Data.DataSet _dsProfiles;
		private System.Data.DataTable _dtProfiles;
		public System.Data.DataView dvProfiles;

        private System.Windows.Forms.CheckBox chkIncludeCompany;
        private TxInterface.TableStylesCollection tscCompany;
        private TxInterface.TxDataGrid dgCompany;
        private TxInterface.BoolColumn colIncludeComp;
        private TxInterface.TextBoxColumn colName;
        private TxInterface.TextBoxColumn colCode;
        public MelveZo.Database dbData;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.CheckBox chkInactiveUser;
        public System.Data.DataView dvCompanies;
        /// <summary>
        /// Starts as an empty DataSet so chkIncludeType_CheckedChanged can test Tables.Count before
        /// Load replaces it with the company query.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();

		/// <summary>
		/// Fits the control into the given panel by making the panel its parent and sizing it to
		/// the panel's full width and height from the top-left corner.
		/// </summary>
		public ucSecurityProfileListing(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();

			components = null;

			this.Parent=parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);		 
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.dgProfiles = new TxInterface.TxDataGrid();
			this.tscProfiles = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
			this.colProfile = new TxInterface.TextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkIncludeCompany = new System.Windows.Forms.CheckBox();
            this.tscCompany = new TxInterface.TableStylesCollection();
            this.dgCompany = new TxInterface.TxDataGrid();
            this.colIncludeComp = new TxInterface.BoolColumn();
            this.colCode = new TxInterface.TextBoxColumn();
            this.colName = new TxInterface.TextBoxColumn();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkInactiveUser = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // dgProfiles
            // 
            this.dgProfiles.AllowColumnMoving = false;
            this.dgProfiles.AllowColumnResizing = false;
            this.dgProfiles.AllowMouseWheelScroll = true;
            this.dgProfiles.AllowRowDelete = false;
            this.dgProfiles.AllowRowMoving = false;
            this.dgProfiles.AllowRowResizing = false;
            this.dgProfiles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgProfiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgProfiles.CannotMoveRowsBefore = -1;
            this.dgProfiles.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgProfiles.CaptionVisible = false;
            this.dgProfiles.CatchCmdKeys = false;
            this.dgProfiles.DataMember = "";
            this.dgProfiles.FlatMode = true;
            this.dgProfiles.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dgProfiles.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.dgProfiles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgProfiles.HScrollPosition = 0;
            this.dgProfiles.IgnoreMiddleClick = false;
            this.dgProfiles.IntelligentContextMenu = null;
            this.dgProfiles.KeyboardComboBox = false;
            this.dgProfiles.Location = new System.Drawing.Point(12, 41);
            this.dgProfiles.Name = "dgProfiles";
            this.dgProfiles.OnlyDoubleClickOnCell = false;
            this.dgProfiles.OnlySelectEntireRow = true;
            this.dgProfiles.OnlySelectOneRow = true;
            this.dgProfiles.OnlySingleClickOnCell = false;
            this.dgProfiles.RequireMouseDownBeforeMouseUp = false;
            this.dgProfiles.RightMouseSelects = false;
            this.dgProfiles.SelectEntireRowOnCellClick = false;
            this.dgProfiles.Size = new System.Drawing.Size(585, 242);
            this.dgProfiles.TabIndex = 0;
            this.dgProfiles.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscProfiles});
            this.dgProfiles.VScrollPosition = 0;
            this.dgProfiles.CurrentCellChanged += new System.EventHandler(this.dgProfiles_CurrentCellChanged);
            // 
            // tscProfiles
            // 
            this.tscProfiles.AllowSorting = false;
            this.tscProfiles.DataGrid = this.dgProfiles;
            this.tscProfiles.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colProfile});
            this.tscProfiles.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscProfiles.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.tscProfiles.HeaderForeColor = System.Drawing.Color.White;
            this.tscProfiles.PreferredRowHeight = 18;
            this.tscProfiles.RowHeadersVisible = false;
            this.tscProfiles.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscProfiles.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colInclude.AllowNull = false;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colProfile
            // 
            this.colProfile.CellFormatHandler = null;
            this.colProfile.ColumnNumber = 0;
            this.colProfile.Format = "";
            this.colProfile.FormatInfo = null;
            this.colProfile.HeaderText = "Profile Name";
            this.colProfile.IsPhoneNumber = false;
            this.colProfile.MakeCellsUnEditable = true;
            this.colProfile.MaxLength = 32767;
            this.colProfile.NullText = "";
            this.colProfile.ReadOnly = true;
            this.colProfile.Width = 75;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(34, 45);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(12, 16);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkIncludeCompany
            // 
            this.chkIncludeCompany.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeCompany.Location = new System.Drawing.Point(33, 311);
            this.chkIncludeCompany.Name = "chkIncludeCompany";
            this.chkIncludeCompany.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeCompany.TabIndex = 21;
            this.chkIncludeCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeCompany.CheckedChanged += new System.EventHandler(this.chkIncludeType_CheckedChanged);
            // 
            // tscCompany
            // 
            this.tscCompany.DataGrid = this.dgCompany;
            this.tscCompany.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeComp,
            this.colCode,
            this.colName});
            this.tscCompany.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCompany.HeaderForeColor = System.Drawing.Color.White;
            this.tscCompany.MappingName = "sy03";
            this.tscCompany.RowHeadersVisible = false;
            this.tscCompany.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCompany.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // dgCompany
            // 
            this.dgCompany.AllowColumnMoving = false;
            this.dgCompany.AllowColumnResizing = false;
            this.dgCompany.AllowMouseWheelScroll = true;
            this.dgCompany.AllowRowDelete = false;
            this.dgCompany.AllowRowMoving = false;
            this.dgCompany.AllowRowResizing = false;
            this.dgCompany.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCompany.CannotMoveRowsBefore = -1;
            this.dgCompany.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgCompany.CaptionVisible = false;
            this.dgCompany.CatchCmdKeys = false;
            this.dgCompany.DataMember = "";
            this.dgCompany.FlatMode = true;
            this.dgCompany.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCompany.HScrollPosition = 0;
            this.dgCompany.IgnoreMiddleClick = false;
            this.dgCompany.IntelligentContextMenu = null;
            this.dgCompany.KeyboardComboBox = false;
            this.dgCompany.Location = new System.Drawing.Point(17, 309);
            this.dgCompany.Name = "dgCompany";
            this.dgCompany.OnlyDoubleClickOnCell = true;
            this.dgCompany.OnlySelectEntireRow = false;
            this.dgCompany.OnlySelectOneRow = false;
            this.dgCompany.OnlySingleClickOnCell = false;
            this.dgCompany.RequireMouseDownBeforeMouseUp = false;
            this.dgCompany.RightMouseSelects = false;
            this.dgCompany.SelectEntireRowOnCellClick = false;
            this.dgCompany.Size = new System.Drawing.Size(468, 226);
            this.dgCompany.TabIndex = 22;
            this.dgCompany.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCompany});
            this.dgCompany.VScrollPosition = 0;
            // 
            // colIncludeComp
            // 
            this.colIncludeComp.CellFormatHandler = null;
            this.colIncludeComp.ColumnNumber = 2;
            this.colIncludeComp.MappingName = "includecomp";
            this.colIncludeComp.PaintRed = false;
            this.colIncludeComp.SingleClickCheckBoxChange = true;
            this.colIncludeComp.Width = 75;
            // 
            // colCode
            // 
            this.colCode.CellFormatHandler = null;
            this.colCode.ColumnNumber = 0;
            this.colCode.Format = "";
            this.colCode.FormatInfo = null;
            this.colCode.HeaderText = "Code";
            this.colCode.IsPhoneNumber = false;
            this.colCode.MakeCellsUnEditable = false;
            this.colCode.MappingName = "SY03_CODE";
            this.colCode.MaxLength = 32767;
            this.colCode.NullText = "";
            this.colCode.Width = 75;
            // 
            // colName
            // 
            this.colName.CellFormatHandler = null;
            this.colName.ColumnNumber = 1;
            this.colName.Format = "";
            this.colName.FormatInfo = null;
            this.colName.HeaderText = "Company Name";
            this.colName.IsPhoneNumber = false;
            this.colName.MakeCellsUnEditable = false;
            this.colName.MappingName = "SY03_NAME ";
            this.colName.MaxLength = 32767;
            this.colName.NullText = "";
            this.colName.Width = 75;
            // 
            // radDetail
            // 
            this.radDetail.AutoSize = true;
            this.radDetail.Checked = true;
            this.radDetail.Location = new System.Drawing.Point(35, 18);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(52, 17);
            this.radDetail.TabIndex = 23;
            this.radDetail.TabStop = true;
            this.radDetail.Text = "Detail";
            this.radDetail.UseVisualStyleBackColor = true;
            // 
            // radSummary
            // 
            this.radSummary.AutoSize = true;
            this.radSummary.Location = new System.Drawing.Point(216, 18);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(69, 17);
            this.radSummary.TabIndex = 24;
            this.radSummary.Text = "Summary";
            this.radSummary.UseVisualStyleBackColor = true;
            // 
            // chkInactiveUser
            // 
            this.chkInactiveUser.AutoSize = true;
            this.chkInactiveUser.Location = new System.Drawing.Point(351, 18);
            this.chkInactiveUser.Name = "chkInactiveUser";
            this.chkInactiveUser.Size = new System.Drawing.Size(119, 17);
            this.chkInactiveUser.TabIndex = 25;
            this.chkInactiveUser.Text = "Show Inactive User";
            this.chkInactiveUser.UseVisualStyleBackColor = true;
            // 
            // ucSecurityProfileListing
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkInactiveUser);
            this.Controls.Add(this.radSummary);
            this.Controls.Add(this.radDetail);
            this.Controls.Add(this.chkIncludeCompany);
            this.Controls.Add(this.dgCompany);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgProfiles);
            this.Name = "ucSecurityProfileListing";
            this.Size = new System.Drawing.Size(642, 555);
            this.Load += new System.EventHandler(this.ucSecurityProfileListing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void ucSecurityProfileListing_Load(object sender, System.EventArgs e)
		{
			// Each system selection picks a PROFILE_SYS value; any selection other than the first
			// two falls through to the last query.
			if(MelveZo.User.iHaulIt == (int)MelveZo.User.SystemSelection.HaulIt)
				_dsProfiles = 
					_m_dbData.GetDataSet("SELECT PROFILE_ID,PROFILE_NAME FROM PROFILE WHERE PROFILE_SYS = 0", "PROFILE");
			else if(MelveZo.User.iHaulIt == (int)MelveZo.User.SystemSelection.CanHaulIt)
				_dsProfiles = 
					_m_dbData.GetDataSet("SELECT PROFILE_ID,PROFILE_NAME FROM PROFILE WHERE PROFILE_SYS = 2", "PROFILE");
			else
				_dsProfiles = 
					_m_dbData.GetDataSet("SELECT PROFILE_ID,PROFILE_NAME FROM PROFILE WHERE PROFILE_SYS = 3", "PROFILE");

			// Variables
			_dtProfiles = _dsProfiles.Tables["PROFILE"];

			// Create the selected column
			_dtProfiles.Columns.Add(new DataColumn("INCLUDE", typeof(System.Boolean)));
			_dtProfiles.DefaultView.AllowNew = false;
			_dtProfiles.DefaultView.AllowDelete = false;
			
			// Select all profiles
			foreach(DataRow dr in _dtProfiles.Rows)
				dr["INCLUDE"] = true;
			
			// The loop above ticks every row because checkBox1 starts checked and its handler runs
			// only on a change, so the rows must match its initial state by hand.
			dvProfiles = _dtProfiles.DefaultView;

			dgProfiles.DataSource = _dtProfiles.DefaultView;
			tscProfiles.MappingName="PROFILE";
			colProfile.MappingName = "PROFILE_NAME";
			colInclude.MappingName = "INCLUDE";
			// Splits the grid width 90/10; at the designed width of 585 the name column gets 526
			// and the include column 58 after truncation.
			colProfile.Width=(int)(this.dgProfiles.Width * 0.9);
            colInclude.Width = (int)(this.dgProfiles.Width * 0.10);

			// Companies
			string strSql = "SELECT SY03_CODE, SY03_NAME, CAST(0 as bit) as INCLUDECOMP FROM MELTEREN_DATA.dbo.SY03";
			// Adds a filter on one character of SY03_HWR, requiring '1' at the first, second or
			// third position for the same three-way system choice as the profile query.
			if(MelveZo.User.iHaulIt == (int)MelveZo.User.SystemSelection.HaulIt)
				strSql += " WHERE LEFT(SY03_HWR,1) = '1'";
			else if(MelveZo.User.iHaulIt == (int)MelveZo.User.SystemSelection.CanHaulIt)
				strSql += " WHERE SUBSTRING(SY03_HWR,2,1) = '1' ";
			else
				strSql += " WHERE SUBSTRING(SY03_HWR,3,1) = '1' ";

			// INCLUDECOMP comes back as bit 0, so every company starts unticked until
			// chkIncludeCompany is checked below.
			ds = _m_dbData.GetDataSet(strSql, "SY03");
			tscCompany.MappingName = "Sy03";
			colIncludeComp.MappingName = "includecomp";
			colCode.MappingName = "sy03_code";
			colName.MappingName = "sy03_name";
			ds.Tables["SY03"].DefaultView.AllowNew = false;
			dgCompany.DataSource = ds.Tables["SY03"].DefaultView;
			ds.Tables["SY03"].DefaultView.AllowDelete = false;
			dgCompany.Visible = true;
			dgCompany.PercentageSizeColumns(new int[] { 10, 10, 80 });
			dvCompanies = ds.Tables["SY03"].DefaultView;
			// Going from unchecked to checked raises chkIncludeType_CheckedChanged, which ticks
			// every company; this must follow the query so ds already holds the SY03 table.
			chkIncludeCompany.Checked = true;
			dbData = _m_dbData;
		}

		/// <summary>
		/// Copies the header box state onto every profile row, making it a select-all or clear-all
		/// switch.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach(DataRow dr in _dtProfiles.Rows)
				dr["INCLUDE"] = this.checkBox1.Checked;
		}

		/// <summary>
		/// Selects the whole row of the current cell, so a click on any cell highlights its row.
		/// </summary>
		private void dgProfiles_CurrentCellChanged(object sender, System.EventArgs e)
		{
			dgProfiles.Select(dgProfiles.CurrentRowIndex);	
		}

		private void chkIncludeType_CheckedChanged(object sender, System.EventArgs e)
		{
			// Skips the loop while ds is still the empty initial DataSet.
			if(ds.Tables.Count > 0)
			{
				foreach(DataRow dr in ds.Tables["SY03"].Rows)
					dr["INCLUDECOMP"] = this.chkIncludeCompany.Checked;
			}
		}

    }
}
