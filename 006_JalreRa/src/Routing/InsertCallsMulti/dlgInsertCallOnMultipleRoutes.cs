/*
 * Adds a pickup for one customer, site and service onto the chosen route for each weekday the user
 * ticks. Load reads the service, shows its maximum and currently routed weekly lifts, and fills
 * the route and activity lists. Choosing a route resets the day boxes. Ticking a day or leaving
 * the lifts box recomputes the projected weekly total. Save recomputes that total, runs every
 * check in isValid, and then locks, inserts, logs and releases one route record per ticked day.
 */
using System;
using System.Windows.Forms;
using TxInterface;
using MelveZo.MessageDialogs;
using TxObjects;

namespace JalreRa.Routing.InsertCallsMulti
{
	public class dlgInsertCallOnMultipleRoutes : MDIChildFormBase.TxUIBaseForm	
	{
		/// <summary>
		/// -1 means not supplied, which the Load handler rejects; only the three-argument
		/// constructor sets real values.
		/// </summary>
		private int cust=-1;
		private	int	site=-1;
		private	int	serv=-1;
		private TxService txServ;
		/// <summary>
		/// Weekly lifts already routed for the service, read once at load; CalculateLifts adds the
		/// new lifts to this base.
		/// </summary>
		private double currentlyRoutedLiftCount;
		private bool fromSave;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private TxInterface.ComboBox cmbRoute;
		private System.Windows.Forms.CheckBox chkMonday;
		private System.Windows.Forms.CheckBox chkTuesday;
		private System.Windows.Forms.CheckBox chkWednesday;
		private System.Windows.Forms.CheckBox chkThursday;
		private System.Windows.Forms.CheckBox chkFriday;
		private System.Windows.Forms.CheckBox chkSaturday;
		private System.Windows.Forms.CheckBox chkSunday;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblMaxLifts;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label lblLifts;
		private System.Windows.Forms.Label label4;
		private TxInterface.ComboBox cmbActivity;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private TxMaskedTextBox txtLifts;
		

		/// <summary>
		/// Leaves cust, site and serv at -1, so showing a dialog built this way throws
		/// ArgumentException on load.
		/// </summary>
		public dlgInsertCallOnMultipleRoutes()
		{
			InitializeComponent();
		}

