/*
 * A WinForms control for choosing routes by day of the week, where the day check boxes build a
 * query on table rm01 and the results fill a grid with a tick column for each route. Each day box
 * reloads the grid through _LoadRouteToGrid. The "All Routes" handler sets all seven days with
 * _bIgnoreEvent raised, so the grid reloads once, while the loader sets "All Routes" with
 * _bIgnoreAllClick raised so that handler does not run again. The public sRouteType narrows each
 * reload by rm01_type, and chkRoutes ticks or clears every loaded row.
 */
using System;
using System.Drawing;
using System.Data;



using System.Windows.Forms;

namespace JalreRa.RouteSelection
{
	/// <summary>
	/// Summary description for ucRouteSelection.
	/// </summary>
	public class ucRouteSelection : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.GroupBox gDaysOfWeek;
		public System.Windows.Forms.CheckBox chkMonday;
		public System.Windows.Forms.CheckBox chkTuesday;
		public System.Windows.Forms.CheckBox chkWednesday;
		public System.Windows.Forms.CheckBox chkThursday;
		public System.Windows.Forms.CheckBox chkFriday;
		public System.Windows.Forms.CheckBox chkSaturday;
		public System.Windows.Forms.CheckBox chkSunday;
		public System.Windows.Forms.CheckBox chkAllRoutes;
		public TxInterface.TxDataGrid dgRoutes;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox chkRoutes;
		/// <summary>
		/// While true, _LoadRouteToGrid returns at once; raised only while
		/// chkAllRoutes_CheckedChanged sets the seven day boxes.
		/// </summary>
		private bool _bIgnoreEvent = false;
		/// <summary>
		/// While true, chkAllRoutes_CheckedChanged does nothing; raised only while the loader sets
		/// the "All Routes" box to match the days.
		/// </summary>
		private bool _bIgnoreAllClick = false;

		/// <summary>
		/// Rows from the last successful load plus the added rm01_used and route_dayName columns;
		/// replaced on every reload.
		/// </summary>
		public DataTable dtRoutes; 

		/// <summary>
		/// "ALL" (after trimming) adds no type filter; a value of up to two characters is compared
		/// as one quoted type, and a longer value is placed as-is inside an IN list.
		/// </summary>
		public string sRouteType = "ALL"; 

