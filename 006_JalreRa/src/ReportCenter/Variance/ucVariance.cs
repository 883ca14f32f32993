using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TxInterface;
using TxObjects;
using TxReport;
using MelveZo;

namespace JalreRa.ReportCenter.Variance
{
  /// <summary>
  /// Panel Class for displaying report generation parameters on the MDI.
  /// Includes filter selection by class as well as date ranges.
  /// </summary>
  public class ucVariance : JalreRa.ReportCenter.Common.ucBase
  {
    private System.ComponentModel.IContainer components;
    private Label label3;
    private Label label1;
    private Label label2;
    private TxInterface.ComboBox cmbUOM;
    private Label label4;
    private TxMaskedTextBox txtMinAmnt;
    private JalreRa.ReportCenter.Common.ucCustomerMaterialSelection ucCustomerMaterial;
    private DateTimePicker dtDateTo;
    private DateTimePicker dtDateFrom;
    /// <summary>
    /// This stays true until the Load handler has filled the controls. It stops the date range
    /// check from firing while the pickers are set up.
    /// </summary>
    private bool _bLoading = true;

    /// <summary>
    /// Constructor adds this panel to the panel collection in the InfoForm MDI form.
    /// </summary>
    /// <param name="parent"></param>
    public ucVariance(Panel parent)
    {
      InitializeComponent();
      // The components container is cleared straight after the designer code runs, so Dispose
      // finds nothing to release through it.
      components = null;
      this.Parent = parent;

      // The panel fills its host panel from the top-left corner, using the host's size at the time
      // it is constructed.
      this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
    }

    /// <summary>
    /// Release resources on form destroy
    /// </summary>
    /// <param name="disposing">Disposing type</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        while (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// On Load, Initialize date selection, the UOM combo with a color selection, and a
    /// Vairance Amount of Zero by default
    /// </summary>
    private void ucVariance_Load(object sender, EventArgs e)
    {
      dtDateFrom.Value = DateTime.Today;
      dtDateTo.Value = DateTime.Today;
      // All UOM rows are loaded, inactive ones too. They stay selectable and are marked through
      // the InactiveField setting and the colour handler.
      DataTable dtTable = _m_dbCompany.GetDataSet("SELECT cd04_code, cd04_desc, " +
        "cd04_active FROM CD04", "CD04").Tables[0];
      cmbUOM.DataSource = dtTable.DefaultView;
      cmbUOM.DisplayMember = "cd04_desc";
      cmbUOM.ValueMember = "cd04_code";
      cmbUOM.InactiveField = "cd04_active";
      // The combo's view is made read-only so the bound list cannot be changed through the
      // control.
      dtTable.DefaultView.AllowDelete = false;
      dtTable.DefaultView.AllowNew = false;
      // The colour handler is attached only after DataSource is set, because it indexes into that
      // DataView for each drawn item.
      cmbUOM.ComboItemFormatHandler += new TxInterface.ComboItemFormatEventHandler(ColourUOMs);

      // This sets a zero default so MinVarAmnt parses a value as soon as the panel opens.
      txtMinAmnt.UnMaskedText = "0.00";
      // Date validation is switched on only now, after both pickers hold today's date.
      _bLoading = false;
    }

    /// <summary>
    /// Local copy of a combo coloring visual UI guide - in this case for color
    /// which identifies inactive records (done by checking value of the _Active column
    /// for whatever the active flag is called in the database.
    /// </summary>
    /// <param name="sender">The combo box being displayed</param>
    /// <param name="e">The  row being displayed</param>
    private void ColourUOMs(Object sender, ComboItemFormatEventArgs e)
    {
      // The column is read as a bool, so every CD04 row needs a non-null active flag for the item
      // to draw.
      if (!(bool)((DataView)cmbUOM.DataSource)[e.Index]["CD04_ACTIVE"])
        e.ForeBrush = System.Drawing.Brushes.Red;
    }

    /// <summary>
    /// Standard validation that the Date To cannot preceed the Date From for a range
    /// </summary>
    private void dtDateTo_Validated(object sender, EventArgs e)
    {
      _validateDateRange(false);
    }

    /// <summary>
    /// Standard validation that the Date To cannot preceed the Date From for a range (if Date to is already preceded)
    /// </summary>
    private void dtDateFrom_Validated(object sender, EventArgs e)
    {
      _validateDateRange(true);
    }