		public dlgInsertCallOnMultipleRoutes( int cust, int site, int serv)
		{
			InitializeComponent();
			this.cust = cust;
			this.site = site;
			this.serv = serv;
		}

		
		/// <summary>
		/// Throws on a missing key before any query runs. The route query keeps only routes that
		/// have at least one active record and whose type maps to this service's type through
		/// rm00a. Each route row carries per-weekday record counts, which SetDaysAndLifts later
		/// uses to enable the day boxes.
		/// </summary>
		private void dlgInsertCallOnMultipleRoutes_Load(object sender, System.EventArgs e)
		{
			//make sure we have a cust/site/serv
			if(this.cust == -1 || this.site == -1 || this.serv == -1)
				throw new System.ArgumentException("Customer, Site and Service are required");

			//retrieve the service
			this.txServ = new TxService(cust,site,serv);

			//figure out the service type
			string servType = txServ.Type.Code;

			// The "#.00" format drops a leading zero, so 0.5 shows as ".50"; isValid parses this
			// label text back into a number.
			this.lblMaxLifts.Text = txServ.MaxLiftsPerWeek.ToString("#.00");
			this.currentlyRoutedLiftCount = (double)txServ.CalculateLiftsPerWeek();
			this.lblLifts.Text = this.currentlyRoutedLiftCount.ToString("#.00");
		
			//Routes
			System.Data.DataView dv = this._m_dbCompany.GetDataView(
				@"
               declare @servType varchar(2) set @servType = '" + servType.Replace("'", "''") + @"'

                select x.trayRoute, x.trayRoute + ' - ' + max(rm01_desc) as route_desc, mon,tues,wed,thurs,fri,sat,sun
                from (select distinct substring(cast(rm01_numb as nvarchar(20)),2,3) as trayRoute, rm01_desc, rm01_type from rm01)x
                left outer join (	select substring(cast(rm01_numb as nvarchar(20)),2,3) as trayRoute, 
						                sum(case when rm01_active=1 then 1 else 0 end) activeCount,
						                sum(case when rm01_Numb between 1000 and 1999 then 1 else 0 end) as mon,
						                sum(case when rm01_Numb between 2000 and 2999 then 1 else 0 end) as tues,
						                sum(case when rm01_Numb between 3000 and 3999 then 1 else 0 end) as wed,
						                sum(case when rm01_Numb between 4000 and 4999 then 1 else 0 end) as thurs,
						                sum(case when rm01_Numb between 5000 and 5999 then 1 else 0 end) as fri,
						                sum(case when rm01_Numb between 6000 and 6999 then 1 else 0 end) as sat,
						                sum(case when rm01_Numb between 7000 and 7999 then 1 else 0 end) as sun
					                from rm01
					                group by substring(cast(rm01_numb as nvarchar(20)),2,3))rm01 on rm01.trayRoute=x.trayRoute
                left outer join rm00a on rm01_type=rm00a_rout
                where activecount > 0 and rm00a_serv=@servType
                group by x.trayRoute, activeCount, mon,tues,wed,thurs,fri,sat,sun
                order by x.trayRoute asc", "x");
			
			// A route code is characters 2–4 of a record number, and the first digit is the
			// weekday, from 1000–1999 for Monday to 7000–7999 for Sunday. Record 3234 is Wednesday
			// on route "234".
			cmbRoute.DataSource = dv;
			cmbRoute.DisplayMember = "ROUTE_DESC";
			cmbRoute.ValueMember = "TRAYROUTE";

			//Activities
			System.Data.DataView cm12Dv = 
				this._m_dbCompany.GetDataView( 
				   @"
                select cm12.*, case when cm19_cust is null then 1 else 0 end as red 
                from cm12
                left outer join (   select distinct cm19_cust, cm19_actv 
                                    from cm19 
                                    where cm19_cust = " + cust.ToString() + 
                                        " and cm19_site = " + site.ToString() + 
                                        " and cm19_serv = " + serv.ToString() + @"
                                        and cm19_effd <= getdate()
                                )cm19 on cm12_code = cm19_actv
                where (cm12_unit='S' OR cm12_unit='V' or cm12_unit='P') and cm12_active =1 and cm12_routable = 1",
				   "CM12");

			// Red is 0 when the service already has an effective cm19 row for that activity, so
			// those activities sort first, and then by description.
			cm12Dv.Sort = "Red, CM12_DESC";
			cmbActivity.DataSource = cm12Dv;
			cmbActivity.DisplayMember = "CM12_DESC";
			cmbActivity.ValueMember = "CM12_CODE";
			// Attached after the DataSource is set, because the handler reads rows from that
			// DataView by item index.
			cmbActivity.ComboItemFormatHandler += new ComboItemFormatEventHandler(this.ActivityComboColouring);
		}

		private void ActivityComboColouring(object sender, ComboItemFormatEventArgs e)
		{
			System.Data.DataView dv = (System.Data.DataView)cmbActivity.DataSource;
			// Items with Red = 1, meaning the service has no effective cm19 entry for that
			// activity, are drawn in blue.
			if (dv[e.Index]["Red"].ToString() == "1")
			{
				e.ForeBrush = System.Drawing.Brushes.Blue;
			}
		}

		private void cmbRoute_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDaysAndLifts();
		}

		/// <summary>
		/// Reads the selected route row and uses its per-day counts: a nonzero count enables the
		/// box, and zero disables it. Each box is unchecked first, and each uncheck raises
		/// chkDay_CheckedChanged, so the projected total falls back to the routed count.
		/// </summary>
		private void SetDaysAndLifts()
		{
			System.Data.DataRowView r = ((System.Data.DataView)this.cmbRoute.DataSource)[this.cmbRoute.SelectedIndex];

			this.chkMonday.Checked = false;
			this.chkMonday.Enabled = System.Convert.ToBoolean(r["mon"]);
			this.chkTuesday.Checked = false;
			this.chkTuesday.Enabled = System.Convert.ToBoolean(r["tues"]);
			this.chkWednesday.Checked = false;
			this.chkWednesday.Enabled = System.Convert.ToBoolean(r["wed"]);
			this.chkThursday.Checked = false;
			this.chkThursday.Enabled = System.Convert.ToBoolean(r["thurs"]);
			this.chkFriday.Checked = false;
			this.chkFriday.Enabled = System.Convert.ToBoolean(r["fri"]);
			this.chkSaturday.Checked = false;
			this.chkSaturday.Enabled = System.Convert.ToBoolean(r["sat"]);
			this.chkSunday.Checked = false;
			this.chkSunday.Enabled = System.Convert.ToBoolean(r["sun"]);
		}

