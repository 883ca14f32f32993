/*
 * Shows a per-customer summary of unbilled charges for the current terminal in a read-only grid,
 * with a revenue total and CSV export. On load the control checks the database and attaches the
 * row-colouring handler to every column. It then runs the enter handler, which fills dvSource from
 * GetPreviewSQL and binds it to dgPreview. The query's column aliases must match each grid
 * column's MappingName, and export reads the same dvSource, so it reflects whatever was last
 * loaded.
 */
#region				NameSpaces
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using MelveZo;
using MelveZo.MessageDialogs;
using StatusDialog = MelveZo.StatusDialog;
using TxReport;
using TxReport.ReportSummaryByCustomer;
using TxInterface;
using JalreRa.ReportCenter.Common;

#endregion		

namespace JalreRa.ReportCenter.SummaryByCustomer {
	#region				ucSummaryByCustomer

	public class ucSummaryByCustomer : ucBase {

		#region 		Defines

		#region			Public

		/// <summary>
		/// Filled by ucSummaryByCustomer_Enter and null until that first runs; the export reads
		/// this view, so it always holds the rows currently shown.
		/// </summary>
		public DataView dvSource;

		#endregion		
		
		#region		Private

		private TxDataGrid dgPreview;
		private System.ComponentModel.IContainer components;

		private TableStylesCollection tableStyle_dm01;
		private TextBoxColumn col_Customer;
		private TextBoxColumn col_Service;
		private TextBoxColumn col_Period;
		private TextBoxColumn col_Disposal;
		private TextBoxColumn col_Misc;
		private TextBoxColumn col_Taxes;

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblRevenue;
		private System.Windows.Forms.Button btnExportGrid;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private TextBoxColumn col_Total;

		#endregion		
		
		#endregion		

		#region 		Methods

		#region			Constructors and Destructors
	
		public ucSummaryByCustomer() {			
			InitializeComponent();
			this.components = null;
		}

