/*
 * Turns the selections on an asset maintenance history screen into a report object.
 * BuildPrintReport first copies the asset, subsystem, mechanic, part and company selections from
 * the parent control into fields. Valid then checks those fields and the date pickers, showing a
 * dialog and returning false at the first failed check. The report is built, and true returned,
 * only when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;


namespace JalreRa.ReportCenter.AssetMaintenanceHistory
{
    public class RC_AssetMaintenanceHistory : ReportBase
    {
        private string assets = "";
        private string components = "";
        private string mechanic = "";
        /// <summary>
        /// Part rows from the parent control. Each row carries INCLUDEPART, PT01_COMP and
        /// PT01_NUMBER, which Valid reads when the no-part box is unchecked.
        /// </summary>
        private EnumerableRowCollection<DataRow> _parts;
        private string[] _selectedCompanies;
        public ucAssetMaintenanceHistory ucParent;

        public RC_AssetMaintenanceHistory(ucAssetMaintenanceHistory Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // These fields must be filled before Valid runs, because Valid reads them and not the
            // parent control.
            _selectedCompanies = ucParent.ucTransferable.SelectedCompanies();
            assets = ucParent.SelectedAssets;
            components = ucParent.SelectedComponent;
            mechanic = ucParent.SelectedMechanic;
            _parts = ucParent.SelectedPart;
            if (Valid())
            {
                // The report receives the raw picker values, the asset type code and its display
                // text, and the summary, trucks and three no-filter check states.
                CurrentReport = new TxReport.ReportAssetMaintenanceHistory.Report_AssetMaintenanceHistory(ucParent.dtpStart.Value,
                    ucParent.dtpEnd.Value, ucParent.cmbAssetType.SelectedValue.ToString(), assets, components, _parts, _selectedCompanies,
                    ucParent.cmbAssetType.Text, ucParent.radSummary.Checked, ucParent.rdoTrucks.Checked, mechanic, ucParent.chkNoSubsystem.Checked,
                    ucParent.chkNoPart.Checked, ucParent.chkNoMechanic.Checked);
                return true;
            }
            else
                return false;
        }
        private bool Valid()
        {
            // Rejects a start date earlier than this fixed lower bound; a start equal to it
            // passes.
            if (DateTime.Compare(ucParent.dtpStart.Value, new DateTime(1901, 1, 1, 0, 0, 0)) < 0)
            {
                TxMessageDialog.Show("Start Date should be greater than 1/1/1901", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }
            // An empty selection string means nothing was chosen.
            if (assets == "")
            {
                TxMessageDialog.Show("At least one asset must be selected", "Asset Required", MessageBoxButtons.OK);
                return false;
            }
            if (components == "")
            {
                TxMessageDialog.Show("At least one subsystem must be selected", "Subsystem Required", MessageBoxButtons.OK);
                return false;
            }
            // Part checks apply only when the no-part option is off; otherwise any part selection
            // is accepted.
            if (!ucParent.chkNoPart.Checked)
            {
                var selectedCompanies = new List<string>();
                if (_selectedCompanies.Length > 0)
                {
                    foreach (var company in _selectedCompanies)
                    {
                        // Quotes each included part number for this company, doubling embedded
                        // single quotes. The joined string is empty when no included part belongs
                        // to the company. Example: with companies A and B and included parts only
                        // under A, B is added to the list.
                        var additionalWhereClause = string.Join(", ", _parts.Where(a => System.Convert.ToBoolean(a["INCLUDEPART"]) && a["PT01_COMP"].ToString() == company).Select(a => ("'" + a["PT01_NUMBER"].ToString().Replace("'", "''") + "'")).ToArray());
                        if (string.IsNullOrEmpty(additionalWhereClause))
                        {
                            selectedCompanies.Add(company);
                        }
                    }
                }
                else
                {
                    // With no company selected, every included part counts, and a shortfall is
                    // reported against the logged-in user's company code.
                    var additionalWhereClause = string.Join(", ", _parts.Where(a => System.Convert.ToBoolean(a["INCLUDEPART"])).Select(a => ("'" + a["PT01_NUMBER"].ToString().Replace("'", "''") + "'")).ToArray());
                    if (string.IsNullOrEmpty(additionalWhereClause))
                    {
                        selectedCompanies.Add(User.strLoggedInCompanyCode);
                    }

                }
                // Each company that lacks an included part is listed on its own line in a single
                // dialog.
                if (selectedCompanies.Any())
                {
                    TxMessageDialog.Show(string.Format("At least one part must be selected {0} {1}", 
                        Environment.NewLine, string.Join(Environment.NewLine, selectedCompanies.ToArray())), "Part Required", MessageBoxButtons.OK);
                    return false;
                }
            }

            return true;
        }
    }
}