		private void chkDay_CheckedChanged(object sender, System.EventArgs e)
		{
			CalculateLifts();
		}

		/// <summary>
		/// Projected total = ticked days × lifts per day + currently routed lifts. With Monday and
		/// Thursday ticked, lifts 1.50 and 4.00 already routed, this gives 2 × 1.5 + 4 = 7.00.
		/// </summary>
		private void CalculateLifts()
		{
			double totalCalcLifts = 0;

			totalCalcLifts += System.Convert.ToInt32(this.chkMonday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkTuesday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkWednesday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkThursday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkFriday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkSaturday.Checked);
			totalCalcLifts += System.Convert.ToInt32(this.chkSunday.Checked);

			// An empty lifts box counts as zero, so the label then shows only the routed lifts.
			double numLifts = this.txtLifts.Text.Length == 0 ? 0 : System.Convert.ToDouble(this.txtLifts.Text);
				
			double lifts = totalCalcLifts * numLifts;

			this.lblLifts.Text = (lifts + currentlyRoutedLiftCount).ToString("#.00");
		}

		/// <summary>
		/// Runs its checks in order and stops at the first one that fails. The first three checks
		/// only show a message. Later checks query the bin survey, warn about linked records
		/// (asking the user), and test locks on every ticked day's record.
		/// </summary>
		private bool isValid()
		{
			// Need at least 1 lift specified.
			if (this.txtLifts.Text.Length == 0 || System.Convert.ToDouble(txtLifts.Text) <= 0)
			{
				// Catches an empty lifts box or a value of zero or less.
				TxMessageDialog.Show("Number of lifts must be greater than 0.","Invalid Input");
				return false;
			}

			// Need at least 1 dow selected
			if (!(chkMonday.Checked || chkTuesday.Checked || chkWednesday.Checked || chkThursday.Checked
				|| chkFriday.Checked || chkSaturday.Checked || chkSunday.Checked))
			{
				// Fires when no weekday box is ticked.
				TxMessageDialog.Show("At least one route must be selected.","Invalid Input");
				return false;
			}

			// Ensure route(s) not over max lifts.
			if (System.Convert.ToDouble(lblLifts.Text) > System.Convert.ToDouble(lblMaxLifts.Text))
			{
				// Compares the two label texts, so it relies on lblLifts having just been
				// refreshed by CalculateLifts.
				TxMessageDialog.Show("Total number of lifts exceeds max lifts for this service.","Invalid Input");
				return false;
			}

			// Ensure not in the middle of a Bin Survey
			if (WaitforBin(this.cust,this.site,this.serv))
			{
				// WaitforBin returning true blocks routing, and no message is shown here.
				return false;
			}

			//check for Linked Customers and warn user
			TxService txLinkSrv = new TxService(cust,site,serv);
			// Finds rm02 records joined to rm02a entries whose new customer, site and service
			// match this service.
			string linksql =	@"
                select * 
                from rm02
                left outer join rm02a on currentCustomer=rm02_cust and currentsite=rm02_site and currentservice=rm02_serv
                where newCustomer=" + txLinkSrv.Customer.Number + " and newsite=" + txLinkSrv.Site.Number + " and newservice=" + txLinkSrv.Number;

			System.Data.DataView dv = this._m_dbCompany.GetDataView(linksql, "x");
			// Builds a comma-separated list of every matching rm02_numb and shows the replacedate
			// of the first row only.
			if (dv != null && dv.Count > 0)
			{
				string rm02Numb = "";
				string replaceDate = "";

				foreach (System.Data.DataRowView r in dv)
				{
					if (rm02Numb != "")
						rm02Numb = rm02Numb + ", ";

					rm02Numb = rm02Numb + r["rm02_numb"].ToString();

					if (replaceDate == "")
                    {
						replaceDate = System.Convert.ToDateTime(r["replacedate"]).ToShortDateString();
					}
				}

				DialogResult DR = TxMessageDialog.Show("This service will be automatically routed on "+replaceDate+" for route(s) "+rm02Numb+"\r\nAre you sure you want to route this service?","Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				// Any answer other than Yes cancels the save.
				if (DR != DialogResult.Yes)
				{
					//stop all other processing, leave routine
					return false;
				}
			}

			// ensure no locks on any associated routes for modification
			for (int i = 1; i < 8; i++)
			{
				// Maps loop index 1–7 to the Monday–Sunday boxes, the same weekday digit used in
				// record numbers.
				bool DOWenabled = false;

				switch (i) 
				{
					case 1: 
						DOWenabled = chkMonday.Checked;
						break;
					case 2: 
						DOWenabled = chkTuesday.Checked;
						break;
					case 3: 
						DOWenabled = chkWednesday.Checked;
						break;
					case 4: 
						DOWenabled = chkThursday.Checked;
						break;
					case 5: 
						DOWenabled = chkFriday.Checked;
						break;
					case 6: 
						DOWenabled = chkSaturday.Checked;
						break;
					case 7: 
						DOWenabled = chkSunday.Checked;
						break;
				}

				if (DOWenabled)
				{
					// Concatenates the weekday digit with the route code: day 5 and route "234"
					// give 5234.
					int routerecord = System.Convert.ToInt32 (i.ToString() + cmbRoute.SelectedValue.ToString());
					TxPrgmRecLocks pkupLock = new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.Model, routerecord.ToString());
					// A true result aborts validation at the first locked day; the lock object is
					// only checked here, not kept.
					if (pkupLock.CheckAndShowLock())
					{
						pkupLock=null;
						return false;
					}
					else
					{
						pkupLock=null;
					}
				}
			}

			return true;			
		}

