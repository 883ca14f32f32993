/*
 * Lets the user pick an active CD30 row as the container's location and exposes its code through
 * the public Yard field. The constructors load the active rows. When there is only one, or none,
 * they set Yard themselves and clear MultipleYards. On Load the combo is bound to those rows and
 * preselects the yard recorded in CI01 for the container passed in.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.MDIChildFormBase;

namespace JalreRa.ContainerManagement
{
	public class frmChooseYard : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		#region Private Data Members
		private System.Windows.Forms.Button btnSelect;
		private TxInterface.ComboBox cmbYards;
		public string Yard;
		/// <summary>
		/// Stays true only when two or more active rows are found; the constructors set it false
		/// for exactly one or zero.
		/// </summary>
		public bool MultipleYards = true;
		private DataView _dv;
		private string _strContainer;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor and destructor
		public frmChooseYard()
		{
			InitializeComponent();
			components = null;
			_dv = _m_dbCompany.GetDataView("SELECT * FROM CD30 WHERE CD30_ACTIVE=1","CD30");
			// With a single active row its CD30_CODE becomes Yard without any user choice.
			if (_dv.Count == 1)
			{
				Yard = _dv[0]["CD30_CODE"].ToString();
				MultipleYards = false;									                    
			}
			else if (_dv.Count == 0)
			{
				// With no active rows Yard is empty and the combo will have no entries.
				Yard = "";
				TxMessageDialog.Show("An active Container Yard must exist before you can unassign this container","Select Container Yard");
				MultipleYards = false;    
			}
		}

		public frmChooseYard(string strContainer)
		{
			InitializeComponent();
			components = null;
			_dv = _m_dbCompany.GetDataView("SELECT * FROM CD30 WHERE CD30_ACTIVE=1","CD30");
			if (_dv.Count == 1)
			{
				Yard = _dv[0]["CD30_CODE"].ToString();
				MultipleYards = false;                    
			}
			else if (_dv.Count == 0)
			{
				Yard = "";
				TxMessageDialog.Show("An active Container Yard must exist before you can unassign this container","Select Container Yard");
				MultipleYards = false;    
			}
			// Kept for Load's CI01 lookup; the parameterless constructor leaves it null.
			_strContainer = strContainer;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.cmbYards = new TxInterface.ComboBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmbYards
			// 
			this.cmbYards.AllowDropListBoundChange = false;
			this.cmbYards.AutoDropDownWidthSizing = true;
			this.cmbYards.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYards.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbYards.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbYards.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbYards.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.cmbYards.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
			this.cmbYards.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbYards.ComboItemFormatHandler = null;
			this.cmbYards.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYards.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbYards.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbYards.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbYards.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbYards.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbYards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbYards.DropDownWithSpace = true;
			this.cmbYards.EmptyDisplayMember = null;
			this.cmbYards.EmptyValue = false;
			this.cmbYards.EmptyValueMember = null;
			this.cmbYards.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYards.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbYards.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.cmbYards.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
			this.cmbYards.InactiveField = null;
			this.cmbYards.Location = new System.Drawing.Point(12, 12);
			this.cmbYards.Name = "cmbYards";
			this.cmbYards.Size = new System.Drawing.Size(230, 22);
			this.cmbYards.TabIndex = 0;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnSelect.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelect.Location = new System.Drawing.Point(92, 44);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(72, 23);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "&Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// frmChooseYard
			// 
			this.AcceptButton = this.btnSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(235, 235, 230);
			this.ClientSize = new System.Drawing.Size(254, 80);
			this.ControlBox = false;
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.cmbYards);
			this.DisplayAsDialog = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmChooseYard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please Select Container Location";
			this.Load += new System.EventHandler(this.frmChooseYard_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Takes the CD30_CODE of the chosen entry; the button's DialogResult of OK then ends
			// the dialog.
			Yard = cmbYards.SelectedValue.ToString();			
		}
		private void frmChooseYard_Load(object sender, System.EventArgs e)
		{
			// Rebinds the rows loaded in the constructor, showing CD30_DESC and yielding CD30_CODE
			// as the value.
			cmbYards.DataSource = _dv;
			cmbYards.DisplayMember = "CD30_DESC";
			cmbYards.ValueMember = "CD30_CODE";
			DataView dvYard;
			dvYard = _m_dbCompany.GetDataView("SELECT CI01_YARD FROM CI01 WHERE CI01_UNIT='" + CommonUtility.CheckSingleQuotation(_strContainer) + "'", "CI01");
			// Only when the container has a CI01 row is its yard code used to preselect the
			// matching entry.
			if (dvYard.Count > 0)
			{
				cmbYards.SelectedValue = dvYard[0]["CI01_YARD"].ToString();			
			}

		}
		#endregion
	}
}