    /// <summary>
    /// Validation routine called by both date from / to validation routines above.
    /// </summary>
    /// <param name="isDateFrom">True if Date from should be reset to end dat - false of end date should be reset to Start date</param>
    private void _validateDateRange(bool isDateFrom)
    {
      // During load, dates are assigned one after the other and may briefly be out of order.
      // Skipping the check then avoids a false warning.
      if (_bLoading) return;

      if (dtDateFrom.Value > dtDateTo.Value)
      {
        MelveZo.MessageDialogs.TxMessageDialog.Show("The End Date cannot precede the Start Date!", "Date Warning");

        // The picker being validated is the one pulled back into range. For example, with From set
        // to 10 March and To at 5 March, leaving From resets From to 5 March.
        if (isDateFrom)
        {
          dtDateFrom.Value = dtDateTo.Value;
          dtDateFrom.Focus();
        }
        else
        {
          dtDateTo.Value = dtDateFrom.Value;
          dtDateTo.Focus();
        }
      }
    }

    /// <summary>
    /// Public check run by the actual Report runner component here just before the report is run.
    /// </summary>
    public bool ValidateEntry()
    {
      // Common Customer Selection Validation Routine - the report name is just to identify the
      // report in the error message should validation not succeed
      return ucCustomerMaterial.ValidateEntry("Variance Report");
    }