		public ucRouteSelection()
		{
			InitializeComponent();
			components = null;

			// With no day ticked yet, this first load filters on the day list (9).
			if(!this.DesignMode)
			{
				_InitRoutesGrid();
				_LoadRouteToGrid();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gDaysOfWeek = new System.Windows.Forms.GroupBox();
			this.chkAllRoutes = new System.Windows.Forms.CheckBox();
			this.chkSunday = new System.Windows.Forms.CheckBox();
			this.chkSaturday = new System.Windows.Forms.CheckBox();
			this.chkFriday = new System.Windows.Forms.CheckBox();
			this.chkThursday = new System.Windows.Forms.CheckBox();
			this.chkWednesday = new System.Windows.Forms.CheckBox();
			this.chkTuesday = new System.Windows.Forms.CheckBox();
			this.chkMonday = new System.Windows.Forms.CheckBox();
			this.dgRoutes = new TxInterface.TxDataGrid();
			this.chkRoutes = new System.Windows.Forms.CheckBox();
			this.gDaysOfWeek.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).BeginInit();
			this.SuspendLayout();
			// 
			// gDaysOfWeek
			// 
			this.gDaysOfWeek.Controls.Add(this.chkAllRoutes);
			this.gDaysOfWeek.Controls.Add(this.chkSunday);
			this.gDaysOfWeek.Controls.Add(this.chkSaturday);
			this.gDaysOfWeek.Controls.Add(this.chkFriday);
			this.gDaysOfWeek.Controls.Add(this.chkThursday);
			this.gDaysOfWeek.Controls.Add(this.chkWednesday);
			this.gDaysOfWeek.Controls.Add(this.chkTuesday);
			this.gDaysOfWeek.Controls.Add(this.chkMonday);
			this.gDaysOfWeek.Location = new System.Drawing.Point(4, 4);
			this.gDaysOfWeek.Name = "gDaysOfWeek";
			this.gDaysOfWeek.Size = new System.Drawing.Size(340, 76);
			this.gDaysOfWeek.TabIndex = 0;
			this.gDaysOfWeek.TabStop = false;
			this.gDaysOfWeek.Text = "Route Day of Week Selection";
			// 
			// chkAllRoutes
			// 
			this.chkAllRoutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkAllRoutes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAllRoutes.Location = new System.Drawing.Point(8, 20);
			this.chkAllRoutes.Name = "chkAllRoutes";
			this.chkAllRoutes.Size = new System.Drawing.Size(84, 24);
			this.chkAllRoutes.TabIndex = 0;
			this.chkAllRoutes.Text = "All Routes";
			this.chkAllRoutes.CheckedChanged += new System.EventHandler(this.chkAllRoutes_CheckedChanged);
			// 
			// chkSunday
			// 
			this.chkSunday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSunday.Location = new System.Drawing.Point(256, 44);
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Size = new System.Drawing.Size(72, 24);
			this.chkSunday.TabIndex = 7;
			this.chkSunday.Text = "Sunday";
			this.chkSunday.CheckedChanged += new System.EventHandler(this.chkSunday_CheckedChanged);
			// 
			// chkSaturday
			// 
			this.chkSaturday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaturday.Location = new System.Drawing.Point(176, 44);
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Size = new System.Drawing.Size(84, 24);
			this.chkSaturday.TabIndex = 6;
			this.chkSaturday.Text = "Saturday";
			this.chkSaturday.CheckedChanged += new System.EventHandler(this.chkSaturday_CheckedChanged);
			// 
			// chkFriday
			// 
			this.chkFriday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkFriday.Location = new System.Drawing.Point(96, 44);
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Size = new System.Drawing.Size(68, 24);
			this.chkFriday.TabIndex = 5;
			this.chkFriday.Text = "Friday";
			this.chkFriday.CheckedChanged += new System.EventHandler(this.chkFriday_CheckedChanged);
			// 
			// chkThursday
			// 
			this.chkThursday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkThursday.Location = new System.Drawing.Point(8, 44);
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Size = new System.Drawing.Size(76, 24);
			this.chkThursday.TabIndex = 4;
			this.chkThursday.Text = "Thursday";
			this.chkThursday.CheckedChanged += new System.EventHandler(this.chkThursday_CheckedChanged);
			// 
			// chkWednesday
			// 
			this.chkWednesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkWednesday.Location = new System.Drawing.Point(256, 20);
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Size = new System.Drawing.Size(80, 24);
			this.chkWednesday.TabIndex = 3;
			this.chkWednesday.Text = "Wednesday";
			this.chkWednesday.CheckedChanged += new System.EventHandler(this.chkWednesday_CheckedChanged);
			// 
			// chkTuesday
			// 
			this.chkTuesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkTuesday.Location = new System.Drawing.Point(176, 20);
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Size = new System.Drawing.Size(68, 24);
			this.chkTuesday.TabIndex = 2;
			this.chkTuesday.Text = "Tuesday";
			this.chkTuesday.CheckedChanged += new System.EventHandler(this.chkTuesday_CheckedChanged);
			// 
			// chkMonday
			// 
			this.chkMonday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkMonday.Location = new System.Drawing.Point(96, 20);
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Size = new System.Drawing.Size(68, 24);
			this.chkMonday.TabIndex = 1;
			this.chkMonday.Text = "Monday";
			this.chkMonday.CheckedChanged += new System.EventHandler(this.chkMonday_CheckedChanged);
			// 
			// dgRoutes
			// 
			this.dgRoutes.AllowColumnMoving = false;
			this.dgRoutes.AllowColumnResizing = false;
			this.dgRoutes.AllowMouseWheelScroll = true;
			this.dgRoutes.AllowRowDelete = false;
			this.dgRoutes.AllowRowMoving = false;
			this.dgRoutes.AllowRowResizing = false;
			this.dgRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.dgRoutes.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgRoutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgRoutes.CaptionVisible = false;
			this.dgRoutes.CatchCmdKeys = false;
			this.dgRoutes.DataMember = "";
			this.dgRoutes.FlatMode = true;
			this.dgRoutes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgRoutes.HScrollPosition = 0;
			this.dgRoutes.IgnoreMiddleClick = false;
			this.dgRoutes.IntelligentContextMenu = null;
			this.dgRoutes.KeyboardComboBox = false;
			this.dgRoutes.Location = new System.Drawing.Point(6, 88);
			this.dgRoutes.Name = "dgRoutes";
			this.dgRoutes.OnlyDoubleClickOnCell = true;
			this.dgRoutes.OnlySelectEntireRow = false;
			this.dgRoutes.OnlySelectOneRow = false;
			this.dgRoutes.OnlySingleClickOnCell = false;
			this.dgRoutes.RequireMouseDownBeforeMouseUp = false;
			this.dgRoutes.RightMouseSelects = false;
			this.dgRoutes.SelectEntireRowOnCellClick = false;
			this.dgRoutes.Size = new System.Drawing.Size(336, 220);
			this.dgRoutes.TabIndex = 1;
			// 
			// chkRoutes
			// 
			this.chkRoutes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.chkRoutes.Location = new System.Drawing.Point(14, 90);
			this.chkRoutes.Name = "chkRoutes";
			this.chkRoutes.Size = new System.Drawing.Size(20, 16);
			this.chkRoutes.TabIndex = 2;
			this.chkRoutes.CheckedChanged += new System.EventHandler(this.chkRoutes_CheckedChanged);
			// 
			// ucRouteSelection
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.chkRoutes);
			this.Controls.Add(this.dgRoutes);
			this.Controls.Add(this.gDaysOfWeek);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucRouteSelection";
			this.Size = new System.Drawing.Size(364, 312);
			this.gDaysOfWeek.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void _InitRoutesGrid()
		{
			this.dgRoutes.TableStyles.Clear();
			this.dgRoutes.CaptionVisible = false;

			TxInterface.BoolColumn rm01_used = new TxInterface.BoolColumn();
			rm01_used.MappingName = "rm01_used";
			rm01_used.NullValue = System.DBNull.Value;
			rm01_used.FalseValue = false;
			rm01_used.TrueValue = true;
			rm01_used.AllowNull = false;
			// Column widths are fractions of the grid width: 10% minus one pixel, 20%, 20% and
			// 45%.
			rm01_used.Width = (int)(this.dgRoutes.Width * 0.1) - 1;
			rm01_used.HeaderText = "";
			rm01_used.Alignment = HorizontalAlignment.Left;
			rm01_used.SingleClickCheckBoxChange = true;
			// All four columns share ColourServiceType, so a row's colouring is the same in every
			// cell.
			rm01_used.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourServiceType);

