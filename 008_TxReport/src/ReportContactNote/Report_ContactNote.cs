/*
 * Builds the contact-note report from a note passed by the caller. The constructor stores the
 * note, fills contact fields from the contact's database row, then customer and site fields, and
 * picks the report layout. CustomizeReport later copies every collected field into named report
 * parameters, with the company name and login user. The two populate steps must run in that order,
 * because the customer and site lookups use numbers read from the contact row.
 */
using System;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportContactNote
{
    /// <summary>
    ///  CLASS: Report_ContactNote
    ///  
    ///   This class is the implementation of TxReport base class
    ///   for the Contact Notes Report.  Contact, customer and site
    ///   info is looked up from the contact of the note.
    /// 
    /// </summary>
    public class Report_ContactNote : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Holds the caller's note plus every looked-up value; CustomizeReport reads only from
        /// here.
        /// </summary>
        private ContactNoteStruct _contactNote;

        public Report_ContactNote(ContactNoteStruct cns)
        {
            _InitializeReport(cns);
        }

        /// <summary>
        /// Pushes the collected fields into report parameters; it returns true in every case.
        /// </summary>
        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name);
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);

            SetDiscreteParameterValue("ContactName", _contactNote.ContactName);
            SetDiscreteParameterValue("ContactActive", _contactNote.ContactIsActive);
            SetDiscreteParameterValue("ContactPrimary", _contactNote.ContactIsPrimary);

            // A zero customer or site number prints as "0", not blank.
            SetDiscreteParameterValue("CustomerNo", _contactNote.CustomerNo.ToString());
            SetDiscreteParameterValue("CustomerName", _contactNote.CustomerName);
            SetDiscreteParameterValue("SiteNo", _contactNote.SiteNo.ToString());
            SetDiscreteParameterValue("SiteName", _contactNote.SiteName);

            // The SiteAdd2 to SiteAdd5 parameters take Address1 to Address4, which hold site
            // Address2 to Address5 or customer Address1 to Address4.
            SetDiscreteParameterValue("SiteAdd2", _contactNote.Address1);
            SetDiscreteParameterValue("SiteAdd3", _contactNote.Address2);
            SetDiscreteParameterValue("SiteAdd4", _contactNote.Address3);
            SetDiscreteParameterValue("SiteAdd5", _contactNote.Address4);
            SetDiscreteParameterValue("SiteCity", _contactNote.City);
            SetDiscreteParameterValue("SiteZip", _contactNote.ZipCode);
            SetDiscreteParameterValue("SiteState", _contactNote.State);

            // This phone is the contact's own, or the site or customer phone when the contact had
            // none.
            SetDiscreteParameterValue("SitePhone", _contactNote.ContactPhone);

            SetDiscreteParameterValue("NoteDate", _contactNote.NoteDate);
            SetDiscreteParameterValue("NoteType", _contactNote.NoteType);
            SetDiscreteParameterValue("NoteSubject", _contactNote.NoteSubject);
            SetDiscreteParameterValue("NoteText", _contactNote.NoteText);
            SetDiscreteParameterValue("NoteFollowUp", _contactNote.NoteFollowUp);
            SetDiscreteParameterValue("NoteUserID", _contactNote.NoteUserID);
            SetDiscreteParameterValue("NoteUserProcessID", _contactNote.NoteUserProcessedID);

            return true;
        }

        private void _InitializeReport(ContactNoteStruct cns)
        {
            _contactNote = cns;

            // Must precede the customer and site step, which depends on CustomerNo and SiteNo set
            // here.
            _PopulateContactInfo();
            _PopulateCustomerSiteInfo();

            this.CrystalReport = new CrRptContactNote();
            this.bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportContactNote;
            this.TopMargin = 500;
        } 

        //
        // Populate _contactNote with contact information
        //
        private void _PopulateContactInfo()
        {
            ReportContactNote.DSContactNoteTableAdapters.cc01PTableAdapter ta = new ReportContactNote.DSContactNoteTableAdapters.cc01PTableAdapter();
            ReportContactNote.DSContactNote ds = new DSContactNote();
            ta.Connection = dbCompany.GetConnection();
            ta.FillContactByID(ds.cc01P, _contactNote.ContactID);

            // Only exactly one matching row fills fields; zero or several rows leave the note as
            // passed, including its CustomerNo and SiteNo.
            if (ds.cc01P.Count == 1)
            {
                // Formats the name as "Last, First"; for example, "Smith" and "" give "Smith, ".
                _contactNote.ContactName = ds.cc01P.Rows[0][ds.cc01P.CC01P_LNAMEColumn.ColumnName].ToString() + ", " 
                                         + ds.cc01P.Rows[0][ds.cc01P.CC01P_FNAMEColumn.ColumnName].ToString();
                // Both name parts empty yield just ", ", which is cleared to an empty name.
                if (_contactNote.ContactName == ", ")
                {
                    _contactNote.ContactName = "";
                }

                // Active and primary flags are kept as the helper's converted text, not booleans.
                _contactNote.ContactIsActive = CommonUtility.StringBooleanToStringYesNo(ds.cc01P.Rows[0][ds.cc01P.CC01P_ACTIVEColumn.ColumnName].ToString());
                _contactNote.ContactIsPrimary = CommonUtility.StringBooleanToStringYesNo(ds.cc01P.Rows[0][ds.cc01P.CC01P_ISPRIMEColumn.ColumnName].ToString());
                _contactNote.ContactPhone = ds.cc01P.Rows[0][ds.cc01P.CC01P_PHONColumn.ColumnName].ToString();

                try
                {
                    // The cast throws if the column holds DBNull or a non-Int32 value; the catch
                    // then stores 0.
                    _contactNote.CustomerNo = (Int32)ds.cc01P.Rows[0][ds.cc01P.CC01P_CUSTColumn.ColumnName];
                }
                catch (Exception)
                {
                    _contactNote.CustomerNo = 0;
                }

                try
                {
                    _contactNote.SiteNo = (Int32)ds.cc01P.Rows[0][ds.cc01P.CC01P_SITEColumn.ColumnName];
                }
                catch (Exception)
                {
                    _contactNote.SiteNo = 0;
                }
            }
        }

        //
        // Populate _contactNote with customer and site information
        //
        private void _PopulateCustomerSiteInfo()
        {
            // Zero means no customer, so customer, site, address and phone fallback values stay as
            // passed.
            if (_contactNote.CustomerNo == 0)
                return;

            TxPCustomer txCust = new TxPCustomer(_contactNote.CustomerNo);
            _contactNote.CustomerName = txCust.Name;

            // Cleared so a contact with a customer but no site shows a blank site name.
            _contactNote.SiteName = "";
            if (_contactNote.SiteNo != 0)
            {
                TxPSite txSite = new TxPSite(_contactNote.CustomerNo, _contactNote.SiteNo);
                _contactNote.SiteName = txSite.Name;
                // Site addresses shift down one slot: site Address2 fills Address1, and so on to
                // Address5.
                _contactNote.Address1 = txSite.Address2;
                _contactNote.Address2 = txSite.Address3;
                _contactNote.Address3 = txSite.Address4;
                _contactNote.Address4 = txSite.Address5;
                _contactNote.City = txSite.City;
                _contactNote.ZipCode = txSite.ZipCode;
                _contactNote.State = txSite.State;
                // The contact's own phone wins; the site phone is used only when it is empty.
                if (_contactNote.ContactPhone == "")
                {
                    _contactNote.ContactPhone = txSite.PhoneNumber;
                }
            }
            else
            {
                // With no site, the customer's address lines map one to one.
                _contactNote.Address1 = txCust.Address1;
                _contactNote.Address2 = txCust.Address2;
                _contactNote.Address3 = txCust.Address3;
                _contactNote.Address4 = txCust.Address4;
                _contactNote.City = txCust.City;
                _contactNote.ZipCode = txCust.ZipCode;
                _contactNote.State = txCust.State;
                if (_contactNote.ContactPhone == "")
                {
                    _contactNote.ContactPhone = txCust.PhoneNumber;
                }
            }

        }
    }
}