		/// <summary>
		/// Sizes the control to fill the given panel. For company types starting with "01" the
		/// Service and Period columns shrink to zero width with blank headers, and Customer grows
		/// from 125 to 275 pixels; sCompanyType needs at least two characters or Substring throws.
		/// </summary>
		public ucSummaryByCustomer(System.Windows.Forms.Panel parent) {			
			InitializeComponent();
			this.components = null;
			this.Parent = parent;
			this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
			if (MelveZo.User.sCompanyType.Substring( 0, 2) == "01") {
				//hide period fees. not relavent for this user
				col_Period.Width = 0;
				col_Period.HeaderText = "";
				col_Service.Width = 0;
				col_Service.HeaderText = "";
				// make customer column wide enough to cover all data
				col_Customer.Width += 150;
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region			InitializeComponent
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSummaryByCustomer));
			this.dgPreview = new TxInterface.TxDataGrid();
			this.tableStyle_dm01 = new TxInterface.TableStylesCollection();
			this.col_Customer = new TxInterface.TextBoxColumn();
			this.col_Service = new TxInterface.TextBoxColumn();
			this.col_Period = new TxInterface.TextBoxColumn();
			this.col_Disposal = new TxInterface.TextBoxColumn();
			this.col_Misc = new TxInterface.TextBoxColumn();
			this.col_Taxes = new TxInterface.TextBoxColumn();
			this.col_Total = new TxInterface.TextBoxColumn();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblRevenue = new System.Windows.Forms.Label();
			this.btnExportGrid = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.dgPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// dgPreview
			// 
			this.dgPreview.AllowColumnMoving = false;
			this.dgPreview.AllowColumnResizing = true;
			this.dgPreview.AllowMouseWheelScroll = true;
			this.dgPreview.AllowRowDelete = false;
			this.dgPreview.AllowRowMoving = false;
			this.dgPreview.AllowRowResizing = false;
			this.dgPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgPreview.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgPreview.CannotMoveRowsBefore = -1;
			this.dgPreview.CaptionVisible = false;
			this.dgPreview.CatchCmdKeys = true;
			this.dgPreview.DataMember = "";
			this.dgPreview.FlatMode = true;
			this.dgPreview.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPreview.HScrollPosition = 0;
			this.dgPreview.IgnoreMiddleClick = false;
			this.dgPreview.IntelligentContextMenu = null;
			this.dgPreview.KeyboardComboBox = true;
			this.dgPreview.Location = new System.Drawing.Point(8, 60);
			this.dgPreview.Name = "dgPreview";
			this.dgPreview.OnlyDoubleClickOnCell = true;
			this.dgPreview.OnlySelectEntireRow = false;
			this.dgPreview.OnlySelectOneRow = false;
			this.dgPreview.OnlySingleClickOnCell = false;
			this.dgPreview.RequireMouseDownBeforeMouseUp = false;
			this.dgPreview.RightMouseSelects = false;
			this.dgPreview.SelectEntireRowOnCellClick = false;
			this.dgPreview.Size = new System.Drawing.Size(628, 452);
			this.dgPreview.TabIndex = 1;
			this.dgPreview.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_dm01});
			this.dgPreview.VScrollPosition = 0;
			// 
			// tableStyle_dm01
			// 
			this.tableStyle_dm01.DataGrid = this.dgPreview;
			this.tableStyle_dm01.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Customer,
            this.col_Service,
            this.col_Period,
            this.col_Disposal,
            this.col_Misc,
            this.col_Taxes,
            this.col_Total});
			this.tableStyle_dm01.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tableStyle_dm01.HeaderForeColor = System.Drawing.Color.White;
			this.tableStyle_dm01.MappingName = "Preview";
			this.tableStyle_dm01.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tableStyle_dm01.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_Customer
			// 
			this.col_Customer.CellFormatHandler = null;
			this.col_Customer.ColumnNumber = 0;
			this.col_Customer.Format = "";
			this.col_Customer.FormatInfo = null;
			this.col_Customer.HeaderText = "Customer";
			this.col_Customer.IsPhoneNumber = false;
			this.col_Customer.MakeCellsUnEditable = true;
			this.col_Customer.MappingName = "Customer";
			this.col_Customer.MaxLength = 32767;
			this.col_Customer.NullText = "";
			this.col_Customer.ReadOnly = true;
			this.col_Customer.Width = 125;
			// 
			// col_Service
			// 
			this.col_Service.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Service.CellFormatHandler = null;
			this.col_Service.ColumnNumber = 0;
			this.col_Service.Format = "c";
			this.col_Service.FormatInfo = null;
			this.col_Service.HeaderText = "Service";
			this.col_Service.IsPhoneNumber = false;
			this.col_Service.MakeCellsUnEditable = true;
			this.col_Service.MappingName = "Service";
			this.col_Service.MaxLength = 32767;
			this.col_Service.NullText = "";
			this.col_Service.ReadOnly = true;
			this.col_Service.Width = 75;
			// 
			// col_Period
			// 
			this.col_Period.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Period.CellFormatHandler = null;
			this.col_Period.ColumnNumber = 0;
			this.col_Period.Format = "c";
			this.col_Period.FormatInfo = null;
			this.col_Period.HeaderText = "Period";
			this.col_Period.IsPhoneNumber = false;
			this.col_Period.MakeCellsUnEditable = true;
			this.col_Period.MappingName = "Period";
			this.col_Period.MaxLength = 32767;
			this.col_Period.NullText = "";
			this.col_Period.ReadOnly = true;
			this.col_Period.Width = 75;
			// 
			// col_Disposal
			// 
			this.col_Disposal.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Disposal.CellFormatHandler = null;
			this.col_Disposal.ColumnNumber = 0;
			this.col_Disposal.Format = "c";
			this.col_Disposal.FormatInfo = null;
			this.col_Disposal.HeaderText = "Disposal";
			this.col_Disposal.IsPhoneNumber = false;
			this.col_Disposal.MakeCellsUnEditable = true;
			this.col_Disposal.MappingName = "Disposal";
			this.col_Disposal.MaxLength = 32767;
			this.col_Disposal.NullText = "";
			this.col_Disposal.ReadOnly = true;
			this.col_Disposal.Width = 75;
			// 
			// col_Misc
			// 
			this.col_Misc.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Misc.CellFormatHandler = null;
			this.col_Misc.ColumnNumber = 0;
			this.col_Misc.Format = "c";
			this.col_Misc.FormatInfo = null;
			this.col_Misc.HeaderText = "Miscellaneous";
			this.col_Misc.IsPhoneNumber = false;
			this.col_Misc.MakeCellsUnEditable = true;
			this.col_Misc.MappingName = "Misc";
			this.col_Misc.MaxLength = 32767;
			this.col_Misc.NullText = "";
			this.col_Misc.ReadOnly = true;
			this.col_Misc.Width = 75;
			// 
			// col_Taxes
			// 
			this.col_Taxes.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Taxes.CellFormatHandler = null;
			this.col_Taxes.ColumnNumber = 0;
			this.col_Taxes.Format = "c";
			this.col_Taxes.FormatInfo = null;
			this.col_Taxes.HeaderText = "Taxes";
			this.col_Taxes.IsPhoneNumber = false;
			this.col_Taxes.MakeCellsUnEditable = true;
			this.col_Taxes.MappingName = "Taxes";
			this.col_Taxes.MaxLength = 32767;
			this.col_Taxes.NullText = "";
			this.col_Taxes.ReadOnly = true;
			this.col_Taxes.Width = 75;
			// 
			// col_Total
			// 
			this.col_Total.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Total.CellFormatHandler = null;
			this.col_Total.ColumnNumber = 0;
			this.col_Total.Format = "c";
			this.col_Total.FormatInfo = null;
			this.col_Total.HeaderText = "Total";
			this.col_Total.IsPhoneNumber = false;
			this.col_Total.MakeCellsUnEditable = true;
			this.col_Total.MappingName = "Total";
			this.col_Total.MaxLength = 32767;
			this.col_Total.NullText = "";
			this.col_Total.ReadOnly = true;
			this.col_Total.Width = 75;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Unbilled Items Only";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(4, 24);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(632, 1);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 65;
			this.pictureBox2.TabStop = false;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(4, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 21);
			this.label3.TabIndex = 63;
			this.label3.Text = "Parameters";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.label5.Location = new System.Drawing.Point(4, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(632, 21);
			this.label5.TabIndex = 64;
			// 
			// lblRevenue
			// 
			this.lblRevenue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRevenue.Location = new System.Drawing.Point(245, 32);
			this.lblRevenue.Name = "lblRevenue";
			this.lblRevenue.Size = new System.Drawing.Size(277, 20);
			this.lblRevenue.TabIndex = 67;
			this.lblRevenue.Text = "Revenue Total:";
			this.lblRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnExportGrid
			// 
			this.btnExportGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExportGrid.BackColor = System.Drawing.SystemColors.Control;
			this.btnExportGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExportGrid.Location = new System.Drawing.Point(528, 31);
			this.btnExportGrid.Name = "btnExportGrid";
			this.btnExportGrid.Size = new System.Drawing.Size(108, 23);
			this.btnExportGrid.TabIndex = 265;
			this.btnExportGrid.Text = "Export &Grid";
			this.btnExportGrid.UseVisualStyleBackColor = false;
			this.btnExportGrid.Click += new System.EventHandler(this.btnExportGrid_Click);
			// 
			// ucSummaryByCustomer
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.btnExportGrid);
			this.Controls.Add(this.lblRevenue);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dgPreview);
			this.Name = "ucSummaryByCustomer";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucSummaryByCustomer_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion		

        #endregion		
		
		#region			Support Methods

		private string GetPreviewSQL() {

			// Every temp table is filtered to this terminal's rows; a null ID becomes an empty
			// string, and each apostrophe is doubled so the value stays inside the SQL literal,
			// e.g. a'b becomes a''b.
			string sTermID = (MelveZo.User.sTerminalID ?? "").Replace("'", "''");

			// Each of the five temp tables feeds one amount bucket plus AMOUNT, so Total is the
			// sum of all buckets. Rows are summed per link, joined through DM01_tmp to CM03, then
			// summed again per customer. For example, a link with an A amount of 10 and an FT
			// amount of 1.50 gives Service 10.00, Taxes 1.50 and Total 11.50, and customer 42 is
			// labelled "000042 - " plus the name. Links that reach no customer through the left
			// joins group together under a null customer.
			string sSQL = @"
                    SELECT RIGHT('000000' + cast(cm03.cm03_cust as varchar(6) ),6 ) + ' - ' + cm03.cm03_name as [Customer], 
                    SUM(AMOUNTA) AS [Service], SUM(AMOUNTB) AS [Period], SUM(AMOUNTL) as [Disposal], SUM(AMOUNTZ) AS [Misc], 
                    SUM(AMOUNTFT) AS [Taxes], SUM(AMOUNT) AS [Total]
                    FROM (SELECT DM05_LINK, SUM(AMOUNTA) AS AMOUNTA, SUM(AMOUNTB) AS AMOUNTB, SUM(AMOUNTL) AS AMOUNTL, SUM(AMOUNTZ) AS AMOUNTZ, SUM(AMOUNTFT) AS AMOUNTFT, SUM(AMOUNT) AS AMOUNT 
                    FROM (SELECT DM05A_LINK AS DM05_LINK, IsNull(DM05A_AMNT,0) AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05A_AMNT,0) AS AMOUNT 
                    FROM DM05A_TMP WHERE DM05A_TERMID = '" + sTermID + @"'
                    UNION ALL 
                    SELECT DM05B_LINK AS DM05_LINK, 0.00 AS AMOUNTA, IsNull(DM05B_AMNT,0) AS AMNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05B_AMNT,0) AS AMOUNT 
                    FROM DM05B_TMP WHERE DM05B_TERMID = '" + sTermID + @"'
                    UNION ALL 
                    SELECT DM05L_LINK AS DM05_LINK, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, IsNull(DM05L_AMNT,0) AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05L_AMNT,0) AS AMOUNT 
                    FROM DM05L_TMP WHERE DM05L_TERMID = '" + sTermID + @"'
                    UNION ALL 
                    SELECT DM05Z_LINK AS DM05_LINK, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, IsNull(DM05Z_AMNT,0) AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05Z_AMNT,0) AS AMOUNT 
                    FROM DM05Z_TMP WHERE DM05Z_TERMID = '" + sTermID + @"'
                    UNION ALL 
                    SELECT DM05FT_LINK AS DM05_LINK, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, IsNull(DM05FT_AMNT,0) AS AMOUNTFT, IsNull(DM05FT_AMNT,0) AS AMOUNT 
                    FROM DM05FT_TMP WHERE DM05FT_TERMID = '" + sTermID + @"')DM05 GROUP BY DM05_LINK)DM
                    LEFT OUTER JOIN DM01_tmp ON DM05_LINK = DM01_ID
                    LEFT OUTER JOIN CM03 ON DM01_CUST = CM03_CUST
                    GROUP BY CM03_CUST, CM03_NAME ";

			return sSQL;
		}

		#endregion		

		#region			Events


		private void btnExportGrid_Click(object sender, System.EventArgs e) {
			ExportGridData();
        }

        private void ExportGridData()
        {
						
			// open a save file dialog... only show csv files / csv extension
			System.Windows.Forms.SaveFileDialog theDialog = new SaveFileDialog();
			string sFileName = "";
			theDialog.Filter = "CSV files (*.csv)|*.csv";

			// export the grid items
			if (theDialog.ShowDialog() == DialogResult.OK) {
				sFileName = theDialog.FileName;
			}

			// save the grid
			bool bSuccess = CommonUtility.ExportGridToCsv(dgPreview.TableStyles[0], dvSource, sFileName);

			// tell the user the results
			string sResults = bSuccess ? "Export Complete" : "Export Failed";
			// The result message appears only when a file name was chosen, since sFileName stays
			// empty when the dialog is cancelled.
			if (sFileName.Length > 0) {
				TxMessageDialog.Show(sResults, "Summary by Customer");
			}
        }


        private void ucSummaryByCustomer_Load(object sender, System.EventArgs e)
        {
			//update database if needed
			using (StatusDialog.LaunchStatus oStatusDialog = new StatusDialog.LaunchStatus("Verifying database...")) {
				CommonUtility.VerifyUpdateDatabase();
			};

			//add the row colour paint events to the grid styles
			this.col_Customer.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Disposal.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Misc.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Period.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Service.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Taxes.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);
			this.col_Total.CellFormatHandler = new CellFormatEventHandler(this.ColourRow);

			// Loads the data straight away at load time; the handler never reads its sender or
			// arguments, so nulls are passed.
			ucSummaryByCustomer_Enter(null, null);
			// Percentages follow the column order of the table style, with Customer first, and add
			// up to 98.
			this.dgPreview.PercentageSizeColumns(new int[] { 20, 13, 13, 13, 13, 13, 13 });
		}


		private void ucSummaryByCustomer_Enter(object sender, System.EventArgs e) {
			using (var sts = new MelveZo.StatusDialog.LaunchStatus("Loading...")) {
				// The table is named "Preview" so that tableStyle_dm01, whose MappingName is
				// "Preview", applies to it.
				dvSource = _m_dbCompany.GetDataView(GetPreviewSQL(), "Preview");
				dvSource.AllowDelete = false;
				dvSource.AllowEdit = false;
				dvSource.AllowNew = false;
				dgPreview.DataSource = dvSource;

				//add revenue totals to footer label
				decimal revenueTotal = 0.00m;
				// Compute returns DBNull when there are no rows, which leaves the total at zero;
				// the cast requires the Total column to be decimal.
				object calc_result = dvSource.Table.Compute("SUM(TOTAL)", "");
				if(calc_result != null && calc_result != DBNull.Value) {
					revenueTotal = (decimal)calc_result;
				}
				// For example, 1234567.5 shows as "$1,234,567.50" and zero shows as "$0.00".
				lblRevenue.Text = "Revenue Total: " + revenueTotal.ToString("$###,###,##0.00");
			}
		}

		#endregion		

		#region			Grid Events/Paint

		private void ColourRow(object sender, CellFormatEventArgs e) {
			// The current row gets the same colour as the table style's SelectionBackColor and
			// every other row is white, so the highlight follows CurrentRowIndex.
			if (e.Row == this.dgPreview.CurrentRowIndex) {
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else {
				e.BackBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
			}
		}

		#endregion		
		
		#endregion		
	}

	#endregion		

}
