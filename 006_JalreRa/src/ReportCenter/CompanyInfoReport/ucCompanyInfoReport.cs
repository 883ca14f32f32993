/*
 * Shows a grid of companies with an include checkbox on each row and builds a company report from
 * it. On load, one batched SQL query fills the grid, joining each company with lookup
 * descriptions, overdue letter names and ageing categories. The header checkbox is then checked,
 * which marks every row as included. Unchecking a single row clears the header checkbox without
 * touching the other rows, using a shared flag. The report wrapper calls CreateCReport, which
 * passes the whole dataset to the report once at least one row is included.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MelveZo.MessageDialogs;
using MelveZo;
using TxObjects;
using TxInterface;
using System.Drawing;
using TxReport.ReportCompanyinfo;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using JalreRa.ReportCenter.PrintInvoices;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.CompanyInfoReport
{
    public class ucCompanyInfoReport : ucBase
    {
        #region Private Variables
        /// <summary>
        /// Select-all toggle placed over the grid's top-right area. While bCheckFlag is true, its
        /// state is written to the INCLUDE field of every row.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIncludeType;

        /// <summary>
        /// Holds table "SY03" from the load query. The grid binds to its default view, and
        /// CreateCReport passes the whole dataset to the report, including rows that are not
        /// marked.
        /// </summary>
        public DataSet ds;
        private TxInterface.TxDataGrid dgCompany;
        private TxInterface.TextBoxColumn colCompany;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TableStylesCollection tscCompany;
        /// <summary>
        /// Is false only while a row uncheck is clearing the header checkbox, so that the
        /// CheckedChanged handler leaves every row's INCLUDE value as it is.
        /// </summary>
        private bool bCheckFlag;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        public ucCompanyInfoReport()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.components = null;
        }

        /// <summary>
        /// Parent is assigned first, so Parent.Width and Parent.Height in the next call read the
        /// panel's size and the control fills the panel from its origin.
        /// </summary>
        public ucCompanyInfoReport(System.Windows.Forms.Panel parent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, Parent.Width, Parent.Height);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkIncludeType = new System.Windows.Forms.CheckBox();
            this.dgCompany = new TxInterface.TxDataGrid();
            this.tscCompany = new TxInterface.TableStylesCollection();
            this.colCompany = new TxInterface.TextBoxColumn();
            this.colInclude = new TxInterface.BoolColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIncludeType
            // 
            this.chkIncludeType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeType.Location = new System.Drawing.Point(432, 20);
            this.chkIncludeType.Name = "chkIncludeType";
            this.chkIncludeType.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeType.TabIndex = 19;
            this.chkIncludeType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeType.CheckedChanged += new System.EventHandler(this.chkIncludeType_CheckedChanged);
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
            this.dgCompany.Location = new System.Drawing.Point(12, 16);
            this.dgCompany.Name = "dgCompany";
            this.dgCompany.OnlyDoubleClickOnCell = true;
            this.dgCompany.OnlySelectEntireRow = false;
            this.dgCompany.OnlySelectOneRow = false;
            this.dgCompany.OnlySingleClickOnCell = false;
            this.dgCompany.RequireMouseDownBeforeMouseUp = false;
            this.dgCompany.RightMouseSelects = false;
            this.dgCompany.SelectEntireRowOnCellClick = false;
            this.dgCompany.Size = new System.Drawing.Size(468, 404);
            this.dgCompany.TabIndex = 20;
            this.dgCompany.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCompany});
            this.dgCompany.VScrollPosition = 0;
            // 
            // tscCompany
            // 
            this.tscCompany.DataGrid = this.dgCompany;
            this.tscCompany.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCompany,
            this.colInclude});
            this.tscCompany.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCompany.HeaderForeColor = System.Drawing.Color.White;
            this.tscCompany.MappingName = "";
            this.tscCompany.RowHeadersVisible = false;
            this.tscCompany.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCompany.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCompany
            // 
            this.colCompany.CellFormatHandler = null;
            this.colCompany.ColumnNumber = 0;
            this.colCompany.Format = "";
            this.colCompany.FormatInfo = null;
            this.colCompany.HeaderText = "Company Name";
            this.colCompany.IsPhoneNumber = false;
            this.colCompany.MakeCellsUnEditable = true;
            this.colCompany.MappingName = "SY03_NAME";
            this.colCompany.NullText = "";
            this.colCompany.ReadOnly = true;
            this.colCompany.Width = 75;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.FalseValue = false;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.NullValue = "false";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.TrueValue = true;
            this.colInclude.Width = 75;
            // 
            // ucCompanyInfoReport
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkIncludeType);
            this.Controls.Add(this.dgCompany);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ucCompanyInfoReport";
            this.Size = new System.Drawing.Size(492, 448);
            this.Load += new System.EventHandler(this.ucCompanyInfoReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Custom Code
        /// <summary>
        /// Builds one SQL batch. It creates temp tables for the invoice order and software
        /// descriptions and the ageing categories, then selects every company row joined to them.
        /// The result is bound to the grid through table style "SY03".
        /// </summary>
        private void InitializeDatagrid()
        {
            // Each invoice print order's ID and Description go into #TEMP, so that
            // SY03_INVOICEORDER can be shown as INVPRINTORDDESC.
            DataTable dtInvoiceOrder = InvoicePrintOrderHelper.GetOrders();

            DataSet dsTemp = new DataSet();
            // The first table of the embedded XML resource supplies the CODE and desc columns for
            // #TEMPSOFT, which turns SY03_ACCTAPP into APPSOFTDESC.
            Assembly AppAssembly = Assembly.LoadFrom("SysSecurity.dll");
            Stream myStream = AppAssembly.GetManifestResourceStream("SysSecurity.Companies.ASoftware.xml");
            dsTemp.ReadXml(myStream);
            DataView dvTemp = dsTemp.Tables[0].DefaultView;

            string sSQL = @"                    
            CREATE TABLE #TEMP (ID INT, DESCR VARCHAR(250)) ";

            // Each row becomes its own INSERT. Single quotes are doubled so that a description
            // such as Route 'A' is written as 'Route ''A''' and stays inside the literal. ID is
            // inserted unquoted.
            foreach (DataRowView row in dtInvoiceOrder.DefaultView)
                sSQL += @"INSERT INTO #TEMP (ID, DESCR)
                             VALUES (" + row["ID"].ToString() + ", '" + row["Description"].ToString().Replace("'", "''") + "')";

            sSQL += @"                    
            CREATE TABLE #TEMPSOFT (ID VARCHAR(10), DESCR VARCHAR(250)) ";

            foreach (DataRowView row in dvTemp)
                sSQL += @"INSERT INTO #TEMPSOFT (ID, DESCR)
                             VALUES ('" + row["CODE"].ToString().Replace("'", "''") + "', '" + row["desc"].ToString().Replace("'", "''") + "') ";

            // Numbers each company's numeric parameters 304 to 308 as ageindex 1 to 5. Each
            // category's GRID is then set to the previous category's Value plus one. For example,
            // values 30, 60 and 90 give GRID 31 for index 2 and GRID 61 for index 3. Index 1 has
            // no predecessor and keeps 0.
            sSQL += @"CREATE TABLE #TEMPGRID (AGEINDEX INT, GRID INT, VALUE VARCHAR(50), PARAMETER INT, COMPCODE VARCHAR(2))
                           INSERT INTO #TEMPGRID
                           select ROW_NUMBER() over (partition by compcode order by compcode, parameter) as ageindex, 0 AS GRID, Value, Parameter, CompCode 
                           from  (select * from MELTEREN_DATA.dbo.DISPATCH 
                           where ltrim(isnull(usercode,'')) = '' and len(compcode) <> 0 and ISNUMERIC(Value) = 1 and parameter between 304 and 308) V
                           UPDATE G SET GRID = CAST(P.VALUE AS INT) + 1 FROM #TEMPGRID G
                           INNER JOIN #TEMPGRID P ON P.COMPCODE = G.COMPCODE AND P.AGEINDEX = G.AGEINDEX - 1
                           ";

            // Every company row starts with INCLUDE as bit 0. A company with no ageing rows falls
            // back to 30/60/90/120/150 days with grid starts 0/31/61/91/121, and missing letter
            // names fall back to the fixed texts. BILLTO uses BILLTOTYPES_DESC when the first or
            // third character of SY03_HWR is '1', and otherwise uses BILLTOTYPES_DESCW.
            sSQL += @"SELECT S.*, CAST(0 as bit) as INCLUDE, c1.CD04_DESC as DIST, c2.CD04_DESC as FUEL, 
            c3.CD04_DESC AS WEIGHT, CD09_DESC as JURI, CD08_DESC AS CURR, CASE WHEN SUBSTRING(SY03_HWR, 1, 1) = '1' OR SUBSTRING(SY03_HWR, 3, 1) = '1' THEN BILLTOTYPES_DESC ELSE BILLTOTYPES_DESCW END AS BILLTO,
            MERCHANT_LOGIN, GTWCFG_NAME,             
            isnull(OverL1.OVERDUELETTER_NAME,'Reminder') AS OverdueLetterName1,
            isnull(OverL2.OVERDUELETTER_NAME,'Suspension Notice') AS OverdueLetterName2,
            isnull(OverL3.OVERDUELETTER_NAME,'Cut Off') AS OverdueLetterName3,
            isnull(OverL4.OVERDUELETTER_NAME,'Legal Action') AS OverdueLetterName4,
            isnull(AgeCat1.Value,'30') as Days30, 
            isnull(AgeCat2.Value,'60') as Days60, 
            isnull(AgeCat3.Value,'90') as Days90,
            isnull(AgeCat4.Value,'120') as Days120,
            isnull(AgeCat5.Value,'150') as Days150,
            '0' as Grid30, 
            isnull(AgeCat2.Grid,'31') as Grid60, 
            isnull(AgeCat3.Grid,'61') as Grid90, 
            isnull(AgeCat4.Grid,'91') as Grid120, 
            isnull(AgeCat5.Grid,'121') as Grid150,
            MT00_DESC AS INTCHRCODEDESC, #TEMP.DESCR as INVPRINTORDDESC,
            #TEMPSOFT.DESCR as APPSOFTDESC ,
            SY03_REFN, SY03_DEFAULTPAYTERMS
            FROM MELTEREN_DATA.dbo.SY03 S  
            LEFT OUTER JOIN CD04 c1 ON SY03_DEF1 = c1.CD04_CODE  
            LEFT OUTER JOIN CD04 c2 ON SY03_DEF2 = c2.CD04_CODE  
            LEFT OUTER JOIN CD04 c3 ON SY03_DEF3 = c3.CD04_CODE  
            LEFT OUTER JOIN CD09 ON SY03_DEF4 = CD09_CODE 
            LEFT OUTER JOIN CD08 ON SY03_CURR = CD08_CODE 
            LEFT OUTER JOIN mt00 ON SY03_CHGCODE = MT00_CODE 
            LEFT OUTER JOIN #TEMP ON SY03_INVOICEORDER = #TEMP.ID 
            LEFT OUTER JOIN #TEMPSOFT ON SY03_ACCTAPP = #TEMPSOFT.ID 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON SY03_BILLTO = BILLTOTYPES_CODE 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.MERCHANT ON SY03_MERCHID = MERCHANT_ID 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.GTWCFG ON SY03_GTWCFGID = GTWCFG_ID 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.OVERDUELETTERNAME OverL1 ON OverL1.OVERDUELETTER_COMPANY = SY03_CODE AND OverL1.OVERDUELETTER_NUM=1 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.OVERDUELETTERNAME OverL2 ON OverL2.OVERDUELETTER_COMPANY = SY03_CODE AND OverL2.OVERDUELETTER_NUM=2 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.OVERDUELETTERNAME OverL3 ON OverL3.OVERDUELETTER_COMPANY = SY03_CODE AND OverL3.OVERDUELETTER_NUM=3 
            LEFT OUTER JOIN MELTEREN_DATA.dbo.OVERDUELETTERNAME OverL4 ON OverL4.OVERDUELETTER_COMPANY = SY03_CODE AND OverL4.OVERDUELETTER_NUM=4 
            LEFT OUTER JOIN #TEMPGRID AS AgeCat1 ON AgeCat1.COMPCODE = SY03_CODE AND AgeCat1.AGEINDEX = 1
            LEFT OUTER JOIN #TEMPGRID AS AgeCat2 ON AgeCat2.COMPCODE = SY03_CODE AND AgeCat2.AGEINDEX = 2
            LEFT OUTER JOIN #TEMPGRID AS AgeCat3 ON AgeCat3.COMPCODE = SY03_CODE AND AgeCat3.AGEINDEX = 3
            LEFT OUTER JOIN #TEMPGRID AS AgeCat4 ON AgeCat4.COMPCODE = SY03_CODE AND AgeCat4.AGEINDEX = 4
            LEFT OUTER JOIN #TEMPGRID AS AgeCat5 ON AgeCat5.COMPCODE = SY03_CODE AND AgeCat5.AGEINDEX = 5
            ";

            // The temp tables and the final SELECT go in one command string, so the temp tables
            // exist when the SELECT runs. The result table is named "SY03".
            ds = _m_dbCompany.GetDataSet(sSQL, "SY03");
            // Blocking new rows here, and deletes below, keeps the grid's rows matched one to one
            // with the company rows that INCLUDE is read from.
            ds.Tables["SY03"].DefaultView.AllowNew = false;

            dgCompany.DataSource = ds.Tables["SY03"].DefaultView;
            ds.Tables["SY03"].DefaultView.AllowDelete = false;
            dgCompany.Visible = true;

            // Splits the width 90% for the company name and 10% for the include checkbox.
            dgCompany.PercentageSizeColumns(new int[] { 90, 10 });

            // The table style applies its two column styles only when its mapping name matches the
            // bound table "SY03".
            tscCompany.MappingName = "SY03";

            colInclude.AllowNull = false;
            colInclude.BoolValueChanged += new BoolValueChangedEventHandler(colInclude_BoolValueChanged);
        }

        /// <summary>
        /// Checking the header with the flag set raises CheckedChanged, which marks every row
        /// included. This reads ds, so it must run after InitializeDatagrid.
        /// </summary>
        private void DefaultSettings()
        {
            bCheckFlag = true;
            chkIncludeType.Checked = true;
        }
        #endregion

        #region Custom Events

        private void ucCompanyInfoReport_Load(object sender, System.EventArgs e)
        {
            // Order matters: in the reverse order, DefaultSettings would trigger a handler that
            // reads ds while ds is still null.
            InitializeDatagrid();
            DefaultSettings();
        }

        /// <summary>
        /// Reacts only to a row being unchecked, by clearing the header checkbox. Checking rows
        /// back never re-checks the header, even when every row is included again.
        /// </summary>
        private void colInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                // Rows with an index at or beyond the table's row count are ignored.
                if ((e.Row < ds.Tables["SY03"].Rows.Count) && (e.BoolValue == false))
                {
                    // Lowering the flag keeps the header's CheckedChanged from clearing every
                    // other row. It is raised again straight after.
                    bCheckFlag = false;
                    chkIncludeType.Checked = false;
                    bCheckFlag = true;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure here is shown in a message dialog instead of escaping the grid
                // event.
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the header's checked state to every row, so unchecking the header clears all
        /// rows. It does nothing while bCheckFlag is false.
        /// </summary>
        private void chkIncludeType_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bCheckFlag)
            {
                foreach (DataRow row in ds.Tables["SY03"].Rows)
                {
                    row["INCLUDE"] = chkIncludeType.Checked;
                }
            }
        }

        /// <summary>
        /// Counts rows with INCLUDE true. The cast works because the query creates INCLUDE as a
        /// non-null bit. With zero rows it shows a message and returns null, which makes
        /// BuildPrintReport return false.
        /// </summary>
        public Report_CompanyInfo CreateCReport()
        {
            Report_CompanyInfo returnOut = null;
            int iTotalSelected = 0;

            foreach (DataRow dr in ds.Tables["SY03"].Rows)
            {
                if ((bool)dr["INCLUDE"] == true)
                    iTotalSelected = iTotalSelected + 1;
            }

            if (iTotalSelected > 0)
            {
                // The whole dataset is passed, not only the included rows.
                returnOut = new Report_CompanyInfo(ds);
            }
            else
            {
                TxMessageDialog.Show("You must select at least one company!", "Company Master Report");
            }

            return returnOut;
        }

        #endregion


    }
}
