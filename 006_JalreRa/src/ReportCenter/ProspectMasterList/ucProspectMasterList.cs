/*
 * Holds the options for a prospect master list report and exposes them as read-only properties:
 * report type, how prospects and customers are chosen, two numeric ranges, and two lists of
 * specific numbers. The specific numbers live in two DataTables bound through their DefaultView to
 * the two grids. Rows come either from typing into a grid or from the shared search dialog.
 * Whenever a grid's current cell moves or the grid loses focus, the row that was current before is
 * checked. Empty or repeated numbers are removed, unknown numbers are removed with a message, and
 * known numbers get their name filled in. The radio-button handlers switch which input panel is
 * shown.
 */
using System;
using TxInterface;
using MelveZo;
using JalreRa;
using TxObjects;
using TxObjects.Contract;
using TxReport;
using TxReport.ReportProspectMasterList;
using System.Data;
using System.Windows.Forms;
using JalreRa.SearchDialog;
using MessageDialogs = MelveZo.MessageDialogs;


namespace JalreRa.ReportCenter.ProspectMasterList
{
        public partial class ucProspectMasterList : JalreRa.ReportCenter.Common.ucBase {
            /// <summary>
            /// Backing rows for the specific-prospect grid; its table name and column names must
            /// match the designer's table style and column MappingNames, or the grid styling will
            /// not apply.
            /// </summary>
            private DataTable tblSpecificProspects;
            private DataTable tblSpecificCustomers;
            /// <summary>
            /// Index in DefaultView of the row that was current before the latest cell change, so
            /// the row the user just left can be validated; -1 means no row has been current yet,
            /// and _ProcessSpecificProspects skips it.
            /// </summary>
            private int _iSpecificProspectDGRowIndex = -1;
            private int _iSpecificCustomerDGRowIndex = -1;
            /// <summary>
            /// Detail only when the Detail button is checked; any other state reports Summary.
            /// </summary>
            public Report_ProspectMasterList.ReportTypes ReportType {
                get {
                    if (radDetailed.Checked) {
                        return Report_ProspectMasterList.ReportTypes.Detail;
                    }
                    return Report_ProspectMasterList.ReportTypes.Summary;
                }
            }

            public Report_ProspectMasterList.SelectionTypes SelectionType {
                get {
                    if (radProspectRange.Checked) {
                        return Report_ProspectMasterList.SelectionTypes.Range;
                    }
                    return Report_ProspectMasterList.SelectionTypes.Specific;
                }
            }
            public Report_ProspectMasterList.SelectionCustomerTypes SelectionCustomerType {
                get {
                    if (radCustomerRange.Checked) {
                        return Report_ProspectMasterList.SelectionCustomerTypes.Range;
                    }
                    return Report_ProspectMasterList.SelectionCustomerTypes.Specific;
                }
            }
            /// <summary>
            /// The up-down controls are limited to 1..9999999 in the designer, so the decimal
            /// always fits in an int.
            /// </summary>
            public int NumericFrom {
                get { return Convert.ToInt32(udNumericFrom.Value); }
            }
            public int NumericTo {
                get { return Convert.ToInt32(udNumericTo.Value); }
            }
            public int NumericFromCustomer {
                get { return Convert.ToInt32(udCustomerFrom.Value); }
            }
            public int NumericToCustomer {
                get { return Convert.ToInt32(udCustomerTo.Value); }
            }
            /// <summary>
            /// Reads column 0 of each row in DefaultView order, so the array follows the grid's
            /// visible order. A row whose number is still DBNull would make the cast throw; such
            /// rows are removed by _ProcessSpecificProspects when the cell moves or focus leaves.
            /// </summary>
            public int[] SpecificProspects {
                get {
                    int[] iProspectNumbers = new int[tblSpecificProspects.DefaultView.Count];
                    for (int i = 0; i < iProspectNumbers.Length; i++) {
                        iProspectNumbers[i] = (int)tblSpecificProspects.DefaultView[i][0];
                    }
                    return iProspectNumbers;
                }
            }
            /// <summary>
            /// Same as SpecificProspects but over the customer table, so the result holds customer
            /// numbers.
            /// </summary>
            public int[] SpecificCustomers {
                get {
                    int[] iProspectNumbers = new int[tblSpecificCustomers.DefaultView.Count];
                    for (int i = 0; i < iProspectNumbers.Length; i++) {
                        iProspectNumbers[i] = (int)tblSpecificCustomers.DefaultView[i][0];
                    }
                    return iProspectNumbers;
                }
            }

