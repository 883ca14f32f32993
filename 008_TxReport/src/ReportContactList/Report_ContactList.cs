/*
 * Builds a contact-list report for a single contact, a single customer site, or a customer's own
 * contacts. The constructor does all the setup. It first fills the stored input's names and
 * address from customer and site lookups. A table adapter then fills the report's dataset with the
 * matching contacts, and only then is the report object created. CustomizeReport later reads that
 * same enriched input to set the header parameters, so it depends on the lookups already having
 * run.
 */
using System.Linq;
using TxObjects;
using TxReport.ReportBase;
using MelveZo;
using TxReport.ReportContactList;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportContactList
{
    /// <summary>
    /// ContactList 
    /// </summary>
    public class Report_ContactList : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Holds the caller's input. _PopulateCustomerSiteInfo overwrites its name, address and
        /// number fields in place, and CustomizeReport reads those enriched values rather than the
        /// caller's originals.
        /// </summary>
        private ContactListStruct _contactList;

        /// <summary>
        /// constructor
        /// </summary>
        public Report_ContactList( ContactListStruct cns )
        {
            // All lookups and the database fill run here, so any exception they raise comes out of
            // the constructor rather than out of CustomizeReport.
            _InitializeReport( cns );
        }

        /// <summary>
        /// Set the report parameters from the customer and site info
        /// </summary>
        public override bool CustomizeReport()
        {
            // Every value below comes from _contactList after the constructor's lookups. With no
            // positive customer number, the name and address parameters carry whatever the caller
            // passed in.
            SetDiscreteParameterValue( "CompanyName", new TxCompany( true ).Name );
            SetDiscreteParameterValue( "LoginUser", User.strUserId );

            // A non-positive customer number was reset to 0 during setup. For example, an input of
            // -3 prints here as "0".
            SetDiscreteParameterValue( "CustomerNo", _contactList.csiCustSiteInfo.iCustomerNo.ToString() );
            SetDiscreteParameterValue( "CustomerName", _contactList.csiCustSiteInfo.sCustomerName );
            SetDiscreteParameterValue( "SiteNo", _contactList.csiCustSiteInfo.iSiteNo.ToString() );
            SetDiscreteParameterValue( "SiteName", _contactList.csiCustSiteInfo.sSiteName );
            SetDiscreteParameterValue( "SiteAdd2", _contactList.csiCustSiteInfo.sAddress1 );
            SetDiscreteParameterValue( "SiteAdd3", _contactList.csiCustSiteInfo.sAddress2 );
            SetDiscreteParameterValue( "SiteAdd4", _contactList.csiCustSiteInfo.sAddress3 );
            SetDiscreteParameterValue( "SiteAdd5", _contactList.csiCustSiteInfo.sAddress4 );
            SetDiscreteParameterValue( "SiteCity", _contactList.csiCustSiteInfo.sCity );
            SetDiscreteParameterValue( "SiteZip", _contactList.csiCustSiteInfo.sZipCode );
            SetDiscreteParameterValue( "SiteState", _contactList.csiCustSiteInfo.sState );
            SetDiscreteParameterValue( "SitePhone", _contactList.csiCustSiteInfo.sPhone );

            // Always true; no step in this method reports failure.
            return true;
        }

        /// <summary>
        /// init the report
        /// </summary>
        private void _InitializeReport( ContactListStruct cns )
        {
            _contactList = cns;

            // order matter here, ds has to be populated first
            _PopulateCustomerSiteInfo();
            _PopulateContactInfo();
            // Created only after ReportDataSet has been filled.
            CrystalReport = new CrRptContactList();

            // update the report file name and admin file name
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportContactList;

            TopMargin = 500;
        }

        /// <summary>
        /// fill the DataSet under local rule, if specific contact id is provided, we take that and ignore the cust/site info input
        /// </summary>
        private void _PopulateContactInfo()
        {
            DSContactListTableAdapters.cc01PTableAdapter cc01PTableAdapter =
                new DSContactListTableAdapters.cc01PTableAdapter();
            cc01PTableAdapter.Connection = dbCompany.GetCurrentConnection();
            // A new, empty DSContactList replaces ReportDataSet before any branch runs. When no
            // branch matches, the report gets an empty cc01P table rather than rows from an
            // earlier fill.
            ReportDataSet = new DSContactList();

            // A positive contact id wins over any customer or site numbers. For example, id 0 with
            // customer 12 and site 4 takes the second branch, and id 0 with customer 12 and site 0
            // takes the third. A site number without a positive customer number fills nothing.
            if (_contactList.iSpecificContactId > 0)
            {
                // we only get the specific contact
                cc01PTableAdapter.FillContactById(((DSContactList)ReportDataSet).cc01P, _contactList.iSpecificContactId);
            }
            else if (_contactList.csiCustSiteInfo.iCustomerNo > 0 && _contactList.csiCustSiteInfo.iSiteNo > 0)
            {
                // we only get the contacts tied to this specific site
                cc01PTableAdapter.FillContactsByCustSiteId(((DSContactList)ReportDataSet).cc01P,
                    _contactList.csiCustSiteInfo.iCustomerNo, _contactList.csiCustSiteInfo.iSiteNo);
            }
            else if (_contactList.csiCustSiteInfo.iCustomerNo > 0)
            {
                // as required, when customer code is chosen and site name is empty, we only get the customer level contacts (and not site contacts)
                cc01PTableAdapter.FillContactsByCustIdAndSiteNull(((DSContactList)ReportDataSet).cc01P,
                    _contactList.csiCustSiteInfo.iCustomerNo );
            }
        }
        /// <summary>
        /// fill the customer site info based on the customer and site no
        /// </summary>
        private void _PopulateCustomerSiteInfo()
        {
            // When the customer number is not positive, no lookup runs and the caller's names and
            // addresses are kept. Only iCustomerNo is changed, to 0.
            if (_contactList.csiCustSiteInfo.iCustomerNo > 0)
            {
                TxICustomer txCust = new TxPCustomer(_contactList.csiCustSiteInfo.iCustomerNo);
                _contactList.csiCustSiteInfo.sCustomerName = txCust.Name;
                // Cleared so that a customer-only report shows no site name, even one supplied by
                // the caller. The site branch below overwrites it when a site number is given.
                _contactList.csiCustSiteInfo.sSiteName = "";
                if (_contactList.csiCustSiteInfo.iSiteNo > 0)
                {
                    TxISite txSite = new TxPSite(_contactList.csiCustSiteInfo.iCustomerNo, _contactList.csiCustSiteInfo.iSiteNo);
                    _contactList.csiCustSiteInfo.sSiteName = txSite.Name;
                    // The site's address lines are shifted down by one. Address2 to Address5 fill
                    // sAddress1 to sAddress4, which CustomizeReport sends as SiteAdd2 to SiteAdd5.
                    // The site's Address1 is not copied.
                    _contactList.csiCustSiteInfo.sAddress1 = txSite.Address2;
                    _contactList.csiCustSiteInfo.sAddress2 = txSite.Address3;
                    _contactList.csiCustSiteInfo.sAddress3 = txSite.Address4;
                    _contactList.csiCustSiteInfo.sAddress4 = txSite.Address5;
                    _contactList.csiCustSiteInfo.sCity = txSite.City;
                    _contactList.csiCustSiteInfo.sZipCode = txSite.ZipCode;
                    _contactList.csiCustSiteInfo.sState = txSite.State;
                    _contactList.csiCustSiteInfo.sPhone = txSite.PhoneNumber;
                }
                else
                {
                    // Turns a negative site number into 0, so the SiteNo parameter prints "0". The
                    // contact fill already treats both values as no site.
                    _contactList.csiCustSiteInfo.iSiteNo = 0;
                    // Without a site, the customer's own Address1 to Address4 fill the same four
                    // fields, and its city, zip, state and phone stand in for the site's.
                    _contactList.csiCustSiteInfo.sAddress1 = txCust.Address1;
                    _contactList.csiCustSiteInfo.sAddress2 = txCust.Address2;
                    _contactList.csiCustSiteInfo.sAddress3 = txCust.Address3;
                    _contactList.csiCustSiteInfo.sAddress4 = txCust.Address4;
                    _contactList.csiCustSiteInfo.sCity = txCust.City;
                    _contactList.csiCustSiteInfo.sZipCode = txCust.ZipCode;
                    _contactList.csiCustSiteInfo.sState = txCust.State;
                    _contactList.csiCustSiteInfo.sPhone = txCust.PhoneNumber;
                }
            }
            else
            {
                _contactList.csiCustSiteInfo.iCustomerNo = 0;
            }
        }
    }
}
