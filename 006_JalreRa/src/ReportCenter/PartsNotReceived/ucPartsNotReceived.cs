/*
 * Gathers the options for the Parts Not Received report: one sort order from three radio buttons
 * and a vendor code from a combo box. The combo is filled from VE01 in the Load handler.
 * UpdatePublicMembers copies the current choices into public fields that RC_PartsNotReceived
 * reads, so it needs Load to have run, because SelectedValue is null while the combo is empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxObjects;
using TxInterface;

namespace JalreRa.ReportCenter.PartsNotReceived
{
	/// <summary>
	/// Summary description for ucPartsNotReceived.
	/// </summary>
	public class ucPartsNotReceived : ucBase
	{
		#region Public Member Variables
		/// <summary>
		/// VE01_CODE of the chosen vendor; "--" when the added "- ALL -" row is chosen.
		/// </summary>
		public string strVendorSelection;
		public bool byDate;
		public bool byVendor;
		public bool byPart;
		#endregion
		#region Controls
        private System.Windows.Forms.Label label1;
		public System.Windows.Forms.RadioButton radPart;
		public System.Windows.Forms.RadioButton radVendor;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radDate;
		#endregion
		#region Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ucPartsNotReceived( System.Windows.Forms.Panel parent )
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.Parent = parent;
            this.SetBounds( 0,
                   0,
                   parent.Size.Width,
                   parent.Size.Height );
        }

		private void InitializeVendorCombo()
		{
			// The query adds one row with code "--", name "- ALL -" and active 1 to the VE01 rows.
			// The ORDER BY sorts the whole union by active flag, then by code, so SelectedIndex 0
			// picks whichever row sorts first.
			DataView dvVendor = _m_dbCompany.GetDataView( "SELECT '--' AS VE01_CODE, '- ALL -' AS VE01_NAME, 1 AS VE01_ACTIVE UNION ALL SELECT VE01_CODE, VE01_NAME, VE01_ACTIVE FROM VE01 order by VE01_ACTIVE desc, VE01_CODE" ,"VE01" );
			cmbVendor.DataSource = dvVendor;
			cmbVendor.DisplayMember = "VE01_NAME";
			cmbVendor.ValueMember = "VE01_CODE";
			cmbVendor.InactiveField = "VE01_ACTIVE";
			cmbVendor.SelectedIndex = 0;
		}
		#endregion
		#region Controls
		public TxInterface.ComboBox cmbVendor;
		
		#endregion
		public void UpdatePublicMembers()
		{
			// Update sort options and vendor selection
			byDate = radDate.Checked;
			byVendor = radVendor.Checked;
			byPart = radPart.Checked;
			strVendorSelection = cmbVendor.SelectedValue.ToString();
		}

		private void ucPartsNotReceived_Load(object sender, System.EventArgs e)
		{
			InitializeVendorCombo();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbVendor = new TxInterface.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radVendor = new System.Windows.Forms.RadioButton();
			this.radDate = new System.Windows.Forms.RadioButton();
			this.radPart = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 4, 99 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 68, 23 );
			this.label1.TabIndex = 1;
			this.label1.Text = "Vendor:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbVendor
			// 
			this.cmbVendor.AllowDropListBoundChange = false;
			this.cmbVendor.AutoDropDownWidthSizing = true;
			this.cmbVendor.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVendor.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbVendor.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVendor.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVendor.ComboBoxItemBorder = System.Drawing.Color.FromArgb( ((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)) );
			this.cmbVendor.ComboBoxSelection = System.Drawing.Color.FromArgb( ((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)) );
			this.cmbVendor.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbVendor.ComboItemFormatHandler = null;
			this.cmbVendor.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVendor.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbVendor.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVendor.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVendor.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbVendor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVendor.DropDownWithSpace = true;
			this.cmbVendor.EmptyDisplayMember = null;
			this.cmbVendor.EmptyValue = false;
			this.cmbVendor.EmptyValueMember = null;
			this.cmbVendor.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVendor.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbVendor.HighlightComboBoxBorder = System.Drawing.Color.FromArgb( ((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)) );
			this.cmbVendor.HighlightComboBoxButton = System.Drawing.Color.FromArgb( ((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)) );
			this.cmbVendor.InactiveField = "";
			this.cmbVendor.Location = new System.Drawing.Point( 72, 99 );
			this.cmbVendor.Name = "cmbVendor";
			this.cmbVendor.Size = new System.Drawing.Size( 352, 22 );
			this.cmbVendor.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.radPart );
			this.groupBox1.Controls.Add( this.radVendor );
			this.groupBox1.Controls.Add( this.radDate );
			this.groupBox1.Location = new System.Drawing.Point( 24, 22 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 400, 54 );
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sort Options";
			// 
			// radVendor
			// 
			this.radVendor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radVendor.Location = new System.Drawing.Point( 145, 22 );
			this.radVendor.Name = "radVendor";
			this.radVendor.Size = new System.Drawing.Size( 102, 24 );
			this.radVendor.TabIndex = 1;
			this.radVendor.Text = "By Vendor";
			// 
			// radDate
			// 
			this.radDate.Checked = true;
			this.radDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDate.Location = new System.Drawing.Point( 6, 22 );
			this.radDate.Name = "radDate";
			this.radDate.Size = new System.Drawing.Size( 102, 24 );
			this.radDate.TabIndex = 0;
			this.radDate.TabStop = true;
			this.radDate.Text = "By Date";
			// 
			// radPart
			// 
			this.radPart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radPart.Location = new System.Drawing.Point( 289, 22 );
			this.radPart.Name = "radPart";
			this.radPart.Size = new System.Drawing.Size( 102, 24 );
			this.radPart.TabIndex = 2;
			this.radPart.Text = "By Part Number";
			// 
			// ucPartsNotReceived
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.groupBox1 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.cmbVendor );
			this.Name = "ucPartsNotReceived";
			this.Size = new System.Drawing.Size( 612, 393 );
			this.Load += new System.EventHandler(this.ucPartsNotReceived_Load);
			this.groupBox1.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
		#endregion
	}
}
