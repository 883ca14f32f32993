/*
 * Builds a landscape Crystal report for one inspection list, chosen by the code given to the
 * constructor. The constructor only stores that code and the report settings. CustomizeReport
 * later sets the company and user parameters and fills the report data with five tables, each
 * filtered by the code: the header, vehicle associations, measured items, and vehicle and trailer
 * check items.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using MelveZo;

namespace TxReport.ReportInspectionListDetail
{
	public class Report_InspectionListDetail : ReportBase.TxReport
	{
		/// <summary>
		/// Can hold null if the caller passes null; CustomizeReport then treats it as an empty
		/// string.
		/// </summary>
		private string _ilcode = "";
		public Report_InspectionListDetail(string ILCode)
		{
			_ilcode = ILCode;
			bDefaultReport = ReportBase.CustReport.bdefault_ReportInspectionListDetail;
			ReportDataSet = new DataSet_InspectionListDetail();
			ReportOrientation = ReportBase.TxReportOrientation.Landscape; 
			CrystalReport = new CrystalReport_InspectListDetail();
			ReportFileName = "CrystalReport_InspectionListDetail.rpt";
		}

		public override bool CustomizeReport()
		{
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("LoginUser", User.strUserId + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

			// Single quotes are doubled so the code can sit inside the quoted SQL literals below.
			string sCode = (_ilcode ?? "").Replace("'", "''");
			
			// IL02H_TRIP becomes two flags: 0 gives PreTrip only, 1 PostTrip only, 2 both; any
			// other value gives neither.
			string sQ = " select IL02H_CODE,IL02H_NAME, case when IL02H_TRIP=0 or IL02H_TRIP=2 then cast(1 as bit) else cast(0 as bit) end as IL02H_PreTrip," +
				"case when IL02H_TRIP=1 or IL02H_TRIP=2 then cast(1 as bit) else cast(0 as bit) end as IL02H_PostTrip" +
				",IL02H_User, IL02H_ACTIVE from IL02H where IL02H_CODE='" + sCode + "'";
			// This result replaces the data set made in the constructor, so it must come before
			// the calls that add tables to ReportDataSet.
			DataSet ds = dbCompany.GetDataSet(sQ, "InspectionItems");
			ReportDataSet = ds;

			// A flag of 1 shows 'All' in both columns; a null vehicle alone shows 'All' for the
			// vehicle.
			sQ = @"Select IL02V_LINK,case when IL02V_ALLVEHICLETYPE=1 then 'All' else CD13_DESC end as IL02V_VEHICLETYPE,case when IL02V_ALLVEHICLETYPE=1  or IL02V_VEHICLE is null then 'All' else TR01_DESC end as  IL02V_VEHICLE 
                    from IL02V
                    Left outer  join CD13 on CD13_CODE=IL02V_VEHICLETYPE 
                    left outer join TR01 on TR01_NUMB=IL02V_VEHICLE
                    where IL02V_LINK='" + sCode + "'";
			dbCompany.GetTableIntoDataSet(ReportDataSet, "Association", sQ);

			// Non-checkbox items are measurements; the list's own UOM is used if set, else the
			// item's. Active items sort first.
			sQ = @"Select IL02D_LINk ,IL01_DESC as IL02D_Item, isnull(IL02D_UOM,IL01_UOM) as IL02D_UOM
                    From IL02D 
                    Left outer join IL01 on IL02D_ItemID = IL01_ID 
                    where  IL02D_LINK='" + sCode + @"' and IL01_CHECKBOX=0 
                    order by IL01_ACTIVE desc,IL01_DESC";
			dbCompany.GetTableIntoDataSet(ReportDataSet, "MeasureItem", sQ);

			// Checkbox items of type 'V'; a null note-required flag reads as false.
			sQ = @"Select IL02D_LINk ,IL01_DESC as IL02D_Item, IL00_NAME as IL02D_GROUP , CD43_DESC as IL02D_SVTY , isnull(IL02D_NOTEREQ,cast(0 as bit)) as IL02D_NOTEREQ 
                    From IL02D 
                    Left outer join IL01 on IL02D_ItemID = IL01_ID 
                    Left outer join IL00 on IL00_CODE=IL02D_Group
                    Left outer join CD43 on CD43_CODE = IL02D_SVTY 
                    where  IL02D_LINK='" + sCode + @"' and IL01_CHECKBOX=1 and IL02D_TYPE='V'
                    order by IL01_ACTIVE desc,IL01_DESC";
			dbCompany.GetTableIntoDataSet(ReportDataSet, "VehicleItem", sQ);

			// Same as the vehicle items, but for type 'T'.
			sQ = @"Select IL02D_LINk ,IL01_DESC as IL02D_Item, IL00_NAME as IL02D_GROUP , CD43_DESC as IL02D_SVTY , isnull(IL02D_NOTEREQ,cast(0 as bit)) as IL02D_NOTEREQ 
                    From IL02D 
                    Left outer join IL01 on IL02D_ItemID = IL01_ID 
                    Left outer join IL00 on IL00_CODE=IL02D_Group
                    Left outer join CD43 on CD43_CODE = IL02D_SVTY 
                    where  IL02D_LINK='" + sCode + @"' and IL01_CHECKBOX=1 and IL02D_TYPE='T'
                    order by IL01_ACTIVE desc,IL01_DESC";
			dbCompany.GetTableIntoDataSet(ReportDataSet, "TrailerItem", sQ);


			// Returns true on every path.
			return true;
		}
	}
}