            public ucProspectMasterList(Panel parent) {
                InitializeComponent();
                // components is set to null here, so the null check in Dispose skips it.
                this.components = null;

                // The tables must exist and be bound before the grids are resized or any property
                // reads them.
                CreateDataTable();
                ResizeColumns();
                ResizeColumnsCustomers();

                // The designer checks the Range buttons before their CheckedChanged handlers are
                // attached, and both range panels start hidden, so the handlers are called
                // directly to show the range panels at startup.
                radProspectRange_CheckedChanged(null, null);
                radCustomerRange_CheckedChanged(null, null);
                // Makes Summary the starting report type, even though both report-type buttons are
                // marked checked in the designer.
                radSummary.Checked = true;

                Parent = parent;
                // Fills the whole host panel, starting at its top-left corner.
                SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            }

            protected override void Dispose(bool disposing) {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            private void btnSearch_Click(object sender, EventArgs e) {
                SearchProspectDialog();
            }

            private void btnSearchCustomer_Click(object sender, EventArgs e) {
                SearchCustomerDialog();
            }

            /// <summary>
            /// Each radio handler toggles only its own panel. A switch raises CheckedChanged on
            /// both buttons of the pair, so one panel hides and the other shows. Inside the flow
            /// layout, a hidden panel takes no space, so the visible one moves to the top.
            /// </summary>
            private void radProspectRange_CheckedChanged(object sender, EventArgs e) {
                if (radProspectRange.Checked) {
                    pnlNumeric.Visible = true;
                } else {
                    pnlNumeric.Visible = false;
                }
            }

            private void radProspectSpecific_CheckedChanged(object sender, EventArgs e) {
                if (radProspectSpecific.Checked) {
                    pnlSpecific.Visible = true;
                } else {
                    pnlSpecific.Visible = false;
                }
            }

            private void radCustomerRange_CheckedChanged(object sender, EventArgs e) {
                if (radCustomerRange.Checked) {
                    pnlNumericCustomer.Visible = true;
                } else {
                    pnlNumericCustomer.Visible = false;
                }
            }

            private void radCustomerSpecific_CheckedChanged(object sender, EventArgs e) {
                if (radCustomerSpecific.Checked) {
                    pnlSpecificCustomer.Visible = true;
                } else {
                    pnlSpecificCustomer.Visible = false;
                }
            }

            private void dgSpecificProspects_SizeChanged(object sender, EventArgs e) {
                ResizeColumns();
            }

            /// <summary>
            /// The previous row is validated first, while the stored index still points at it, and
            /// only then is the new current row recorded. Swapping these two steps would validate
            /// the row just entered instead of the one just left.
            /// </summary>
            private void dgSpecificProspects_CurrentCellChanged(object sender, EventArgs e) {
                _ProcessSpecificProspects();
                _iSpecificProspectDGRowIndex = dgSpecificProspects.CurrentRowIndex;
            }

            /// <summary>
            /// Covers leaving the grid without another cell change. The stored index is unchanged,
            /// so the same row may be checked again later, which finds it already valid.
            /// </summary>
            private void dgSpecificProspects_Leave(object sender, EventArgs e) {
                _ProcessSpecificProspects();
            }

            private void dgSpecificCustomers_SizeChanged(object sender, EventArgs e) {
                ResizeColumnsCustomers();
            }

            private void dgSpecificCustomers_CurrentCellChanged(object sender, EventArgs e) {
                _ProcessSpecificCustomers();
                _iSpecificCustomerDGRowIndex = dgSpecificCustomers.CurrentRowIndex;
            }

            private void dgSpecificCustomers_Leave(object sender, EventArgs e) {
                _ProcessSpecificCustomers();
            }

            /// <summary>
            /// Resets the search dialog's shared settings, then opens it in prospect-only mode
            /// through a command message and reads its result right after. The double cast turns
            /// the dialog's result into the prospect-specific type. A row is added only when a
            /// record with a positive CustomerID was returned, and the row holds that record's
            /// prospect number and name.
            /// </summary>
            private void SearchProspectDialog() {
                frmSearchDlg.SearchString = "";
                frmSearchDlg.DoSearch = false;
                frmSearchDlg.ReturnType = SearchDialog.SearchResult.ReturnTypes.Customer;
                frmSearchDlg.DisplayCustomer = true;
                frmSearchDlg.DisplaySite = false;
                frmSearchDlg.DisplayService = false;
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.tcmShowSearchDialog, ucSearchControl.SearchForType.ProspectOnly);
                SearchResultProspect searchResult = (SearchResultProspect)(object)frmSearchDlg.SearchResult;
                if (searchResult != null) {
                    if (searchResult.CustomerID > 0) {
                        tblSpecificProspects.Rows.Add(new object[] { searchResult.Customer.Prospect, searchResult.Customer.Name });
                    }
                }
            }
            /// <summary>
            /// Same flow as SearchProspectDialog in customer-only mode. The row stores the
            /// customer's Number, not the prospect number.
            /// </summary>
            private void SearchCustomerDialog() {
                frmSearchDlg.SearchString = "";
                frmSearchDlg.DoSearch = false;
                frmSearchDlg.ReturnType = SearchDialog.SearchResult.ReturnTypes.Customer;
                frmSearchDlg.DisplayCustomer = true;
                frmSearchDlg.DisplaySite = false;
                frmSearchDlg.DisplayService = false;
                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.tcmShowSearchDialog, ucSearchControl.SearchForType.CustomerOnly);
                SearchResult searchResult = frmSearchDlg.SearchResult;
                if (searchResult != null) {
                    if (searchResult.CustomerID > 0) {
                        tblSpecificCustomers.Rows.Add(new object[] { searchResult.Customer.Number, searchResult.Customer.Name });
                    }
                }
            }
            private void CreateDataTable() {
                tblSpecificProspects = new DataTable("tblSpecificProspect");
                tblSpecificProspects.Columns.Add("Prospect Number", typeof(int));
                tblSpecificProspects.Columns.Add("Prospect Name", typeof(string));
                // Binding to DefaultView keeps the grid's row indexes the same as the ones that
                // the properties and the Process methods use.
                dgSpecificProspects.DataSource = tblSpecificProspects.DefaultView;
                col_ProspectNumber.NullText = "";

                tblSpecificCustomers = new DataTable("tblSpecificCustomer");
                tblSpecificCustomers.Columns.Add("Customer Number", typeof(int));
                tblSpecificCustomers.Columns.Add("Customer Name", typeof(string));
                dgSpecificCustomers.DataSource = tblSpecificCustomers.DefaultView;
                col_CustomerNumber.NullText = "";
            }
            /// <summary>
            /// Splits the grid width 30% for the number and 70% for the name. This runs again on
            /// every SizeChanged so the split holds after a resize.
            /// </summary>
            private void ResizeColumns() {
                dgSpecificProspects.PercentageSizeColumns(new int[] { 30, 70 });
            }
            private void ResizeColumnsCustomers() {
                dgSpecificCustomers.PercentageSizeColumns(new int[] { 30, 70 });
            }
            /// <summary>
            /// Validates the row left behind. The bounds check skips the initial -1 and any index
            /// past the last row, for example after a deletion. An empty number deletes the row.
            /// Otherwise every other row is compared by boxed int Equals: with rows 12, 40, 12 and
            /// stored index 2, row 0 matches, a warning is shown and row 2 is deleted. A unique
            /// number is looked up, and a result of -1 deletes the row; any other result copies the
            /// name into the row.
            /// </summary>
            private void _ProcessSpecificProspects() {
                if (_iSpecificProspectDGRowIndex >= 0 &&
                    _iSpecificProspectDGRowIndex < tblSpecificProspects.DefaultView.Count) {


                    if (tblSpecificProspects.DefaultView[_iSpecificProspectDGRowIndex][0] != DBNull.Value) {

                        bool bDelete = false;
                        for (int i = 0; i < tblSpecificProspects.DefaultView.Count; i++) {
                            if (i != _iSpecificProspectDGRowIndex) {
                                if (tblSpecificProspects.DefaultView[_iSpecificProspectDGRowIndex][0].Equals(tblSpecificProspects.DefaultView[i][0])) {
                                    MessageDialogs.TxMessageDialog.Show("You can not enter the same Prospect multiple times.", "Prospect Repeated",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    bDelete = true;
                                    break;
                                }
                            }
                        }
                        if (!bDelete) {
                            // do validation on entry
                            TxContProspect cProspect = new TxContProspect((int)tblSpecificProspects.DefaultView[_iSpecificProspectDGRowIndex][0], 0);
                            // A lookup whose Prospect comes back -1 is treated as not found.
                            if (cProspect.Prospect == -1) {
                                MessageDialogs.TxMessageDialog.Show("The Prospect number you entered does not exist.", "Prospect Not Found", 
                                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bDelete = true;
                            } else {
                                tblSpecificProspects.DefaultView[_iSpecificProspectDGRowIndex]["Prospect Name"] = cProspect.Name;
                            }
                        }
                        if (bDelete) {
                            tblSpecificProspects.DefaultView.Delete(_iSpecificProspectDGRowIndex);
                        }
                    } else {
                        tblSpecificProspects.DefaultView.Delete(_iSpecificProspectDGRowIndex);
                    }
                }
            }
            /// <summary>
            /// Same rules as _ProcessSpecificProspects, applied to the customer table. The lookup
            /// goes through TxCustomer, and a Number of -1 means the customer was not found.
            /// </summary>
            private void _ProcessSpecificCustomers() {
                if (_iSpecificCustomerDGRowIndex >= 0 &&
                    _iSpecificCustomerDGRowIndex < tblSpecificCustomers.DefaultView.Count) {


                    if (tblSpecificCustomers.DefaultView[_iSpecificCustomerDGRowIndex][0] != DBNull.Value) {

                        bool bDelete = false;
                        for (int i = 0; i < tblSpecificCustomers.DefaultView.Count; i++) {
                            if (i != _iSpecificCustomerDGRowIndex) {
                                if (tblSpecificCustomers.DefaultView[_iSpecificCustomerDGRowIndex][0].Equals(tblSpecificCustomers.DefaultView[i][0])) {
                                    MessageDialogs.TxMessageDialog.Show("You can not enter the same Customer multiple times.", "Customer Repeated",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    bDelete = true;
                                    break;
                                }
                            }
                        }
                        if (!bDelete) {
                            // do validation on entry
                            TxCustomer cCustomer = new TxCustomer((int)tblSpecificCustomers.DefaultView[_iSpecificCustomerDGRowIndex][0]);
                            if (cCustomer.Number == -1) {
                                MessageDialogs.TxMessageDialog.Show("The Customer number you entered does not exist.", "Customer Not Found",
                                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bDelete = true;
                            } else {
                                tblSpecificCustomers.DefaultView[_iSpecificCustomerDGRowIndex]["Customer Name"] = cCustomer.Name;
                            }
                        }
                        if (bDelete) {
                            tblSpecificCustomers.DefaultView.Delete(_iSpecificCustomerDGRowIndex);
                        }
                    } else {
                        tblSpecificCustomers.DefaultView.Delete(_iSpecificCustomerDGRowIndex);
                    }
                }
            }



        }

}
