/*
 * Lists the distinct import batches in table IT01 whose batch time falls in a chosen date range,
 * in a read-only grid. On load, both date pickers are set to today and the grid is filled. Each
 * later change to either picker runs the query again. The grid's table style maps to "IT01" and
 * shows only the batch time and user columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TxInterface;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ImportDisposalTickets
{
	/// <summary>
	/// User control to be used when user wants to import disposal tickets
	/// </summary>
	public class ucImportDisposalTickets : ucBase
	{
        #region Data Members

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.DateTimePicker dtBatchDateFrom;
		private System.Windows.Forms.Label lblBatchDate;
		public System.Windows.Forms.DateTimePicker dtBatchDateTo;
		private System.Windows.Forms.Label label1;
		private TxInterface.TableStylesCollection tscBatch;
		private TxInterface.TextBoxColumn colBatchTime;
        private TxInterface.TextBoxColumn colBatchUser;
        public TxInterface.TxDataGrid dgBatch;

        #endregion
        #region Construction and Destruction

        /// <summary>
		/// Construct the User Control.
		/// </summary>
		public ucImportDisposalTickets()
		{
			InitializeComponent();
			this.components = null;
		}//end 'New'

        /// <summary>
		/// Construct the User Control.
		/// </summary>
		/// <param name="parent">The parent panel which will hold this control.</param>
		public ucImportDisposalTickets(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			this.components = null;

			// Parent must be set before SetBounds, which sizes the control to fill that panel.
			this.Parent = parent;
			this.SetBounds(0,0,Parent.Width,Parent.Height);
		}//end 'New'

        #endregion

        #region Private Methods

        private void ucImportDisposalTickets_Load(object sender, EventArgs e)
        {
            dtBatchDateFrom.Value = DateTime.Today;
            dtBatchDateTo.Value = DateTime.Today;
            // Called directly so the grid fills even when the pickers already hold today and raise
            // no change event.
            RefreshGrid();
        }

        private void dtBatchDateFrom_ValueChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void dtBatchDateTo_ValueChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            // The upper bound is the day after To and exclusive, so all of the To day is included.
            // For example, From and To on the same day D give >= D and < D+1 as yyyyMMdd strings.
            // DISTINCT also covers IT01_BATCHNUM, so two batches with the same time and user give
            // two rows.
            string sql = "SELECT DISTINCT IT01_BATCHTIME, IT01_USER, IT01_BATCHNUM FROM IT01 WHERE " + 
                "IT01_BATCHTIME >= '" + dtBatchDateFrom.Value.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' AND " 
                + " IT01_BATCHTIME < '" + dtBatchDateTo.Value.Date.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";

            var dvBatches = _m_dbCompany.GetDataView(sql, "IT01");
            
            // The view blocks delete, edit and insert, so the grid cannot change the rows.
            dvBatches.AllowDelete = false;
            dvBatches.AllowEdit = false;
            dvBatches.AllowNew = false;

            dgBatch.DataSource = dvBatches;
            // Splits the width 60/40 between the two styled columns, batch time and user.
            dgBatch.PercentageSizeColumns(new[] { 60, 40 });
        }

        #endregion

        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.dtBatchDateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblBatchDate = new System.Windows.Forms.Label();
            this.dtBatchDateTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dgBatch = new TxInterface.TxDataGrid();
            this.tscBatch = new TxInterface.TableStylesCollection();
            this.colBatchTime = new TxInterface.TextBoxColumn();
            this.colBatchUser = new TxInterface.TextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgBatch)).BeginInit();
            this.SuspendLayout();
            // 
            // dtBatchDateFrom
            // 
            this.dtBatchDateFrom.Location = new System.Drawing.Point(165, 30);
            this.dtBatchDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtBatchDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtBatchDateFrom.Name = "dtBatchDateFrom";
            this.dtBatchDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtBatchDateFrom.TabIndex = 3;
            this.dtBatchDateFrom.ValueChanged += new System.EventHandler(this.dtBatchDateFrom_ValueChanged);
            // 
            // lblBatchDate
            // 
            this.lblBatchDate.Location = new System.Drawing.Point(23, 29);
            this.lblBatchDate.Name = "lblBatchDate";
            this.lblBatchDate.Size = new System.Drawing.Size(136, 23);
            this.lblBatchDate.TabIndex = 2;
            this.lblBatchDate.Text = "Ticket Batch Date From:";
            this.lblBatchDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtBatchDateTo
            // 
            this.dtBatchDateTo.Location = new System.Drawing.Point(165, 57);
            this.dtBatchDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtBatchDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtBatchDateTo.Name = "dtBatchDateTo";
            this.dtBatchDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtBatchDateTo.TabIndex = 5;
            this.dtBatchDateTo.ValueChanged += new System.EventHandler(this.dtBatchDateTo_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(23, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ticket Batch Date To:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgBatch
            // 
            this.dgBatch.AllowColumnMoving = false;
            this.dgBatch.AllowColumnResizing = false;
            this.dgBatch.AllowMouseWheelScroll = true;
            this.dgBatch.AllowRowDelete = false;
            this.dgBatch.AllowRowMoving = false;
            this.dgBatch.AllowRowResizing = false;
            this.dgBatch.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgBatch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgBatch.CannotMoveRowsBefore = -1;
            this.dgBatch.CaptionVisible = false;
            this.dgBatch.CatchCmdKeys = false;
            this.dgBatch.DataMember = "";
            this.dgBatch.FlatMode = true;
            this.dgBatch.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgBatch.HScrollPosition = 0;
            this.dgBatch.IgnoreMiddleClick = false;
            this.dgBatch.IntelligentContextMenu = null;
            this.dgBatch.KeyboardComboBox = false;
            this.dgBatch.Location = new System.Drawing.Point(17, 110);
            this.dgBatch.Name = "dgBatch";
            this.dgBatch.OnlyDoubleClickOnCell = true;
            this.dgBatch.OnlySelectEntireRow = false;
            this.dgBatch.OnlySelectOneRow = false;
            this.dgBatch.OnlySingleClickOnCell = false;
            this.dgBatch.RequireMouseDownBeforeMouseUp = false;
            this.dgBatch.RightMouseSelects = false;
            this.dgBatch.SelectEntireRowOnCellClick = true;
            this.dgBatch.Size = new System.Drawing.Size(474, 364);
            this.dgBatch.TabIndex = 6;
            this.dgBatch.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscBatch});
            this.dgBatch.VScrollPosition = 0;
            // 
            // tscBatch
            // 
            this.tscBatch.DataGrid = this.dgBatch;
            this.tscBatch.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colBatchTime,
            this.colBatchUser});
            this.tscBatch.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscBatch.HeaderForeColor = System.Drawing.Color.White;
            this.tscBatch.MappingName = "IT01";
            this.tscBatch.RowHeadersVisible = false;
            this.tscBatch.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscBatch.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colBatchTime
            // 
            this.colBatchTime.CellFormatHandler = null;
            this.colBatchTime.ColumnNumber = 0;
            this.colBatchTime.Format = "";
            this.colBatchTime.FormatInfo = null;
            this.colBatchTime.HeaderText = "Batch Time";
            this.colBatchTime.IsPhoneNumber = false;
            this.colBatchTime.MakeCellsUnEditable = true;
            this.colBatchTime.MappingName = "IT01_BATCHTIME";
            this.colBatchTime.MaxLength = 32767;
            this.colBatchTime.NullText = "";
            this.colBatchTime.ReadOnly = true;
            this.colBatchTime.Width = 75;
            // 
            // colBatchUser
            // 
            this.colBatchUser.CellFormatHandler = null;
            this.colBatchUser.ColumnNumber = 0;
            this.colBatchUser.Format = "";
            this.colBatchUser.FormatInfo = null;
            this.colBatchUser.HeaderText = "User";
            this.colBatchUser.IsPhoneNumber = false;
            this.colBatchUser.MakeCellsUnEditable = true;
            this.colBatchUser.MappingName = "IT01_USER";
            this.colBatchUser.MaxLength = 32767;
            this.colBatchUser.NullText = "";
            this.colBatchUser.ReadOnly = true;
            this.colBatchUser.Width = 75;
            // 
            // ucImportDisposalTickets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgBatch);
            this.Controls.Add(this.dtBatchDateTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtBatchDateFrom);
            this.Controls.Add(this.lblBatchDate);
            this.Name = "ucImportDisposalTickets";
            this.Load += new System.EventHandler(this.ucImportDisposalTickets_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgBatch)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion
    }
}
