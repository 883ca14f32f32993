using System;
using System.Windows.Forms;
using JalreRa.MDIChildFormBase;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// The search dialog that the host opens for WIN_WPARAM_TYPE.SEARCH_DIALOG. A caller sets the
	/// static options, sends the command, and reads SearchResult (or SearchResultPart) when the
	/// command returns; null means nothing was chosen. The options apply to the next dialog
	/// only: each dialog takes them and puts them back to their defaults.
	/// </summary>
	public class frmSearchDlg : TxUIBaseForm
	{
		#region Static options and results
		public static string SearchString = "";
		public static bool DoSearch = true;
		public static SearchResult.ReturnTypes ReturnType = SearchResult.ReturnTypes.CustomerOrSiteOrService;
		public static SearchResultPart.ReturnTypes ReturnTypePart = SearchResultPart.ReturnTypes.Part;
		public static ucSearchControl.SearchForType SearchType = ucSearchControl.SearchForType.CustomerOnly;
		public static bool DisplayCustomer = true;
		public static bool DisplaySite = true;
		public static bool DisplayService = true;

		public static SearchResult SearchResult;
		public static SearchResultPart SearchResultPart;
		#endregion

		#region Members
		private ucSearchControl ucSearch;
		private ucSearchControlPart ucSearchPart;
		#endregion

		#region Constructor
		public frmSearchDlg() : this(SearchType)
		{
		}

		/// <summary>
		/// Opens in the search type that the command sends with it (WMessage.args).
		/// </summary>
		public frmSearchDlg(ucSearchControl.SearchForType searchType)
		{
			SearchType = searchType;
			this.DisplayAsDialog = true;
			this.Text = "Search";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(760, 452);

			if (SearchType == ucSearchControl.SearchForType.PartOnly)
			{
				SearchResultPart = null;
				ucSearchPart = DoSearch && SearchString.Trim() != "" ? new ucSearchControlPart(SearchString) : new ucSearchControlPart();
				ucSearchPart.searchText.Text = SearchString;
				ucSearchPart.ReturnType = ReturnTypePart;
				ucSearchPart.Dock = DockStyle.Fill;
				ucSearchPart.OnSearchResultsFound += new ucSearchControlPart.SearchResultsEventHandler(ucSearchPart_OnSearchResultsFound);
				this.Controls.Add(ucSearchPart);
			}
			else
			{
				SearchResult = null;
				ucSearch = DoSearch && SearchString.Trim() != "" ? new ucSearchControl(SearchString, SearchType) : new ucSearchControl(SearchType);
				ucSearch.searchText.Text = SearchString;
				ucSearch.ReturnType = ReturnType;
				ucSearch.DisplayCustomer = DisplayCustomer;
				ucSearch.DisplaySite = DisplaySite;
				ucSearch.DisplayService = DisplayService;
				ucSearch.Dock = DockStyle.Fill;
				ucSearch.OnSearchResultsFound += new ucSearchControl.SearchResultsEventHandler(ucSearch_OnSearchResultsFound);
				this.Controls.Add(ucSearch);
			}

			ResetOptions();
		}
		#endregion

		#region Methods
		private static void ResetOptions()
		{
			SearchString = "";
			DoSearch = true;
			ReturnType = SearchResult.ReturnTypes.CustomerOrSiteOrService;
			ReturnTypePart = SearchResultPart.ReturnTypes.Part;
			SearchType = ucSearchControl.SearchForType.CustomerOnly;
			DisplayCustomer = true;
			DisplaySite = true;
			DisplayService = true;
		}

		/// <summary>
		/// Lets the user pick a service; returns { customer, site, service }, or null.
		/// </summary>
		public static object[] SearchService(IWin32Window owner)
		{
			object[] ids = Search(owner, SearchResult.ReturnTypes.Service);
			return ids != null && ids.Length == 3 ? ids : null;
		}

		/// <summary>
		/// Lets the user pick a customer, site or service; returns { customer[, site[, service]] },
		/// or null.
		/// </summary>
		public static object[] SearchCustomerSiteOrService(IWin32Window owner)
		{
			return Search(owner, SearchResult.ReturnTypes.CustomerOrSiteOrService);
		}

		private static object[] Search(IWin32Window owner, SearchResult.ReturnTypes returnType)
		{
			ReturnType = returnType;
			using (frmSearchDlg dlg = new frmSearchDlg())
				dlg.ShowDialog(owner);
			if (SearchResult == null || SearchResult.CustomerID == SearchResult._INVALID_ID_PARAM)
				return null;
			if (SearchResult.SiteID == SearchResult._INVALID_ID_PARAM)
				return new object[] { SearchResult.CustomerID };
			if (SearchResult.ServiceID == SearchResult._INVALID_ID_PARAM)
				return new object[] { SearchResult.CustomerID, SearchResult.SiteID };
			return new object[] { SearchResult.CustomerID, SearchResult.SiteID, SearchResult.ServiceID };
		}
		#endregion

		#region Events
		private void ucSearch_OnSearchResultsFound(object sender, SearchResultEventArgs e)
		{
			SearchResult = e.ResultsOfSearch;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ucSearchPart_OnSearchResultsFound(object sender, SearchResultPartEventArgs e)
		{
			SearchResultPart = e.ResultsOfSearch;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
