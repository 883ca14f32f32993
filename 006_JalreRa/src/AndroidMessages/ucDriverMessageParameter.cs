/*
 * Shows active drivers in a grid with a USE checkbox column and hands the checked driver numbers
 * to the caller through IMessageParameter. On Load it opens a Database from the User settings, and
 * LoadGrid queries RM04 left-joined to TA02RECIPIENT, so USE is 1 for drivers already recorded as
 * recipients of messageID and 0 otherwise. When messageID is not -1, the grid, the checkbox column
 * and the select-all box are locked or hidden, so an existing message's recipients can only be
 * viewed. The grid's DataView is the shared state: chkAll, ResetControl and SetSelectedValues
 * write USE into it, and ParamList and isValid read it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;
using TxReport;
using TxInterface;


namespace JalreRa.AndroidMessages {
    public partial class ucDriverMessageParameter : System.Windows.Forms.UserControl, IMessageParameter {
        private Database _m_dbCompany;
        /// <summary>
        /// -1 marks a new message; any other value is the id of an existing message whose
        /// recipients are loaded and locked.
        /// </summary>
        private int messageID = -1;
        #region Constructors

        public ucDriverMessageParameter() {
            InitializeComponent();
        }

        public ucDriverMessageParameter(int id) {
            InitializeComponent();
            messageID = id;
        }

        #endregion
        #region control event handlers and methods
        private void ucDriverMessageParameter_Load(object sender, EventArgs e) {
            // The grid is filled here, not in the constructor, so until the control is first
            // loaded DataSource is null and ParamList returns an empty list.
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                User.bUseSSPISecurity, false);
            LoadGrid();
        }

        private void LoadGrid() {
            // description adds ', ' only when both names are non-null, since a null in RM04_LNAM +
            // RM04_FNAM makes the sum null; e.g. 'Smith' and 'Ann' give 'Smith, Ann', while
            // 'Smith' and null give 'Smith'.
            var dataView =
                _m_dbCompany.GetDataView(@"
                    SELECT RM04_NUMB, ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM + RM04_FNAM,'') <> '' THEN ', ' ELSE '' END + ISNULL(RM04_FNAM,'') AS description,
                        case when ta02recipient.TA02RECIPIENT_ID is null then cast(0 AS BIT) else cast(1 as bit) end AS [USE]
                    FROM RM04
                    left outer join TA02RECIPIENT on ta02recipient_ta02id=" + messageID.ToString() + @" and ta02recipient_driver=RM04_NUMB
                    WHERE RM04_ACTIVE=1
                    ORDER BY description ASC", "RM04");
            // Rows can't be added or removed, so the row set stays as queried and only USE values
            // change.
            dataView.AllowDelete = false;
            dataView.AllowNew = false;
            dgDriver.DataSource = dataView;

            // Splits the width 20/80 between the USE and Driver Name columns.
            dgDriver.PercentageSizeColumns(new[] { 20, 80 });
            // For an existing message, every edit path is closed so the loaded recipients can't
            // change.
            if (messageID != -1) {
                col_use.SingleClickCheckBoxChange = false;
                col_use.ReadOnly = true;
                dgDriver.ReadOnly = true;
                dataView.AllowEdit = false;
                chkAll.Visible = false;
            }
        }

        #endregion
        #region IMessageParameter implementation
        /// <summary>
        /// Collects RM04_NUMB from each row with USE true, in the view's name order; with nothing
        /// checked the list is empty.
        /// </summary>
        List<int> IMessageParameter.ParamList() {
            var paramList = new List<int>();
            if (dgDriver.DataSource != null) {
                foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                    if (Convert.ToBoolean(row["USE"])) {
                        paramList.Add(Convert.ToInt32(row["RM04_NUMB"]));
                    }
                }
            }
            return paramList;
        }

        bool IMessageParameter.isValid() {
            bool selected = false;
            // Stops at the first checked row; with none checked, the user is told and false is
            // returned.
            foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                if (Convert.ToBoolean(row["USE"])) {
                    selected = true;
                    break;
                }
            }
            if (!selected) {
                MessageDialogs.TxMessageDialog.Show("Please select at least one Driver.", "Invalid Driver Selection");
                return false;
            }
            return true;
        }

        bool IMessageParameter.HasDate1() {
            return false;
        }

        bool IMessageParameter.HasDate2() {
            return false;
        }

        DateTime IMessageParameter.GetDate1() {
            return DateTime.MinValue;
        }

        DateTime IMessageParameter.GetDate2() {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Only a new message is cleared; an existing message keeps its loaded recipients.
        /// </summary>
        void IMessageParameter.ResetControl() {
            if (messageID == -1) {
                // Unchecking raises CheckedChanged only if chkAll was checked, so the loop below
                // also clears rows when it was already unchecked.
                chkAll.Checked = false;
                if (dgDriver.DataSource != null) {
                    foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                        row["USE"] = false;
                    }
                }
                // Repaints the grid so the changed USE values show.
                dgDriver.Refresh();
            }
        }

        MessageType IMessageParameter.GetMessageType() {
            return MessageType.DRIVER;
        }

        /// <summary>
        /// Adds the listed driver numbers to the selection; with resetCurrentSelections true, all
        /// rows are cleared first so the result equals values. Numbers with no matching row are
        /// ignored.
        /// </summary>
        void IMessageParameter.SetSelectedValues(List<int> values, bool resetCurrentSelections) {
            if (dgDriver.DataSource != null) {
                if (resetCurrentSelections) {
                    foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                        row["USE"] = false;
                    }
                }
                foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                    if (values.Contains(Convert.ToInt32(row["RM04_NUMB"]))) {
                        row["USE"] = true;
                    }
                }
            }
            dgDriver.Refresh();
        }

        #endregion

        /// <summary>
        /// Copies the select-all state into every row's USE, checking or clearing all drivers at
        /// once.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e) {
            if (dgDriver.DataSource != null) {
                foreach (DataRowView row in (DataView) dgDriver.DataSource) {
                    row["USE"] = chkAll.Checked;
                }
            }
            dgDriver.Refresh();
        }
    }
}
