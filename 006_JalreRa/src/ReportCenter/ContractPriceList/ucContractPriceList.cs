/*
 * Collects the settings for a contract price list report: an effective date and one of three
 * customer filters, which are a numeric customer-number range, an alphabetical range, or a
 * hand-built list of specific customers. Checking a filter's radio button enables that filter's
 * controls and disables and resets the other two. Specific customers live in a one-column
 * DataTable bound to the grid. A RowChanged handler strips blank and duplicate rows from it, and
 * the Search button appends customers picked through the search dialog. The public properties
 * expose the current choices, and ValidEntry checks them and builds a comma-separated customer
 * list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using static TxReport.ReportContractPriceList.Report_ContractPriceList;

using JalreRa.SearchDialog;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ContractPriceList
{
   /// <summary>
   /// Summary description for ucContractPriceList.
   /// </summary>
   public class ucContractPriceList : ucBase
   {
      #region Contstructors...

      public ucContractPriceList()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Makes the control fill the given panel by placing it at the panel's origin with the
      /// panel's width and height.
      /// </summary>
      public ucContractPriceList(System.Windows.Forms.Panel parent)
      {
         InitializeComponent();
         // Dispose checks components for null, so with this constructor it only runs the base
         // dispose.
         components = null;

         this.Parent = parent;
         this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
      }
      #endregion

      #region Class level Definitions...
      
      /// <summary>
      /// Specific is the fallback whenever neither the alphabetical nor the numeric radio button is
      /// checked.
      /// </summary>
      public CustomerFilter customerFilter
      {
         get
         {
            if (radSelectAlpha.Checked)
               return CustomerFilter.Alpha;
            else if (radSelectNumeric.Checked)
               return CustomerFilter.Numeric;
            else
               return CustomerFilter.Specific;
         }
      }

      /// <summary>
      /// The designer limits the From box to 1–99999 and the To box to 1–999999, so both values fit
      /// an int.
      /// </summary>
      public int NumericFrom
      {
         get
         {
            return Convert.ToInt32(udNumericFrom.Value);
         }
      }

      public int NumericTo
      {
         get
         {
            return Convert.ToInt32(udNumericTo.Value);
         }
      }

      public String AlphaFrom
      {
         get
         {
            return txtAlphaFrom.Text;
         }
      }

      public String AlphaTo
      {
         get
         {
            return txtAlphaTo.Text;
         }
      }

      public int[] SpecificCustomers
      {
         get
         {
            // The array follows the DefaultView order. Each cell is unboxed straight to int, so
            // this relies on the RowChanged handler having removed rows whose customer number was
            // left empty.
            int[] customerNumbers = new int[tblSpecificCustomers.DefaultView.Count];
            for (int i = 0; i < customerNumbers.Length; i++)
               customerNumbers[i] = (int) tblSpecificCustomers.DefaultView[i][0];

            return customerNumbers;
         }
      }

      public DateTime effectiveDate
      {
         get
         {
            return dtEffectiveDate.Value;
         }
      }

      /// <summary>
      /// Stays null until the Load handler calls CreateDataTable. The specific-selection helpers
      /// and SpecificCustomers need it, so they must not run before Load.
      /// </summary>
      DataTable tblSpecificCustomers = null;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.DateTimePicker dtEffectiveDate;
      private System.Windows.Forms.Label lblEffectiveDate;
      private System.Windows.Forms.GroupBox gCustomerSelection;
      private System.Windows.Forms.Button btnSearch;
      private TxInterface.TxDataGrid dgSpecificCustomers;
      private System.Windows.Forms.RadioButton radSelectSpecific;
      private System.Windows.Forms.TextBox txtAlphaTo;
      private System.Windows.Forms.TextBox txtAlphaFrom;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.RadioButton radSelectAlpha;
      private TxInterface.TxNumericUpDown udNumericTo;
      private TxInterface.TxNumericUpDown udNumericFrom;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.RadioButton radSelectNumeric;
      private TxInterface.TableStylesCollection tableStyles_SpecificCustomer;
      private TxInterface.MaskedTextBoxColumn col_CustomerNumber;
      /// <summary>
      /// Rebuilt by each ValidEntry call. Rows holding 12 and 40 give "12,40".
      /// </summary>
      string specificCustomers = "";
      #endregion

      #region Control Events...

      #region Load and Click Events...
      /// <summary>
      /// The table must exist before the numeric handler runs, because that handler calls
      /// EnableSpecificSelection, which clears the table.
      /// </summary>
      private void ucContractPriceList_Load(
          object sender,
          System.EventArgs e)
      {
         //Create some data tables.
         CreateDataTable();

         //Intialize the Select controls.
         radSelectNumeric_CheckedChanged(null, null);
      }

      /// <summary>
      /// Unchecking a radio button also raises CheckedChanged, so each of the three handlers acts
      /// only for the button that became checked.
      /// </summary>
      private void radSelectNumeric_CheckedChanged(
         object sender, 
         System.EventArgs e)
      {
         if (radSelectNumeric.Checked) //This will prevent the event method from being called twice.
         {
            EnableNumericSelection(true);
            EnableSpecificSelection(false);
            EnableAlphaSelection(false);         
         }
      }

      private void radSelectAlpha_CheckedChanged(
         object sender, 
         System.EventArgs e)
      {
         if (radSelectAlpha.Checked) //This will prevent the event method from being called twice.
         {
            EnableNumericSelection(false);
            EnableSpecificSelection(false);
            EnableAlphaSelection(true);         
         }
      }

      private void radSelectSpecific_CheckedChanged(
         object sender, 
         System.EventArgs e)
      {
         if (radSelectSpecific.Checked) //This will prevent the event method from being called twice.
         {
            EnableNumericSelection(false);
            EnableSpecificSelection(true);
            EnableAlphaSelection(false);         
         }
      }

      private void btnSearch_Click(
         object sender, 
         System.EventArgs e)
      {
         SearchCustomerDialog();
      }
      #endregion

      #region Actions events...
      /// <summary>
      /// ValidEntry runs first, so an empty alphabetical range or an empty specific list stops here
      /// after its warning.
      /// </summary>
      private void btnPreview_Click(
         object sender, 
         System.EventArgs e)
      {
         if (ValidEntry())
         {
            String sNumericFrom = udNumericFrom.Value.ToString();
            String sNumericTo = udNumericTo.Value.ToString();

            if (radSelectAlpha.Checked)
            {
               String sAlphaFrom = txtAlphaFrom.Text;
               String sAlphaTo = txtAlphaTo.Text;
            }
         }
      }
         

      #endregion

      #region Specific Customer Grid events...

      /// <summary>
      /// Rows.Add in SearchCustomerDialog raises this too, so picked customers go through the same
      /// checks as typed ones.
      /// </summary>
      private void tblSpecificCustomers_RowChanged(
         object sender, 
         System.Data.DataRowChangeEventArgs e)
      {
         // A grid index of -1 means there is no current row to inspect.
         if (dgSpecificCustomers.CurrentRowIndex < 0)
            return;

         //Dont allow empty rows, so kill them instantly.
         if (tblSpecificCustomers.DefaultView[dgSpecificCustomers.CurrentRowIndex][0] == DBNull.Value)
         {
             tblSpecificCustomers.DefaultView.Delete(dgSpecificCustomers.CurrentRowIndex);
             // Returning here keeps the duplicate scan from running against a row that was just
             // removed.
             return;
         }

         //Dont allow the same customer twice.
         for (int i = 0; i < tblSpecificCustomers.DefaultView.Count; i++)
         {
             if (tblSpecificCustomers.DefaultView[i].Row != e.Row)
             {
                 // The changed row is compared against every other row in the view; if its
                 // customer number is already present the newly edited row is the one removed, so
                 // the earlier entry survives.
                 if (e.Row[0].Equals(
                     tblSpecificCustomers.DefaultView[i][0]))
                 {
                     // For a newly added row, Delete removes it from the table outright.
                     e.Row.Delete();
                     TxMessageDialog.Show("You can not enter the same customer multiple times.", "GVRC0001W",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     return;
                 }
             }
         }        
      }
      #endregion
      #endregion
      
      #region Form Operations..
      /// <summary>
      /// Sets up the search dialog for a customer-only search, asks the main window to open it by
      /// sending a command message with this control's handle, and reads the result as soon as the
      /// send returns.
      /// </summary>
      private void SearchCustomerDialog()
      {
         // Every option is set on each call, so no settings left by an earlier search carry over.
         frmSearchDlg.SearchString  = "";
         frmSearchDlg.DoSearch      = false;
         frmSearchDlg.ReturnType    = SearchResult.ReturnTypes.Customer;
         frmSearchDlg.DisplayCustomer= true;
         frmSearchDlg.DisplaySite   = false;
         frmSearchDlg.DisplayService= false;

         WMessage.SendCommandMessage((int)this.Handle,  WMessage.WIN_WPARAM_TYPE.CMD_MAIN_SEARCH);

         //The user has selected a customer.
         if ((frmSearchDlg.SearchResult != null) && 
             (frmSearchDlg.SearchResult.CustomerID > 0))
         {
            tblSpecificCustomers.Rows.Add(
               new object[]{frmSearchDlg.SearchResult.Customer.Number});
         }       
      }    
      #endregion

      #region Helper Methods...

      /// <summary>
      /// Disabling resets the range to its widest setting, 1 through 999999, so an inactive filter
      /// keeps no stale values.
      /// </summary>
      private void EnableNumericSelection(bool enabled)
      {
         if (!enabled)
         {
            udNumericFrom.Value = 1;
            // The To box allows up to 999999 and starts there; this reset puts it back there.
            udNumericTo.Value   = 999999;
         }

         udNumericFrom.Enabled = enabled;
         udNumericTo.Enabled = enabled;
      }

      /// <summary>
      /// Disabling empties both boxes, so only the active filter holds any text.
      /// </summary>
      private void EnableAlphaSelection(bool enabled)
      {
         if (!enabled)
         {
            txtAlphaFrom.Text = "";
            txtAlphaTo.Text   = "";
         }

         txtAlphaFrom.Enabled = enabled;
         txtAlphaTo.Enabled   = enabled;  
      }

      /// <summary>
      /// Clearing on disable means switching away from Specific discards the whole list.
      /// </summary>
      private void EnableSpecificSelection(bool enabled)
      {
         if (!enabled)
         {
            //Clear the data in the grid.
            tblSpecificCustomers.Clear();
         }

         dgSpecificCustomers.Enabled = enabled;
         btnSearch.Enabled = enabled;  
      }

      /// <summary>
      /// The table name and column name match the grid's table-style and column-style mapping
      /// names, which is how the grid applies its styled Customer Number column to this table.
      /// </summary>
      private void CreateDataTable()
      {
         tblSpecificCustomers = new DataTable("tblSpecificCustomer");
         tblSpecificCustomers.Columns.Add("CustomerNumber", typeof(Int32));
         dgSpecificCustomers.DataSource = tblSpecificCustomers;
         col_CustomerNumber.NullText = "";

         // The handler is attached only after the grid is bound, so binding the empty table
         // triggers no checks.
         tblSpecificCustomers.RowChanged += new DataRowChangeEventHandler(tblSpecificCustomers_RowChanged); 
      }

      /// <summary>
      /// Returns false and shows a warning when the active filter has nothing usable. As a side
      /// effect it refills specificCustomers.
      /// </summary>
      private bool ValidEntry()
      {
         specificCustomers = "";
         // The range is rejected only when both boxes are empty. Filling either one is enough to
         // pass.
         if (radSelectAlpha.Checked && (txtAlphaTo.Text == "" && txtAlphaFrom.Text == ""))
         {
            TxMessageDialog.Show("Select a valid alphabetical range",
               "GVRC0001W");
            return false;
         }
         else if (radSelectSpecific.Checked)
         {
            foreach (DataRowView drv in tblSpecificCustomers.DefaultView)
            {
                // Empty cells and zero are skipped. A list holding only zeros therefore counts as
                // empty below.
                if (drv[0] != DBNull.Value && (int)drv[0] != 0)
                {
                    specificCustomers += drv[0].ToString() + ",";
                }                
            }

            if (specificCustomers.Length == 0)
            {
               TxMessageDialog.Show("At least one customer has to be selected",
                  "GVRC0001W");
               return false;
            }
            // Drops the trailing comma, so "12,40," becomes "12,40".
            specificCustomers = specificCustomers.Substring(0, specificCustomers.Length - 1);
         }

         // The numeric range is not checked further here, since its boxes already enforce their
         // minimum and maximum.
         return true;           
      }

      #endregion

      #region Dispose, InitializeComponent, and Main methods

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// components is null when the panel constructor built the control, and this check
				// covers that case.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtEffectiveDate = new System.Windows.Forms.DateTimePicker();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.gCustomerSelection = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSpecificCustomers = new TxInterface.TxDataGrid();
            this.tableStyles_SpecificCustomer = new TxInterface.TableStylesCollection();
            this.col_CustomerNumber = new TxInterface.MaskedTextBoxColumn();
            this.radSelectSpecific = new System.Windows.Forms.RadioButton();
            this.txtAlphaTo = new System.Windows.Forms.TextBox();
            this.txtAlphaFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radSelectAlpha = new System.Windows.Forms.RadioButton();
            this.udNumericTo = new TxInterface.TxNumericUpDown();
            this.udNumericFrom = new TxInterface.TxNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radSelectNumeric = new System.Windows.Forms.RadioButton();
            this.gCustomerSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // dtEffectiveDate
            // 
            this.dtEffectiveDate.Location = new System.Drawing.Point(96, 13);
            this.dtEffectiveDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEffectiveDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEffectiveDate.Name = "dtEffectiveDate";
            this.dtEffectiveDate.Size = new System.Drawing.Size(200, 21);
            this.dtEffectiveDate.TabIndex = 1;
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.Location = new System.Drawing.Point(-3, 12);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(96, 23);
            this.lblEffectiveDate.TabIndex = 0;
            this.lblEffectiveDate.Text = "Effective Date:";
            this.lblEffectiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gCustomerSelection
            // 
            this.gCustomerSelection.Controls.Add(this.btnSearch);
            this.gCustomerSelection.Controls.Add(this.dgSpecificCustomers);
            this.gCustomerSelection.Controls.Add(this.radSelectSpecific);
            this.gCustomerSelection.Controls.Add(this.txtAlphaTo);
            this.gCustomerSelection.Controls.Add(this.txtAlphaFrom);
            this.gCustomerSelection.Controls.Add(this.label4);
            this.gCustomerSelection.Controls.Add(this.label3);
            this.gCustomerSelection.Controls.Add(this.radSelectAlpha);
            this.gCustomerSelection.Controls.Add(this.udNumericTo);
            this.gCustomerSelection.Controls.Add(this.udNumericFrom);
            this.gCustomerSelection.Controls.Add(this.label2);
            this.gCustomerSelection.Controls.Add(this.label1);
            this.gCustomerSelection.Controls.Add(this.radSelectNumeric);
            this.gCustomerSelection.Location = new System.Drawing.Point(12, 47);
            this.gCustomerSelection.Name = "gCustomerSelection";
            this.gCustomerSelection.Size = new System.Drawing.Size(568, 128);
            this.gCustomerSelection.TabIndex = 2;
            this.gCustomerSelection.TabStop = false;
            this.gCustomerSelection.Text = "Customer Selection";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(456, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSpecificCustomers
            // 
            this.dgSpecificCustomers.AllowColumnMoving = false;
            this.dgSpecificCustomers.AllowColumnResizing = false;
            this.dgSpecificCustomers.AllowMouseWheelScroll = true;
            this.dgSpecificCustomers.AllowRowDelete = false;
            this.dgSpecificCustomers.AllowRowMoving = false;
            this.dgSpecificCustomers.AllowRowResizing = false;
            this.dgSpecificCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSpecificCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSpecificCustomers.CannotMoveRowsBefore = -1;
            this.dgSpecificCustomers.CaptionVisible = false;
            this.dgSpecificCustomers.CatchCmdKeys = false;
            this.dgSpecificCustomers.DataMember = "";
            this.dgSpecificCustomers.FlatMode = true;
            this.dgSpecificCustomers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgSpecificCustomers.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgSpecificCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSpecificCustomers.HScrollPosition = 0;
            this.dgSpecificCustomers.IgnoreMiddleClick = false;
            this.dgSpecificCustomers.IntelligentContextMenu = null;
            this.dgSpecificCustomers.KeyboardComboBox = false;
            this.dgSpecificCustomers.Location = new System.Drawing.Point(328, 48);
            this.dgSpecificCustomers.Name = "dgSpecificCustomers";
            this.dgSpecificCustomers.OnlyDoubleClickOnCell = true;
            this.dgSpecificCustomers.OnlySelectEntireRow = false;
            this.dgSpecificCustomers.OnlySelectOneRow = false;
            this.dgSpecificCustomers.OnlySingleClickOnCell = false;
            this.dgSpecificCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgSpecificCustomers.RightMouseSelects = false;
            this.dgSpecificCustomers.SelectEntireRowOnCellClick = false;
            this.dgSpecificCustomers.Size = new System.Drawing.Size(204, 72);
            this.dgSpecificCustomers.TabIndex = 11;
            this.dgSpecificCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyles_SpecificCustomer});
            this.dgSpecificCustomers.VScrollPosition = 0;
            // 
            // tableStyles_SpecificCustomer
            // 
            this.tableStyles_SpecificCustomer.DataGrid = this.dgSpecificCustomers;
            this.tableStyles_SpecificCustomer.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_CustomerNumber});
            this.tableStyles_SpecificCustomer.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStyles_SpecificCustomer.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyles_SpecificCustomer.MappingName = "tblSpecificCustomer";
            this.tableStyles_SpecificCustomer.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStyles_SpecificCustomer.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_CustomerNumber
            // 
            this.col_CustomerNumber.AllowNegetives = true;
            this.col_CustomerNumber.CellFormatHandler = null;
            this.col_CustomerNumber.ColumnNumber = 0;
            this.col_CustomerNumber.Format = "";
            this.col_CustomerNumber.FormatInfo = null;
            this.col_CustomerNumber.HeaderText = "Customer Number";
            this.col_CustomerNumber.IsPhoneNumber = false;
            this.col_CustomerNumber.MakeCellsUnEditable = false;
            this.col_CustomerNumber.MappingName = "CustomerNumber";
            this.col_CustomerNumber.MaskType = TxInterface.ColumnMaskTypes.Numeric;
            this.col_CustomerNumber.MaxDecimalNumbers = 0;
            this.col_CustomerNumber.MaxLength = 32767;
            this.col_CustomerNumber.MaxWholeNumbers = 6;
            this.col_CustomerNumber.NullText = "";
            this.col_CustomerNumber.Width = 200;
            // 
            // radSelectSpecific
            // 
            this.radSelectSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectSpecific.Location = new System.Drawing.Point(328, 20);
            this.radSelectSpecific.Name = "radSelectSpecific";
            this.radSelectSpecific.Size = new System.Drawing.Size(104, 24);
            this.radSelectSpecific.TabIndex = 10;
            this.radSelectSpecific.Text = "Specific";
            this.radSelectSpecific.CheckedChanged += new System.EventHandler(this.radSelectSpecific_CheckedChanged);
            // 
            // txtAlphaTo
            // 
            this.txtAlphaTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAlphaTo.Location = new System.Drawing.Point(196, 73);
            this.txtAlphaTo.MaxLength = 15;
            this.txtAlphaTo.Name = "txtAlphaTo";
            this.txtAlphaTo.Size = new System.Drawing.Size(108, 21);
            this.txtAlphaTo.TabIndex = 9;
            // 
            // txtAlphaFrom
            // 
            this.txtAlphaFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAlphaFrom.Location = new System.Drawing.Point(196, 45);
            this.txtAlphaFrom.MaxLength = 15;
            this.txtAlphaFrom.Name = "txtAlphaFrom";
            this.txtAlphaFrom.Size = new System.Drawing.Size(108, 21);
            this.txtAlphaFrom.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(160, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 23);
            this.label4.TabIndex = 8;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(160, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 6;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radSelectAlpha
            // 
            this.radSelectAlpha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectAlpha.Location = new System.Drawing.Point(160, 20);
            this.radSelectAlpha.Name = "radSelectAlpha";
            this.radSelectAlpha.Size = new System.Drawing.Size(96, 24);
            this.radSelectAlpha.TabIndex = 5;
            this.radSelectAlpha.Text = "Alphabetical";
            this.radSelectAlpha.CheckedChanged += new System.EventHandler(this.radSelectAlpha_CheckedChanged);
            // 
            // udNumericTo
            // 
            this.udNumericTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericTo.Location = new System.Drawing.Point(48, 73);
            this.udNumericTo.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udNumericTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericTo.Name = "udNumericTo";
            this.udNumericTo.SelectAllOnFocus = true;
            this.udNumericTo.Size = new System.Drawing.Size(72, 21);
            this.udNumericTo.TabIndex = 4;
            this.udNumericTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // udNumericFrom
            // 
            this.udNumericFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericFrom.Location = new System.Drawing.Point(48, 45);
            this.udNumericFrom.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.udNumericFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericFrom.Name = "udNumericFrom";
            this.udNumericFrom.SelectAllOnFocus = true;
            this.udNumericFrom.Size = new System.Drawing.Size(72, 21);
            this.udNumericFrom.TabIndex = 2;
            this.udNumericFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radSelectNumeric
            // 
            this.radSelectNumeric.Checked = true;
            this.radSelectNumeric.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectNumeric.Location = new System.Drawing.Point(12, 20);
            this.radSelectNumeric.Name = "radSelectNumeric";
            this.radSelectNumeric.Size = new System.Drawing.Size(104, 24);
            this.radSelectNumeric.TabIndex = 0;
            this.radSelectNumeric.TabStop = true;
            this.radSelectNumeric.Text = "Numeric";
            this.radSelectNumeric.CheckedChanged += new System.EventHandler(this.radSelectNumeric_CheckedChanged);
            // 
            // ucContractPriceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtEffectiveDate);
            this.Controls.Add(this.lblEffectiveDate);
            this.Controls.Add(this.gCustomerSelection);
            this.Name = "ucContractPriceList";
            this.Load += new System.EventHandler(this.ucContractPriceList_Load);
            this.gCustomerSelection.ResumeLayout(false);
            this.gCustomerSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