		private void txtLifts_Leave(object sender, System.EventArgs e)
		{
			CalculateLifts();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// CalculateLifts runs first so the total-versus-maximum check in isValid reads a current
		/// label. The form closes after Save even if Save stopped early.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			CalculateLifts();

			if (this.isValid())
			{
				this.Save();
				this.Close();
			}

		}

		/// <summary>
		/// Reads the service type from CM05, then returns dbo.fn_WaitforBin for this service and
		/// type. The scalar's text must parse as a Boolean, or bool.Parse throws.
		/// </summary>
		private bool WaitforBin( int cust, int site, int serv)
		{
			// check if this service should be routed if a bin survey is in progress
			return bool.Parse(
				this._m_dbCompany.ExecuteScalar(@"
                declare @servtype varchar(2) 
                Select @servtype=CM05_TYPE from Cm05 where CM05_CUST=" + cust.ToString() + @" and CM05_SITE=" + site.ToString() + @" and CM05_SERV=" + serv.ToString() + @" 
                Select dbo.fn_WaitforBin(" + cust.ToString() + @"," + site.ToString() + @"," + serv.ToString() + @",@servtype)"
				).ToString());

		}

		/// <summary>
		/// Handles each ticked day separately. If a lock cannot be set, the method returns at once:
		/// later days are skipped and days already inserted stay. An exception while inserting for
		/// one day is shown to the user and the loop moves on to the next day.
		/// </summary>
		private void Save()
		{
			for (int i = 1; i < 8; i++)
			{
				bool DOWenabled = false;
				int recordnumber = 0;

				switch (i)
				{
					case 1:
						DOWenabled = chkMonday.Checked;
						break;
					case 2:
						DOWenabled = chkTuesday.Checked;
						break;
					case 3:
						DOWenabled = chkWednesday.Checked;
						break;
					case 4:
						DOWenabled = chkThursday.Checked;
						break;
					case 5:
						DOWenabled = chkFriday.Checked;
						break;
					case 6:
						DOWenabled = chkSaturday.Checked;
						break;
					case 7:
						DOWenabled = chkSunday.Checked;
						break;
				}
				if (DOWenabled)
				{
					recordnumber = Convert.ToInt32 (i.ToString() + cmbRoute.SelectedValue.ToString());
					TxPrgmRecLocks pkupLock = new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.Model, recordnumber.ToString());
					// A false result from CheckAndSetLock ends the whole save.
					if (!pkupLock.CheckAndSetLock())
					{
						pkupLock = null;
						return;
					}
					else
					{
						try
						{
							// The new sequence is one more than the route's highest, or 1.00 on an
							// empty route. The quantity is written in invariant culture so the
							// decimal separator is a period. The trailing select returns the
							// highest-sequence row, which is the one just inserted.
							System.Data.DataView dv = _m_dbCompany.GetDataView(@"INSERT RM02(RM02_NUMB,RM02_SEQU,RM02_CUST,RM02_SITE,RM02_SERV,RM02_QTY,RM02_ACTV)
								SELECT " + recordnumber.ToString() + @",isnull(max(rm02_sequ + 1.00),1.00)," + this.cust.ToString() + "," + this.site.ToString() + "," + this.serv.ToString() + @",
									" + System.Convert.ToDecimal(this.txtLifts.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + @",'" + this.cmbActivity.SelectedValue.ToString().Replace("'", "''") + @"'
								FROM RM02
								WHERE RM02_NUMB=" + recordnumber.ToString() + @"
								SELECT TOP 1 RM02_SEQU AS SEQU,rm02_id FROM RM02 WHERE RM02_NUMB=" + recordnumber.ToString() + @" ORDER BY RM02_SEQU DESC", "RM02");

							decimal rm02Seq = 0.00M;
							int maxCallId = -1;
							// If exactly one row is not returned, the log records sequence 0 and
							// id -1.
							if (dv != null && dv.Count == 1)
							{
								rm02Seq = ((dv[0]["sequ"] == null) || (dv[0]["sequ"] == System.DBNull.Value) || (dv[0]["sequ"].ToString() == "")) ? 0.00M : System.Convert.ToDecimal(dv[0]["sequ"]);
								maxCallId = ((dv[0]["rm02_id"] == null) || (dv[0]["rm02_id"] == System.DBNull.Value) || (dv[0]["rm02_id"].ToString() == "")) ? -1 : System.Convert.ToInt32(dv[0]["rm02_id"]);
							}
							MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.InsCallToRoute,
								"User: " + MelveZo.User.strUserId + ", Cust: " + cust + ", Site: " + site + ", Service: " + serv + ", Route: " + recordnumber + ", Seq: " + rm02Seq.ToString(),
								cust, site, serv, maxCallId, recordnumber, rm02Seq);

							//Model Routes
							System.Data.DataView modelDv = _m_dbCompany.GetDataView(@" 
							SELECT  *
							FROM    (
                                    SELECT  *, ROW_NUMBER() OVER (PARTITION BY RMODD_LINK, RMODS_ROUT ORDER BY RMODD_NEWSEQU DESC) AS rn
                                    FROM    RMODD
		                            LEFT OUTER JOIN RMODH ON RMODH_ID = RMODD_LINK
                                    LEFT OUTER JOIN RMODS ON RMODS_LINK = RMODD_LINK AND RMODS_ROUT IS NOT NULL 		
		                            WHERE RMODS_ROUT = " + recordnumber.ToString() + @" AND RMODH_STATUS IN ('L','U')
                                    ) query
                            WHERE   rn = 1
                            ", "Models");
							// For each model linked to this route with status L or U, the query
							// keeps only the detail row with the highest RMODD_NEWSEQU. One
							// model-detail log entry is written per such model.
							foreach (System.Data.DataRowView r in modelDv)
							{   
								MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.ModelInsDet, "Route Model: " + r["RMODH_NAME"].ToString() 
									+ ", ID = " + r["RMODD_LINK"].ToString() + " - Call for customer " + cust + "-" + site + "-" + serv + " added to route " + recordnumber, cust, site, serv, 0, recordnumber, rm02Seq);
							}

							// Runs after the insert and logging, still while the route record is
							// locked.
							JalreRa.RoutePlans.ValidateRoutePlans.AddCallsToRoutePlans(recordnumber);

						}
						catch (Exception ex)
						{
							// The message includes the full exception text and the record number
							// that failed.
							TxMessageDialog.Show("Couldn't place call on route " + recordnumber + ":" + ex.ToString(), "Exception");
						}
						finally
						{
							// Runs on success and on failure, so every lock set in this loop is
							// released before the next day starts.
							pkupLock.ReleaseLock();
							pkupLock = null;
						}
					}
				}
			}
		}




