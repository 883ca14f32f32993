/*
 * Fills the disposal ticket dialog's lookup lists and fields from the company database and from
 * loaded ticket rows. The facility, route, call and material lists are each built by a query whose
 * result replaces a named table in the shared DataSet ds, which is then bound to a combo or grid
 * column; the unit-of-measure tables are loaded once and kept. RefreshControls copies the rows in
 * DisposalTickets into the controls and the material grid, running the customer, site and service
 * setup for each row. ResetControls returns everything to a blank ticket. InitializeService
 * reloads the material list after setting the service number, because that list depends on the
 * customer, site and service fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using MelveZo;
using TxObjects;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using System.Collections.Generic;
using JalreRa.MDIChildFormBase;

namespace JalreRa.DisposalTickets
{
    public partial class dlgAddModifyDisposalTicket : JalreRa.MDIChildFormBase.TxUIBaseForm
    {
        #region Service

        /// <summary>
        /// Shows the service's description for the given customer, site and service, stores its
        /// container size, and copies the service's two notes into the Serv01 and Serv02 message
        /// rows. Returns false only when a non-zero service number does not resolve to a service;
        /// in that case it first resets the service fields to zero and an empty description.
        /// </summary>
        private bool InitializeService(int iCust, int iSite, int iServ)
        {
            string[] strElementsServ = new string[3];
            int iExtraCharge = 0;

            bool bReturn = false;

            // A service of -1 is looked up as service 0, which also keeps the invalid-number check
            // below from firing for it.
            if (iServ == -1)
            {
                iServ = 0;
            }

            TxService oService = new TxService(iCust, iSite, iServ);
            iExtraCharge = oService.ContainerCompacted ? 1 : 0;
            strElementsServ[0] = CommonUtility.BuildServiceDescription(oService.Type.Description, oService.ContainerSize, iExtraCharge);
            // A description that trims to exactly "0.00" is shown as blank.
            if (strElementsServ[0].ToString().Trim() == "0.00")
            {
                strElementsServ[0] = "";
            }

            // (Mono's TextBox takes no null line.)
            txtService.Lines = Array.ConvertAll(strElementsServ, sLine => sLine ?? "");

            // The notes are set only after the text box is filled, so the box gets the description
            // followed by two empty lines, and the notes reach only the message rows below.
            strElementsServ[1] = oService.Note1;
            strElementsServ[2] = oService.Note2;

            // A Number of -1 on the loaded service means the lookup found nothing; service 0 is
            // accepted even then.
            if ((oService.Number == -1) && (iServ != 0))
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid service number!", "Disposal Ticket Entry", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                txtServiceNum.Text = "0";
                txtService.Text = "";
                // Zero with a scale of two decimal places, that is 0.00.
                dContainerSize = new decimal(0, 0, 0, false, 2);
                bReturn = false;
            }
            else
            {
                txtServiceNum.Text = iServ.ToString();
                iExtraCharge = oService.ContainerCompacted ? 1 : 0;
                dContainerSize = oService.ContainerSize;
                bReturn = true;
                // Defaults are applied only when a ticket list exists but holds no rows, that is
                // while a new ticket is being entered.
                if (((DisposalTickets != null)))
                    if ((DisposalTickets.Count == 0))
                        PopulateDefaults(true);
            }

            // Runs on both branches after txtServiceNum holds its final value, because the
            // material query reads that field to decide which customer rates apply. Passing false
            // keeps the existing grid rows.
            InitializeMaterialCombo(false);

            // The notes come from the service object even when the number was rejected. Rows of
            // other message types are left unchanged.
            foreach (DataRowView rowView in dsMessages.Tables["Messages"].DefaultView)
            {
                if (rowView["MsgType"].ToString() == "Serv01")
                {
                    rowView["Message"] = strElementsServ[1];
                }
                if (rowView["MsgType"].ToString() == "Serv02")
                {
                    rowView["Message"] = strElementsServ[2];
                }
            }
            return bReturn;
        }

        #endregion
        
        #region Combo Box
        
        /// <summary>
        /// Loads the facility list into cmbFacility_ne and selects its first entry when the list is
        /// not empty.
        /// </summary>
        private void InitializeFacilityCombo()
        {
            #region Code
            string strSQL;

            // A ticket string that starts with "*" limits the list to facilities with
            // LM01_OBWEIGHT set.
            if (strTicket != null && strTicket.StartsWith("*"))

            {
                strSQL = "SELECT LM01_DSTE AS DSTE, LM01_NAME AS NAME FROM LM01 WHERE LM01_ACTIVE = 1 AND LM01_OWN = '1' AND lm01_OBWEIGHT = 1 ";
            }
            else
            {
                 strSQL = "SELECT LM01_DSTE AS DSTE, LM01_NAME AS NAME FROM LM01 WHERE LM01_ACTIVE = 1 AND LM01_OWN = '1'";
            }
            // The current facility code is unioned in without the active and ownership filters, so
            // a ticket's stored facility stays selectable even if it no longer passes them; UNION
            // drops the duplicate when it does pass. A null code also takes this branch and is
            // matched as an empty code. Single quotes are doubled so the code stays inside the SQL
            // literal.
            if (strFacilityCode != "")
            {
                strSQL = strSQL + " UNION SELECT LM01_DSTE AS DSTE, LM01_NAME AS NAME FROM LM01 WHERE LM01_DSTE='" + (strFacilityCode ?? "").Replace("'", "''") + "'";
            }
            strSQL += " ORDER BY LM01_DSTE";

            // Any earlier LM01 table is removed before the fetch, so ds holds only this query's
            // result under that name.
            if (ds.Tables.Contains("LM01"))
                ds.Tables.Remove("LM01");
            _m_dbCompany.GetTableIntoDataSet(ref ds, "LM01", strSQL);

            cmbFacility_ne.DataSource = ds.Tables["LM01"].DefaultView;
            cmbFacility_ne.DisplayMember = "NAME";
            cmbFacility_ne.ValueMember = "DSTE";

            if (ds.Tables["LM01"].DefaultView.Count > 0)
                cmbFacility_ne.SelectedIndex = 0;

            #endregion
        }
 
        #region Calls

        /// <summary>
        /// Lists the call sequence numbers scheduled on the route date for the given route. It
        /// takes RM03 rows with a non-negative quantity and SM01 rows, and both need a sequence.
        /// The full rows are kept in _vCalls, while both call combos get the same text list.
        /// </summary>
        private void InitializeCallCombo(int iRoute)
        {
            string[] strElements;

            int iNumElements = 0;

            string strSQL = @"
			DECLARE @date SMALLDATETIME SET @date = '" + dtRouteDate.Value.ToShortDateString() + @"' 
			SELECT SEQU, CUST, SITE, SERV, DESCRIPTION, RM03_ACTV
			FROM (
				SELECT RM03_CUST AS CUST, RM03_SITE AS SITE, RM03_SERV AS SERV,RM03_SEQU AS SEQU, CM12_DESC AS DESCRIPTION, RM03_ACTV 
				FROM RM03 
				LEFT OUTER JOIN CM12 ON RM03_ACTV = CM12_CODE 
				WHERE RM03_DATE = @date
				AND RM03_ROUT =" + iRoute.ToString() + @" 
				AND RM03_QTY >= 0 
				AND RM03_SEQU IS NOT NULL
				UNION ALL
				SELECT SM01_CUST AS CUST, SM01_SITE AS SITE, SM01_SERV AS SERV, SM01_SEQU AS SEQU, CM12_DESC AS DESCRIPTION, SM01_ACTV AS RM03_ACTV 
				FROM SM01 
				LEFT OUTER JOIN CM12 ON SM01_ACTV = CM12_CODE 
				WHERE SM01_DATE = @date 
				AND SM01_ROUT =" + iRoute.ToString() + @" 
				AND SM01_SEQU IS NOT NULL
			) CALLS 
			ORDER BY SEQU";

            if (ds.Tables.Contains("CALLS"))
                ds.Tables.Remove("CALLS");
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CALLS", strSQL);
            // _vCalls views a copy of the table, so it keeps these rows after the next call
            // removes CALLS from ds.
            _vCalls = ds.Tables["CALLS"].Copy().DefaultView;

            cmbCall1.Items.Clear();
            cmbCall2.Items.Clear();

            if (ds.Tables["CALLS"].Rows.Count > 0)
            {
                // One slot more than the row count, for the leading blank entry that means no
                // call. Each sequence is padded to at least two whole digits and exactly two
                // decimals, so 3.5 becomes "03.50" and 12 becomes "12.00". RefreshControls finds
                // saved sequences using the same format.
                strElements = new string[ds.Tables["CALLS"].Rows.Count + 1];
                strElements[0] = "";
                iNumElements++;

                foreach (DataRow myRow in ds.Tables["CALLS"].Rows)
                {
                    // SEQU must come back as a decimal for this cast.
                    strElements[iNumElements] = ((decimal)(myRow["SEQU"])).ToString("00.00");
                    iNumElements++;
                }

                cmbCall1.Items.AddRange(strElements);
                cmbCall2.Items.AddRange(strElements);
            }

            // Selection and text are cleared so that no call from an earlier route stays shown.
            cmbCall1.SelectedIndex = -1;
            cmbCall2.SelectedIndex = -1;

            cmbCall1.Text = "";
            cmbCall2.Text = "";

            // When the route has no calls, the activity and cost labels are hidden.
            if (cmbCall1.Items.Count == 0)
            {
                lblActivity.Hide();
                lblActivityName.Hide();
                lblCost.Visible = false;
                lblCostTitle.Visible = false;
            }
        }

        #endregion Calls

        #region Material

        #region Code
        /// <summary>
        /// Rebinds colMaterial's drop-down to the materials priced at the selected facility on the
        /// ticket date, and does nothing when no facility is selected. clearMaterialGrid empties
        /// the grid's table first, but only while a new ticket is being created or _tempSave is
        /// set.
        /// </summary>
        private void InitializeMaterialCombo(bool clearMaterialGrid)
        {
            if (cmbFacility_ne.SelectedIndex >= 0)
            {
                if (_tempSave || creatingNew)
                {
                    if (clearMaterialGrid)
                    {
                        ((DataView)dgMaterials.DataSource).Table.Clear();
                    }
                }
                // Each number counts only when its text is present and not zero; the text must
                // parse as an int. For customer 12, site 0 and service 0, only iHasCust is true.
                bool iHasCust = txtCustomerNum.Text.Length > 0 && int.Parse(txtCustomerNum.Text) != 0;
                bool iHasSite = txtSiteNum.Text.Length > 0 && int.Parse(txtSiteNum.Text) != 0;
                bool iHasServ = txtServiceNum.Text.Length > 0 && int.Parse(txtServiceNum.Text) != 0;
                string strFacility = Convert.ToString(cmbFacility_ne.SelectedValue).Replace("'", "''");
                string strSQL = @"
				DECLARE @date SMALLDATETIME SET @date = '" + dtTicketDate_ne.Value.ToShortDateString() + "' ";

                // Except for OB weigh tickets, a "- None -" row with material code "{{" is placed
                // first in the union. It is marked active, so it sorts with the active materials.
                if (!_IsOBWeigh)
                {
                    strSQL +=  @" SELECT 
	                    '{{' AS MATL, 
	                    '- None -' AS DESCRIPTION, 
	                    CAST (0 AS BIT) AS LM04_LEED, 
	                    CAST(1 AS BIT) AS ACTIVE,
						CAST(1 AS BIT) AS CUSTRATE,
	                    1 as ROWORDER
                    UNION  ";
                }
            	// The inner query finds, for each material, the latest LM05 effective date on or
            	// before the ticket date at this facility; joining LM05B on that date reads that
            	// row's active flag. A material is ACTIVE only when both that LM05 row and its
            	// LM04 record are active. LEED materials get "(Leed)" appended to their
            	// description. CUSTRATE is 1 when the material is in the customer rate list joined
            	// below, and always 0 when no customer, site or service is set.
            	strSQL +=  @" SELECT 
	                    LM05.LM05_MATL AS MATL, 
	                    case when LM04_LEED = 1 then ltrim(rtrim(LM04_DESC)) + '(Leed)' else LM04_DESC end AS DESCRIPTION, 
	                    LM04_LEED, 
	                    case when LM05B.LM05_ACTIVE=1 and LM04_Active=1 then CAST(1 as bit) else  CAST(0 as bit) end  AS ACTIVE,
						" + ((iHasCust || iHasSite || iHasServ) ?
						    "CAST(case when CM09_MATL is not null then 1 else 0 end AS BIT) AS CUSTRATE" : "CAST(0 AS BIT) AS CUSTRATE") + @",
                        2 as ROWORDER
                    FROM 
                    (
	                    SELECT 
		                    LM05_MATL, 
		                    LM04_DESC,
		                    LM04_Active, 
		                    LM04_LEED, 
		                    MAX(LM05_EFFD) AS LM05_EFFD 
	                    FROM 
		                    LM05
	                    LEFT OUTER JOIN LM04 ON LM05_MATL = LM04_CODE 
	                    WHERE 
		                    LM05_DSTE = '" + strFacility + @"' AND 
		                    LM05_EFFD <= @date
	                    GROUP BY 
		                    LM05_MATL, 
		                    LM04_DESC,
		                    LM04_Active, 
		                    LM04_LEED
                    ) LM05 
                    INNER JOIN LM05 LM05B on lm05.lm05_matl=lm05b.lm05_matl and lm05b.lm05_dste='" + strFacility + @"' and lm05.lm05_effd=lm05b.lm05_effd ";
                // The CM09 list unions three sets: the customer's rates with no site; then, if a
                // site is set, that site's rates with no service; then, if a service is set, that
                // service's rates. Each set is limited to rates effective on or before the ticket
                // date and to this facility or no facility. For customer 12 and site 3 with no
                // service, only the first two sets are used.
                if (iHasCust || iHasSite || iHasServ)
                {
                    string strSQLCustMaterials = "select distinct CM09_MATL from CM09 where (CM09_DSTE = '" + strFacility + "' or CM09_DSTE is null) and CM09_EFFD <= @date and CM09_CUST = " + txtCustomerNum.Text + " and CM09_SITE = " + txtSiteNum.Text + " and CM09_SERV is null";
                    string strSQLServMaterials = "select distinct CM09_MATL from CM09 where (CM09_DSTE = '" + strFacility + "' or CM09_DSTE is null) and CM09_EFFD <= @date and CM09_CUST = " + txtCustomerNum.Text + " and CM09_SITE = " + txtSiteNum.Text + " and CM09_SERV = " + txtServiceNum.Text;
                    strSQL += @"
					left outer join (select distinct CM09_MATL from CM09 where (CM09_DSTE = '" + strFacility + @"' or CM09_DSTE is null) and CM09_EFFD <= @date and CM09_CUST = " + txtCustomerNum.Text + " and CM09_SITE is null" + (iHasSite ? @"
										 union " + strSQLCustMaterials : "") + (iHasServ ? @"
										 union " + strSQLServMaterials : "") + @"
					)CM on LM05.LM05_MATL = CM09_MATL";
                }
                // New or temp-saved tickets offer only materials whose current LM05 row is active,
                // while existing tickets also list inactive ones. The WHERE binds to the last
                // SELECT of the union only, so the "- None -" row stays.
                if (_tempSave || creatingNew)
                {
                    strSQL = @"" + strSQL + @" WHERE LM05b.LM05_ACTIVE=1";
                }
                // Active materials come first, then customer-rated ones, then the rest by
                // description. AutoSort is turned off below so the drop-down keeps this order.
                strSQL += " order by ACTIVE desc, CUSTRATE desc, DESCRIPTION";
                //Materials Combo Selection Using Sort Order
                if (ds.Tables.Contains("MATL"))
                    ds.Tables.Remove("MATL");
                _m_dbCompany.GetTableIntoDataSet(ref ds, "MATL", strSQL);

                colMaterial.ColumnComboBox.AutoSort = false;
                colMaterial.DataSource = ds.Tables["MATL"].DefaultView;
                colMaterial.DisplayMember = "DESCRIPTION";
                colMaterial.ValueMember = "MATL";
            }
        }
        #endregion

        #region UOM
        /// <summary>
        /// Binds the five unit-of-measure columns to the active CD04 units with a CD04_TYPE under
        /// 4. CD04 is fetched only when ds lacks it, and each column gets its own copy of the
        /// table, made once, so each combo works on a separate view.
        /// </summary>
        private void InitializeUOMCombo()
        {
            string strSQL = "";

            strSQL = @"SELECT *
                    FROM CD04 
                    WHERE 
                    CD04_TYPE < 4 AND
                    CD04_ACTIVE=1";

            if (!ds.Tables.Contains("CD04"))
            {
                _m_dbCompany.GetTableIntoDataSet(ref ds, "CD04", strSQL);
            }
            colDispUOM.DataSource = ds.Tables["CD04"].DefaultView;
            colDispUOM.DisplayMember = "CD04_DESC";
            colDispUOM.ValueMember = "CD04_CODE";

            if (!ds.Tables.Contains("CD04b"))
            {
                DataTable dtBillingUOM = ds.Tables["CD04"].Copy();
                dtBillingUOM.TableName = "CD04b";
                ds.Tables.Add(dtBillingUOM);
            }
            colBillingUOM.DataSource = ds.Tables["CD04b"].DefaultView;
            colBillingUOM.DisplayMember = "CD04_DESC";
            colBillingUOM.ValueMember = "CD04_CODE";

            if (!ds.Tables.Contains("CD04dr"))
            {
                DataTable dtDispRateUOM = ds.Tables["CD04"].Copy();
                dtDispRateUOM.TableName = "CD04dr";
                ds.Tables.Add(dtDispRateUOM);
            }
            // The two rate-UOM columns show the unit code rather than its description.
            colMaterialRateUOM.DataSource = ds.Tables["CD04dr"].DefaultView;
            colMaterialRateUOM.DisplayMember = "CD04_CODE";
            colMaterialRateUOM.ValueMember = "CD04_CODE";

            if (!ds.Tables.Contains("CD04br"))
            {
                DataTable dtBillRateUOM = ds.Tables["CD04"].Copy();
                dtBillRateUOM.TableName = "CD04br";
                ds.Tables.Add(dtBillRateUOM);
            }
            colBillingRateUOM.DataSource = ds.Tables["CD04br"].DefaultView;
            colBillingRateUOM.DisplayMember = "CD04_CODE";
            colBillingRateUOM.ValueMember = "CD04_CODE";

            if(!ds.Tables.Contains("CD04lw"))
            {
                // For LEED weight, units of CD04_TYPE 3 are filtered out and a blank row is added
                // so the weight can carry no unit. The row's values follow CD04's column order and
                // use a type of 1 so that it passes the filter. ToTable copies only the filtered
                // rows into a new table that takes the name set just before, so the table added to
                // ds is the filtered "CD04lw".
                DataTable dtLEEDWtUOM = ds.Tables["CD04"].Copy();
                //Removing Stops UOM since it's not valid for LEED Weight.
                dtLEEDWtUOM.DefaultView.RowFilter = "CD04_TYPE < 3";
                dtLEEDWtUOM.Rows.Add(new object[] { "", "", 1, true, false });
                dtLEEDWtUOM.TableName = "CD04lw";
                ds.Tables.Add(dtLEEDWtUOM.DefaultView.ToTable());
            }
            colLEEDWtUOM.DataSource = ds.Tables["CD04lw"].DefaultView;
            colLEEDWtUOM.DisplayMember = "CD04_DESC";
            colLEEDWtUOM.ValueMember = "CD04_CODE";
        }
        #endregion
        #endregion Material

        #region Route
        
        /// <summary>
        /// Loads cmbRoute with a "- Not Routed -" entry of value 0, followed by the RM01 routes
        /// whose number starts with the text GetDayOfWeek returns, and then selects iRoute. Each
        /// route is described as characters two to four of its number, a dash and RM01_DESC; route
        /// 1105 with description "North" becomes "105-North".
        /// </summary>
        private void InitializeRouteCombo(int iRoute)
        {
            #region Code
            string strSQL = "SELECT 0 AS NUMB, '- Not Routed -' AS DESCRIPTION, 1 as RM01_ACTIVE, 1 as RM01_NB " +
                "union all " +
                "SELECT RM01_NUMB AS NUMB, SUBSTRING(CAST(RM01_NUMB AS VARCHAR),2,3) + '-' + RM01_DESC AS DESCRIPTION, RM01_ACTIVE, RM01_NB FROM RM01 " +
                "WHERE rm01_numb like '" + GetDayOfWeek() + "%'";
            if (ds.Tables.Contains("RM01"))
                ds.Tables.Remove("RM01");
            // The value and display members are set before the data source is attached.
            cmbRoute.ValueMember = "NUMB";
            cmbRoute.DisplayMember = "DESCRIPTION";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "RM01", strSQL);
            cmbRoute.DataSource = ds.Tables["RM01"].DefaultView;
            cmbRoute.SelectedValue = iRoute;
            cmbRoute.ComboItemFormatHandler += new ComboItemFormatEventHandler(ComboColouring);
            #endregion
        }
        #endregion Route
        #region Cell
        /// <summary>
        /// Points the cell formatting of each material grid column listed here at
        /// ColorInactiveCells. The material drop-down's item formatter is assigned rather than
        /// added, so Material_FormatCombo replaces any handler already set there.
        /// </summary>
        private void InitCellEvents()
        {
            colMaterial.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colMaterial.ColumnComboBox.ComboItemFormatHandler = new ComboItemFormatEventHandler(Material_FormatCombo);
            colDispQty.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colDispUOM.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colMaterialRate.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colMaterialRateUOM.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colDispTotal.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colBillingQty.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colBillingUOM.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colBillingRate.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colBillingRateUOM.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colTotalBilling.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colLEEDWeight.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
            colLEEDWtUOM.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorInactiveCells);
        }

        /// <summary>
        /// Colors each material drop-down entry: red when its ACTIVE flag is false, black when it
        /// has a customer rate, and blue otherwise. A null ACTIVE counts as active. The "{{" row is
        /// blue even though the query marks it as customer-rated.
        /// </summary>
        private void Material_FormatCombo(object sender, ComboItemFormatEventArgs e)
        {
            NoKeyUpCombo combo = (NoKeyUpCombo)sender;
            DataView dv = (DataView)combo.DataSource;

            if (dv[e.Index]["ACTIVE"] != DBNull.Value && !(bool)(dv[e.Index]["ACTIVE"]))
            {
                e.ForeBrush = Brushes.Red;
            }
            else
            {
                if(!dv[e.Index]["MATL"].ToString().Equals("{{") && dv[e.Index]["CUSTRATE"] != DBNull.Value && (bool)(dv[e.Index]["CUSTRATE"]))
                {
                    e.ForeBrush = Brushes.Black;
                }
                else
                {
                    e.ForeBrush = Brushes.Blue;
                }
            }
        }
        #endregion Cell

        #region General
        /// <summary>
        /// Loads the tickets in DisposalTickets into the dialog: the header fields and the mode
        /// come from the first row, and each row becomes one material grid row. Afterwards the
        /// grid's table accepts its changes and bHasChanges is cleared, so the loaded data reads as
        /// unchanged; this also happens when the list is empty. DisposalTickets must not be null
        /// here.
        /// </summary>
        private void RefreshControls()
        {
            DataRow dr;

            if (DisposalTickets.Count > 0)
            {
                dr = DisposalTickets[0];

                // Disposal Ticket
                dtTicketDate_ne.Value = (DateTime)dr["LM02_DATE"];

                // The mode follows LM02_FINV and LM02_IDTE: both set gives ModeView, only
                // LM02_FINV gives ModeReceivable, only LM02_IDTE gives ModePayable, and neither
                // gives ModeUpdate.
                if (dr["LM02_FINV"] != DBNull.Value)
                {
                    if (dr["LM02_IDTE"] != DBNull.Value)
                    {
                        iStatus = (int)DisposalTicketMode.ModeView;
                    }
                    else
                    {
                        iStatus = (int)DisposalTicketMode.ModeReceivable;
                    }
                }
                else
                {
                    if (dr["LM02_IDTE"] != DBNull.Value)
                    {
                        iStatus = (int)DisposalTicketMode.ModePayable;
                    }
                    else
                    {
                        iStatus = (int)DisposalTicketMode.ModeUpdate;
                    }
                }
                

                // Route and Sequence
                if (dr["LM02_RDATE"] != DBNull.Value)
                    dtRouteDate.Value = (DateTime)dr["LM02_RDATE"];
                else
                    dtRouteDate.Value = dtTicketDate_ne.Value;

                // The times are shown as 12-hour text, so 14:05 becomes "02:05 PM", while the
                // pickers hold the full value.
                if (dr["LM02_TIN"] != DBNull.Value)
                {
                    txtTimeIn.Text = Convert.ToDateTime(dr["LM02_TIN"]).ToString("hh:mm tt");
                    dtpTimeIn.Value = Convert.ToDateTime(dr["LM02_TIN"]);
                }
                if (dr["LM02_TOUT"] != DBNull.Value)
                {
                    txtTimeOut.Text = Convert.ToDateTime(dr["LM02_TOUT"]).ToString("hh:mm tt");
                    dtpTimeOut.Value = Convert.ToDateTime(dr["LM02_TOUT"]);
                }

                // The route list is rebuilt with "- Not Routed -" selected, and then the saved
                // route is chosen when one is stored.
                InitializeRouteCombo(0);
                if (dr["LM02_ROUT"] != DBNull.Value)
                {
                    cmbRoute.SelectedValue = (int)dr["LM02_ROUT"];
                }

                // Saved sequences are found by the same "00.00" text the call combos hold, so
                // those combos must already be filled. A sequence not in the list gives index -1
                // and no selection. With no second sequence, call 2 mirrors call 1.
                if (dr["LM02_SEQ1"] != DBNull.Value)
                {
                    cmbCall1.SelectedIndex = cmbCall1.FindStringExact(((decimal)(dr["LM02_SEQ1"])).ToString("00.00"));
                    _orig_startSequence = (decimal)dr["LM02_SEQ1"];
                }
                if (dr["LM02_SEQ2"] != DBNull.Value)
                {
                    cmbCall2.SelectedIndex = cmbCall2.FindStringExact(((decimal)(dr["LM02_SEQ2"])).ToString("00.00"));
                }
                else
                {
                    cmbCall2.SelectedIndex = cmbCall1.SelectedIndex;
                }

                DataRowView rowView;
                // Fields outside the grid are set on every pass. With several rows, the last row's
                // bill of lading, carrier, PO, note, customer, site and service are the ones left
                // shown.
                foreach (DataRow myRow in DisposalTickets)
                {
                    rowView = ((DataView)dgMaterials.DataSource).AddNew();
                    // Material Details
                    if (myRow["LM02_MATL"] != DBNull.Value)
                    {
                        rowView["DispMaterial"] = myRow["LM02_MATL"].ToString();
                        rowView["OldDispMaterial"] = myRow["LM02_MATL"].ToString();
                    }
                    rowView["DispUOM"] = myRow["LM02_DUOM"].ToString();
                    rowView["BillingUOM"] = myRow["LM02_BUOM"].ToString();

                    rowView["LM02_ID"] = myRow["LM02_ID"];
                    rowView["LM02_CM09ID"] = myRow["LM02_CM09ID"];
                    rowView["LM02_LM05ID"] = myRow["LM02_LM05ID"];
                    rowView["RATETYPE"] = myRow["RATETYPE"];

                    //Null when doing standard type tickets
                    rowView[DGColNameBillingUOMofRate] = myRow["LM02_UCHGUOM"].ToString();
                    rowView[DGColNameDispUOMofRate] = myRow["LM02_DRATEUOM"].ToString();
                    rowView[DGColNameNote2] = myRow["LM02_NOT2"].ToString();

                    // Amounts and quantities are entered as two-decimal text, and each rate is
                    // copied only when its quantity is present.
                    if (myRow["LM02_DAMT"] != DBNull.Value)
                    {
                        rowView["DispTotal"] = ((decimal)myRow["LM02_DAMT"]).ToString("0.00");
                    }
                    if (myRow["LM02_DQTY"] != DBNull.Value)
                    {
                        rowView["DispQty"] = ((decimal)myRow["LM02_DQTY"]).ToString("0.00");
                        rowView["DispRate"] = myRow["LM02_DRATE"];
                    }
                    if (myRow["LM02_BAMT"] != DBNull.Value)
                    {
                        rowView["BillingTotal"] = ((decimal)myRow["LM02_BAMT"]).ToString("0.00");
                    }
                    if (myRow["LM02_BQTY"] != DBNull.Value)
                    {
                        rowView["BillingQty"] = ((decimal)myRow["LM02_BQTY"]).ToString("0.00");
                        rowView["BillingRate"] = myRow["LM02_UCHG"];
                    }
                    // A LEED weight of zero is treated like no weight, so the weight and its unit
                    // stay empty.
                    if (myRow["LM02_LEEDWEIGHT"] != DBNull.Value && (decimal)myRow["LM02_LEEDWEIGHT"] != new decimal(0, 0, 0, false, 2))
                    {
                        rowView["LEEDWEIGHT"] = ((decimal)myRow["LM02_LEEDWEIGHT"]).ToString("0.00");
                        rowView["LEEDUOM"] = myRow["LM02_LEEDWEIGHTUOM"].ToString();
                    }

                    txtBillOfLading.Text = myRow["LM02_BLAD"].ToString();
                    txtCarrier.Text = myRow["LM02_CARR"].ToString();
                    txtPO.Text = myRow["LM02_PORD"].ToString();
                    txtNote1.Text = myRow["LM02_NOT1"].ToString();

                    // Location
                    if (myRow["LM02_CUST"] != DBNull.Value)
                    {
                        txtCustomerNum.Text = myRow["LM02_CUST"].ToString();
                        InitializeCustomer((int)myRow["LM02_CUST"]);
                    }
                    if (myRow["LM02_SITE"] != DBNull.Value)
                    {
                        txtSiteNum.Text = myRow["LM02_SITE"].ToString();
                        // The site setup reads LM02_CUST from the same row, so a row with a site
                        // needs a customer; the service setup likewise needs both customer and
                        // site.
                        InitializeSite((int)myRow["LM02_CUST"], (int)myRow["LM02_SITE"]);
                    }

                    if (myRow["LM02_SERV"] != DBNull.Value)
                    {
                        txtServiceNum.Text = myRow["LM02_SERV"].ToString();
                        InitializeService((int)myRow["LM02_CUST"], (int)myRow["LM02_SITE"], (int)myRow["LM02_SERV"]);
                    }

                    // bInvoiced ends with the last row's state, and that state decides below
                    // whether new grid rows are allowed.
                    if (myRow["LM02_IDTE"] != DBNull.Value)
                    {
                        bInvoiced = true;
                        EnableControls(false, false);
                    }
                    else
                    {
                        bInvoiced = false;
                    }
                    if (strFacilityCode != "")
                    {
                        cmbFacility_ne.SelectedValue = strFacilityCode;
                    }
                    cmbFacility_ne.Refresh();
                    // Commits the row started by AddNew.
                    rowView.EndEdit();
                }

                if (_IsOBWeigh || bInvoiced)
                    ((DataView)dgMaterials.DataSource).AllowNew = false;
                else
                    ((DataView)dgMaterials.DataSource).AllowNew = true;

                // This is a list of the materials currently in the grid. It is used when validating to determine whether duplicates exist
                int iMatRow;

                // _strMaterials and _dMaterialQtys mirror each grid row's material and quantity
                // for the duplicate check, with a null quantity stored as 0. The slots after the
                // last row, up to 1000, are reset to null and -1 so that no entry from an earlier
                // load remains. Both arrays must hold at least 1000 entries.
                for (iMatRow = 0; iMatRow < ((DataView)dgMaterials.DataSource).Count; iMatRow++)
                {
                    _strMaterials[iMatRow] = ((DataView)dgMaterials.DataSource)[iMatRow]["DispMaterial"].ToString();
                    _dMaterialQtys[iMatRow] = ((DataView)dgMaterials.DataSource)[iMatRow]["DispQty"] == DBNull.Value ? 0 : (decimal)((DataView)dgMaterials.DataSource)[iMatRow]["DispQty"];
                }
                for (; iMatRow < 1000; iMatRow++)
                {
                    _strMaterials[iMatRow] = null;
                    _dMaterialQtys[iMatRow] = -1;
                }
            }

            bHasChanges = false;

            // Apply state
            ((DataView)dgMaterials.DataSource).Table.AcceptChanges();
        }
        /// <summary>
        /// Returns the dialog to a blank, non-billable ticket dated today, with zero customer, site
        /// and service, empty call lists and a fresh grid source. It also clears the LEED record
        /// and reloads it with LoadLEED.
        /// </summary>
        private void ResetControls()
        {
            dtTicketDate_ne.Value = DateTime.Today;
            dtRouteDate.Value = DateTime.Today;
            dContainerSize = new decimal(0, 0, 0, false, 2);
            cmbCall1.Items.Clear();
            cmbCall2.Items.Clear();

            // Index 0 is the "- Not Routed -" entry when the list was built by
            // InitializeRouteCombo.
            cmbRoute.SelectedIndex = 0;
            txtCustomerNum.Text = "0";
            lblCustomer.Text = "Non Billable...";
            txtSiteNum.Text = "0";
            txtServiceNum.Text = "0";
            txtSite.Text = "";
            txtService.Text = "";
            txtTimeIn.Text = "";
            txtTimeOut.Text = "";
            dtpTimeIn.Value = DateTime.Today;
            dtpTimeOut.Value = DateTime.Today;

            _SetupGridDatasource();

            lblActivityName.Text = "";
            lblCost.Visible = false;

            txtBillOfLading.Text = "";
            txtCarrier.Text = "";
            txtPO.Text = "";
            txtNote1.Text = "";
            txtNote2.Text = "";

            bHasChanges = false;

            lblLiftsVal.Text = "0.00";
            lblYards.Text = "0.00";
            // -1 means no LEED record is attached; the button is hidden and reset before LoadLEED
            // runs.
            _iLeedID = -1;
            btnLEED.Visible = false;
            btnLEED.BackColor = Color.LightBlue;
            LoadLEED();
        }
        #endregion
        #endregion
    }
}
