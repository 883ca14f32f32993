/*
 * Turns the choices made on a service master listing form into a report object. The constructor
 * keeps a reference to the form, and BuildPrintReport reads the form's four pick tables, checks
 * that the chosen filter mode has at least one selection, and only then assigns CurrentReport. A
 * false return always comes after a message dialog and leaves CurrentReport unassigned by this
 * call.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using TxReport;
using TxReport.ReportServiceMasterListing;

using JalreRa;
using JalreRa.ReportCenter.Common;

using TxObjects;


using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ServiceMasterListing
{
    /// <summary>
    /// Overrides BuildPrintReport from ReportBase and fills the inherited CurrentReport field.
    /// </summary>
    public class RC_ServiceMasterListing : ReportBase
    {
    
        #region "Properties"
            /// <summary>
            /// Every report parameter is read from this form when BuildPrintReport runs, so the
            /// report reflects the form's state at that moment, not at construction.
            /// </summary>
            public ucServiceMasterListing ucParent;
        #endregion
        
        #region "Public Methods"
            public RC_ServiceMasterListing(ucServiceMasterListing Parent)
            {
                ucParent = Parent;
            }		
          
            /// <summary>
            /// This method will build the report
            /// </summary>
            public override bool BuildPrintReport()
            {
                // Each list collects the string form of column 0 from rows whose used flag is
                // true; rows flagged false are skipped. Unboxing to Boolean throws if a flag cell
                // holds DBNull.
                System.Collections.ArrayList AllCityList = new System.Collections.ArrayList();
                System.Collections.ArrayList AllZipCodeList = new System.Collections.ArrayList();
                System.Collections.ArrayList AllAreaList = new System.Collections.ArrayList();
                System.Collections.ArrayList AllServiceTypeList = new System.Collections.ArrayList();
                
                foreach (DataRow Row in ucParent.dtCity.Rows)
                {
                    if ((Boolean)Row["cm04_used"] == true)
                    {
                        AllCityList.Add(Row[0].ToString());
                    }
                }
                foreach (DataRow Row in ucParent.dtZipPostal.Rows)
                {
                    if ((Boolean)Row["cm04_used"] == true)
                    {
                        AllZipCodeList.Add(Row[0].ToString());
                    }
                }
                // Area rows are filtered on rm08_used, while city and zip/postal rows use
                // cm04_used.
                foreach (DataRow Row in ucParent.dtArea.Rows)
                {
                    if ((Boolean)Row["rm08_used"] == true)
                    {
                        AllAreaList.Add(Row[0].ToString());
                    }
                }
                foreach (DataRow Row in ucParent.dtServiceTypes.Rows)
                {
                    if ((Boolean)Row["cd05_used"] == true)
                    {
                        AllServiceTypeList.Add(Row[0].ToString());
                    }
                }

                // Service types are required in every mode and are checked first, so their message
                // wins. For example, with By City chosen and neither cities nor service types
                // ticked, only the service type message is shown.
                if (AllServiceTypeList.Count <= 0)
                {
                    TxMessageDialog.Show("At least one service type must be selected to run report", "Report");
                    return false;
                }
                else if (ucParent.radByCity.Checked && AllCityList.Count <= 0)
                {
                    TxMessageDialog.Show("At least one city must be selected to run report", "Report");
                    return false;
                }
                else if (ucParent.radByZipPostal.Checked && AllZipCodeList.Count <= 0)
                {
                    TxMessageDialog.Show("At least one zip/postal code must be selected to run report", "Report");
                    return false;
                }
                else if (ucParent.radByArea.Checked && AllAreaList.Count <= 0)
                {
                    TxMessageDialog.Show("At least one area must be selected to run report", "Report");
                    return false;
                }
                else if (ucParent.radByCusNum.Checked && ucParent.dtCustSite.Rows.Count == 0)
                {
                    TxMessageDialog.Show("At least one customer or customer and site number must be selected to run report", "Report");
                    return false;
                }

                // All four lists are passed whatever mode is chosen, together with the mode flags.
                // Size bounds and the services-started value go as unmasked text, and the closed
                // date as the picker's value.
                CurrentReport = new TxReport.ReportServiceMasterListing.Report_ServiceMasterListing(ucParent.radSummary.Checked, ucParent.radDetail.Checked,
                                                                                                    ucParent.radAllServices.Checked, ucParent.radActiveServices.Checked, ucParent.radInactiveServices.Checked,
                                                                                                    AllCityList, AllZipCodeList, AllAreaList, AllServiceTypeList,
                                                                                                    ucParent.txtSizeFrom.UnMaskedText, ucParent.txtSizeTo.UnMaskedText,
                                                                                                    ucParent.radByCity.Checked, ucParent.radByZipPostal.Checked, ucParent.radByArea.Checked, ucParent.radAllLocations.Checked,
                                                                                                    ucParent.txtServicesStarted.UnMaskedText, ucParent.dtServicesClosed.Value,
                                                                                                    ucParent.radByCusNum.Checked, ucParent.dtCustSite);

                // True means CurrentReport now holds the newly built report.
                return true;
            }
        #endregion
    
    }//End of Class
}//End of Namespace
