/*
 * Turns a competitor note into a printed Crystal report by copying each of its fields into a
 * parameter of CrRptCompetitorNote. The constructor stores the note, fills its customer and site
 * details from TxPCustomer and TxPSite, and sets up the report object. CustomizeReport then sets
 * each value by parameter name, so it relies on the construction step having run first.
 */
using TxReport.ReportBase;
using TxReport.ReportCompetitorNote;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCompetitorNote
{
	public class Report_CompetitorNote : TxReport.ReportBase.TxReport
	{
		#region declaration

		/// <summary>
		/// Holds the note passed in; _PopulateCustomerSiteInfo replaces its CustSiteInfo whenever
		/// the customer number is above zero.
		/// </summary>
		private CompetitorNoteStruct _note;
		#endregion

		#region initialize variables

		public Report_CompetitorNote(CompetitorNoteStruct cns)
		{
			_InitializeReport(cns);

		}

		#endregion

		#region override CustomizeReport
		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("CompetitorInfo", _note.CompetitorInfo);
			// CustomerNo and SiteNo are converted with ToString before being passed.
			SetDiscreteParameterValue("CustomerNo", _note.CustomerNo.ToString());
			SetDiscreteParameterValue("CustomerName", _note.CustSiteInfo.CustomerName);
			SetDiscreteParameterValue("SiteNo",_note.SiteNo.ToString());
			SetDiscreteParameterValue("SiteName", _note.CustSiteInfo.SiteName);
			// Each CustSiteInfo address line goes to the parameter one number higher: Address1 to
			// SiteAdd2, through Address4 to SiteAdd5.
			SetDiscreteParameterValue("SiteAdd2", _note.CustSiteInfo.Address1);
			SetDiscreteParameterValue("SiteAdd3", _note.CustSiteInfo.Address2);
			SetDiscreteParameterValue("SiteAdd4", _note.CustSiteInfo.Address3);
			SetDiscreteParameterValue("SiteAdd5", _note.CustSiteInfo.Address4);
			SetDiscreteParameterValue("SiteCity", _note.CustSiteInfo.City);
			SetDiscreteParameterValue("SiteZip", _note.CustSiteInfo.ZipCode);
			SetDiscreteParameterValue("SiteState", _note.CustSiteInfo.State);
			SetDiscreteParameterValue("SitePhone", _note.CustSiteInfo.Phone);
			SetDiscreteParameterValue("NoteDate", _note.NoteDate);
			SetDiscreteParameterValue("NoteType", _note.NoteType);
			SetDiscreteParameterValue("NoteSubject", _note.NoteSubject);
			SetDiscreteParameterValue("NoteText", _note.NoteText);
			SetDiscreteParameterValue("NoteFollowUp", _note.NoteFollowUp);
			SetDiscreteParameterValue("NoteUserID", _note.NoteUserID);
			SetDiscreteParameterValue("NoteUserProcessID", _note.NoteUserProcessedID);
			SetDiscreteParameterValue("ExpDate", _note.ExpDate);
			SetDiscreteParameterValue("ServiceType", _note.ServiceType);
			SetDiscreteParameterValue("ContainerType", _note.ContainerType);
			SetDiscreteParameterValue("Price", _note.Price);
			SetDiscreteParameterValue("MaterialRate", _note.MaterialRate);
			SetDiscreteParameterValue("Pickups", _note.Pickups);
			SetDiscreteParameterValue("ContainerSize", _note.ContainerSize);
			SetDiscreteParameterValue("IsCompact", MelveZo.CommonUtility.StringBooleanToStringYesNo( _note.IsCompact));
			SetDiscreteParameterValue("MaterialRateUOM", _note.MaterialRateUOM);
			SetDiscreteParameterValue("ContainerSizeUOM", _note.ContainerSizeUOM);

			return true;
		}

		/// <summary>
		/// The note is stored before _PopulateCustomerSiteInfo runs because that method reads and
		/// writes _note.
		/// </summary>
		private void _InitializeReport(CompetitorNoteStruct cns)
		{
			_note = cns;
			_PopulateCustomerSiteInfo();
			CrystalReport = new CrRptCompetitorNote();
			bDefaultReport = CustReport.bDefault_ReportCompetitorNote;
			TopMargin = 500;
		}

		private void _PopulateCustomerSiteInfo()
		{
			// If the customer number is zero or below, CustSiteInfo is left as it arrived, and
			// CustomizeReport reads whatever it holds.
			if (_note.CustomerNo > 0)
			{
				var c = new TxPCustomer(_note.CustomerNo);
				_note.CustSiteInfo = new CustomerSiteInfo();
				_note.CustSiteInfo.CustomerName = c.Name;
				_note.CustSiteInfo.SiteName = "";
				_note.CustSiteInfo.Phone = "";

				// With a site number above zero, the address comes from the site record shifted
				// down one slot: site Address2 becomes Address1, through Address5 becoming
				// Address4. Otherwise the customer's own Address1 to Address4 are used unchanged.
				if (_note.SiteNo > 0)
				{
					var s = new TxPSite(_note.CustomerNo,_note.SiteNo);
					_note.CustSiteInfo.SiteName = s.Name;
					_note.CustSiteInfo.Address1 = s.Address2;
					_note.CustSiteInfo.Address2 = s.Address3;
					_note.CustSiteInfo.Address3 = s.Address4;
					_note.CustSiteInfo.Address4 = s.Address5;
					_note.CustSiteInfo.City = s.City;
					_note.CustSiteInfo.ZipCode = s.ZipCode;
					_note.CustSiteInfo.State = s.State;
					// Phone was set to an empty string above, so this takes the site's phone
					// number.
					if (_note.CustSiteInfo.Phone == "")
						_note.CustSiteInfo.Phone = s.PhoneNumber;
				}
				else
				{
					_note.CustSiteInfo.Address1 = c.Address1;
					_note.CustSiteInfo.Address2 = c.Address2;
					_note.CustSiteInfo.Address3 = c.Address3;
					_note.CustSiteInfo.Address4 = c.Address4;
					_note.CustSiteInfo.City = c.City;
					_note.CustSiteInfo.ZipCode = c.ZipCode;
					_note.CustSiteInfo.State = c.State;
					if (_note.CustSiteInfo.Phone == "")
					{
						_note.CustSiteInfo.Phone = c.PhoneNumber;
					}

				}
			}
		}
		#endregion
	}
}
