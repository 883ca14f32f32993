using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using TxObjects;

namespace JalreRa.TransferableCompanySelection
{
	/// <summary>
	/// Lets a report pick the companies its assets come from. With asset transfer on, every
	/// company that takes part in asset transfer is listed (the logged-in company ticked); with it
	/// off, only the logged-in company is listed and the control is disabled.
	/// </summary>
	public class ucTransferableCompany : UserControl
	{
		#region Members

		private Label lblCompanies;
		private CheckedListBox clbCompanies;

		/// <summary>Company code of each line of the list, in list order.</summary>
		private List<string> _lstCodes = new List<string>();
		/// <summary>Tick of each line, kept here since the list's own ticks change after ItemCheck.</summary>
		private List<bool> _lstChecked = new List<bool>();

		/// <summary>Raised when a company is ticked or unticked.</summary>
		public event EventHandler SelectedCompaniesChanged;

		#endregion

		#region Constructor

		public ucTransferableCompany()
		{
			InitializeComponent();
			if (!this.DesignMode)
				LoadCompanies();
		}

		private void InitializeComponent()
		{
			this.lblCompanies = new Label();
			this.clbCompanies = new CheckedListBox();
			this.SuspendLayout();
			// 
			// lblCompanies
			// 
			this.lblCompanies.Dock = DockStyle.Top;
			this.lblCompanies.Name = "lblCompanies";
			this.lblCompanies.Height = 18;
			this.lblCompanies.Text = "Companies";
			// 
			// clbCompanies
			// 
			this.clbCompanies.CheckOnClick = true;
			this.clbCompanies.Dock = DockStyle.Fill;
			this.clbCompanies.IntegralHeight = false;
			this.clbCompanies.Name = "clbCompanies";
			this.clbCompanies.ItemCheck += new ItemCheckEventHandler(this.clbCompanies_ItemCheck);
			// 
			// ucTransferableCompany
			// 
			this.Controls.Add(this.clbCompanies);
			this.Controls.Add(this.lblCompanies);
			this.Name = "ucTransferableCompany";
			this.Size = new System.Drawing.Size(270, 200);
			this.ResumeLayout(false);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Codes of the ticked companies; the logged-in company alone means this company only.
		/// </summary>
		public string[] SelectedCompanies()
		{
			List<string> lstSelected = new List<string>();
			for (int i = 0; i < _lstCodes.Count; i++)
			{
				if (_lstChecked[i])
					lstSelected.Add(_lstCodes[i]);
			}
			return lstSelected.ToArray();
		}

		/// <summary>
		/// Codes of every company listed.
		/// </summary>
		public string[] CompanyList()
		{
			return _lstCodes.ToArray();
		}

		#endregion

		#region Support methods

		private void LoadCompanies()
		{
			if (TxCompanySettings.AssetTransfer)
			{
				DataView dvCompanies = new TxAssetTransfer().GetTransferCompany(true, false);
				foreach (DataRowView drv in dvCompanies)
					AddCompany(drv["SY03_CODE"].ToString(), drv["SY03_COMB"].ToString());
			}
			// The logged-in company is always listed, and ticked to start with.
			if (!_lstCodes.Contains(User.strLoggedInCompanyCode))
				AddCompany(User.strLoggedInCompanyCode, User.strLoggedInCompanyCode + " - " + User.strLoggedInCompanyName);
			int iIndex = _lstCodes.IndexOf(User.strLoggedInCompanyCode);
			_lstChecked[iIndex] = true;
			clbCompanies.SetItemChecked(iIndex, true);

			this.Enabled = TxCompanySettings.AssetTransfer;
		}

		private void AddCompany(string sCode, string sDescription)
		{
			_lstCodes.Add(sCode);
			_lstChecked.Add(false);
			clbCompanies.Items.Add(sDescription);
		}

		private void clbCompanies_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			bool bChecked = e.NewValue == CheckState.Checked;
			if (e.Index < 0 || e.Index >= _lstChecked.Count || _lstChecked[e.Index] == bChecked)
				return;
			_lstChecked[e.Index] = bChecked;
			if (SelectedCompaniesChanged != null)
				SelectedCompaniesChanged(this, EventArgs.Empty);
		}

		#endregion
	}
}
