/*
 * Builds either a vehicle master list or a container master list report from the selections on
 * ucVehicleMasterList. BuildPrintReport first gathers the unusable-status options when
 * IncludeUnusable is set. It then requires at least one company whenever the company picker is
 * visible. If either step fails, it returns false and leaves CurrentReport unchanged.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using TxReport;
using TxReport.ReportContainerMasterList;
using TxReport.ReportVehicleMasterList;
using MelveZo.MessageDialogs;
using JalreRa;
using JalreRa.ReportCenter;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.VehicleMasterList
{
	public class RC_VehicleMasterList: ReportBase
	{
        #region Declarations

		public ucVehicleMasterList ucParent;

        #endregion

        /*
        * Constructors
        */
        public RC_VehicleMasterList()
        {

        }

		public RC_VehicleMasterList(ucVehicleMasterList Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			// usable and bIncludeVehicle keep these defaults unless IncludeUnusable is true and
			// GetUnusableSelections fills them in.
			string usable = "";

            bool bIncludeVehicle = false;
			if (ucParent.IncludeUnusable) 
			{
				if (!ucParent.GetUnusableSelections(ref usable, ref bIncludeVehicle))
					return false;
			}
			if (ucParent.ucTransferableCompany1.Visible && ucParent.ucTransferableCompany1.SelectedCompanies().Length < 1)
			{
				TxMessageDialog.Show("You must select at least one company.", "Asset Master List Report");
				return false;
			}

            // VehicleReport decides which report is created. Both reports get the same unusable
            // settings and the same selected companies.
            if (ucParent.VehicleReport) //Vehicle_Mast_List		
                CurrentReport = new Report_VehicleMasterList(ucParent.VehicleType, ucParent.IncludeUnusable, usable, bIncludeVehicle, ucParent.ucTransferableCompany1.SelectedCompanies());
            else //Container_Mast_List
                CurrentReport = new Report_ContainerMasterList(ucParent.ContainerType, ucParent.IncludeUnusable, usable, bIncludeVehicle, ucParent.ucTransferableCompany1.SelectedCompanies());
			return true;
		}
	}
}
