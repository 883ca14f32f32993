/*
 * Holds the parameter panel for a report on preventive maintenance that is due. The user picks an
 * asset kind (vehicle or container), a PM schedule, a type, a single asset, a sort order and an
 * overdue-only flag, and public properties expose each choice. Initialize reloads the three combos
 * from company-database queries chosen by asset kind. Picking a PM narrows the type and asset
 * lists through RowFilter strings built from PM02 rows. Picking a type narrows the asset list
 * further. The fields pmFilterTYPE and pmFilterASSET carry the PM restriction between the
 * handlers, and two flags stop the handlers from cascading while the combos are being rebound or
 * reset.
 */
using System;
using System.Windows.Forms;


using MelveZo;

namespace JalreRa.ReportCenter.VehicleDueForPM
{
    public class ucVehicleDueForPM : JalreRa.ReportCenter.Common.ucBase
    {
        /// <summary>
        /// Every PM02 row, reloaded by each Initialize call; the PM handler filters it by the
        /// selected PM id to find the types and assets that schedule covers.
        /// </summary>
        System.Data.DataView dvPMAssets;
        /// <summary>
        /// Set only as a side effect of reading compUOM, so compUOMDesc stays empty until compUOM
        /// has been read at least once and found a row.
        /// </summary>
        private string _compUOMDesc = "";
        /// <summary>
        /// True while the PM handler resets both combos, so the type handler does not rebuild the
        /// asset filter partway through.
        /// </summary>
        bool ignoreComboChange = false;
        /// <summary>
        /// True while Initialize rebinds the combos, so the PM handler returns at once instead of
        /// filtering against sources that are being replaced.
        /// </summary>
        bool assetTypeChanging = false;
        /// <summary>
        /// RowFilter expressions derived from the selected PM, where empty means no restriction;
        /// the type handler ANDs pmFilterASSET with its own type clause.
        /// </summary>
        private string pmFilterTYPE = "";
        private string pmFilterASSET = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TxInterface.ComboBox cmbVehicle;
        private TxInterface.ComboBox cmbVehicleType;
        private System.Windows.Forms.CheckBox chkOverdue;
        private System.Windows.Forms.GroupBox gReportType;
        public System.Windows.Forms.RadioButton rdoTrucks;
        private System.Windows.Forms.RadioButton rdoContainers;
        private System.Windows.Forms.Label label1;
        private TxInterface.ComboBox cmbPM;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radDays;
        private System.Windows.Forms.RadioButton radEngineHours;
        private System.Windows.Forms.RadioButton radDistance;
        private System.Windows.Forms.RadioButton radAsset;


