/*
 * Builds the asset/part association report from its parent screen. BuildPrintReport refuses to
 * proceed, with a message, until at least one grid row is ticked. It then creates a container or
 * vehicle report from the parent's asset type, filter, filter names and grouping.
 */
using System.Data;
using System.Linq;
using TxReport.ReportAssetPartAssociation;
using JalreRa.ReportCenter.Common;
using System.Windows.Forms;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.AssetPartAssociation
{
	public class RC_AssetPartAssociation : ReportBase
	{
		#region Private Vars
		private ucAssetPartAssociation _ucParent;
		#endregion
		
		#region Constructors
		public RC_AssetPartAssociation(ucAssetPartAssociation parent)
		{
			_ucParent = parent;
		}
		#endregion
		
		#region Public Functions
		public override bool BuildPrintReport()
		{
			// USE is cast directly to bool, so a null in that column would throw rather than count
			// as unticked.
			if (!((DataView)_ucParent.dgAssets.DataSource).Cast<DataRowView>().Any(row => (bool)row["USE"]))
			{
				TxMessageDialog.Show("You must select at least one filter",
						"Asset/Part Association Report");
				return false;
			}

			Report_AssetPartAssocation.AssetType assetType = _ucParent.AssetType;
			string[] filterNames = _ucParent.Filters;
			Report_AssetPartAssocation.ReportFilter filter = _ucParent.ReportFilter;
			// Any asset type other than Container produces the vehicle report.
			if (assetType == Report_AssetPartAssocation.AssetType.Container)
			{
				CurrentReport = new Report_ContainerPartAssociation(filter, filterNames, _ucParent.ReportGroup);
			}
			else
			{
				CurrentReport = new Report_VehiclePartAssociation(filter, filterNames, _ucParent.ReportGroup);
			}
			return true;
		}
		#endregion
	}

}
