/*
 * Builds the services-without-container report from the service types ticked on
 * ucServicesNoContainer. BuildPrintReport reads every cd05 code again from the company database
 * and keeps each ticked grid row whose code is still in that lookup. It passes the kept codes, the
 * suspended flag, a status caption and an all-selected flag to Report_ServicesNoContainer. If no
 * code is kept, it shows a message and returns false, and no report is set.
 */
using System;
using System.Data ;
using System.Collections;
using TxReport.ReportServicesNoContainer;
using MelveZo;

namespace JalreRa.ReportCenter.ServicesNoContainer 
{
    public class RC_ServicesNoContainer : ReportCenter.Common.ReportBase
    {
        public ucServicesNoContainer ucParent;
        public RC_ServicesNoContainer (ucServicesNoContainer Parent)
        {
            ucParent = Parent;
        }
        override public bool BuildPrintReport ()
        {
            bool blnInclSusp = ucParent.chkIncludeSuspended.Checked;
            ArrayList arlReportServiceTypes = new ArrayList ();
            // Opens a separate connection with the current user's credentials and reads cd05
            // again, so a code that is no longer in the table is dropped even if it is still
            // ticked.
            MelveZo.Database _tmpDB = new MelveZo.Database (User.strServer , User.strUserId , User.strPassWord , User.strDataBase_COMP);
            DataView _DV = _tmpDB.GetDataView ("select cd05_code, cd05_desc from cd05", "cd05");

            foreach (DataRow drServiceTypes in ucParent.dtServiceTypes.Rows)
            {
                // Column 3 is the cd05_used flag that the panel adds and ticks for every row when
                // it loads. The cast needs a bool there.
                if ((bool)drServiceTypes[3])
                {
                    bool blnValid = false;

                    // A linear search, so the cost grows with ticked rows times cd05 rows.
                    for (int i=0; i < _DV.Count; i++)
                    {
                        if (_DV[i]["cd05_code"].ToString().Equals(drServiceTypes[0].ToString()))
                        {
                            blnValid = true;
                            break;
                        }
                    }
                    if (blnValid)
                    {
                        arlReportServiceTypes.Add(drServiceTypes[0].ToString());
                    }
                }
            }

            bool blnAll = false;

            // blnAll is true only when the kept count equals the table's row count, for example 12
            // kept out of 12 cd05 rows.
            if (arlReportServiceTypes.Count == _DV.Count)
            {
                 blnAll = true;
            }
            if (arlReportServiceTypes.Count > 0)
            {
                // The radio choice only picks the caption here; the code list is the same either
                // way.
                if (ucParent.radAllServices.Checked)
                {
                    CurrentReport = new Report_ServicesNoContainer(blnInclSusp, arlReportServiceTypes, "All Services", blnAll);
                }
                else
                {
                    CurrentReport = new Report_ServicesNoContainer(blnInclSusp, arlReportServiceTypes, "Active Services Only", blnAll);
                }
                return true;
            }
            else
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one service must be selected to run report", "Report");
                return false;
            }
        }
    }
}