        /// <summary>
        /// Sizes the control to fill the host panel; components is nulled, so Dispose has nothing
        /// of its own to release.
        /// </summary>
        public ucVehicleDueForPM(Panel parent)
            : base()
        {
            this.InitializeComponent();

            this.components = null;
            this.Parent = parent;

            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        // Vehicle
        public string VehicleType
        {
            get
            {
                // Needs a bound selection; the '- ALL -' row yields an empty string here rather
                // than null.
                return this.cmbVehicleType.SelectedValue.ToString();
            }
        }
        public string VehicleTypeDesc
        {
            get
            {
                return this.cmbVehicleType.Text.ToString();
            }
        }
        public string Vehicle
        {
            get
            {
                return this.cmbVehicle.SelectedValue.ToString();
            }
        }
        public string VehicleDesc
        {
            get
            {
                return this.cmbVehicle.Text.ToString();
            }
        }

        // Company 
        public string compUOM
        {
            get
            {
                string compUOM = "";
                string companyCode = User.strLoggedInCompanyCode ?? "";
                // Reads the company's default unit code from SY03 and its description from cd04 in
                // a database whose name is built from the company code; ] and ' are doubled so the
                // code cannot break the bracketed name or the quoted literal.
                string selectStrCompUOM = "SELECT SY03_DEF1, cd04_desc " +
                                        " FROM SY03 left outer join [melteren_" + companyCode.Replace("]", "]]") + "_comp].dbo.cd04 on cd04_code=sy03_def1 " +
                                        "WHERE SY03_CODE='" + companyCode.Replace("'", "''") + "'";
                System.Data.DataView dvCompUOM = this._m_dbData.GetDataView(selectStrCompUOM, "sy03");

                // With no SY03 row both values stay as they were, and an empty unit code is
                // returned.
                if (dvCompUOM.Count > 0)
                {
                    compUOM = dvCompUOM[0]["SY03_DEF1"].ToString();
                    this._compUOMDesc = dvCompUOM[0]["cd04_desc"].ToString();
                }
                return compUOM;
            }
        }
        public string compUOMDesc
        {
            get { return _compUOMDesc; }
        }

		public bool OnlyOverdue
		{
			get { return this.chkOverdue.Checked; }
		}

        public bool ContainerChecked
        {
            get { return rdoContainers.Checked; }
        }

        public string PMCode
        {
            get { return cmbPM.SelectedValue.ToString();}
        }

        public string PMDesc
        {
            get { return cmbPM.Text; }
        }


        /// <summary>
        /// Maps the sort radios to 1 to 4, tested in order; Days is the fallback when no earlier
        /// radio is checked.
        /// </summary>
        public int SortOrder
        {
            get
            {
                if (radAsset.Checked)
                    return 1;
                if (radDistance.Checked)
                    return 2;
                if (radEngineHours.Checked)
                    return 3;
                return 4; //must be Days
            }
        }

        #endregion //Properties

        #region Handlers

        // Form Load
        private void ucVehicleDueForPM_Load(object sender, EventArgs e)
        {
            // Fills the combos on first display; rdoTrucks starts checked in the designer, so this
            // loads the vehicle lists.
            rdoContainers_CheckedChanged(null, null);
        }
      
        private void cmbPM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (assetTypeChanging)
                return;

            this.ignoreComboChange = true;
            // filter asset types for specific pm selected
            if (cmbPM.SelectedValue != null && cmbPM.SelectedValue != DBNull.Value && cmbPM.SelectedValue.ToString() != "")
            {
                // The PM id is compared without quotes, e.g. id 7 gives "PM02_PMID=7".
                dvPMAssets.RowFilter = "PM02_PMID=" + cmbPM.SelectedValue.ToString();
                string TypeFilter = "(";
                string AssetFilter = "(";
                pmFilterTYPE = "";
                pmFilterASSET = "";
                // Builds IN lists from the matching rows. Example: rows with types A and B, one
                // naming vehicle 12, give TypeFilter "('A','B')" and AssetFilter "(12)". A row
                // flagged for all types adds no code to either list.
                foreach (System.Data.DataRowView dr in dvPMAssets)
                {
                    //filter by vehicle type
                    if (rdoTrucks.Checked)
                    {
                        if (Convert.ToBoolean(dr["PM02_ALLVEHICLETYPES"]))
                        {
                            pmFilterTYPE = "";
                            pmFilterASSET = "";
                        }
                        else
                        {
                            if (TypeFilter != "(")
                                TypeFilter += ",";
                            TypeFilter += "'" + dr["PM02_VEHICLETYPE"].ToString() + "'";
                            
                            // or filter by specific vehicle
                            if (dr["PM02_VEHICLE"] != System.DBNull.Value)
                            {
                                if (AssetFilter != "(")
                                    AssetFilter += ",";
                                AssetFilter += dr["PM02_VEHICLE"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // Container rows read the container type and unit columns instead, and
                        // unit values are quoted with ' doubled.
                        if (Convert.ToBoolean(dr["PM02_ALLCONTTYPES"]))
                        {
                            pmFilterTYPE = "";
                            pmFilterASSET = "";
                        }
                        else
                        {

                            //filter by vehicle type
                            if (TypeFilter != "(")
                                TypeFilter += ",";
                            TypeFilter += "'" + dr["PM02_CONTTYPE"].ToString() + "'";

                            // or filter by specific vehicle
                            if (dr["PM02_CONTAINER"] != System.DBNull.Value)
                            {
                                if (AssetFilter != "(")
                                    AssetFilter += ",";
                                AssetFilter += "'" + dr["PM02_CONTAINER"].ToString().Replace("'","''") + "'";
                            }
                        }//else
                    }//else
                }//foreach

                TypeFilter += ")";
                AssetFilter += ")";
                // "()" means no row contributed a code, so that filter stays empty. The OR clauses
                // keep the '- ALL -' rows, whose code is '' and whose id is '-1', visible under
                // the restriction.
                if (TypeFilter != "()")
                {
                    ((System.Data.DataView)this.cmbVehicleType.DataSource).RowFilter = "";
                    pmFilterTYPE = "(CD13_CODE IN " + TypeFilter + " OR CD13_CODE='') ";
                }
                if (AssetFilter != "()")
                {
                    ((System.Data.DataView)this.cmbVehicle.DataSource).RowFilter = "";
                    pmFilterASSET = "(ID IN " + AssetFilter + " OR ID='-1') ";
                }
            }
            else
            {
                pmFilterTYPE = "";
                pmFilterASSET = "";
            }

            ((System.Data.DataView)this.cmbVehicleType.DataSource).RowFilter = pmFilterTYPE;
            ((System.Data.DataView)this.cmbVehicle.DataSource).RowFilter = pmFilterASSET;

            // For types, index 0 is '- ALL -', because the view sorts active rows first and the
            // empty code first among them.
            this.cmbVehicleType.SelectedIndex = 0;
            this.cmbVehicle.SelectedIndex = 0;

            this.ignoreComboChange = false;
        }

        /// <summary>
        /// Narrows the asset list to the selected type and ANDs the result with the PM restriction.
        /// Example: type A with pmFilterASSET "(ID IN (12) OR ID='-1') " gives that text plus " AND
        /// (aType='A' OR id='-1')".
        /// </summary>
        private void cmbVehicleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreComboChange)
            {
                System.Data.DataView dvVehiclefilter;

                // Initialize binds cmbVehicleType before cmbVehicle, so on the first load this
                // handler fires while cmbVehicle has no source yet.
                if (this.cmbVehicle.DataSource == null)
                    return;

                dvVehiclefilter = (System.Data.DataView)this.cmbVehicle.DataSource; 
               
                if ((this.cmbVehicleType.SelectedValue != null) && (this.cmbVehicleType.SelectedValue != DBNull.Value)) // make sure is not nothing
                {
                    // The '- ALL -' type has an empty code, so only the PM restriction applies.
                    if (this.cmbVehicleType.SelectedValue.ToString() == "") //all select, then only filter by pm
                    {
                        dvVehiclefilter.RowFilter = pmFilterASSET;
                    }
                    else
                    {
                        if (pmFilterASSET != "")
                            dvVehiclefilter.RowFilter = pmFilterASSET + " AND (aType='" + this.cmbVehicleType.SelectedValue.ToString() + "' OR id='-1')";
                        else
                            dvVehiclefilter.RowFilter = " (aType='" + this.cmbVehicleType.SelectedValue.ToString() + "' OR id='-1')";
                    }

                }
                else
                    dvVehiclefilter.RowFilter = pmFilterASSET;

                // With a specific asset still selected, the current type value is assigned back to
                // cmbVehicleType.
                if ((this.cmbVehicle.SelectedValue != null) && (this.cmbVehicle.SelectedValue != DBNull.Value) && (this.cmbVehicle.SelectedValue.ToString() != ""))
                {
                    string VehicleType="";
                    if ((this.cmbVehicleType.SelectedValue != null) && (this.cmbVehicleType.SelectedValue != DBNull.Value)) // make sure is not nothing
                    {
                        VehicleType = this.cmbVehicleType.SelectedValue.ToString();
                    }
                    if (VehicleType != "")
                        this.cmbVehicleType.SelectedValue = VehicleType;
                }

            }
        }

        private void rdoContainers_CheckedChanged(object sender, EventArgs e)
        {
            // The flag covers the whole reload, including the SelectedIndex assignments that raise
            // cmbPM's event. CheckedChanged fires on both check and uncheck, so a switch in either
            // direction reloads.
            this.assetTypeChanging = true;
            if (this.rdoContainers.Checked)
            {
                this.Initialize(true);
                
            }else{            
                this.Initialize(false);
            }
            
            this.assetTypeChanging = false;
            
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears the PM filters, reloads PM02, chooses the SQL for the asset kind, then rebinds
        /// the type, asset and PM combos in that order.
        /// </summary>
        private void Initialize(bool container)
        {
            this.pmFilterASSET = "";
            this.pmFilterTYPE = "";

            //Get filter
            this.dvPMAssets  = this._m_dbCompany.GetDataView("SELECT * FROM PM02", "PMS");

            string selectTypes;
            string selectAssets;
            string selectPMs;
            if (container)
            {
                // Distance sorting is not offered for containers; if it was selected, the sort
                // falls back to Asset.
                this.radDistance.Enabled = false;
                if (this.radDistance.Checked)
                    this.radAsset.Checked = true;

                this.label3.Text = "Container Type:";
                this.label2.Text = "Container:";

                // Each query unions a '- ALL -' row with an empty code, so the first choice means
                // no restriction. Container columns are aliased to cd13 names, so the same
                // DisplayMember, ValueMember and RowFilter text serve both kinds.
                selectTypes =
                            "   SELECT '' AS CD13_CODE, '- ALL -' AS CD13_DESC, 1 AS CD13_ACTIVE\r\n" +
                            "                            UNION\r\n" +
                            "                            SELECT CD16_CODE AS CD13_CODE,CD16_DESC AS CD13_DESC,CD16_ACTIVE AS CD13_ACTIVE FROM CD16";
                // aType carries each asset's type for the type handler's filter; active comes from
                // fn_AssetRepairable and feeds InactiveField.
                selectAssets =
                            "    SELECT '' AS Type, '' as aType, '-1' as id, '- ALL -' as disp, 1 as active, 0 as tr01_reti\r\n" +
                            "                            UNION\r\n" +
                            "                            SELECT 'CONT' AS Type, ci01_type as aType, ci01_unit as id, ci01_unit + ' - ' + cast(ci01_size as nvarchar(20)) + ' ' + ci01_uom as disp, dbo.fn_AssetRepairable(0, CI01_UNIT) as active, 0 as tr01_reti\r\n" +
                            "                            FROM CI01 WHERE CI01_UNIT is not null and CI01_MI = 1";
                selectPMs = 
                            "   SELECT '- ALL -' AS [DESC], '' as [CODE], 1 as [active]\r\n" +
                            "                            UNION\r\n" +
                            "                            SELECT PM01_NAME AS [DESC], PM01_ID AS [CODE], pm01_active as [active] FROM PM01 WHERE PM01_ISTRUK=0";

                        
            }
            else
            {
                this.radDistance.Enabled = true;
                this.label3.Text = "Vehicle Type";
                this.label2.Text = "Vehicle:";

                selectTypes =
                            "   SELECT '' as cd13_code, '- ALL -' as cd13_desc, 1 as cd13_active\r\n" +
                            "                            UNION\r\n" +
                            "                            select cd13_code, cd13_desc, cd13_active from cd13";

                selectAssets =
                            "    SELECT '' as Type, '' as aType, '-1' as id, '- ALL -' as disp, 1 as active, 0 as tr01_reti\r\n" +
                            "                            UNION\r\n" +
                            "                            SELECT 'TRUCK' as Type, tr01_type as aType, cast(TR01_NUMB as nvarchar) as id, cast(tr01_numb as nvarchar(20)) + ' - ' + TR01_DESC as disp, \r\n" +
                            "                                dbo.fn_AssetRepairable(TR01_NUMB,'') as active, 0 as archived\r\n" +
                            "                            FROM TR01 where tr01_numb is not null AND TR01_MI=1";
                        
                // Vehicle schedules are the PM01 rows with PM01_ISTRUK=1, and container schedules
                // are those with 0.
                selectPMs = 
                            "   SELECT '- ALL -' AS [DESC], '' as [CODE],1 as [active]\r\n" +
                            "                            UNION\r\n" +
                            "                            SELECT PM01_CODE + ' - ' + PM01_NAME AS [DESC], PM01_ID AS [CODE], pm01_active as [active] FROM PM01 WHERE PM01_ISTRUK=1";

                        
            }

            // cmbVehicleType
            if (this.cmbVehicleType.DataSource != null)
            {
                this.cmbVehicleType.SelectedIndex = 0;
            }
            System.Data.DataView dvTypes = this._m_dbCompany.GetDataView(selectTypes, "cd13");
            // Sorting by active descending and then by code puts the empty-code '- ALL -' row at
            // index 0, which the SelectedIndex = 0 calls depend on.
            dvTypes.Sort = "cd13_active desc, cd13_code";
            this.cmbVehicleType.DataSource = dvTypes;
            this.cmbVehicleType.InactiveField = "CD13_ACTIVE";
            this.cmbVehicleType.DisplayMember = "cd13_desc";
            this.cmbVehicleType.ValueMember = "CD13_CODE";
            this.cmbVehicleType.SelectedIndex = 0;


            // cmbVehicle
            if (this.cmbVehicle.DataSource != null)
            {
                this.cmbVehicle.SelectedIndex = 0;
            }
            // The asset view is left unsorted, so its row order is the order the query returns.
            System.Data.DataView dvAssets = this._m_dbCompany.GetDataView(selectAssets, "Assets");
            this.cmbVehicle.DataSource = dvAssets;  
            this.cmbVehicle.InactiveField = "active";
            this.cmbVehicle.DisplayMember = "disp";
            this.cmbVehicle.ValueMember = "id";

            //cmbPM
            if (this.cmbPM.DataSource != null)
            {
                this.cmbPM.SelectedIndex = 0;
            }
            System.Data.DataView dvPMs= this._m_dbCompany.GetDataView(selectPMs, "PM");
            this.cmbPM.DataSource = dvPMs;
            this.cmbPM.InactiveField = "ACTIVE";
            this.cmbPM.DisplayMember = "DESC";
            this.cmbPM.ValueMember = "CODE";
            // This raises cmbPM's SelectedIndexChanged, which returns early because
            // assetTypeChanging is set. The PM filters were already cleared at the top of this
            // method.
            this.cmbPM.SelectedIndex = 0;

        }///Initialize

        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// Sets up the layout: rdoTrucks and radAsset start checked. Handlers are wired for
        /// rdoContainers, cmbVehicleType, cmbPM and the control's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkOverdue = new System.Windows.Forms.CheckBox();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.rdoTrucks = new System.Windows.Forms.RadioButton();
            this.rdoContainers = new System.Windows.Forms.RadioButton();
            this.cmbVehicle = new TxInterface.ComboBox();
            this.cmbVehicleType = new TxInterface.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPM = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radAsset = new System.Windows.Forms.RadioButton();
            this.radDistance = new System.Windows.Forms.RadioButton();
            this.radEngineHours = new System.Windows.Forms.RadioButton();
            this.radDays = new System.Windows.Forms.RadioButton();
            this.gReportType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 273);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 23);
            this.label3.TabIndex = 345;
            this.label3.Text = "Vehicle Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 23);
            this.label2.TabIndex = 344;
            this.label2.Text = "Vehicle:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkOverdue
            // 
            this.chkOverdue.AutoSize = true;
            this.chkOverdue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkOverdue.Location = new System.Drawing.Point(120, 355);
            this.chkOverdue.Name = "chkOverdue";
            this.chkOverdue.Size = new System.Drawing.Size(141, 17);
            this.chkOverdue.TabIndex = 4;
            this.chkOverdue.Text = "Only Show Overdue PMs";
            this.chkOverdue.UseVisualStyleBackColor = true;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.rdoTrucks);
            this.gReportType.Controls.Add(this.rdoContainers);
            this.gReportType.Location = new System.Drawing.Point(118, 13);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(102, 60);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Asset Type";
            // 
            // rdoTrucks
            // 
            this.rdoTrucks.AutoSize = true;
            this.rdoTrucks.Checked = true;
            this.rdoTrucks.Location = new System.Drawing.Point(6, 36);
            this.rdoTrucks.Name = "rdoTrucks";
            this.rdoTrucks.Size = new System.Drawing.Size(58, 17);
            this.rdoTrucks.TabIndex = 1;
            this.rdoTrucks.TabStop = true;
            this.rdoTrucks.Text = "Vehicle";
            this.rdoTrucks.UseVisualStyleBackColor = true;
            // 
            // rdoContainers
            // 
            this.rdoContainers.AutoSize = true;
            this.rdoContainers.Location = new System.Drawing.Point(6, 17);
            this.rdoContainers.Name = "rdoContainers";
            this.rdoContainers.Size = new System.Drawing.Size(72, 17);
            this.rdoContainers.TabIndex = 0;
            this.rdoContainers.Text = "Container";
            this.rdoContainers.UseVisualStyleBackColor = true;
            this.rdoContainers.CheckedChanged += new System.EventHandler(this.rdoContainers_CheckedChanged);
            // 
            // cmbVehicle
            // 
            this.cmbVehicle.AllowDropListBoundChange = false;
            this.cmbVehicle.AutoDropDownWidthSizing = true;
            this.cmbVehicle.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicle.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbVehicle.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVehicle.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVehicle.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbVehicle.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
            this.cmbVehicle.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbVehicle.ComboItemFormatHandler = null;
            this.cmbVehicle.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicle.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbVehicle.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVehicle.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVehicle.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbVehicle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVehicle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVehicle.DropDownWithSpace = true;
            this.cmbVehicle.EmptyDisplayMember = null;
            this.cmbVehicle.EmptyValue = false;
            this.cmbVehicle.EmptyValueMember = null;
            this.cmbVehicle.FormattingEnabled = true;
            this.cmbVehicle.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicle.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbVehicle.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbVehicle.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbVehicle.InactiveField = null;
            this.cmbVehicle.Location = new System.Drawing.Point(118, 310);
            this.cmbVehicle.Name = "cmbVehicle";
            this.cmbVehicle.Size = new System.Drawing.Size(198, 22);
            this.cmbVehicle.TabIndex = 3;
            // 
            // cmbVehicleType
            // 
            this.cmbVehicleType.AllowDropListBoundChange = false;
            this.cmbVehicleType.AutoDropDownWidthSizing = true;
            this.cmbVehicleType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicleType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbVehicleType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVehicleType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVehicleType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbVehicleType.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
            this.cmbVehicleType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbVehicleType.ComboItemFormatHandler = null;
            this.cmbVehicleType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicleType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbVehicleType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVehicleType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVehicleType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbVehicleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVehicleType.DropDownWithSpace = true;
            this.cmbVehicleType.EmptyDisplayMember = null;
            this.cmbVehicleType.EmptyValue = false;
            this.cmbVehicleType.EmptyValueMember = null;
            this.cmbVehicleType.FormattingEnabled = true;
            this.cmbVehicleType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVehicleType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbVehicleType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbVehicleType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbVehicleType.InactiveField = null;
            this.cmbVehicleType.Location = new System.Drawing.Point(118, 273);
            this.cmbVehicleType.Name = "cmbVehicleType";
            this.cmbVehicleType.Size = new System.Drawing.Size(198, 22);
            this.cmbVehicleType.TabIndex = 2;
            this.cmbVehicleType.SelectedIndexChanged += new System.EventHandler(this.cmbVehicleType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 235);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 23);
            this.label1.TabIndex = 349;
            this.label1.Text = "PM Schedule:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPM
            // 
            this.cmbPM.AllowDropListBoundChange = false;
            this.cmbPM.AutoDropDownWidthSizing = true;
            this.cmbPM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbPM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbPM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbPM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbPM.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
            this.cmbPM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbPM.ComboItemFormatHandler = null;
            this.cmbPM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbPM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbPM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbPM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbPM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPM.DropDownWithSpace = true;
            this.cmbPM.EmptyDisplayMember = null;
            this.cmbPM.EmptyValue = false;
            this.cmbPM.EmptyValueMember = null;
            this.cmbPM.FormattingEnabled = true;
            this.cmbPM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbPM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbPM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbPM.InactiveField = null;
            this.cmbPM.Location = new System.Drawing.Point(118, 235);
            this.cmbPM.Name = "cmbPM";
            this.cmbPM.Size = new System.Drawing.Size(198, 22);
            this.cmbPM.TabIndex = 1;
            this.cmbPM.SelectedIndexChanged += new System.EventHandler(this.cmbPM_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radDays);
            this.groupBox1.Controls.Add(this.radEngineHours);
            this.groupBox1.Controls.Add(this.radDistance);
            this.groupBox1.Controls.Add(this.radAsset);
            this.groupBox1.Location = new System.Drawing.Point(118, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 121);
            this.groupBox1.TabIndex = 350;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sort Order";
            // 
            // radAsset
            // 
            this.radAsset.AutoSize = true;
            this.radAsset.Checked = true;
            this.radAsset.Location = new System.Drawing.Point(7, 21);
            this.radAsset.Name = "radAsset";
            this.radAsset.Size = new System.Drawing.Size(52, 17);
            this.radAsset.TabIndex = 0;
            this.radAsset.TabStop = true;
            this.radAsset.Text = "Asset";
            this.radAsset.UseVisualStyleBackColor = true;
            // 
            // radDistance
            // 
            this.radDistance.AutoSize = true;
            this.radDistance.Location = new System.Drawing.Point(6, 44);
            this.radDistance.Name = "radDistance";
            this.radDistance.Size = new System.Drawing.Size(111, 17);
            this.radDistance.TabIndex = 1;
            this.radDistance.Text = "Overdue Distance";
            this.radDistance.UseVisualStyleBackColor = true;
            // 
            // radEngineHours
            // 
            this.radEngineHours.AutoSize = true;
            this.radEngineHours.Location = new System.Drawing.Point(6, 67);
            this.radEngineHours.Name = "radEngineHours";
            this.radEngineHours.Size = new System.Drawing.Size(133, 17);
            this.radEngineHours.TabIndex = 2;
            this.radEngineHours.Text = "Overdue Engine Hours";
            this.radEngineHours.UseVisualStyleBackColor = true;
            // 
            // radDays
            // 
            this.radDays.AutoSize = true;
            this.radDays.Location = new System.Drawing.Point(6, 90);
            this.radDays.Name = "radDays";
            this.radDays.Size = new System.Drawing.Size(94, 17);
            this.radDays.TabIndex = 3;
            this.radDays.Text = "Overdue Days";
            this.radDays.UseVisualStyleBackColor = true;
            // 
            // ucVehicleDueForPM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbPM);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.chkOverdue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbVehicle);
            this.Controls.Add(this.cmbVehicleType);
            this.Name = "ucVehicleDueForPM";
            this.Load += new System.EventHandler(this.ucVehicleDueForPM_Load);
            this.gReportType.ResumeLayout(false);
            this.gReportType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }//class
}
