/*
 * Collects the filters for a prospect note follow-up report: a follow-up date range, prospect and
 * customer number ranges, a user drop-down and a tickable grid of note types. The constructor
 * builds the controls, loads note types through the inherited _m_dbData and users through
 * _m_dbCompany, sets both dates to today, and then fills the supplied panel. The selection
 * controls and dtNoteType are public, so the chosen values can be read from outside.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TxInterface;
using MelveZo;

using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ProspectNoteFollowUpListing
{   
    public class ucProspectNoteFollowUpListing : JalreRa.ReportCenter.Common.ucBase
    {
        private System.Windows.Forms.GroupBox grpbxSelection;
        private System.Windows.Forms.Label label4;
        public TxInterface.TxDateTimePicker dtFollowUpTo;
        public TxInterface.TxDateTimePicker dtFollowUpFrom;
        public TxInterface.ComboBox cmbUser;
        private System.Windows.Forms.Label label7;
        public TxInterface.TxNumericUpDown udNumericTo ;
        public TxInterface.TxNumericUpDown udNumericFrom;
        private System.Windows.Forms.Label label3 ;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox2;
        public TxInterface.TxDataGrid dgNoteType;
        private TxInterface.TableStylesCollection tableStyle3;
        private TxInterface.BoolColumn col_Used;
        private TxInterface.TextBoxColumn col_NoteType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        public TxInterface.TxNumericUpDown udNumericToCustomer;
        private System.Windows.Forms.Label label8;
        public TxInterface.TxNumericUpDown udNumericFromCustomer;

        /// <summary>
        /// Source table of the note type grid; its Used column starts false on every row and
        /// changes through grid clicks or the select-all box.
        /// </summary>
        public DataTable dtNoteType;
        
        public ucProspectNoteFollowUpListing(Panel parent) : base()
        {
            InitializeComponent();
            components = null;
            // Must come after InitializeComponent, because it binds dgNoteType and attaches
            // handlers to col_Used and col_NoteType.
            _FillNoteType();
            _FillUserCombo();
            dtFollowUpFrom.Value = DateTime.Today;
            // Copying the From date gives a default range of a single day, today.
            dtFollowUpTo.Value = dtFollowUpFrom.Value;
            Parent = parent;
			// Placed at 0,0 with the panel's full width and height.
			SetBounds( 0, 0, parent.Size.Width, parent.Size.Height );
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                while( components != null )
                {
                    components.Dispose(); 
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void  InitializeComponent()
        { 
        
            this.grpbxSelection = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.udNumericToCustomer = new TxInterface.TxNumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.udNumericFromCustomer = new TxInterface.TxNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.dgNoteType = new TxInterface.TxDataGrid();
            this.tableStyle3 = new TxInterface.TableStylesCollection();
            this.col_Used = new TxInterface.BoolColumn();
            this.col_NoteType = new TxInterface.TextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.udNumericTo = new TxInterface.TxNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.udNumericFrom = new TxInterface.TxNumericUpDown();
            this.cmbUser = new TxInterface.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtFollowUpTo = new TxInterface.TxDateTimePicker();
            this.dtFollowUpFrom = new TxInterface.TxDateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.grpbxSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericToCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFromCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNoteType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxSelection
            // 
            this.grpbxSelection.Controls.Add(this.label6);
            this.grpbxSelection.Controls.Add(this.udNumericToCustomer);
            this.grpbxSelection.Controls.Add(this.label8);
            this.grpbxSelection.Controls.Add(this.udNumericFromCustomer);
            this.grpbxSelection.Controls.Add(this.label1);
            this.grpbxSelection.Controls.Add(this.checkBox2);
            this.grpbxSelection.Controls.Add(this.dgNoteType);
            this.grpbxSelection.Controls.Add(this.label5);
            this.grpbxSelection.Controls.Add(this.label2);
            this.grpbxSelection.Controls.Add(this.udNumericTo);
            this.grpbxSelection.Controls.Add(this.label3);
            this.grpbxSelection.Controls.Add(this.udNumericFrom);
            this.grpbxSelection.Controls.Add(this.cmbUser);
            this.grpbxSelection.Controls.Add(this.label7);
            this.grpbxSelection.Controls.Add(this.dtFollowUpTo);
            this.grpbxSelection.Controls.Add(this.dtFollowUpFrom);
            this.grpbxSelection.Controls.Add(this.label4);
            this.grpbxSelection.Location = new System.Drawing.Point(9, 12);
            this.grpbxSelection.Name = "grpbxSelection";
            this.grpbxSelection.Size = new System.Drawing.Size(661, 499);
            this.grpbxSelection.TabIndex = 0;
            this.grpbxSelection.TabStop = false;
            this.grpbxSelection.Text = "Selection";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(101, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 21);
            this.label6.TabIndex = 23;
            this.label6.Text = "Customer From:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udNumericToCustomer
            // 
            this.udNumericToCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericToCustomer.Location = new System.Drawing.Point(429, 97);
            this.udNumericToCustomer.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udNumericToCustomer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericToCustomer.Name = "udNumericToCustomer";
            this.udNumericToCustomer.SelectAllOnFocus = true;
            this.udNumericToCustomer.Size = new System.Drawing.Size(147, 21);
            this.udNumericToCustomer.TabIndex = 21;
            this.udNumericToCustomer.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(398, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 21);
            this.label8.TabIndex = 22;
            this.label8.Text = "To:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udNumericFromCustomer
            // 
            this.udNumericFromCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericFromCustomer.Location = new System.Drawing.Point(185, 98);
            this.udNumericFromCustomer.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.udNumericFromCustomer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumericFromCustomer.Name = "udNumericFromCustomer";
            this.udNumericFromCustomer.SelectAllOnFocus = true;
            this.udNumericFromCustomer.Size = new System.Drawing.Size(191, 21);
            this.udNumericFromCustomer.TabIndex = 20;
            this.udNumericFromCustomer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(84, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 19;
            this.label1.Text = "Note Type:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(((byte)(103)), ((byte)(144)), ((byte)(117)));
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2.Location = new System.Drawing.Point(197, 177);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(10, 16);
            this.checkBox2.TabIndex = 17;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dgNoteType
            // 
            this.dgNoteType.AllowColumnMoving = false;
            this.dgNoteType.AllowColumnResizing = false;
            this.dgNoteType.AllowMouseWheelScroll = true;
            this.dgNoteType.AllowRowDelete = false;
            this.dgNoteType.AllowRowMoving = false;
            this.dgNoteType.AllowRowResizing = false;
            this.dgNoteType.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(248)), ((byte)(248)), ((byte)(243)));
            this.dgNoteType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgNoteType.CannotMoveRowsBefore = -1;
            this.dgNoteType.CaptionVisible = false;
            this.dgNoteType.CatchCmdKeys = false;
            this.dgNoteType.DataMember = "";
            this.dgNoteType.FlatMode = true;
            this.dgNoteType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgNoteType.HScrollPosition = 0;
            this.dgNoteType.IgnoreMiddleClick = false;
            this.dgNoteType.IntelligentContextMenu = null;
            this.dgNoteType.KeyboardComboBox = false;
            this.dgNoteType.Location = new System.Drawing.Point(186, 174);
            this.dgNoteType.Name = "dgNoteType";
            this.dgNoteType.OnlyDoubleClickOnCell = true;
            this.dgNoteType.OnlySelectEntireRow = false;
            this.dgNoteType.OnlySelectOneRow = false;
            this.dgNoteType.OnlySingleClickOnCell = false;
            this.dgNoteType.RequireMouseDownBeforeMouseUp = false;
            this.dgNoteType.RightMouseSelects = false;
            this.dgNoteType.SelectEntireRowOnCellClick = false;
            this.dgNoteType.Size = new System.Drawing.Size(246, 268);
            this.dgNoteType.TabIndex = 18;
            this.dgNoteType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle3});
            this.dgNoteType.VScrollPosition = 0;
            // 
            // tableStyle3
            // 
            this.tableStyle3.AllowSorting = false;
            this.tableStyle3.DataGrid = this.dgNoteType;
            this.tableStyle3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Used,
            this.col_NoteType});
            this.tableStyle3.HeaderBackColor = System.Drawing.Color.FromArgb(((byte)(103)), ((byte)(144)), ((byte)(117)));
            this.tableStyle3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyle3.MappingName = "NoteType";
            this.tableStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(247)), ((byte)(179)));
            this.tableStyle3.SelectionForeColor = System.Drawing.Color.Black;
            // 
            // col_Used
            // 
            this.col_Used.AllowNull = false;
            this.col_Used.CellFormatHandler = null;
            this.col_Used.ColumnNumber = 0;
            this.col_Used.MappingName = "Used";
            this.col_Used.NullText = "";
            this.col_Used.PaintRed = false;
            this.col_Used.SingleClickCheckBoxChange = true;
            this.col_Used.Width = 75;
            // 
            // col_NoteType
            // 
            this.col_NoteType.CellFormatHandler = null;
            this.col_NoteType.ColumnNumber = 0;
            this.col_NoteType.Format = "";
            this.col_NoteType.FormatInfo = null;
            this.col_NoteType.HeaderText = "Note Type";
            this.col_NoteType.IsPhoneNumber = false;
            this.col_NoteType.MakeCellsUnEditable = true;
            this.col_NoteType.MappingName = "NOTETYPES_NAME";
            this.col_NoteType.MaxLength = 32767;
            this.col_NoteType.NullText = "";
            this.col_NoteType.Width = 75;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(178, 21);
            this.label5.TabIndex = 13;
            this.label5.Text = "Follow Up Date From:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(102, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 21);
            this.label2.TabIndex = 12;
            this.label2.Text = "Prospect From:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udNumericTo
            // 
            this.udNumericTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericTo.Location = new System.Drawing.Point(430, 63);
            this.udNumericTo.Maximum = new decimal(new int[] {
            9999999,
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
            this.udNumericTo.Size = new System.Drawing.Size(147, 21);
            this.udNumericTo.TabIndex = 1;
            this.udNumericTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(399, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 21);
            this.label3.TabIndex = 2;
            this.label3.Text = "To:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udNumericFrom
            // 
            this.udNumericFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udNumericFrom.Location = new System.Drawing.Point(186, 64);
            this.udNumericFrom.Maximum = new decimal(new int[] {
            9999999,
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
            this.udNumericFrom.Size = new System.Drawing.Size(191, 21);
            this.udNumericFrom.TabIndex = 0;
            this.udNumericFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbUser
            // 
            this.cmbUser.AllowDropListBoundChange = false;
            this.cmbUser.AutoDropDownWidthSizing = true;
            this.cmbUser.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUser.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUser.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUser.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUser.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
            this.cmbUser.ComboBoxSelection = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(247)), ((byte)(179)));
            this.cmbUser.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbUser.ComboItemFormatHandler = null;
            this.cmbUser.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUser.DisabledComboBoxBackground = System.Drawing.SystemColors.ControlText;
            this.cmbUser.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUser.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUser.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
            this.cmbUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser.DropDownWithSpace = true;
            this.cmbUser.EmptyDisplayMember = null;
            this.cmbUser.EmptyValue = false;
            this.cmbUser.EmptyValueMember = null;
            this.cmbUser.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUser.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbUser.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
            this.cmbUser.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((byte)(162)), ((byte)(198)), ((byte)(172)));
            this.cmbUser.InactiveField = null;
            this.cmbUser.Location = new System.Drawing.Point(186, 134);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(158, 22);
            this.cmbUser.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(125, 133);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 20);
            this.label7.TabIndex = 11;
            this.label7.Text = "User:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtFollowUpTo
            // 
            this.dtFollowUpTo.AllowNoDate = true;
            this.dtFollowUpTo.DateText = "Mon., June 07, 2004";
            this.dtFollowUpTo.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtFollowUpTo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dtFollowUpTo.Format = TxInterface.DateFormats.Short;
            this.dtFollowUpTo.Location = new System.Drawing.Point(430, 30);
            this.dtFollowUpTo.Name = "dtFollowUpTo";
            this.dtFollowUpTo.Size = new System.Drawing.Size(178, 20);
            this.dtFollowUpTo.TabIndex = 1;
            this.dtFollowUpTo.Value = new System.DateTime(2004, 6, 7, 0, 0, 0, 0);
            // 
            // dtFollowUpFrom
            // 
            this.dtFollowUpFrom.AllowNoDate = true;
            this.dtFollowUpFrom.DateText = "Mon., June 07, 2004";
            this.dtFollowUpFrom.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtFollowUpFrom.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dtFollowUpFrom.Format = TxInterface.DateFormats.Short;
            this.dtFollowUpFrom.Location = new System.Drawing.Point(186, 32);
            this.dtFollowUpFrom.Name = "dtFollowUpFrom";
            this.dtFollowUpFrom.Size = new System.Drawing.Size(191, 21);
            this.dtFollowUpFrom.TabIndex = 0;
            this.dtFollowUpFrom.Value = new System.DateTime(2004, 6, 7, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(399, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 21);
            this.label4.TabIndex = 2;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucProspectNoteFollowUpListing
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(248)), ((byte)(248)), ((byte)(243)));
            this.Controls.Add(this.grpbxSelection);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucProspectNoteFollowUpListing";
            this.Size = new System.Drawing.Size(758, 467);
            this.grpbxSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udNumericToCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFromCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNoteType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumericFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void _FillNoteType()
        {
            string strSql = "";
            // Returns each active note type that is linked through compnote and profnote to a
            // profile the logged-in user holds in the logged-in company. DISTINCT removes the
            // repeats the joins produce. Used is a false bit column that receives the ticks, and
            // both user values go through SqlQuote.
            strSql = @" select distinct cast(0 as bit) as Used, NOTETYPES_ID, NOTETYPES_NAME, NOTETYPES_ACTIVE from notetypes  inner join compnote on notetypes.notetypes_id=compnote.compnote_notetype inner join profnote on notetypes.notetypes_id=profnote.profnote_notetype inner join usercomp on profnote.profnote_profile=usercomp.usercomp_profile where notetypes_active=1 and usercomp.usercomp_user='" + SqlQuote(User.strUserId) + "' and usercomp.usercomp_company='" + SqlQuote(User.strLoggedInCompanyCode) + "'  ORDER BY NOTETYPES_ACTIVE DESC,NOTETYPES_NAME";
            dtNoteType = _m_dbData.GetDataSet(strSql, "NoteType").Tables[0];
            // Binding the DefaultView is what lets ColourNoteType cast DataSource back to a
            // DataView.
            dgNoteType.DataSource = dtNoteType.DefaultView;
            ((DataView)dgNoteType.DataSource).AllowNew = false;
            // Gives the tick column 15% of the width and the name column 85%.
            dgNoteType.PercentageSizeColumns(new int[] { 15, 85 });
            col_Used.CellFormatHandler += new CellFormatEventHandler(ColourNoteType);
            col_NoteType.CellFormatHandler += new CellFormatEventHandler(ColourNoteType);
        }

        private static string SqlQuote(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private void _FillUserCombo()
        {

            // The first row, '- ALL -', has an empty code and is not disabled. The union adds each
            // user code found in CN03P or CN04P, and the LEFT OUTER JOIN keeps codes that have no
            // USER row, giving them null name fields. Sorting on UserDisabled first puts enabled
            // entries ahead of disabled ones.
            DataView dv1 = _m_dbCompany.GetDataView(@"Select '' as UserCode,'- ALL -' as UserName, cast(0 as bit) as UserDisabled union
                                                        SELECT MELTEREN_DATA.dbo.[USER].USER_CODE AS UserCode,  MELTEREN_DATA.dbo.[USER].USER_LNAME + ', ' + MELTEREN_DATA.dbo.[USER].USER_FNAME AS UserName,  MELTEREN_DATA.dbo.[USER].USER_DISABLED AS UserDisabled
                                                        FROM  (SELECT CN03_USER AS NUSER  FROM CN03P UNION SELECT CN04_USER AS NUSER FROM cn04P) AS NN LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] ON NN.NUSER = MELTEREN_DATA.dbo.[USER].USER_CODE
                                                        ORDER BY UserDisabled, UserName", "User");
            cmbUser.DataSource = dv1;
            cmbUser.DisplayMember = "UserName";
            cmbUser.ValueMember = "UserCode";
            // Tells the combo which column marks a user as inactive.
            cmbUser.InactiveField = "UserDisabled";
            cmbUser.InactiveItemColor = Brushes.Black;
            cmbUser.ComboBoxTextColor = Color.Red;

        }
        protected void ColourNoteType(object sender, CellFormatEventArgs e)
        {
            // The current row is painted light yellow and every other row white.
            if (e.Row == dgNoteType.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));      // Light Yellow
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);   // White
            }

            if (dgNoteType.DataSource != null)
            {
                DataView dv = (DataView)dgNoteType.DataSource;
                // Checks the row index against the view and skips null values before the cast; a
                // row whose type is inactive gets red text.
                if ((dv.Count > e.Row) && (dv[e.Row]["NOTETYPES_ACTIVE"] != DBNull.Value))
                {
                    if ((bool)(dv[e.Row]["NOTETYPES_ACTIVE"]) == false)
                    {
                        e.ForeBrush = new SolidBrush(Color.Red);
                    }
                }
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Writes to the table rather than the view, so it also changes rows that are not shown
            // in the view.
            foreach (DataRow dr in dtNoteType.Rows)
                dr["Used"] = checkBox2.Checked;
        } //Select_All_NoteType_Changed


    }
}
