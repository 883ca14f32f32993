/*
 * Builds a read-only summary of unbilled charges grouped by service type for the current terminal,
 * and shows it in a grid with a revenue total. One SQL query from GetPreviewSQL is run against the
 * company database, and its first table's default view becomes dvSource. That view is bound to
 * dgPreview, summed into lblRevenue, and later passed to the CSV export. Data is loaded in the
 * panel constructor and again on Load, through the Enter handler. Load also attaches ColourRow to
 * every column so that the grid's current row is highlighted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace JalreRa.ReportCenter.SummaryByServiceType
{
	public class ucSummaryByServiceType : JalreRa.ReportCenter.Common.ucBase
	{	
		/// <summary>
		/// Replaced with a new view on each load; the export and the revenue total read whichever
		/// view is current.
		/// </summary>
		public System.Data.DataView dvSource;		
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblRevenue;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private TxInterface.TxDataGrid dgPreview;
		private TxInterface.TableStylesCollection tableStyle_dm01;
		private TxInterface.TextBoxColumn col_ServiceType;
		private TxInterface.TextBoxColumn col_Service;
		private TxInterface.TextBoxColumn col_Period;
		private TxInterface.TextBoxColumn col_Disposal;
		private TxInterface.TextBoxColumn col_Misc;
		private TxInterface.TextBoxColumn col_Taxes;
		private TxInterface.TextBoxColumn col_Total;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnExportGrid;

		/// <summary>
		/// Loads no data itself, so dvSource stays null until the Load handler fills it.
		/// </summary>
		public ucSummaryByServiceType()
		{			
			InitializeComponent();			
			components = null;
		}

		/// <summary>
		/// The panel must be non-null, because its size is read straight after it is assigned as
		/// Parent.
		/// </summary>
		public ucSummaryByServiceType(System.Windows.Forms.Panel parent)
		{			
			InitializeComponent();			
			components = null;

			//Set the Parent of this User Control and set size to match the parent
			this.Parent = parent;
			this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);

			//Display the Status Dialog and load the Preview Grid with data
			using (new MelveZo.StatusDialog.LaunchStatus("Loading...")) 
			{
				// Ensure the database is up to date before proceeding.
				MelveZo.CommonUtility.VerifyUpdateDatabase();
							
				//Get the data to display on the grid
				dvSource = _m_dbCompany.GetDataSet(GetPreviewSQL(), "Preview", 300).Tables[0].DefaultView;
			}

			//Set the datagrid properties and bind the dataview.
			dvSource.AllowDelete = false;
			dvSource.AllowEdit = false;
			dvSource.AllowNew = false;
			dgPreview.DataSource = dvSource;

			#region Calculate Revenue Total
			decimal Revenue = 0.00m;
			// Sums over every row of the underlying table. For an empty result Compute yields
			// DBNull, which leaves Revenue at zero.
			object oTotalSum = dvSource.Table.Compute("SUM(TOTAL)", "");
			
			if (oTotalSum != null && oTotalSum != DBNull.Value)
			{
				Revenue = (decimal)oTotalSum;
			}
			
			// With this pattern, 1234567.5 shows as "$1,234,567.50" and zero shows as "$0.00".
			lblRevenue.Text = "Revenue Total: " + Revenue.ToString("$###,###,##0.00");
			#endregion						
		}

		#region SQL To Populate the Preview
		/// <summary>
		/// Five temp sources (A, B, L, Z, FT) each fill their own amount column plus AMOUNT, and
		/// are combined with UNION ALL. The combined rows are grouped by link, site and service,
		/// then joined through DM01_tmp and CM05 to a CD05 type. Example: an A row of 10 and an FT
		/// row of 2 for the same link, site and service give Service 10, Taxes 2, Total 12. The
		/// outer grouping also includes CD05_ACTIVE, so one description with two active flags
		/// yields two rows. Rows with no type are grouped under "NO SERVICE TYPE".
		/// </summary>
		private string GetPreviewSQL()
		{
			string mySql = "";
			// A null terminal ID becomes empty, and quotes are doubled because the value is placed
			// inside SQL string literals.
			string terminalId = (MelveZo.User.sTerminalID ?? "").Replace("'", "''");
		
			/////////////////////////////////////////////////////////////////////////////
			// Purpose: Summarizes the selected services that need to be billed by 
			// service type.
			//
			/////////////////////////////////////////////////////////////////////////////

			mySql = @"
                    select IsNull(CD05_DESC, 'NO SERVICE TYPE') as [Service Type], 
                    SUM(AMOUNTA) AS [Service], SUM(AMOUNTB) AS [Period], SUM(AMOUNTL) as [Disposal], SUM(AMOUNTZ) AS [Misc], 
                    SUM(AMOUNTFT) AS [Taxes], SUM(AMOUNT) AS [Total], CD05_ACTIVE AS [Active] 
                    FROM (SELECT DM05_LINK, DM05_SSIT, DM05_SERV, SUM(AMOUNTA) AS AMOUNTA, SUM(AMOUNTB) AS AMOUNTB, SUM(AMOUNTL) AS AMOUNTL, SUM(AMOUNTZ) AS AMOUNTZ, SUM(AMOUNTFT) AS AMOUNTFT, SUM(AMOUNT) AS AMOUNT 
                    FROM (SELECT DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, IsNull(DM05A_AMNT,0) AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05A_AMNT,0) AS AMOUNT 
                    FROM (SELECT * FROM DM05A_TMP WHERE DM05A_TERMID = '" + terminalId + @"')A
                    LEFT OUTER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU 
                    UNION ALL 
                    SELECT DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, 0.00 AS AMOUNTA, IsNull(DM05B_AMNT,0) AS AMNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05B_AMNT,0) AS AMOUNT 
                    FROM (SELECT * FROM DM05B_TMP WHERE DM05B_TERMID = '" + terminalId + @"')B
                    LEFT OUTER JOIN CM19 ON DM05B_ARATEID = CM19_ID
                    UNION ALL 
                    SELECT DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, IsNull(DM05L_AMNT,0) AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05L_AMNT,0) AS AMOUNT 
                    FROM (SELECT * FROM DM05L_TMP WHERE DM05L_TERMID = '" + terminalId + @"')L
                    LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID
                    UNION ALL 
                    SELECT DM05Z_LINK AS DM05_LINK, CASE WHEN ISNULL(BTMP_DESC,'') NOT LIKE 'SCH%' THEN MT02_SITE ELSE BTMP_SSIT END AS DM05_SSIT, CASE WHEN ISNULL(BTMP_DESC, '') NOT LIKE 'SCH%' THEN MT02_SERV ELSE BTMP_SERV END AS DM05_SERV, 
                    0.00 AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, IsNull(DM05Z_AMNT,0) AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05Z_AMNT,0) AS AMOUNT 
                    FROM (SELECT * FROM DM05Z_TMP WHERE DM05Z_TERMID = '" + terminalId + @"')Z
                    LEFT OUTER JOIN DM01_tmp ON DM05Z_LINK = DM01_ID
                    LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR AND MT02_REFR NOT LIKE 'SC%'
                    LEFT OUTER JOIN (SELECT * FROM BTMP WHERE BTMP_TERMID = '" + terminalId + @"' AND BTMP_TYPE = 'Z' AND BTMP_DESC LIKE 'SCH%')BTMP ON DM05Z_REFN = BTMP_REFN AND BTMP_CUST = DM01_CUST AND BTMP_BSIT = DM01_SITE
                    UNION ALL 
                    SELECT DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, IsNull(DM05FT_AMNT,0) AS AMOUNTFT, IsNull(DM05FT_AMNT,0) AS AMOUNT 
                    FROM  DM05FT_TMP WHERE DM05FT_TERMID = '" + terminalId + @"')DM05 GROUP BY DM05_LINK, DM05_SSIT, DM05_SERV)DM
                    LEFT OUTER JOIN DM01_tmp ON DM05_LINK = DM01_ID
                    LEFT OUTER JOIN CM05 ON DM01_CUST = CM05_CUST AND DM05_SSIT = CM05_SITE AND DM05_SERV = CM05_SERV
                    LEFT OUTER JOIN CD05 ON CD05_CODE = CM05_TYPE
                    GROUP BY CD05_DESC, CD05_ACTIVE ORDER BY CD05_DESC ";

			return mySql;
		}
		#endregion

		private void btnExportGrid_Click(object sender, System.EventArgs e)
		{
			ExportGridData();
		}

		/// <summary>
		/// If the dialog is cancelled, FilePath stays empty and ExportGridToCsv is still called
		/// with it. The status message is then skipped because it only shows for a non-empty path.
		/// </summary>
		private void ExportGridData()
		{
			System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

			string FilePath = "";
			saveFileDialog.Filter = "CSV files (*.csv)|*.csv";					

			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FilePath = saveFileDialog.FileName;			
			}
							
			// The first table style supplies the column layout, and dvSource supplies the rows.
			bool success = MelveZo.CommonUtility.ExportGridToCsv(dgPreview.TableStyles[0], dvSource, FilePath);
			
			string status = (success == true ? "Export Complete": "Export Failed");
				
			if (FilePath.Length>0)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show(status, "Summary by Service Type");
			}
		}

		/// <summary>
		/// Verifies the database, reloads the data through the Enter handler, and then sets up row
		/// colouring and column widths.
		/// </summary>
		private void ucSummaryByServiceType_Load(object sender, System.EventArgs e)
		{
			using (new MelveZo.StatusDialog.LaunchStatus("Verifying database...")) 
			{
				// Verify database has upgraded to this dll's version
				MelveZo.CommonUtility.VerifyUpdateDatabase();			
			}

			// Null arguments are enough because the handler does not read its parameters.
			this.ucSummaryByServiceType_Enter(null, null);

			// Every column uses the same handler, so the whole current row is shaded rather than a
			// single cell. The seven width percentages that follow match the seven columns in
			// order.
			col_Misc.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_Period.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_Service.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_ServiceType.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_Taxes.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_Total.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);
			col_Disposal.CellFormatHandler = new TxInterface.CellFormatEventHandler(this.ColourRow);

			// Autosize columns based on configured percentages
			dgPreview.PercentageSizeColumns(new int[] { 20, 13, 13, 13, 13, 13, 13 });		
		}

		/// <summary>
		/// Repeats the constructor's load but without the database verification. Each call builds a
		/// fresh view and rebinds the grid, replacing the previous dvSource.
		/// </summary>
		private void ucSummaryByServiceType_Enter(object sender, System.EventArgs e)
		{
			//Display the Status Dialog and load the Preview Grid with data
			using (new MelveZo.StatusDialog.LaunchStatus("Loading..."))
            {
				//Get the data to display on the grid
				dvSource = _m_dbCompany.GetDataSet(GetPreviewSQL(), "Preview", 300).Tables[0].DefaultView;
				
				//Set the datagrid properties and bind the dataview.
				dvSource.AllowDelete = false;
				dvSource.AllowEdit = false;
				dvSource.AllowNew = false;
				dgPreview.DataSource = dvSource;

				#region Calculate Revenue Total
				decimal Revenue = 0.00m;
				object oTotalSum = dvSource.Table.Compute("SUM(TOTAL)", "");
			
				if (oTotalSum != null && oTotalSum != DBNull.Value)
				{
					Revenue = (decimal)oTotalSum;
				}
			
				lblRevenue.Text = "Revenue Total: " + Revenue.ToString("$###,###,##0.00");
				#endregion
			}
		}
		/// <summary>
		/// Uses the same colour as the table style's SelectionBackColor, so the current row matches
		/// selected rows. Every other row gets a white background, and a new brush is created on
		/// each call.
		/// </summary>
		private void ColourRow(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row == dgPreview.CurrentRowIndex) 
			{
				e.BackBrush = new SolidBrush(System.Drawing.Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(System.Drawing.Color.White);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called from Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSummaryByServiceType));
			this.lblRevenue = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dgPreview = new TxInterface.TxDataGrid();
			this.tableStyle_dm01 = new TxInterface.TableStylesCollection();
			this.col_ServiceType = new TxInterface.TextBoxColumn();
			this.col_Service = new TxInterface.TextBoxColumn();
			this.col_Period = new TxInterface.TextBoxColumn();
			this.col_Disposal = new TxInterface.TextBoxColumn();
			this.col_Misc = new TxInterface.TextBoxColumn();
			this.col_Taxes = new TxInterface.TextBoxColumn();
			this.col_Total = new TxInterface.TextBoxColumn();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnExportGrid = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// lblRevenue
			// 
			this.lblRevenue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRevenue.Location = new System.Drawing.Point(272, 33);
			this.lblRevenue.Name = "lblRevenue";
			this.lblRevenue.Size = new System.Drawing.Size(251, 20);
			this.lblRevenue.TabIndex = 75;
			this.lblRevenue.Text = "Revenue Total:";
			this.lblRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.label5.Location = new System.Drawing.Point(5, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(632, 21);
			this.label5.TabIndex = 73;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 20);
			this.label2.TabIndex = 71;
			this.label2.Text = "Unbilled Items Only";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.dgPreview.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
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
			this.dgPreview.Location = new System.Drawing.Point(9, 61);
			this.dgPreview.Name = "dgPreview";
			this.dgPreview.OnlyDoubleClickOnCell = true;
			this.dgPreview.OnlySelectEntireRow = false;
			this.dgPreview.OnlySelectOneRow = false;
			this.dgPreview.OnlySingleClickOnCell = false;
			this.dgPreview.ReadOnly = true;
			this.dgPreview.RequireMouseDownBeforeMouseUp = false;
			this.dgPreview.RightMouseSelects = false;
			this.dgPreview.SelectEntireRowOnCellClick = false;
			this.dgPreview.Size = new System.Drawing.Size(628, 467);
			this.dgPreview.TabIndex = 69;
			this.dgPreview.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_dm01});
			this.dgPreview.VScrollPosition = 0;
			// 
			// tableStyle_dm01
			// 
			this.tableStyle_dm01.DataGrid = this.dgPreview;
			this.tableStyle_dm01.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_ServiceType,
            this.col_Service,
            this.col_Period,
            this.col_Disposal,
            this.col_Misc,
            this.col_Taxes,
            this.col_Total});
			this.tableStyle_dm01.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStyle_dm01.HeaderForeColor = System.Drawing.Color.White;
			this.tableStyle_dm01.MappingName = "Preview";
			this.tableStyle_dm01.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tableStyle_dm01.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_ServiceType
			// 
			this.col_ServiceType.CellFormatHandler = null;
			this.col_ServiceType.ColumnNumber = 0;
			this.col_ServiceType.Format = "";
			this.col_ServiceType.FormatInfo = null;
			this.col_ServiceType.HeaderText = "Service Type";
			this.col_ServiceType.IsPhoneNumber = false;
			this.col_ServiceType.MakeCellsUnEditable = true;
			this.col_ServiceType.MappingName = "Service Type";
			this.col_ServiceType.MaxLength = 32767;
			this.col_ServiceType.NullText = "";
			this.col_ServiceType.ReadOnly = true;
			this.col_ServiceType.Width = 75;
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
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 27);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(632, 1);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 76;
			this.pictureBox2.TabStop = false;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(4, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 21);
			this.label3.TabIndex = 77;
			this.label3.Text = "Parameters";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnExportGrid
			// 
			this.btnExportGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExportGrid.BackColor = System.Drawing.SystemColors.Control;
			this.btnExportGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExportGrid.Location = new System.Drawing.Point(529, 32);
			this.btnExportGrid.Name = "btnExportGrid";
			this.btnExportGrid.Size = new System.Drawing.Size(108, 23);
			this.btnExportGrid.TabIndex = 266;
			this.btnExportGrid.Text = "Export &Grid";
			this.btnExportGrid.UseVisualStyleBackColor = false;
			this.btnExportGrid.Click += new System.EventHandler(this.btnExportGrid_Click);
			// 
			// ucSummaryByServiceType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.btnExportGrid);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lblRevenue);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dgPreview);
			this.Name = "ucSummaryByServiceType";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucSummaryByServiceType_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion		

	}
}