    // Standard Visual Studio windows forms UI design method containing control instantiation code
    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.label3 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.cmbUOM = new TxInterface.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.txtMinAmnt = new TxInterface.TxMaskedTextBox();
      this.ucCustomerMaterial = new JalreRa.ReportCenter.Common.ucCustomerMaterialSelection();
      this.dtDateTo = new System.Windows.Forms.DateTimePicker();
      this.dtDateFrom = new System.Windows.Forms.DateTimePicker();
      this.SuspendLayout();
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(13, 12);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(65, 20);
      this.label3.TabIndex = 0;
      this.label3.Text = "Date From:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(286, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(52, 20);
      this.label1.TabIndex = 2;
      this.label1.Text = "Date To:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(13, 49);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(65, 20);
      this.label2.TabIndex = 4;
      this.label2.Text = "UOM:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cmbUOM
      // 
      this.cmbUOM.AllowDropListBoundChange = false;
      this.cmbUOM.AutoDropDownWidthSizing = true;
      this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
      this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
      this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
      this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
      this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
      this.cmbUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
      this.cmbUOM.ComboItemFormatHandler = null;
      this.cmbUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
      this.cmbUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
      this.cmbUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
      this.cmbUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
      this.cmbUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
      this.cmbUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbUOM.DropDownWithSpace = true;
      this.cmbUOM.EmptyDisplayMember = null;
      this.cmbUOM.EmptyValue = false;
      this.cmbUOM.EmptyValueMember = null;
      this.cmbUOM.FormattingEnabled = true;
      this.cmbUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
      this.cmbUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
      this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
      this.cmbUOM.InactiveField = null;
      this.cmbUOM.Location = new System.Drawing.Point(78, 48);
      this.cmbUOM.Name = "cmbUOM";
      this.cmbUOM.Size = new System.Drawing.Size(128, 22);
      this.cmbUOM.TabIndex = 5;
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(217, 49);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(121, 20);
      this.label4.TabIndex = 6;
      this.label4.Text = "Min Variance Amount:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtMinAmnt
      // 
      this.txtMinAmnt.AllowNegetives = true;
      this.txtMinAmnt.AllowNullValue = false;
      this.txtMinAmnt.DefaultMeridiem = "AM";
      this.txtMinAmnt.Location = new System.Drawing.Point(339, 49);
      this.txtMinAmnt.Masked = TxInterface.Mask.Currency;
      this.txtMinAmnt.MaxDecimalPlaces = 2;
      this.txtMinAmnt.MaxIntegerPlaces = 7;
      this.txtMinAmnt.Name = "txtMinAmnt";
      this.txtMinAmnt.Size = new System.Drawing.Size(100, 21);
      this.txtMinAmnt.TabIndex = 7;
      this.txtMinAmnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtMinAmnt.UnMaskedText = null;
      this.txtMinAmnt.UseErrorNotification = true;
      // 
      // ucCustomerMaterial
      // 
      this.ucCustomerMaterial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.ucCustomerMaterial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ucCustomerMaterial.Location = new System.Drawing.Point(76, 80);
      this.ucCustomerMaterial.Name = "ucCustomerMaterial";
      this.ucCustomerMaterial.Size = new System.Drawing.Size(468, 316);
      this.ucCustomerMaterial.TabIndex = 8;
      // 
      // dtDateTo
      // 
      this.dtDateTo.Location = new System.Drawing.Point(339, 12);
      this.dtDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
      this.dtDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.dtDateTo.Name = "dtDateTo";
      this.dtDateTo.Size = new System.Drawing.Size(200, 21);
      this.dtDateTo.TabIndex = 3;
      this.dtDateTo.Validated += new System.EventHandler(this.dtDateTo_Validated);
      // 
      // dtDateFrom
      // 
      this.dtDateFrom.Location = new System.Drawing.Point(78, 12);
      this.dtDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
      this.dtDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.dtDateFrom.Name = "dtDateFrom";
      this.dtDateFrom.Size = new System.Drawing.Size(200, 21);
      this.dtDateFrom.TabIndex = 1;
      this.dtDateFrom.Validated += new System.EventHandler(this.dtDateFrom_Validated);
      // 
      // ucVariance
      // 
      this.Controls.Add(this.dtDateFrom);
      this.Controls.Add(this.dtDateTo);
      this.Controls.Add(this.ucCustomerMaterial);
      this.Controls.Add(this.txtMinAmnt);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.cmbUOM);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label3);
      this.Name = "ucVariance";
      this.Size = new System.Drawing.Size(552, 386);
      this.Load += new System.EventHandler(this.ucVariance_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Public accessor to return the "Date From" as chosen by the user
    /// </summary>
    public DateTime DateFrom
    {
      // This returns the picker value as it stands, with no time trimming applied here.
      get
      {
        return dtDateFrom.Value;
      }
    }

    /// <summary>
    /// Public accessor to return the "Date To" as chosen by the user
    /// </summary>
    public DateTime DateTo
    {
      get
      {
        return dtDateTo.Value;
      }
    }

    /// <summary>
    /// Public accessor to return the UOM as chosen by the user
    /// </summary>
    public object UOM
    {
      get
      {
        // This is the cd04_code of the selected row, taken from ValueMember.
        return this.cmbUOM.SelectedValue;
      }
    }

    /// <summary>
    /// Public accessor to return the Minimum Variance Amount as chosen by the user
    /// </summary>
    public decimal MinVarAmnt
    {
      get
      {
        // An empty box counts as a zero minimum. Any other text goes through decimal.Parse using
        // the current culture.
        if (this.txtMinAmnt.UnMaskedText.Length == 0) return 0;
        else
          return decimal.Parse(this.txtMinAmnt.UnMaskedText);
      }
    }


    /// <summary>
    /// Public accessor to return the ByCustomer flag as chosen by the user
    /// </summary>
    public bool ByCustomer
    {
      get
      {
        return this.ucCustomerMaterial.ByCustomer;
      }
    }

    /// <summary>
    /// Public accessor to return the GroupsSelected flag as chosen by the user
    /// </summary>
    public int[] GroupsSelected
    {
      get
      {
        return this.ucCustomerMaterial.GroupsSelected;
      }
    }

    /// <summary>
    /// Public accessor to return the filter from the selected filter range on the UI
    /// </summary>
    public TxReport.ReportBase.TxReport.FilterType filter
    {
      get
      {
        // This filter decides which report constructor RC_Variance uses.
        return this.ucCustomerMaterial.Filter;
      }
    }

    /// <summary>
    /// Public accessor to return the Specific property as selected from the UI
    /// </summary>
    public string Specific
    {
      get
      {
        return this.ucCustomerMaterial.Specific;
      }
    }

    /// <summary>
    /// Public accessor to return the RangeFrom property as selected from the UI
    /// </summary>
    public string RangeFrom
    {
      get
      {
        return this.ucCustomerMaterial.RangeFrom;
      }
    }

    /// <summary>
    /// Public accessor to return the RangeTo property as selected from the UI
    /// </summary>
    public string RangeTo
    {
      get
      {
        return this.ucCustomerMaterial.RangeTo;
      }
    }

    DataView dv = new DataView();
  }
}
