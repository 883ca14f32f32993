/*
 * Shows, in a read-only grid, the service-call issues for a customer, narrowed to a site, a
 * service or a scheduled log entry when those are given. The constructors chain down to the
 * two-argument one, which sets defaults that the longer ones then overwrite. On load the header
 * labels are filled from the company database and the grid columns are bound, and then _buildGrid
 * queries the issues into _dvIssues. CellFormatting reads that same view to colour and decorate
 * each row, and the checkbox and a double-click both rebuild the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using TxInterface;

using MelveZo;
using TxReport;

namespace JalreRa.ServiceCalls
{
	public partial class dlgCallIssues:JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		private int _iCust;
		private int _iSite;
		private int _iServ;
		private string _strRoute;
		private DateTime _dtRteDte;
		private int _iLogID;
		/// <summary>
		/// Null until _buildGrid first runs, and replaced on each rebuild; CellFormatting indexes
		/// it by grid row.
		/// </summary>
		private DataView _dvIssues = null;


		
		/// <summary>
		/// The route text and date are used only by the header; a LogID above zero makes _buildGrid
		/// filter by that log instead of by customer.
		/// </summary>
		public dlgCallIssues(int Customer, int Site, int Service, string RouteNumberAndDescription, DateTime RouteDate, int LogID) :
			this(Customer, Site, Service)
		{
			_strRoute = RouteNumberAndDescription;
			_dtRteDte = RouteDate;
			_iLogID = LogID;
		}

		public dlgCallIssues(int Customer, int Site, int Service) :
			this(Customer, Site)
		{
			_iServ = Service;
		}

		/// <summary>
		/// A zero Site or Service means not given, and a DateTime.MinValue route date hides the
		/// route row.
		/// </summary>
		public dlgCallIssues(int Customer, int Site)
		{
			InitializeComponent();

			_iCust = Customer;
			_iSite = Site;
			_iServ = 0;

			_strRoute = "";
			_dtRteDte = DateTime.MinValue;
			_iLogID = 0;
		}

		private void dlgCallIssues_Load(object sender, EventArgs e)
		{
			//load customer/site/service information from database before opening.

			var strSQL = "";

			// The most specific id picks the query, so service beats site and site beats customer;
			// the missing columns are selected as null to keep all three result shapes alike.
			if(_iServ > 0)
			{
				strSQL = @"select CM03_NAME, CM04_NAME, CM05_QTY, CM05_SIZE, CD05_DESC
			from CM05
			left outer join CM03 on CM03_CUST = CM05_CUST
			left outer join CM04 on CM04_CUST = CM05_CUST and CM04_SITE = CM05_SITE
			left outer join CD05 on CD05_CODE = CM05_TYPE
			where CM05_CUST = " + _iCust + " and CM05_SITE = " + _iSite + " and CM05_SERV = "+_iServ;
			}
			else if(_iSite > 0)
			{
				strSQL += @"select CM03_NAME, CM04_NAME, null as CM05_QTY, null as CM05_SIZE, null as CD05_DESC
			from CM04
			left outer join CM03 on CM03_CUST = CM04_CUST
			where CM04_CUST = " + _iCust + " and CM04_SITE = " + _iSite;
			}
			else
			{
				strSQL += @"select CM03_NAME, null as CM04_NAME, null as CM05_QTY, null as CM05_SIZE, null as CD05_DESC
			from CM03 where CM03_CUST = " + _iCust;
			}

			DataView dvInfo = _m_dbCompany.GetDataView(strSQL, "CUST");

			// With no matching row the labels keep their designer text.
			if( dvInfo.Count > 0 )
			{
				lblCustInfo.Text = _iCust.ToString() + " - " + dvInfo[0]["CM03_NAME"].ToString().Trim();
				// Ids are zero-padded for display, so site 7 shows as "0007 - name" and service 5
				// as "005 - ...".
				lblSiteInfo.Text = _iSite > 0 ? _iSite.ToString("0000") + " - " + dvInfo[0]["CM04_NAME"].ToString().Trim() : "";
				lblServiceInfo.Text = _iServ > 0 ? _iServ.ToString("000") + " - " + dvInfo[0]["CM05_QTY"].ToString() + " " + dvInfo[0]["CM05_SIZE"].ToString() + " " + dvInfo[0]["CD05_DESC"].ToString().Trim() : "";
			}

			lblSite.Visible = _iSite > 0;
			lblService.Visible = _iServ > 0;
			lblServiceInfo.Visible = _iServ > 0;
			lblRoute.Visible = _iServ > 0;

			if(!_dtRteDte.Equals(DateTime.MinValue) )
			{
				lblRouteInfo.Text = _dtRteDte.ToShortDateString() + " - " + _strRoute;
			}
			else
			{
				lblRouteInfo.Visible = false;
				lblRoute.Visible = false;
			}

			//set binding
			colSite.Visible = _iSite <= 0;
			// Site and service columns appear only when the dialog is not already narrowed to one.
			colService.Visible = _iServ <= 0;

			colID.DataPropertyName = "SC01_CALL";
			colSite.DataPropertyName = "SC01_SITE";
			colService.DataPropertyName = "SC01_SERV";
			colUrgency.DataPropertyName = "CD19_DESC";
			colType.DataPropertyName = "CD18_DESC";
			colSubject.DataPropertyName = "SC01_CMNT";
			colReceived.DataPropertyName = "SC01_DREC";
			colUserCreated.DataPropertyName = "SC01_UREC";
			colUserAssigned.DataPropertyName = "SC01_UAGN";
			colPromiseDate.DataPropertyName = "SC01_PDTE";
			colImage.DataPropertyName = "HasImages";

			//create call issues grid (after the binding: Mono's grid binds its columns when the source is set)
			_buildGrid();
			dgvIssues.CellFormatting += dgvIssues_CellFormatting;

			//resize header
			if( !lblSite.Visible )
			{
				// With no site, the site and service rows collapse to zero height; with a site but
				// no service, only the service row collapses.
				layoutTable.RowStyles[1].SizeType = SizeType.Absolute;
				layoutTable.RowStyles[1].Height = 0;
				layoutTable.RowStyles[2].SizeType = SizeType.Absolute;
				layoutTable.RowStyles[2].Height = 0;
			}
			else if ( !lblService.Visible )
			{
				layoutTable.RowStyles[2].SizeType = SizeType.Absolute;
				layoutTable.RowStyles[2].Height = 0;
			}

		}

		private void dgvIssues_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
		{
			if( _dvIssues.Count == 0 )
				return;

			DataRow row = _dvIssues[e.RowIndex].Row;
			// Resolved issues, those with a close date, are drawn dark orange and open ones black,
			// also when selected.
			if (_dvIssues[e.RowIndex]["SC01_DCLO"] == DBNull.Value)
			{
				e.CellStyle.ForeColor = Color.Black;
				e.CellStyle.SelectionForeColor = Color.Black;
			}
			else {
				e.CellStyle.ForeColor = Color.DarkOrange;
				e.CellStyle.SelectionForeColor = Color.DarkOrange;
			}

			//set image icon
			if( e.ColumnIndex == colImage.Index)
            {
				if(((DataView)dgvIssues.DataSource)[e.RowIndex]["HasImages"] == DBNull.Value || !(bool)((DataView)dgvIssues.DataSource)[e.RowIndex]["HasImages"] )
                {
					// A blank 1x1 bitmap leaves the cell empty for issues without images.
					e.Value = new Bitmap(1,1);
				}
                else
                {
					e.Value = TxInterface.ImageHelper.readImage("CheckMark.ico");
				}
            }
				
		}

		private void dgvIssues_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
		{
			//open issue for editing
			if( e.RowIndex >= 0)
			{
				WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.WINSTATUS_FRAMWORK_MAIN, (int)((DataView)dgvIssues.DataSource)[e.RowIndex]["SC01_CALL"]);
							
				// Rebuilt afterwards so the list reflects any change made to the issue.
				_buildGrid();
			}
				
		}

		private void _buildGrid()
		{
			// The outer join to SC01P gives one row per image, so distinct folds these back into
			// one row per call, with HasImages 1 when any exists.
			var strSQL = @"select distinct SC01_CALL, SC01_CUST, SC01_SITE, SC01_SERV, CD19_DESC, CD18_DESC, SC01_CMNT, SC01_UREC, SC01_UAGN, SC01_DREC, SC01_PDTE, SC01_DCLO, cast(case when SC01P_CALL is null then 0 else 1 end as bit) as HasImages
					from SC01
					LEFT OUTER JOIN CD18 ON SC01_TYPE = CD18_CODE 
					LEFT OUTER JOIN CD19 ON SC01_URGN = CD19_CODE 
					LEFT OUTER JOIN SC01P on SC01_CALL = SC01P_CALL
					";
			string strFilter = "";
			// A log id takes precedence over customer, site and service. For example, customer 12
			// and site 3 with the checkbox clear give "where SC01_CUST = 12 and SC01_SITE = 3 and
			// SC01_DCLO IS NULL".
			if( _iLogID >0)
			{
				strFilter = "where SC01_SCHEDULEDCALL = " + _iLogID;
			}
			else if( _iCust > 0 )
			{
				strFilter = "where SC01_CUST = " + _iCust;
				if( _iSite > 0 )
				{
					strFilter += " and SC01_SITE = " + _iSite;
				}
				if (_iServ > 0)
				{
					strFilter += " and SC01_SERV = " + _iServ;
				}
			}

			//Hide closed unless checkbox checked
			if(!chkDisplayClosed.Checked)
			{
				// Starts the where clause itself when no other filter was set.
				strFilter += strFilter.Length > 0 ? " and SC01_DCLO IS NULL " : "where SC01_DCLO IS NULL";
			}

			dgvIssues.DataSource = null;
			_dvIssues = _m_dbCompany.GetDataView( strSQL + strFilter, "SC01");
			// Turning off generated columns keeps only the designer columns bound by
			// DataPropertyName.
			dgvIssues.AutoGenerateColumns = false;
			dgvIssues.DataSource = _dvIssues;

		}

		private void chkDisplayClosed_CheckedChanged(object sender, EventArgs e)
		{
			_buildGrid();
		}
	}
}