		/// <summary>
		/// Disposes the designer component container when disposing is true, then defers to the
		/// base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbRoute = new TxInterface.ComboBox();
			this.chkMonday = new System.Windows.Forms.CheckBox();
			this.chkTuesday = new System.Windows.Forms.CheckBox();
			this.chkWednesday = new System.Windows.Forms.CheckBox();
			this.chkThursday = new System.Windows.Forms.CheckBox();
			this.chkFriday = new System.Windows.Forms.CheckBox();
			this.chkSaturday = new System.Windows.Forms.CheckBox();
			this.chkSunday = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblMaxLifts = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.lblLifts = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbActivity = new TxInterface.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtLifts = new TxInterface.TxMaskedTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Route:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbRoute
			// 
			this.cmbRoute.AllowDropListBoundChange = false;
			this.cmbRoute.AutoDropDownWidthSizing = true;
			this.cmbRoute.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbRoute.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbRoute.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbRoute.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbRoute.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbRoute.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbRoute.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbRoute.ComboItemFormatHandler = null;
			this.cmbRoute.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbRoute.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbRoute.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbRoute.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbRoute.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbRoute.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRoute.DropDownWithSpace = true;
			this.cmbRoute.EmptyDisplayMember = null;
			this.cmbRoute.EmptyValue = false;
			this.cmbRoute.EmptyValueMember = null;
			this.cmbRoute.FormattingEnabled = true;
			this.cmbRoute.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbRoute.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbRoute.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbRoute.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbRoute.InactiveField = null;
			this.cmbRoute.Location = new System.Drawing.Point(59, 19);
			this.cmbRoute.Name = "cmbRoute";
			this.cmbRoute.Size = new System.Drawing.Size(222, 22);
			this.cmbRoute.TabIndex = 0;
			this.cmbRoute.SelectedIndexChanged += new System.EventHandler(this.cmbRoute_SelectedIndexChanged);
			// 
			// chkMonday
			// 
			this.chkMonday.AutoSize = true;
			this.chkMonday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkMonday.Location = new System.Drawing.Point(298, 19);
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Size = new System.Drawing.Size(61, 17);
			this.chkMonday.TabIndex = 1;
			this.chkMonday.Text = "Monday";
			this.chkMonday.UseVisualStyleBackColor = true;
			this.chkMonday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkTuesday
			// 
			this.chkTuesday.AutoSize = true;
			this.chkTuesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkTuesday.Location = new System.Drawing.Point(298, 42);
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Size = new System.Drawing.Size(64, 17);
			this.chkTuesday.TabIndex = 2;
			this.chkTuesday.Text = "Tuesday";
			this.chkTuesday.UseVisualStyleBackColor = true;
			this.chkTuesday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkWednesday
			// 
			this.chkWednesday.AutoSize = true;
			this.chkWednesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkWednesday.Location = new System.Drawing.Point(298, 65);
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Size = new System.Drawing.Size(80, 17);
			this.chkWednesday.TabIndex = 3;
			this.chkWednesday.Text = "Wednesday";
			this.chkWednesday.UseVisualStyleBackColor = true;
			this.chkWednesday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkThursday
			// 
			this.chkThursday.AutoSize = true;
			this.chkThursday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkThursday.Location = new System.Drawing.Point(298, 88);
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Size = new System.Drawing.Size(68, 17);
			this.chkThursday.TabIndex = 4;
			this.chkThursday.Text = "Thursday";
			this.chkThursday.UseVisualStyleBackColor = true;
			this.chkThursday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkFriday
			// 
			this.chkFriday.AutoSize = true;
			this.chkFriday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkFriday.Location = new System.Drawing.Point(298, 111);
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Size = new System.Drawing.Size(53, 17);
			this.chkFriday.TabIndex = 5;
			this.chkFriday.Text = "Friday";
			this.chkFriday.UseVisualStyleBackColor = true;
			this.chkFriday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkSaturday
			// 
			this.chkSaturday.AutoSize = true;
			this.chkSaturday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaturday.Location = new System.Drawing.Point(298, 134);
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Size = new System.Drawing.Size(67, 17);
			this.chkSaturday.TabIndex = 6;
			this.chkSaturday.Text = "Saturday";
			this.chkSaturday.UseVisualStyleBackColor = true;
			this.chkSaturday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// chkSunday
			// 
			this.chkSunday.AutoSize = true;
			this.chkSunday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSunday.Location = new System.Drawing.Point(298, 157);
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Size = new System.Drawing.Size(59, 17);
			this.chkSunday.TabIndex = 7;
			this.chkSunday.Text = "Sunday";
			this.chkSunday.UseVisualStyleBackColor = true;
			this.chkSunday.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 138);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(121, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "Routed Lifts/Max Lifts:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMaxLifts
			// 
			this.lblMaxLifts.Location = new System.Drawing.Point(219, 139);
			this.lblMaxLifts.Name = "lblMaxLifts";
			this.lblMaxLifts.Size = new System.Drawing.Size(34, 23);
			this.lblMaxLifts.TabIndex = 10;
			this.lblMaxLifts.Text = "0";
			this.lblMaxLifts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(195, 190);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(102, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(87, 190);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(102, 23);
			this.btnSave.TabIndex = 10;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblLifts
			// 
			this.lblLifts.Location = new System.Drawing.Point(130, 139);
			this.lblLifts.Name = "lblLifts";
			this.lblLifts.Size = new System.Drawing.Size(68, 23);
			this.lblLifts.TabIndex = 21;
			this.lblLifts.Text = "0";
			this.lblLifts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(201, 139);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(14, 23);
			this.label4.TabIndex = 22;
			this.label4.Text = "/";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbActivity
			// 
			this.cmbActivity.AllowDropListBoundChange = false;
			this.cmbActivity.AutoDropDownWidthSizing = true;
			this.cmbActivity.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbActivity.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbActivity.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbActivity.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbActivity.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbActivity.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbActivity.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbActivity.ComboItemFormatHandler = null;
			this.cmbActivity.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbActivity.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbActivity.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbActivity.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbActivity.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbActivity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbActivity.DropDownWithSpace = true;
			this.cmbActivity.EmptyDisplayMember = null;
			this.cmbActivity.EmptyValue = false;
			this.cmbActivity.EmptyValueMember = null;
			this.cmbActivity.FormattingEnabled = true;
			this.cmbActivity.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbActivity.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbActivity.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbActivity.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbActivity.InactiveField = null;
			this.cmbActivity.Location = new System.Drawing.Point(59, 65);
			this.cmbActivity.Name = "cmbActivity";
			this.cmbActivity.Size = new System.Drawing.Size(222, 22);
			this.cmbActivity.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 23);
			this.label3.TabIndex = 23;
			this.label3.Text = "Activity:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 93);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 23);
			this.label5.TabIndex = 25;
			this.label5.Text = "Lifts:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLifts
			// 
			this.txtLifts.AllowNegetives = false;
			this.txtLifts.AllowNullValue = false;
			this.txtLifts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLifts.DefaultMeridiem = "AM";
			this.txtLifts.Location = new System.Drawing.Point(59, 95);
			this.txtLifts.Masked = TxInterface.Mask._0;
			this.txtLifts.MaxDecimalPlaces = 2;
			this.txtLifts.MaxIntegerPlaces = 5;
			this.txtLifts.Name = "txtLifts";
			this.txtLifts.Size = new System.Drawing.Size(100, 21);
			this.txtLifts.TabIndex = 9;
			this.txtLifts.Text = "1.00";
			this.txtLifts.UnMaskedText = "1.00";
			this.txtLifts.UseErrorNotification = true;
			this.txtLifts.Leave += new System.EventHandler(this.txtLifts_Leave);
			// 
			// dlgInsertCallOnMultipleRoutes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.ClientSize = new System.Drawing.Size(384, 225);
			this.Controls.Add(this.txtLifts);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmbActivity);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblLifts);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblMaxLifts);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.chkSunday);
			this.Controls.Add(this.chkSaturday);
			this.Controls.Add(this.chkFriday);
			this.Controls.Add(this.chkThursday);
			this.Controls.Add(this.chkWednesday);
			this.Controls.Add(this.chkTuesday);
			this.Controls.Add(this.chkMonday);
			this.Controls.Add(this.cmbRoute);
			this.Controls.Add(this.label1);
			this.DisplayAsDialog = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(400, 264);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 264);
			this.Name = "dlgInsertCallOnMultipleRoutes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Pickup on Multiple Days";
			this.Load += new System.EventHandler(this.dlgInsertCallOnMultipleRoutes_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
	}
}
