/*
 * Lets the user pick routes for a date and hands the checked route numbers and that date to the
 * caller through IMessageParameter. On Load a Database is opened from the User settings, and
 * LoadGrid queries the RM01 rows matched to the logged-in company's routes, marking USE for routes
 * already recorded as recipients of messageID. FilterGrid then narrows the DataView to routes
 * whose day, RM01_NUMB divided by 1000, matches the weekday of dtpRouteDate. For an existing
 * message, the stored route date is loaded and every editing control is locked. The view's
 * RowFilter matters beyond display, because ParamList, isValid and SetSelectedValues enumerate
 * only the rows that pass it.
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
    public partial class ucRouteMessageParameter : System.Windows.Forms.UserControl, IMessageParameter {
        
        private Database _m_dbCompany;
        /// <summary>
        /// -1 means a new message; otherwise this is the id of an existing message whose route date
        /// and recipients are loaded and locked.
        /// </summary>
        private int messageID = -1;
        #region Constructors

        public ucRouteMessageParameter() {
            InitializeComponent();
        }

        public ucRouteMessageParameter(int id) {
            InitializeComponent();
            messageID = id;
        }

        #endregion

        #region control event handlers and methods

        private void ucRouteMessageParameter_Load(object sender, EventArgs e) {
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                User.bUseSSPISecurity, false);
            LoadGrid();
        }

        /// <summary>
        /// The grid is refiltered only when focus leaves the date picker, so a changed date takes
        /// effect on leaving it.
        /// </summary>
        private void dtpRouteDate_Leave(object sender, EventArgs e) {
            FilterGrid();
        }

        /// <summary>
        /// Copies the select-all state into every row of the view that passes the current filter.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e) {
            if (dgRoutes.DataSource != null) {
                foreach (DataRowView row in (DataView) dgRoutes.DataSource) {
                    row["USE"] = chkAll.Checked;
                }
            }
            dgRoutes.Refresh();
        }

        private void LoadGrid() {
            // Starts at today; for an existing message this is overwritten below with the stored
            // date.
            dtpRouteDate.Value = DateTime.Today;
            // Doubling single quotes keeps a quote in the company code from ending the SQL string
            // literal; a null code becomes empty.
            var companyCode = (User.strLoggedInCompanyCode ?? "").Replace("'", "''");
            // day is RM01_NUMB integer-divided by 1000, so route 3105 has day 3. The inner query
            // keeps RM01 rows whose last three digits equal the company's route number as text,
            // e.g. 105 matches 3105. DESCRIPTION reads like '3105 - ' followed by RM01_DESC.
            var dataView =
                _m_dbCompany.GetDataView(@"
                SELECT RM01_NUMB, rm01_numb/1000 as [day], case when ta02recipient_id is null then CAST(0 AS BIT) else cast(1 as bit) end AS [USE], CAST(RM01_NUMB AS VARCHAR(4)) + ' - ' + RM01_DESC AS [DESCRIPTION]
                from(	select rm01.*
		                from melteren_data.dbo.an_route 
		                left outer join rm01 on right(rm01_numb, 3) = cast(an_route_route as nvarchar(3))
		                where an_route_company='" + companyCode + @"')rm01
                left outer join ta02recipient on ta02recipient_ta02id=" + messageID + @" and ta02recipient_route=RM01_NUMB
                WHERE RM01_ACTIVE=1
                ORDER BY RM01_NUMB ASC", "RM01");
            dataView.AllowNew = false;
            dataView.AllowDelete = false;
            dgRoutes.DataSource = dataView;
            // Splits the width 20/80 between the USE and Route columns.
            dgRoutes.PercentageSizeColumns(new[] { 20, 80 });

            //if this is an existing message, load the date and setup the controls
            if (messageID != -1) {
                //Load the date
                var dt = _m_dbCompany.ExecuteScalar(@"SELECT TOP 1 TA02RECIPIENT_ROUTEDATE FROM TA02RECIPIENT WHERE TA02RECIPIENT_TA02ID=" + messageID);
                // With no recipient row or a null route date, the date stays at today.
                if (dt != null && dt != DBNull.Value) {
                    dtpRouteDate.Value = Convert.ToDateTime(dt);
                }
                //set up the controls for Preview_Edit mode
                dtpRouteDate.Enabled = false;
                col_use.SingleClickCheckBoxChange = false;
                col_use.ReadOnly = true;
                dgRoutes.ReadOnly = true;
                dataView.AllowEdit = false;
                chkAll.Visible = false;
            }
            // Runs last so the filter applies to the newly bound view and to the date just loaded.
            FilterGrid();
        }

        private void FilterGrid() {
            /*Daynumber is set up in the USA way
            Sunday = 0
            Monday = 1
            Tuesday = 2
            Wednesday = 3
            Thursday = 4
            Friday = 5
            Saturday = 6
            */
            var rm01FilterValue = 0;
            // chkAll is hidden for an existing message, so only a new message has its selection
            // cleared here. The direct handler call clears the rows even when chkAll was already
            // unchecked and no event fires, so each date change starts with nothing checked.
            if (chkAll.Visible) {
                chkAll.Checked = false;
                chkAll_CheckedChanged(null, null);
            }
            // DayOfWeek gives Sunday as 0, so Sunday becomes 7 to match the day numbers: a Sunday
            // filters day=7 and a Monday filters day=1.
            rm01FilterValue = (int)dtpRouteDate.Value.DayOfWeek;
            if (rm01FilterValue == 0) {
                rm01FilterValue = 7;
            }
            if (dgRoutes.DataSource != null) {
                ((DataView)dgRoutes.DataSource).RowFilter = "day=" + rm01FilterValue;
            }
        }

        #endregion

        #region IMessageParameter implementation
        bool IMessageParameter.HasDate1() {
            return true;
        }

        bool IMessageParameter.HasDate2() {
            return false;
        }

        /// <summary>
        /// This is the date the route grid is filtered by; callers read it together with ParamList.
        /// </summary>
        DateTime IMessageParameter.GetDate1() {
            return dtpRouteDate.Value;
        }

        DateTime IMessageParameter.GetDate2() {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Only rows that pass the day filter are enumerated, so checked routes for other weekdays
        /// are never returned.
        /// </summary>
        List<int> IMessageParameter.ParamList() {
            var paramList = new List<int>();
            if (dgRoutes.DataSource != null) {
                foreach (DataRowView row in (DataView)dgRoutes.DataSource) {
                    if (Convert.ToBoolean(row["USE"])) {
                        paramList.Add(Convert.ToInt32(row["RM01_NUMB"]));
                    }
                }
            }
            return paramList;
        }

        /// <summary>
        /// Only rows that pass the current day filter count toward a valid selection.
        /// </summary>
        bool IMessageParameter.isValid() {
            bool selected = false;
            foreach (DataRowView row in (DataView)dgRoutes.DataSource) {
                if (Convert.ToBoolean(row["USE"])) {
                    selected = true;
                    break;
                }
            }
            if (!selected) {
                MessageDialogs.TxMessageDialog.Show("Please select at least one Route.", "Invalid Route Selection");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new message goes back to today with every row cleared, then is refiltered for today's
        /// weekday.
        /// </summary>
        void IMessageParameter.ResetControl() {
            if (messageID == -1) {
                dtpRouteDate.Value = DateTime.Today;
                chkAll.Checked = false;
                chkAll_CheckedChanged(null, null);
                FilterGrid();
            }
        }

        MessageType IMessageParameter.GetMessageType() {
            return MessageType.ROUTE;
        }

        /// <summary>
        /// values are matched against RM01_NUMB only in rows that pass the current filter; rows
        /// filtered out are neither cleared nor set.
        /// </summary>
        void IMessageParameter.SetSelectedValues(List<int> values, bool resetCurrentSelections) {
            if (dgRoutes.DataSource != null) {
                if (resetCurrentSelections) {
                    foreach (DataRowView row in (DataView)dgRoutes.DataSource) {
                        row["USE"] = false;
                    }
                }
                foreach (DataRowView row in (DataView)dgRoutes.DataSource) {
                    if (values.Contains(Convert.ToInt32(row["RM01_NUMB"]))) {
                        row["USE"] = true;
                    }
                }
            }
            dgRoutes.Refresh();
        }

        #endregion
    }
}
