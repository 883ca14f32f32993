/*
 * Hosts the filter controls for the vehicle list report and fills its three combo boxes from the
 * company database when the control loads. The combo boxes and radio buttons are public because
 * RC_VehicleList reads their selected values and checked states directly when it builds the
 * report. Each combo box gets an extra '- All ... -' row, whose value is null (or -999 for size).
 * The type combo also gets a '- No Vehicle Type -' row.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using TxInterface;
using JalreRa.ReportCenter.Common;
#endregion
namespace JalreRa.ReportCenter.VehicleList
{ 
	public class ucVehicleList : ucBase
	{
		#region Declarations
		public TxInterface.ComboBox cmbType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public TxInterface.ComboBox cmbSize;
        public TxInterface.ComboBox cmbUOM;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.RadioButton radCust;
		public System.Windows.Forms.RadioButton radCarrier;
		public System.Windows.Forms.RadioButton radNoCust;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.RadioButton radActive;
		public System.Windows.Forms.RadioButton radInactive;
		public System.Windows.Forms.RadioButton radAll;

		#endregion
		/*
		 * Constructors
		 */
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Fills the whole of the given panel. The panel must not be null, because its Size is read
		/// to set the bounds.
		/// </summary>
		public ucVehicleList(Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			components = null;
			Parent = parent;
			SetBounds(0,0,parent.Size.Width,parent.Size.Height);
			return;
		}
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				while(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmbType = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbUOM = new TxInterface.ComboBox();
            this.cmbSize = new TxInterface.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radNoCust = new System.Windows.Forms.RadioButton();
            this.radCarrier = new System.Windows.Forms.RadioButton();
            this.radCust = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radInactive = new System.Windows.Forms.RadioButton();
            this.radActive = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbType
            // 
            this.cmbType.AllowDropListBoundChange = false;
            this.cmbType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbType.AutoDropDownWidthSizing = true;
            this.cmbType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbType.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
            this.cmbType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbType.ComboItemFormatHandler = null;
            this.cmbType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.DropDownWithSpace = true;
            this.cmbType.EmptyDisplayMember = "";
            this.cmbType.EmptyValue = false;
            this.cmbType.EmptyValueMember = "";
            this.cmbType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbType.InactiveField = "";
            this.cmbType.Location = new System.Drawing.Point(136, 24);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(180, 22);
            this.cmbType.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.groupBox1.Controls.Add(this.cmbUOM);
            this.groupBox1.Controls.Add(this.cmbSize);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbType);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(28, 238);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 112);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filters";
            // 
            // cmbUOM
            // 
            this.cmbUOM.AllowDropListBoundChange = false;
            this.cmbUOM.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbUOM.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUOM.AutoDropDownWidthSizing = true;
            this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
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
            this.cmbUOM.EmptyDisplayMember = "";
            this.cmbUOM.EmptyValue = false;
            this.cmbUOM.EmptyValueMember = "";
            this.cmbUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbUOM.InactiveField = "";
            this.cmbUOM.Location = new System.Drawing.Point(136, 80);
            this.cmbUOM.Name = "cmbUOM";
            this.cmbUOM.Size = new System.Drawing.Size(180, 22);
            this.cmbUOM.TabIndex = 5;
            // 
            // cmbSize
            // 
            this.cmbSize.AllowDropListBoundChange = false;
            this.cmbSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSize.AutoDropDownWidthSizing = true;
            this.cmbSize.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSize.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSize.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSize.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSize.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbSize.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
            this.cmbSize.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSize.ComboItemFormatHandler = null;
            this.cmbSize.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSize.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSize.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSize.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSize.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSize.DropDownWithSpace = true;
            this.cmbSize.EmptyDisplayMember = "";
            this.cmbSize.EmptyValue = false;
            this.cmbSize.EmptyValueMember = "";
            this.cmbSize.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSize.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSize.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbSize.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbSize.InactiveField = "";
            this.cmbSize.Location = new System.Drawing.Point(136, 52);
            this.cmbSize.Name = "cmbSize";
            this.cmbSize.Size = new System.Drawing.Size(180, 22);
            this.cmbSize.AutoSort = false;
            this.cmbSize.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.label1.Location = new System.Drawing.Point(36, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Size:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.label6.Location = new System.Drawing.Point(36, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "Vehicle Type:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.label2.Location = new System.Drawing.Point(36, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "UOM:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.groupBox2.Controls.Add(this.radNoCust);
            this.groupBox2.Controls.Add(this.radCarrier);
            this.groupBox2.Controls.Add(this.radCust);
            this.groupBox2.Location = new System.Drawing.Point(28, 122);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 110);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            // 
            // radNoCust
            // 
            this.radNoCust.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radNoCust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radNoCust.Location = new System.Drawing.Point(80, 76);
            this.radNoCust.Name = "radNoCust";
            this.radNoCust.Size = new System.Drawing.Size(225, 16);
            this.radNoCust.TabIndex = 2;
            this.radNoCust.Text = "Vehicles Not Associated with a Customer";
            this.radNoCust.UseVisualStyleBackColor = false;
            // 
            // radCarrier
            // 
            this.radCarrier.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radCarrier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCarrier.Location = new System.Drawing.Point(80, 48);
            this.radCarrier.Name = "radCarrier";
            this.radCarrier.Size = new System.Drawing.Size(128, 16);
            this.radCarrier.TabIndex = 1;
            this.radCarrier.Text = "Carrier Vehicles";
            this.radCarrier.UseVisualStyleBackColor = false;
            // 
            // radCust
            // 
            this.radCust.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radCust.Checked = true;
            this.radCust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCust.Location = new System.Drawing.Point(80, 20);
            this.radCust.Name = "radCust";
            this.radCust.Size = new System.Drawing.Size(124, 16);
            this.radCust.TabIndex = 0;
            this.radCust.TabStop = true;
            this.radCust.Text = "Customer Vehicles";
            this.radCust.UseVisualStyleBackColor = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radAll);
            this.groupBox3.Controls.Add(this.radInactive);
            this.groupBox3.Controls.Add(this.radActive);
            this.groupBox3.Location = new System.Drawing.Point(28, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(356, 109);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Vehicles";
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // radAll
            // 
            this.radAll.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radAll.Checked = true;
            this.radAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAll.Location = new System.Drawing.Point(81, 24);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(124, 16);
            this.radAll.TabIndex = 0;
            this.radAll.TabStop = true;
            this.radAll.Text = "All";
            this.radAll.UseVisualStyleBackColor = false;
            // 
            // radInactive
            // 
            this.radInactive.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radInactive.Location = new System.Drawing.Point(81, 81);
            this.radInactive.Name = "radInactive";
            this.radInactive.Size = new System.Drawing.Size(124, 16);
            this.radInactive.TabIndex = 2;
            this.radInactive.Text = "Inactive";
            this.radInactive.UseVisualStyleBackColor = false;
            // 
            // radActive
            // 
            this.radActive.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.radActive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radActive.Location = new System.Drawing.Point(81, 53);
            this.radActive.Name = "radActive";
            this.radActive.Size = new System.Drawing.Size(124, 16);
            this.radActive.TabIndex = 1;
            this.radActive.Text = "Active";
            this.radActive.UseVisualStyleBackColor = false;
            // 
            // ucVehicleList
            // 
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucVehicleList";
            this.Load += new System.EventHandler(this.ucVehicleList_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/*
		 * Internal Methods
		 */
        private void ucVehicleList_Load(object sender, EventArgs e)
        {
            // Adds two rows to the cd13 rows: an all-types row with a null code and a no-type row
            // whose code is two spaces. Both rows have an active flag of 1. UNION also drops
            // duplicate rows.
            DataTable type = _m_dbCompany.GetDataSet(" select null as cd13_code, '- All Vehicle Types -' as cd13_desc, 1 as cd13_active " +
                                                     " union select '  ' as cd13_code, '- No Vehicle Type -' as cd13_desc, 1 as cd13_active " +
                                                     " union  SELECT cd13_code, cd13_desc, cd13_active FROM cd13 ", "cd13").Tables[0];

            cmbType.DataSource = type.DefaultView;
            cmbType.DisplayMember = "cd13_desc";
            cmbType.ValueMember = "cd13_code";

            // Names the column holding each row's active flag. Both added rows set that flag to 1.
            cmbType.InactiveField = "cd13_active";

            // DISTINCT lists each size once. Casting to varchar gives each size its display text,
            // so size 40 shows as '40', and the all-sizes row shows as '- All Sizes -' with value
            // -999.
            DataTable size = _m_dbCompany.GetDataSet(" select -999 as tr01lf_size, '- All Sizes -' as tr01lf_name " +
                                                     " union SELECT distinct  tr01lf_size, cast(tr01lf_size as varchar) as  tr01lf_name " +
                                                     " from  tr01lf ", "size").Tables[0];

            cmbSize.DataSource = size.DefaultView;
            cmbSize.DisplayMember = "tr01lf_name";
            cmbSize.ValueMember = "tr01lf_size";

            // The inner join limits the list to UOM codes used by at least one tr01lf row. UNION
            // removes the repeats the join produces when several rows share a UOM.
            DataTable uom = _m_dbCompany.GetDataSet(" select null as cd04_code, '- All UOM -' as cd04_desc, 1 as cd04_active " +
                                                     " union SELECT cd04_code, cd04_desc, cd04_active FROM cd04 inner join tr01lf on tr01lf_uom = cd04_code",
                                                     "cd04").Tables[0];

            cmbUOM.DataSource = uom.DefaultView;
            cmbUOM.DisplayMember = "cd04_desc";
            cmbUOM.ValueMember = "cd04_code";

            cmbUOM.InactiveField = "cd04_active";
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }
	}
}
