/*
 * Provides the entry panel for the gate rate listing report: a gate rate combo and three option
 * checkboxes that RC_GateRateListing reads directly. When it loads, the combo is bound to a view
 * of gate rates that starts with an all-rates row, and each item is drawn in red once its expiry
 * date has passed. Choosing a rate turns the expired-contracts option on or off. VerifyEntry must
 * pass before the report is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using TxReport;

namespace JalreRa.ReportCenter.GateRateListing
{
  /// <summary>
  /// Summary description for ucGateRateListing.
  /// </summary>
  public class ucGateRateListing : Common.ucBase
  {
    public TxInterface.ComboBox cmbGateRate;
    private System.Windows.Forms.Label lblGateRate;
    public System.Windows.Forms.CheckBox chkHistory;
    public System.Windows.Forms.CheckBox chkExpired;
    public System.Windows.Forms.CheckBox chkPageBreak;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Attaches the control to the given panel and sizes it to fill the panel's full width and
    /// height.
    /// </summary>
    public ucGateRateListing(Panel parent)
    {
      InitializeComponent();
      components = null;

      this.Parent = parent;

      // Set Size of Panel
      this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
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
    private void InitializeComponent()
    {
      this.chkHistory = new System.Windows.Forms.CheckBox();
      this.cmbGateRate = new TxInterface.ComboBox();
      this.lblGateRate = new System.Windows.Forms.Label();
      this.chkExpired = new System.Windows.Forms.CheckBox();
      this.chkPageBreak = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // chkHistory
      // 
      this.chkHistory.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.chkHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkHistory.Location = new System.Drawing.Point(308, 44);
      this.chkHistory.Name = "chkHistory";
      this.chkHistory.Size = new System.Drawing.Size(220, 24);
      this.chkHistory.TabIndex = 3;
      this.chkHistory.Text = "Include Historical/Future Material Rates";
      this.chkHistory.UseVisualStyleBackColor = false;
      // 
      // cmbGateRate
      // 
      this.cmbGateRate.AllowDropListBoundChange = false;
      this.cmbGateRate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
      this.cmbGateRate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cmbGateRate.AutoDropDownWidthSizing = true;
      this.cmbGateRate.ComboBoxArrow = System.Drawing.Color.Black;
      this.cmbGateRate.ComboBoxBackground = System.Drawing.Color.White;
      this.cmbGateRate.ComboBoxBorder = System.Drawing.Color.Black;
      this.cmbGateRate.ComboBoxButton = System.Drawing.Color.LightGray;
      this.cmbGateRate.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
      this.cmbGateRate.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
      this.cmbGateRate.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
      this.cmbGateRate.ComboItemFormatHandler = null;
      this.cmbGateRate.DisabledComboBoxArrow = System.Drawing.Color.Black;
      this.cmbGateRate.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
      this.cmbGateRate.DisabledComboBoxBorder = System.Drawing.Color.Black;
      this.cmbGateRate.DisabledComboBoxButton = System.Drawing.Color.LightGray;
      this.cmbGateRate.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
      this.cmbGateRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbGateRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGateRate.DropDownWithSpace = true;
      this.cmbGateRate.EmptyDisplayMember = null;
      this.cmbGateRate.EmptyValue = false;
      this.cmbGateRate.EmptyValueMember = null;
      this.cmbGateRate.HighlightComboBoxArrow = System.Drawing.Color.Black;
      this.cmbGateRate.HighlightComboBoxBackground = System.Drawing.Color.White;
      this.cmbGateRate.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
      this.cmbGateRate.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
      this.cmbGateRate.InactiveField = null;
      this.cmbGateRate.Location = new System.Drawing.Point(96, 17);
      this.cmbGateRate.Name = "cmbGateRate";
      this.cmbGateRate.Size = new System.Drawing.Size(200, 22);
      this.cmbGateRate.TabIndex = 1;
      this.cmbGateRate.SelectedIndexChanged += new System.EventHandler(this.cmbGateRate_SelectedIndexChanged);
      // 
      // lblGateRate
      // 
      this.lblGateRate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.lblGateRate.ForeColor = System.Drawing.Color.SeaGreen;
      this.lblGateRate.Location = new System.Drawing.Point(20, 17);
      this.lblGateRate.Name = "lblGateRate";
      this.lblGateRate.Size = new System.Drawing.Size(68, 23);
      this.lblGateRate.TabIndex = 0;
      this.lblGateRate.Text = "Gate Rate:";
      this.lblGateRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // chkExpired
      // 
      this.chkExpired.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.chkExpired.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkExpired.Location = new System.Drawing.Point(308, 16);
      this.chkExpired.Name = "chkExpired";
      this.chkExpired.Size = new System.Drawing.Size(220, 24);
      this.chkExpired.TabIndex = 2;
      this.chkExpired.Text = "Include Expired Contracts";
      this.chkExpired.UseVisualStyleBackColor = false;
      // 
      // chkPageBreak
      // 
      this.chkPageBreak.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.chkPageBreak.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkPageBreak.Location = new System.Drawing.Point(308, 74);
      this.chkPageBreak.Name = "chkPageBreak";
      this.chkPageBreak.Size = new System.Drawing.Size(220, 24);
      this.chkPageBreak.TabIndex = 4;
      this.chkPageBreak.Text = "Include Page Break Between Contracts";
      this.chkPageBreak.UseVisualStyleBackColor = false;
      this.chkPageBreak.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // ucGateRateListing
      // 
      this.Controls.Add(this.chkPageBreak);
      this.Controls.Add(this.chkExpired);
      this.Controls.Add(this.lblGateRate);
      this.Controls.Add(this.cmbGateRate);
      this.Controls.Add(this.chkHistory);
      this.Name = "ucGateRateListing";
      this.Load += new System.EventHandler(this.ucGateRateListing_Load);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// The first row, id -1 and name ' - All -', takes the current time as its date, so it is not
    /// before today when loaded. The other rows are lf10h records with no lf10h_cust, and they use
    /// the current time when lf10h_edte is null.
    /// </summary>
    private void ucGateRateListing_Load(object sender, System.EventArgs e)
    {
      // Load Gate Rates
      cmbGateRate.DataSource = _m_dbCompany.GetDataView(" Select -1 as id, ' - All -' as name, GetDate() as expdate from lf10h union select lf10h_id as id, lf10h_desc as name, isnull(lf10h_edte, GetDate()) as expdate from lf10h where lf10h_cust is null", "Gates");
      // The id column is what SelectedValue returns, and RC_GateRateListing casts it to int.
      cmbGateRate.ValueMember = "id";
      cmbGateRate.DisplayMember = "name";

      // Attach to delegate
      this.cmbGateRate.ComboItemFormatHandler += new TxInterface.ComboItemFormatEventHandler(this.ColourExpiredRed);
    }

    /// <summary>
    /// Finds the row being drawn by its e.Index in the bound DataView. For example, an expdate of
    /// yesterday is before DateTime.Today (midnight) and is drawn in red, while a time later today
    /// is not.
    /// </summary>
    private void ColourExpiredRed(object sender, TxInterface.ComboItemFormatEventArgs e)
    {
      DateTime metDate = Convert.ToDateTime(((System.Data.DataView)((TxInterface.ComboBox)sender).DataSource)[e.Index]["expdate"].ToString());
      if (metDate < DateTime.Today)
      {
        e.ForeBrush = Brushes.Red;
      }
    }

    private void cmbGateRate_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The expired-contracts option applies only when the all-rates row (value -1) is selected,
      // so choosing a single rate disables it.
      chkExpired.Enabled = (cmbGateRate.SelectedValue.ToString() == "-1");
    }

    public bool VerifyEntry()
    {
      // Check the gate rate
      if (cmbGateRate.SelectedValue == null)
      {
        TxMessageDialog.Show ("'Gate Rate' is a required field!", "Gate Rate Listing");
        cmbGateRate.Focus();
        return false;
      }
      return true;
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
    }
  }
}
