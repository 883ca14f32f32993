/*
 * Shows a grid of part types for choosing which ones to include. The rows come from CD46 plus an
 * extra "No Part Type" row, and each row has an INCLUDE checkbox. The grid is filled on Load. A
 * header checkbox sets or clears INCLUDE on every row, and unticking any single row clears that
 * header checkbox. Cell formatting highlights the current row and paints inactive codes in red.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TxInterface;

namespace JalreRa.ReportCenter.OrderRecommendation {
    /// <summary>
    /// Part type selection for the order recommendation report.
    /// </summary>
    public class ucOrderRecommendation : JalreRa.ReportCenter.Common.ucBase {
        #region initialize
        /// <summary>
        /// Holds the CD46 table that the load, checkbox and formatting handlers all read, so those
        /// handlers assume Load has already filled it.
        /// </summary>
        public DataSet ds = new DataSet();
        private void InitializeDatagrid(){
            // The union adds a '***' row labelled No Part Type that is always active. Every row
            // starts with INCLUDE false, and active codes sort ahead of inactive ones, then by
            // code.
            string txtSql = "SELECT '***' as CD46_CODE, 'No Part Type' as CD46_DESC,CAST(0 as bit) as INCLUDE, CAST(1 as bit) as CD46_ACTIVE " +
                "union SELECT CD46_CODE, CD46_DESC,CAST(0 as bit) as INCLUDE, CD46_ACTIVE FROM CD46 ORDER BY CD46_ACTIVE desc,  CD46_CODE";

            // Drops a CD46 table left from an earlier load so that the query fills a new table
            // under the same name.
            if (ds.Tables.Contains("CD46"))
                ds.Tables.Remove("CD46");
            _m_dbCompany.GetTableIntoDataSet(ds, "CD46", txtSql);
            // Users may only tick INCLUDE, because the view refuses new and deleted rows.
            ds.Tables["CD46"].DefaultView.AllowNew = false;
            dgPartType.DataSource = ds.Tables["CD46"].DefaultView;
            ds.Tables["CD46"].DefaultView.AllowDelete = false;
            dgPartType.Visible = true;
            // Splits the grid width 90/10 between the description column and the checkbox column.
            dgPartType.PercentageSizeColumns(new int[] { 90, 10 });
            tscPartType.MappingName = "CD46";

            //format columns
            colIncludePartType.AllowNull = false;

            // Both columns share one formatter, so a row's highlight and red text cover both cells
            // alike.
            colPartType.CellFormatHandler += new TxInterface.CellFormatEventHandler(HighlightPartTypeRows);
            colIncludePartType.CellFormatHandler += new TxInterface.CellFormatEventHandler(HighlightPartTypeRows);
            colIncludePartType.BoolValueChanged += new BoolValueChangedEventHandler(colIncludePartType_BoolValueChanged);

        }
        #endregion

        public System.Windows.Forms.CheckBox chkIncludePartType;
        public TxInterface.TxDataGrid dgPartType;
        private System.ComponentModel.IContainer components;

        public ucOrderRecommendation()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Insert any constructor code after the InitializeComponent call
            components = null;
        }
        /// <summary>
        /// Places itself at the parent panel's origin and sizes itself to fill the panel. The
        /// parent must be non-null, or reading its Width throws.
        /// </summary>
        public ucOrderRecommendation(Panel parent)
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Insert any constructor code after the InitializeComponent call
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                while (components != null)
		        {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region designer code (components)
        private TxInterface.TableStylesCollection tscPartType;
        private TxInterface.TextBoxColumn colPartType;
        private TxInterface.BoolColumn colIncludePartType;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkIncludePartType = new System.Windows.Forms.CheckBox();
            this.dgPartType = new TxInterface.TxDataGrid();
            this.tscPartType = new TxInterface.TableStylesCollection();
            this.colPartType = new TxInterface.TextBoxColumn();
            this.colIncludePartType = new TxInterface.BoolColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgPartType)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIncludePartType
            // 
            this.chkIncludePartType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludePartType.Location = new System.Drawing.Point(258, 45);
            this.chkIncludePartType.Name = "chkIncludePartType";
            this.chkIncludePartType.Size = new System.Drawing.Size(13, 13);
            this.chkIncludePartType.TabIndex = 19;
            this.chkIncludePartType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludePartType.CheckedChanged += new System.EventHandler(this.chkIncludePartType_CheckedChanged);
            // 
            // dgPartType
            // 
            this.dgPartType.AllowColumnMoving = false;
            this.dgPartType.AllowColumnResizing = false;
            this.dgPartType.AllowMouseWheelScroll = true;
            this.dgPartType.AllowRowDelete = false;
            this.dgPartType.AllowRowMoving = false;
            this.dgPartType.AllowRowResizing = false;
            this.dgPartType.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgPartType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPartType.CannotMoveRowsBefore = -1;
            this.dgPartType.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgPartType.CaptionVisible = false;
            this.dgPartType.CatchCmdKeys = false;
            this.dgPartType.DataMember = "";
            this.dgPartType.FlatMode = true;
            this.dgPartType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPartType.HScrollPosition = 0;
            this.dgPartType.IgnoreMiddleClick = false;
            this.dgPartType.IntelligentContextMenu = null;
            this.dgPartType.KeyboardComboBox = false;
            this.dgPartType.Location = new System.Drawing.Point(12, 41);
            this.dgPartType.Name = "dgPartType";
            this.dgPartType.OnlyDoubleClickOnCell = true;
            this.dgPartType.OnlySelectEntireRow = false;
            this.dgPartType.OnlySelectOneRow = false;
            this.dgPartType.OnlySingleClickOnCell = false;
            this.dgPartType.RequireMouseDownBeforeMouseUp = false;
            this.dgPartType.RightMouseSelects = false;
            this.dgPartType.SelectEntireRowOnCellClick = false;
            this.dgPartType.Size = new System.Drawing.Size(285, 404);
            this.dgPartType.TabIndex = 20;
            this.dgPartType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscPartType});
            this.dgPartType.VScrollPosition = 0;
            // 
            // tscPartType
            // 
            this.tscPartType.DataGrid = this.dgPartType;
            this.tscPartType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colPartType,
            this.colIncludePartType});
            this.tscPartType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscPartType.HeaderForeColor = System.Drawing.Color.White;
            this.tscPartType.RowHeadersVisible = false;
            this.tscPartType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscPartType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colPartType
            // 
            this.colPartType.CellFormatHandler = null;
            this.colPartType.ColumnNumber = 0;
            this.colPartType.Format = "";
            this.colPartType.FormatInfo = null;
            this.colPartType.HeaderText = "Part Type";
            this.colPartType.IsPhoneNumber = false;
            this.colPartType.MakeCellsUnEditable = true;
            this.colPartType.MappingName = "CD46_DESC";
            this.colPartType.MaxLength = 32767;
            this.colPartType.NullText = "";
            this.colPartType.ReadOnly = true;
            this.colPartType.Width = 75;
            // 
            // colIncludePartType
            // 
            this.colIncludePartType.CellFormatHandler = null;
            this.colIncludePartType.ColumnNumber = 0;
            this.colIncludePartType.MappingName = "INCLUDE";
            this.colIncludePartType.NullValue = "false";
            this.colIncludePartType.PaintRed = false;
            this.colIncludePartType.SingleClickCheckBoxChange = true;
            this.colIncludePartType.Width = 75;
            // 
            // ucOrderRecommendation
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkIncludePartType);
            this.Controls.Add(this.dgPartType);
            this.Name = "ucOrderRecommendation";
            this.Size = new System.Drawing.Size(401, 448);
            this.Load += new System.EventHandler(this.ucOrderRecommendation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPartType)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void ucOrderRecommendation_Load(object sender, System.EventArgs e) {
            this.InitializeDatagrid();
        }
        private void colIncludePartType_BoolValueChanged(object sender, BoolValueChangedEventArgs e) {
            try {
                // Unticking a row means not all part types are included, so the header box is
                // cleared. Its handler is detached meanwhile, because otherwise CheckedChanged
                // would set INCLUDE false on every row. Ticking a row leaves the header alone.
                if (e.Row < ds.Tables["CD46"].Rows.Count && e.BoolValue == false) {
                    chkIncludePartType.CheckedChanged -= new System.EventHandler(chkIncludePartType_CheckedChanged);
                    chkIncludePartType.Checked = false;
                    chkIncludePartType.CheckedChanged += new System.EventHandler(chkIncludePartType_CheckedChanged);
                    }
                }
            catch (Exception ex) {
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
                }
            }

        /// <summary>
        /// Copies the header state to every row. For example, ticking it sets INCLUDE true on all
        /// rows, including No Part Type.
        /// </summary>
        private void chkIncludePartType_CheckedChanged(object sender, System.EventArgs e) {
            foreach (DataRow dr in ds.Tables["CD46"].Rows) {
                dr["INCLUDE"] = chkIncludePartType.Checked;
                }
            }
        private void HighlightPartTypeRows(object sender, CellFormatEventArgs e) {
            // The current row gets the same colour as the table style's SelectionBackColor.
            if (e.Row == dgPartType.CurrentRowIndex) {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
                }
            // Reads through DefaultView so that e.Row matches the displayed order. The '***' row
            // is never red, because its CD46_ACTIVE is always 1.
            if (!((bool)ds.Tables["CD46"].DefaultView[e.Row]["CD46_ACTIVE"])) {
                e.ForeBrush = System.Drawing.Brushes.Red;
                }
            return;
            }

        }
    }
