/*
 * Supplies the selection panel for the Overpaid Invoices report. Three radio buttons choose
 * between a date range, an invoice number range and a customer number range, and a shared handler
 * shows only the From, to and To controls of the checked choice. The constructor places the panel
 * in a host Panel and sizes it to fill that panel, and the report builder reads the public
 * controls.
 */
using System;
using System.Windows.Forms;

using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.OverpaidInvoices
{
   public class ucOverpaidInvoices : ucBase
   {
      private System.ComponentModel.IContainer components;
      //---------------------------------------------------------------------
      public  ucOverpaidInvoices(Panel parent)
      {
         InitializeComponent();
         //---------------------------------------------------------------------
         Parent = parent;
         SetBounds(0,0,parent.Size.Width,parent.Size.Height);
         //---------------------------------------------------------------------
      }
      //---------------------------------------------------------------------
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
      //-----------------------------------------------------------------------------------------------
      private void rbSelection_CheckedChanged(object sender, EventArgs e)
      {
         //----------------------------------------------------------------------------------
         dtpDateFrom.Visible = dtpDateTo.Visible = lblToDate.Visible    = rbDate.Checked;
         // All three radio buttons share this handler, and each line ties one group's visibility
         // to its own button, so whichever button raises the event, the whole panel is brought
         // into step. The date controls start visible because rbDate starts checked.
         udCustFrom.Visible = udCustTo.Visible = lblToCust.Visible      = rbCust.Checked;
         udFirstInvoice.Visible = udLastInvoice.Visible = lblToInvc.Visible = rbInv.Checked;
         //----------------------------------------------------------------------------------
      }
      //-----------------------------------------------------------------------------------------------
      #region Designer Code
      private void InitializeComponent()
      {
         this.udCustTo = new TxInterface.TxNumericUpDown();
         this.udCustFrom = new TxInterface.TxNumericUpDown();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
         this.udLastInvoice = new TxInterface.TxNumericUpDown();
         this.rbCust = new System.Windows.Forms.RadioButton();
         this.rbInv = new System.Windows.Forms.RadioButton();
         this.lblToCust = new System.Windows.Forms.Label();
         this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
         this.udFirstInvoice = new TxInterface.TxNumericUpDown();
         this.lblToDate = new System.Windows.Forms.Label();
         this.lblToInvc = new System.Windows.Forms.Label();
         this.rbDate = new System.Windows.Forms.RadioButton();
         ((System.ComponentModel.ISupportInitialize)(this.udCustTo)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udCustFrom)).BeginInit();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udLastInvoice)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udFirstInvoice)).BeginInit();
         this.SuspendLayout();
         // 
         // udCustTo
         // 
         this.udCustTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.udCustTo.Location = new System.Drawing.Point(201, 112);
         this.udCustTo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
         this.udCustTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.udCustTo.Name = "udCustTo";
         this.udCustTo.SelectAllOnFocus = true;
         this.udCustTo.Size = new System.Drawing.Size(72, 21);
         this.udCustTo.TabIndex = 6;
         this.udCustTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
         this.udCustTo.Visible = false;
         // 
         // udCustFrom
         // 
         this.udCustFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.udCustFrom.Location = new System.Drawing.Point(100, 112);
         this.udCustFrom.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
         this.udCustFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.udCustFrom.Name = "udCustFrom";
         this.udCustFrom.SelectAllOnFocus = true;
         this.udCustFrom.Size = new System.Drawing.Size(72, 21);
         this.udCustFrom.TabIndex = 5;
         this.udCustFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.udCustFrom.Visible = false;
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.dtpDateFrom);
         this.groupBox1.Controls.Add(this.udCustTo);
         this.groupBox1.Controls.Add(this.udCustFrom);
         this.groupBox1.Controls.Add(this.udLastInvoice);
         this.groupBox1.Controls.Add(this.rbCust);
         this.groupBox1.Controls.Add(this.rbInv);
         this.groupBox1.Controls.Add(this.lblToCust);
         this.groupBox1.Controls.Add(this.dtpDateTo);
         this.groupBox1.Controls.Add(this.udFirstInvoice);
         this.groupBox1.Controls.Add(this.lblToDate);
         this.groupBox1.Controls.Add(this.lblToInvc);
         this.groupBox1.Controls.Add(this.rbDate);
         this.groupBox1.Location = new System.Drawing.Point(28, 27);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(543, 154);
         this.groupBox1.TabIndex = 7;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Selection Type";
         // 
         // dtpDateFrom
         // 
         this.dtpDateFrom.Location = new System.Drawing.Point(84, 36);
         this.dtpDateFrom.Name = "dtpDateFrom";
         this.dtpDateFrom.Size = new System.Drawing.Size(200, 21);
         this.dtpDateFrom.TabIndex = 15;
         // 
         // udLastInvoice
         // 
         this.udLastInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.udLastInvoice.Location = new System.Drawing.Point(249, 74);
         this.udLastInvoice.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
         this.udLastInvoice.Name = "udLastInvoice";
         this.udLastInvoice.SelectAllOnFocus = true;
         this.udLastInvoice.Size = new System.Drawing.Size(120, 21);
         this.udLastInvoice.TabIndex = 11;
         this.udLastInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.udLastInvoice.Visible = false;
         // 
         // rbCust
         // 
         this.rbCust.AutoSize = true;
         this.rbCust.Location = new System.Drawing.Point(22, 114);
         this.rbCust.Name = "rbCust";
         this.rbCust.Size = new System.Drawing.Size(71, 17);
         this.rbCust.TabIndex = 7;
         this.rbCust.Text = "Customer";
         this.rbCust.UseVisualStyleBackColor = true;
         this.rbCust.CheckedChanged += new System.EventHandler(this.rbSelection_CheckedChanged);
         // 
         // rbInv
         // 
         this.rbInv.AutoSize = true;
         this.rbInv.Location = new System.Drawing.Point(22, 76);
         this.rbInv.Name = "rbInv";
         this.rbInv.Size = new System.Drawing.Size(60, 17);
         this.rbInv.TabIndex = 8;
         this.rbInv.Text = "Invoice";
         this.rbInv.UseVisualStyleBackColor = true;
         this.rbInv.CheckedChanged += new System.EventHandler(this.rbSelection_CheckedChanged);
         // 
         // lblToCust
         // 
         this.lblToCust.AutoSize = true;
         this.lblToCust.Location = new System.Drawing.Point(178, 116);
         this.lblToCust.Name = "lblToCust";
         this.lblToCust.Size = new System.Drawing.Size(17, 13);
         this.lblToCust.TabIndex = 13;
         this.lblToCust.Text = "to";
         this.lblToCust.Visible = false;
         // 
         // dtpDateTo
         // 
         this.dtpDateTo.Location = new System.Drawing.Point(313, 36);
         this.dtpDateTo.Name = "dtpDateTo";
         this.dtpDateTo.Size = new System.Drawing.Size(200, 21);
         this.dtpDateTo.TabIndex = 16;
         // 
         // udFirstInvoice
         // 
         this.udFirstInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.udFirstInvoice.Location = new System.Drawing.Point(100, 74);
         this.udFirstInvoice.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
         this.udFirstInvoice.Name = "udFirstInvoice";
         this.udFirstInvoice.SelectAllOnFocus = true;
         this.udFirstInvoice.Size = new System.Drawing.Size(120, 21);
         this.udFirstInvoice.TabIndex = 10;
         this.udFirstInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.udFirstInvoice.Visible = false;
         // 
         // lblToDate
         // 
         this.lblToDate.AutoSize = true;
         this.lblToDate.Location = new System.Drawing.Point(290, 40);
         this.lblToDate.Name = "lblToDate";
         this.lblToDate.Size = new System.Drawing.Size(17, 13);
         this.lblToDate.TabIndex = 14;
         this.lblToDate.Text = "to";
         // 
         // lblToInvc
         // 
         this.lblToInvc.AutoSize = true;
         this.lblToInvc.Location = new System.Drawing.Point(226, 78);
         this.lblToInvc.Name = "lblToInvc";
         this.lblToInvc.Size = new System.Drawing.Size(17, 13);
         this.lblToInvc.TabIndex = 12;
         this.lblToInvc.Text = "to";
         this.lblToInvc.Visible = false;
         // 
         // rbDate
         // 
         this.rbDate.AutoSize = true;
         this.rbDate.Checked = true;
         this.rbDate.Location = new System.Drawing.Point(22, 38);
         this.rbDate.Name = "rbDate";
         this.rbDate.Size = new System.Drawing.Size(48, 17);
         this.rbDate.TabIndex = 9;
         this.rbDate.TabStop = true;
         this.rbDate.Text = "Date";
         this.rbDate.UseVisualStyleBackColor = true;
         this.rbDate.CheckedChanged += new System.EventHandler(this.rbSelection_CheckedChanged);
         // 
         // ucOverpaidInvoices
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.groupBox1);
         this.Name = "ucOverpaidInvoices";
         this.Size = new System.Drawing.Size(607, 226);
         ((System.ComponentModel.ISupportInitialize)(this.udCustTo)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udCustFrom)).EndInit();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udLastInvoice)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udFirstInvoice)).EndInit();
         this.ResumeLayout(false);

      }
      /// <summary>
      /// Public so that RC_OverpaidInvoices can read the chosen bounds, while the labels and the
      /// group box stay private.
      /// </summary>
      public TxInterface.TxNumericUpDown udCustTo;
      public TxInterface.TxNumericUpDown udCustFrom;
      private System.Windows.Forms.GroupBox groupBox1;
      public System.Windows.Forms.RadioButton rbCust;
      public System.Windows.Forms.RadioButton rbInv;
      public System.Windows.Forms.RadioButton rbDate;
      private System.Windows.Forms.Label lblToDate;
      private System.Windows.Forms.Label lblToCust;
      private System.Windows.Forms.Label lblToInvc;
      public TxInterface.TxNumericUpDown udLastInvoice;
      public TxInterface.TxNumericUpDown udFirstInvoice;
      public System.Windows.Forms.DateTimePicker dtpDateFrom;
      public System.Windows.Forms.DateTimePicker dtpDateTo;
      #endregion
   }
}
