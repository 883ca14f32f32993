/*
 * Checks the filters on a prospect contract listing form and turns them into arguments for a
 * Report_ProspectContractListing, which is stored in CurrentReport. Every value comes from the
 * controls of the parent control held in ucParent. Each helper walks one grid's DataView and keeps
 * the rows whose SELECTED flag is true. Some helpers join the codes into comma-separated lists,
 * and others build display text from the descriptions. GetSelectSalesRep also sets
 * _includenosalerep, so the flag only reflects the sales rep grid once that method has run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using System.Transactions;
using TxObjects;
using MelveZo;
using TxReport;
using TxInterface;
using MelveZo.MessageDialogs;


using TxReport.ReportProspectContractListing;
namespace JalreRa.ReportCenter.ProspectContractListing
{
    public class RC_ProspectContractListing : ReportBase
    {
        /// <summary>
        /// Becomes true only when the selected sales rep rows include the one whose CD07_CODE is
        /// "-1". It is rebuilt on every call to GetSelectSalesRep.
        /// </summary>
        private bool _includenosalerep = false;
        /// <summary>
        /// Supplies the grids, date pickers, range fields, radio buttons and contract number box
        /// that every method here reads.
        /// </summary>
        public ucProspectContractListing ucParent;

        public RC_ProspectContractListing(ucProspectContractListing Parent)
        {
            ucParent = Parent;
        }
        /// <summary>
        /// Wraps each selected code in single quotes and joins them with commas, so codes A and B
        /// give 'A','B'. The result is an empty string when nothing is selected.
        /// </summary>
        private string GetSelectContractType()
        {
            string Text = "";
            // EndEdit commits a cell edit still in progress, so a checkbox the user just clicked
            // shows up in the DataView before it is read.
            ucParent.dgvContractType.EndEdit();
            foreach (DataRowView drow in (DataView)ucParent.dgvContractType.DataSource)
            {
                // The direct cast assumes SELECTED always holds a bool; a DBNull there would
                // throw.
                if ((bool)drow["SELECTED"])
                {
                    if (Text == "")
                    {
                        Text = Text + "'" + drow["CONTRACTTYPE_CODE"].ToString() + "'";
                    }
                    else
                    {
                        Text = Text + ",'" + drow["CONTRACTTYPE_CODE"].ToString() + "'";
                    }
                }
            }
            return Text;
        }
        /// <summary>
        /// Each selected description is followed by a space and separated by commas, giving "X ,Y
        /// ". If no row is unselected, the text becomes "All Contract Type" instead. That includes
        /// an empty grid, where the loop never runs.
        /// </summary>
        private string GetSelectContractTypeName()
        {
            string Text = "";
            bool AllSelected = true;
            ucParent.dgvContractType.EndEdit();
            foreach (DataRowView drow in (DataView)ucParent.dgvContractType.DataSource)
            {
                if ((bool)drow["SELECTED"])
                {
                    if (Text == "")
                    {
                        Text = Text + drow["CONTRACTTYPE_DESC"].ToString() + " ";
                    }
                    else
                    {
                        Text = Text + "," + drow["CONTRACTTYPE_DESC"].ToString() + " ";
                    }
                }
                else
                {
                    AllSelected = false;
                }
            }
            if (AllSelected == true)
            {
                Text = "All Contract Type";
            }
            return Text;
        }
        /// <summary>
        /// Unlike the contract lists, these codes are not quoted, so codes 3 and 7 give "3,7".
        /// </summary>
        private string GetSelectSalesRep()
        {
            string Text = "";
            ucParent.dgvSalesRep.EndEdit();
            // Resetting the flag here stops a result from an earlier call from carrying over when
            // the "-1" row is no longer selected.
            _includenosalerep = false;
            foreach (DataRowView drow in (DataView)ucParent.dgvSalesRep.DataSource)
            {
                if ((bool)drow["SELECTED"])
                {
                    if (drow["CD07_CODE"].ToString() == "-1")
                    {
                        _includenosalerep = true;
                    }
                    if (Text == "")
                    {
                        Text += drow["CD07_CODE"].ToString();
                    }
                    else
                    {
                        Text = Text + "," + drow["CD07_CODE"].ToString();
                    }
                }
            }
            return Text;
        }
        /// <summary>
        /// Follows the same pattern as GetSelectContractTypeName and falls back to "All Sales Rep."
        /// when no row is unselected.
        /// </summary>
        private string GetSelectSalesRepName()
        {
            string Text = "";
            bool AllSelected = true;
            ucParent.dgvSalesRep.EndEdit();
            foreach (DataRowView drow in (DataView)ucParent.dgvSalesRep.DataSource)
            {
                if ((bool)drow["SELECTED"])
                {
                    if (Text == "")
                    {
                        Text = Text + drow["CD07_DESC"].ToString() + " ";
                    }
                    else
                    {
                        Text = Text + "," + drow["CD07_DESC"].ToString() + " ";
                    }
                }
                else
                {
                    AllSelected = false;
                }
            }
            if (AllSelected == true)
            {
                Text = "All Sales Rep.";
            }
            return Text;
        }
        /// <summary>
        /// Quoted and comma-joined like the contract type codes, so codes P and Q give 'P','Q'.
        /// </summary>
        private string GetSelectContractStatus()
        {
            string Text = "";
            ucParent.dgvContractStatus.EndEdit();
            foreach (DataRowView drow in (DataView)ucParent.dgvContractStatus.DataSource)
            {
                if ((bool)drow["SELECTED"])
                {
                    if (Text == "")
                    {
                        Text = Text + "'" + drow["CD34P_CODE"].ToString() + "'";
                    }
                    else
                    {
                        Text = Text + ",'" + drow["CD34P_CODE"].ToString() + "'";
                    }
                }
            }
            return Text;
        }
        /// <summary>
        /// Falls back to "All Contract Status" when no row is unselected, an empty grid included.
        /// </summary>
        private string GetSelectContractStatusName()
        {
            string Text = "";
            bool AllSelected = true;
            ucParent.dgvContractStatus.EndEdit();
            foreach (DataRowView drow in (DataView)ucParent.dgvContractStatus.DataSource)
            {
                if ((bool)drow["SELECTED"])
                {
                    if (Text == "")
                    {
                        Text = Text + drow["CD34P_DESC"].ToString() + " ";
                    }
                    else
                    {
                        Text = Text + "," + drow["CD34P_DESC"].ToString() + " ";
                    }
                }
                else
                {
                    AllSelected = false;
                }
            }
            if (AllSelected == true)
            {
                Text = "All Contract Status";
            }
            return Text;
        }
        /// <summary>
        /// The checks run in sequence, so a later checked radio overwrites an earlier one. If none
        /// is checked, the result is an empty string.
        /// </summary>
        private string GetSortBy()
        {
            string Text = "";
            if (ucParent.radProspect.Checked == true)
            {
                Text = "Prospect and Customer";
            }
            if (ucParent.radSaleRep.Checked == true)
            {
                Text = "Sales Rep.";
            }
            if (ucParent.radDate.Checked == true)
            {
                Text = "Date";
            }
            return Text;
        }
        /// <summary>
        /// Each check shows a message and returns false on its first failure. Every check is
        /// skipped once a contract number is typed, so a contract number bypasses the ranges and
        /// selections. True is returned only after the report object is built.
        /// </summary>
        public override bool BuildPrintReport()
        {
            // For example, a From date of the 10th and a To date of the 5th fails here unless
            // txtContractNum has text.
            if (ucParent.dtFrom.Value > ucParent.dtTo.Value && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("The ending date must be equal to or greater than the starting date.", "Invalid Date Range");
                return false;
            }
            if (ucParent.udProspectFrom.Value > ucParent.udProspectTo.Value && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("The starting Prospect Number must be less than or equal to the ending Prospect Number.", "Invalid Prospect Number Range");
                return false;
            }
            if (ucParent.udCustomerFrom.Value > ucParent.udCustomerTo.Value && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("The starting Customer Number must be less than or equal to the ending Customer Number.", "Invalid Customer Number Range");
                return false;
            }
            if (GetSelectContractStatus() == "" && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("At least one Contract Status must be selected.", " Contract Status Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // This check tests the name text, not the code list. A grid with rows but none
            // selected yields "" and fails. An empty grid yields "All Sales Rep." and passes.
            if (GetSelectSalesRepName() == "" && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("At least one Sales Rep. must be selected.", "Sales Rep. Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (GetSelectContractType() == "" && ucParent.txtContractNum.Text == "")
            {
                TxMessageDialog.Show("At least one Contract Type must be selected.", " Contract Type Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                // C# evaluates arguments left to right, so GetSelectSalesRep runs before
                // _includenosalerep is read and the flag matches this selection. The helpers
                // re-read the grids here rather than reusing the values checked above. The range
                // values are cast to int.
                CurrentReport = new Report_ProspectContractListing
                    (ucParent.radSummary.Checked
                    , ucParent.dtFrom.Value
                    , ucParent.dtTo.Value
                    , (int)ucParent.udProspectFrom.Value
                    , (int)ucParent.udProspectTo.Value
                    , (int)ucParent.udCustomerFrom.Value
                    , (int)ucParent.udCustomerTo.Value
                    , GetSelectContractStatus()
                    , this.GetSelectContractStatusName()
                    , GetSelectSalesRep()
                    , _includenosalerep
                    , GetSelectSalesRepName()
                    , GetSelectContractType()
                    , GetSelectContractTypeName()
                    , GetSortBy()
                    , ucParent.txtContractNum.Text
                    );
            }
            catch (Exception ex)
            {
                // If the constructor throws, the assignment never happens, so CurrentReport keeps
                // whatever it held before. The caller sees false.
                TxMessageDialog.Show("Error creating report: " + ex.Message);
                return false;
            }
            return true;
        }
    }
}