			TxInterface.TextBoxColumn route_day = new TxInterface.TextBoxColumn();
			route_day.Format = "";
			route_day.FormatInfo = null;
			route_day.MappingName = "route_dayName";
			route_day.Width = (int)(this.dgRoutes.Width * 0.2);
			route_day.HeaderText = "Day";
			route_day.MakeCellsUnEditable  = true;
			route_day.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourServiceType);
			route_day.Alignment = HorizontalAlignment.Center;

			TxInterface.TextBoxColumn route_num = new TxInterface.TextBoxColumn();
			route_num.Format = "";
			route_num.FormatInfo = null;
			route_num.MappingName = "route_numb";
			route_num.Width = (int)(this.dgRoutes.Width * 0.2);
			route_num.HeaderText = "#";
			route_num.MakeCellsUnEditable  = true;
			route_num.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourServiceType);
			route_num.Alignment = HorizontalAlignment.Center;

			TxInterface.TextBoxColumn rm01_desc = new TxInterface.TextBoxColumn();
			rm01_desc.Format = "";
			rm01_desc.FormatInfo = null;
			rm01_desc.MappingName = "rm01_desc";
			rm01_desc.Width = (int)(this.dgRoutes.Width * 0.45);
			rm01_desc.HeaderText = "Route Name";
			rm01_desc.MakeCellsUnEditable  = false;
			rm01_desc.TextBox.MaxLength = 35;
			rm01_desc.MakeCellsUnEditable  = true;
			rm01_desc.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourServiceType);

			TxInterface.TableStylesCollection tsCob = new TxInterface.TableStylesCollection();
			tsCob.GridColumnStyles.Add(rm01_used);
			tsCob.GridColumnStyles.Add(route_day);
			tsCob.GridColumnStyles.Add(route_num);
			tsCob.GridColumnStyles.Add(rm01_desc);
			// Must match the table name passed to GetDataSet in _LoadRouteToGrid, or the grid will
			// not use this style.
			tsCob.MappingName = "rm01";
			tsCob.RowHeadersVisible = false;
			tsCob.SelectionBackColor = Color.FromArgb(245, 247, 179);
			tsCob.SelectionForeColor = Color.Black;
			tsCob.AllowSorting = false;

			this.dgRoutes.TableStyles.Add(tsCob);
		}

		/// <summary>
		/// Turns the ticked days into a SQL list; Monday and Friday ticked gives "(1,5)", and no
		/// day ticked gives "".
		/// </summary>
		private string _BuildRouteDays()
		{
			string sResp="(";
			if (this.chkMonday.Checked)
				sResp += "1,";
			if (this.chkTuesday.Checked)
				sResp += "2,";
			if (this.chkWednesday.Checked)
				sResp += "3,";
			if (this.chkThursday.Checked)
				sResp += "4,";
			if (this.chkFriday.Checked)
				sResp += "5,";
			if (this.chkSaturday.Checked)
				sResp += "6,";
			if (this.chkSunday.Checked)
				sResp += "7,";
			// A length over one means at least one digit followed "(", so there is a trailing
			// comma to drop.
			if (sResp.Trim().Length > 1)
			{
				//take off the last ,
				int nindex = sResp.LastIndexOf(",");
				sResp = sResp.Substring(0, nindex);
				sResp += ")";
			}
			else
				sResp = "";
			return sResp;
		}

		public void _LoadRouteToGrid()
		{
			if(_bIgnoreEvent) return;
			string sTypes = "";
			if(!this.sRouteType.Trim().Equals("ALL")) 
			{
				if(this.sRouteType.Length <= 2)
					sTypes = "rm01_type = '" + sRouteType.Replace("'", "''") + "' and ";
				else
					sTypes = "rm01_type in (" + sRouteType + ") and ";
			}
			// An empty day list would leave "in" with nothing after it, so "(9)" is used instead.
			string sDays = _BuildRouteDays();
			if(sDays.Trim().Equals(""))
				sDays = "(9)";
			// Integer division gives the leading digit as the day, e.g. rm01_numb 3042 gives
			// route_day 3 and route_numb "042"; active routes sort first.
			string sSQL = "select rm01_numb, rm01_desc, rm01_active, rm01_numb/1000 AS route_day, " +
				"SUBSTRING(CAST(rm01_numb AS varchar),2,3)AS route_numb from rm01 where " + sTypes +
				" rm01_numb/1000 in " + sDays + " order by rm01_active desc, rm01_numb";
			// Any failure is swallowed, leaving dtRoutes and the grid as they were before this
			// call.
			try
			{
				this.dtRoutes = this._m_dbCompany.GetDataSet(sSQL, "rm01").Tables[0];
				// These two columns exist only in memory and are filled in the loop below.
				this.dtRoutes.Columns.Add(new System.Data.DataColumn("rm01_used", typeof(bool)));
				this.dtRoutes.Columns.Add("route_dayName", typeof(string));
				this.dtRoutes.DefaultView.AllowNew = false;
				this.dtRoutes.DefaultView.AllowDelete = false;
				this.dgRoutes.DataSource = this.dtRoutes.DefaultView;
				foreach(DataRow dr in this.dtRoutes.Rows)
				{
					dr["rm01_used"] = false;
					// A null day leaves route_dayName null; a non-null day is cast straight to
					// int.
					if(dr["route_day"] != System.DBNull.Value)
						dr["route_dayName"] = this._getDayName((int)dr["route_day"]);
				}
				// Accepting here keeps the initial false ticks and day names from counting as
				// pending edits.
				this.dtRoutes.AcceptChanges();
				// Resetting the header box runs chkRoutes_CheckedChanged if it was ticked, which
				// sets the already-false rows to false again.
				this.chkRoutes.Checked = false;
			}
			catch{}
			// "All Routes" shows ticked only when all seven days are ticked.
			this._bIgnoreAllClick = true;
			chkAllRoutes.Checked = (chkMonday.Checked &&
				chkTuesday.Checked && chkWednesday.Checked &&
				chkThursday.Checked && chkFriday.Checked &&
				chkSaturday.Checked && chkSunday.Checked);
			this._bIgnoreAllClick = false;
		}

		/// <summary>
		/// Maps 1 to 7 onto Monday to Sunday; any other number gives "".
		/// </summary>
		private string _getDayName(int nDOW)
		{
			string sResp = "";
			switch(nDOW)
			{
				case 1:
					sResp = "Monday";
					break;
				case 2:
					sResp = "Tuesday";
					break;
				case 3:
					sResp = "Wednesday";
					break;
				case 4:
					sResp = "Thursday";
					break;
				case 5:
					sResp = "Friday";
					break;
				case 6:
					sResp = "Saturday";
					break;
				case 7:
					sResp = "Sunday";
					break;
			}
			return sResp;
		}

		/// <summary>
		/// Highlights the current row and draws the text in red when rm01_active is null or false;
		/// it reads the DataView that _LoadRouteToGrid sets as DataSource.
		/// </summary>
		protected void ColourServiceType(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row == this.dgRoutes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
			if (((DataView)this.dgRoutes.DataSource)[e.Row]["rm01_active"] == System.DBNull.Value || 
				!(bool) ((DataView)this.dgRoutes.DataSource)[e.Row]["rm01_active"])
				e.ForeBrush = new SolidBrush(Color.Red);
		}

		/// <summary>
		/// Each day handler reloads the grid with the new day set.
		/// </summary>
		private void chkMonday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkTuesday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkWednesday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkThursday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkFriday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkSaturday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkSunday_CheckedChanged(object sender, System.EventArgs e)
		{
			this._LoadRouteToGrid();
		}

		private void chkAllRoutes_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this._bIgnoreAllClick) return;
			// Raised so the seven assignments below do not each trigger a reload; one reload
			// follows once it is lowered.
			this._bIgnoreEvent = true;
			chkMonday.Checked = chkAllRoutes.Checked;
			chkTuesday.Checked = chkAllRoutes.Checked;
			chkWednesday.Checked = chkAllRoutes.Checked;
			chkThursday.Checked = chkAllRoutes.Checked;
			chkFriday.Checked = chkAllRoutes.Checked;
			chkSaturday.Checked = chkAllRoutes.Checked;
			chkSunday.Checked = chkAllRoutes.Checked;
			this._bIgnoreEvent = false;
			this._LoadRouteToGrid();
		}

		/// <summary>
		/// Sets rm01_used on every row of dtRoutes to the header box's state, and the grid shows
		/// this through the table's DefaultView.
		/// </summary>
		private void chkRoutes_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach(System.Data.DataRow dr in this.dtRoutes.Rows)
			{
				dr["rm01_used"] = this.chkRoutes.Checked;
			}
		}
	}
}
