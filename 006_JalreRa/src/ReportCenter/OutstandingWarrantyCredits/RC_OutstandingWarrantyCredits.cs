/*
 * Checks the outstanding warranty credit options and builds the report. The date pickers are
 * checked first. The checked rows of the vendor grid are then joined into a quoted code list for
 * the query and a readable name list for display.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

using TxInterface;

using TxReport.ReportOutstandingWarrantyCredits;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.OutstandingWarrantyCredits
{
    public class RC_OutstandingWarrantyCredits : ReportBase
	{
        public ucOutstandingWarrantyCredits ucParent = null;
        public RC_OutstandingWarrantyCredits(ucOutstandingWarrantyCredits Parent)
		{
            this.ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
            // Full DateTime values are compared, so the time of day counts.
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date must be less than or equal to End Date", "Invalid Date Selection", MessageBoxButtons.OK);
                return false;
            }

            int intSelectedCount = 0;
            string strVendors = "";
            string strVendorsDisplay = "";
            // The grid's DataSource must be a DataView. A row counts when its USE column is true.
            foreach (DataRowView drCurrent in (DataView)ucParent.dgVendors.DataSource)
            {
                if ((bool)drCurrent["USE"])
                {
                    intSelectedCount++;
                    if (strVendors != "")
                        strVendors += ",";
                    // Each code is wrapped in single quotes with embedded quotes doubled, and the
                    // codes are comma-joined. For example, codes A1 and O'K become 'A1','O''K'.
                    // Names are joined with ", " and left unquoted.
                    strVendors += "'" + drCurrent["VE01_CODE"].ToString().Replace("'", "''") + "'";

                    if (strVendorsDisplay != "")
                        strVendorsDisplay += ", ";
                    strVendorsDisplay += drCurrent["VE01_NAME"].ToString();

                }
            }
            // If no row is checked, the report is not built.
            if (intSelectedCount == 0)
            {
                TxMessageDialog.Show("At least one vendor must be selected", "Vendor Required", MessageBoxButtons.OK);
                return false;
            }

            CurrentReport = new Report_OutstandingWarrantyCredits(ucParent.dtpStart.Value, ucParent.dtpEnd.Value, strVendors, strVendorsDisplay); 
			return true;
		}
	}
}
