/*
 * Checks the report filters held on a parent control and, if they pass, builds a prospect note
 * follow-up report from them. BuildPrintReport tests the date range, the prospect number range,
 * the customer number range and the note type selection in that order. On the first failure it
 * shows a dialog and returns false. Two helpers walk the parent's note type table and join the ID
 * and the name of each row marked Used into comma-separated strings. Both helpers read the rows in
 * table order, so the IDs and the names line up.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportProspectNoteFollowUpListing;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ProspectNoteFollowUpListing
{
    public class RC_ProspectNoteFollowUpListing : ReportBase
    {
        /// <summary>
        /// Supplies every filter value read here: the date pickers, the numeric ranges, the user
        /// combo and the note type table.
        /// </summary>
        public ucProspectNoteFollowUpListing ucParent;
        public RC_ProspectNoteFollowUpListing(ucProspectNoteFollowUpListing Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Example: rows marked Used with IDs 3 and 7 give "3,7". With no row marked Used, the
        /// result is empty.
        /// </summary>
        private string GetSelectNoteType()
        {
            var NoteType = "";

            foreach (DataRow dr in ucParent.dtNoteType.Rows)
            {
                if ((bool)dr["Used"])
                {
                    if (NoteType == "")
                        NoteType += dr["NOTETYPES_ID"].ToString();
                    else
                        NoteType = NoteType + "," + dr["NOTETYPES_ID"].ToString();
                }
            }

            return NoteType;
        }

        /// <summary>
        /// Walks the same rows as GetSelectNoteType but reads NOTETYPES_NAME, so the names come out
        /// in the same order as the IDs.
        /// </summary>
        private string GetSelectNoteTypeName()
        {
            var NoteTypeName = "";

            foreach (DataRow dr in ucParent.dtNoteType.Rows)
            {
                if ((bool)dr["Used"])
                {
                    if (NoteTypeName == "")
                        NoteTypeName += dr["NOTETYPES_NAME"].ToString();
                    else
                        NoteTypeName = NoteTypeName + "," + dr["NOTETYPES_NAME"].ToString();
                }
            }

            return NoteTypeName;
        }

        public override bool BuildPrintReport()
        {
            // Equal dates pass; only a start date later than the end date is rejected.
            if (ucParent.dtFollowUpFrom.Value > ucParent.dtFollowUpTo.Value)
            {
                TxMessageDialog.Show("The ending date must be equal to or greater than the starting date.",
                    "Invalid Follow Up Date Range");
                return false;
            }

            if ((ucParent.udNumericFrom).Value > (ucParent.udNumericTo).Value)
            {
                TxMessageDialog.Show("The ending prospect number must be equal to or greater than the starting prospect number.",
                    "Invalid Prospect Number Range");
                return false;
            }

            if ((ucParent.udNumericFromCustomer).Value > (ucParent.udNumericToCustomer).Value)
            {
                TxMessageDialog.Show("The ending customer number must be equal to or greater than the starting customer number.",
                    "Invalid Customer Number Range");
                return false;
            }

            // An empty string here means no row is marked Used.
            if (GetSelectNoteType() == "")
            {
                TxMessageDialog.Show(
                    "At least one note type must be selected.",
                    "Note Type Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                // The user combo's SelectedValue is passed as the user key and its Text as the
                // display name.
                CurrentReport = new Report_ProspectNoteFollowUpListing(
                    ucParent.dtFollowUpFrom.Value,
                    ucParent.dtFollowUpTo.Value,
                    (int)ucParent.udNumericFrom.Value,
                    (int)ucParent.udNumericTo.Value,
                    (int)ucParent.udNumericFromCustomer.Value,
                    (int)ucParent.udNumericToCustomer.Value,
                    GetSelectNoteType(),
                    GetSelectNoteTypeName(),
                    ucParent.cmbUser.SelectedValue.ToString(),
                    ucParent.cmbUser.Text);
            }
            catch (Exception ex)
            {
                // If the constructor throws, the assignment never runs, so CurrentReport keeps
                // whatever it held before.
                TxMessageDialog.Show("Error creating report: " + ex.Message);
                return false;
            }

            return true;
        }
    }
}
