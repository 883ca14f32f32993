/*
 * Shows messages in three read-only grids: one for messages sent to drivers, one for routes and
 * one for trucks. The lists are filtered by a date range and, unless the all-users box is checked,
 * by the current user as sender. LoadMessages runs three T-SQL batches that roll up each
 * recipient's receive, seen and read status, and binds each resulting DataView to its grid; Load,
 * both date-picker Leave handlers, the checkbox, Refresh and New all call it. Each row carries a
 * hasMulti flag: single-recipient rows hold a receive time, a 0/1 seen flag and a read time, while
 * multi-recipient rows hold "count/total" text. The CellFormatting and CellPainting handlers use
 * hasMulti to turn those values into check images, formatted times or painted text, and to hide
 * the Status button on single-recipient rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRa.AndroidMessages
{
    public partial class frmAndroidMessages : MDIChildFormBase.TxUIBaseForm
    {
        /// <summary>
        /// Check-mark image used as the value of Seen and Must Read image cells when the flag is
        /// true. It is read once in the constructor and shared by all three grids.
        /// </summary>
        Bitmap check;
        /// <summary>
        /// One-pixel bitmap used for image cells that should look empty. A null value in a
        /// DataGridView image cell makes the grid draw its default missing-image glyph instead.
        /// </summary>
        Bitmap blank = new Bitmap(1, 1);
        /// <summary>
        /// Result of the permission check made in the Load handler. It is used only to decide
        /// whether the all-users checkbox is visible.
        /// </summary>
        bool canSeeAllMessages;
        /// <summary>
        /// InitializeComponent has to run first, because it creates the pickers whose values the
        /// next lines overwrite.
        /// </summary>
        public frmAndroidMessages()
        {
            InitializeComponent();

            check = TxInterface.ImageHelper.readImage("CheckMark.ico");
            // The default filter runs from seven days ago through today, replacing the designer's
            // fixed values. Today is midnight, so both ends carry no time of day; LoadMessages
            // keeps only their short-date text anyway.
            dtpStart.Value = System.DateTime.Today.AddDays(-7);
            dtpEnd.Value = System.DateTime.Today;
        }

        /// <summary>
        /// Runs once before the form is first shown. The checkbox starts unchecked, so the first
        /// load lists only messages whose sender is the current user.
        /// </summary>
        private void frmAndroidMessages_Load(object sender, EventArgs e)
        {
            canSeeAllMessages = MelveZo.CommonUtility.HasMenuPermissions(4983);
            // Users without the permission never see the checkbox, so Checked stays false and they
            // can only list their own messages.
            chkShowAllMessages.Visible = canSeeAllMessages;
            LoadMessages();
        }

        /// <summary>
        /// Runs three queries synchronously on the UI thread and replaces each grid's DataSource.
        /// The grid handlers index the bound DataView with the grid's row index; this stays valid
        /// after a header-click sort, because sorting a grid bound to a DataView sorts the view
        /// itself. Each batch computes its status roll-up from scratch, so calling this again
        /// always reflects the current database and the current filter controls.
        /// </summary>
        private void LoadMessages()
        {
            // An empty string lists messages from every sender. Otherwise each batch's WHERE gets
            // a sender test against the current user id, with single quotes doubled: an id of ab'c
            // is sent as 'ab''c', so the literal closes where intended.
            string whereClause = chkShowAllMessages.Checked ? "" : " and ta02_sender = '" + MelveZo.User.strUserId.Replace("'", "''") + "'";

            // Driver batch. @startDate is the start picker's short date and @endDate is the end
            // picker's short date plus 11:59 PM, so a one-day range runs from midnight to 11:59 PM
            // that day. #recipientReceive keeps one row per message and recipient with the latest
            // receive time. #recipientStatus then matches that latest receipt to TA02STATUS by
            // driver to get the seen flag, read flag and confirm time. Only messages with at least
            // one driver recipient are kept; they are filtered by ta02_timestamp and sorted newest
            // first.
            DataView driverDV = _m_dbCompany.GetDataView(@"
                declare @startDate datetime set @startDate = '" + dtpStart.Value.ToShortDateString() + @"'
                declare @endDate datetime set @endDate = '" + dtpEnd.Value.ToShortDateString() + @" 11:59 PM'

                create table #recipientReceive (TA02RECEIVED_TA02ID int, ta02received_recipientid int, ta02received_receivetime datetime)
                create table #recipientStatus(TA02ID int, RECIPIENTID int, STATUSID int, HASSEEN bit, HASREAD bit, READTIME datetime)

                insert #recipientReceive(TA02RECEIVED_TA02ID, ta02received_recipientid, ta02received_receivetime) 
                select TA02RECEIVED_TA02ID, TA02RECEIVED_RECIPIENTID, max(TA02RECEIVED_RECEIVETIME) as ta02received_receivetime
                from TA02RECEIVED
                group by ta02received_ta02id, TA02RECEIVED_RECIPIENTID

                insert #recipientStatus(ta02id, RECIPIENTID, hasseen, hasread, readtime)
                select #recipientReceive.TA02RECEIVED_TA02ID, #recipientReceive.ta02received_recipientid, TA02STATUS.TA02STATUS_HASSEEN, ta02status.TA02STATUS_HASREAD, TA02STATUS_CONFIRMTIME
                from #recipientReceive
                left outer join TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and ta02received.ta02received_recipientid=#recipientReceive.ta02received_recipientid and ta02received.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
                left outer join ta02status on TA02STATUS_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=#recipientReceive.ta02received_recipientid and ta02status_driver=ta02received.TA02RECEIVED_DRIVER

                select 
	                ta02_timestamp as [timestamp], ta02_message as [message], ta02_id, TA02_REQUIRECONFIRM as [mustread], 
	                case when multiDriver.TA02RECIPIENT_TA02ID is null then 
		                isnull(rm04_lnam,'') + case when isnull(rm04_lnam,'') = '' or isnull(rm04_fnam,'') = '' then '' else ', ' end + isnull(rm04_fnam,'') else '(' + cast(multiDriver.rcount as nvarchar(10)) + ')' end as [driver],
	                case when multiDriver.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleReceive.ta02received_receivetime, 121) else cast(isnull(recipientReceiveCount.recount,0) as nvarchar(10)) + '/' + cast(multiDriver.rcount as nvarchar(10)) end as [receive],
	                case when multiDriver.TA02RECIPIENT_TA02ID is null then cast(isnull(cast(singleStatus.HASSEEN as bit), cast(0 as bit)) as nvarchar(1)) else cast(isnull(recipientSeenCount.recipientSeenCount,0) as varchar(10)) + '/' + cast(multiDriver.rcount as varchar(10)) end as hasseen,
	                case when multiDriver.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleStatus.READTIME, 121) else cast(isnull(multiRead.recipientReadCount,0) as varchar(10)) + '/' + cast(multiDriver.rcount as varchar(10)) end as hasread,
	                case when multiDriver.TA02RECIPIENT_TA02ID is null then cast(0 as bit) else cast(1 as bit) end as hasMulti, isnull(username,'') as sender, 'Status' as buttonColumn
                from (	select * 
		                from (	select ta02.*,sum(case when ta02recipient_driver is null then 0 else 1 end) as driverCount
				                from ta02
				                left outer join TA02RECIPIENT on TA02RECIPIENT_TA02ID=TA02_ID
				                group by TA02_ID, TA02_MESSAGE, TA02_REQUIRECONFIRM, TA02_SENDER, TA02_TIMESTAMP, TA02_VS01ID
					                )x
		                where x.driverCount > 0)ta02
                left outer join (	select TA02RECIPIENT_TA02ID, count(*) as rcount
					                from TA02RECIPIENT
					                group by TA02RECIPIENT_TA02ID
					                having count(*) > 1
				                )multiDriver on multiDriver.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select x.TA02RECIPIENT_ta02id, y.TA02RECIPIENT_DRIVER as [DriverNumber]
					                from (	select TA02RECIPIENT_TA02ID, count(*) as rcount
						                from TA02RECIPIENT
						                group by TA02RECIPIENT_TA02ID
						                having count(*) = 1
						                )x
					                left outer join TA02RECIPIENT y on y.TA02RECIPIENT_TA02ID=x.TA02RECIPIENT_TA02ID
				                )singleDriver on singleDriver.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select TA02RECEIVED_TA02ID, count(*) as recount
					                from #recipientReceive
					                group by TA02RECEIVED_TA02ID
				                )recipientReceiveCount on recipientReceiveCount.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select y.TA02RECEIVED_TA02ID,ta02received.ta02received_receivetime
                                    from (	select TA02RECEIVED_TA02ID, count(*) as recount
		                                    from #recipientReceive
		                                    group by TA02RECEIVED_TA02ID
		                                    having count(*) = 1
	                                    )y
                                    left outer join #recipientReceive TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=y.TA02RECEIVED_TA02ID
				                                    )singleReceive on singleReceive.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select TA02ID, count(*) as recipientSeenCount
					                from #recipientStatus
					                where hasseen = 1
					                group by TA02ID
				                )recipientSeenCount on recipientSeenCount.TA02ID=TA02_ID
                left outer join (	
						                select  x.ta02id, y.hasseen,y.HASREAD,y.READTIME
						                from(	select TA02ID, count(*) as statusCount
							                from #recipientStatus
							                group by TA02ID
							                having count(*) = 1
						                )x
						                left outer join #recipientStatus y on y.TA02ID=x.TA02ID

				                )singleStatus on singleStatus.TA02ID=TA02_ID
                left outer join (	select #recipientReceive.ta02received_ta02id, count(*) as recipientReadCount
					                from #recipientReceive
					                left outer join TA02RECEIVED t2 on t2.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and t2.TA02RECEIVED_RECIPIENTID=#recipientReceive.TA02RECEIVED_RECIPIENTID and t2.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
					                left outer join TA02STATUS on TA02STATUS_TA02ID=t2.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=t2.TA02RECEIVED_RECIPIENTID and ta02status_driver=t2.ta02received_driver
					                where ta02status.TA02STATUS_HASREAD = 1
					                group by #recipientReceive.TA02RECEIVED_TA02ID)multiRead on multiRead.TA02RECEIVED_TA02ID=TA02_ID
                left outer join rm04 on rm04_numb=singleDriver.DriverNumber
                left outer join (	select user_code, isnull(user_lname,'') + case when isnull(user_lname,'') <> '' and isnull(user_fname,'') <> '' then ', ' else '' end + isnull(user_fname,'') as username
					                from melteren_data.dbo.[user])sender on sender.USER_COde=TA02_SENDER
                where ta02_timestamp between @startDate and @endDate " + whereClause + @"
                order by ta02_timestamp desc

                drop table #recipientReceive
                drop table #recipientStatus", "DRIVER");
            // Route batch, built on the same temp tables and status roll-up as the driver batch.
            // The single-recipient label is the route number, " - ", then RM01_DESC. multiRoute
            // groups by message and route date, so rcount counts recipients sharing a route date.
            // Unlike the driver batch, rows are filtered by that route date, not by the message
            // timestamp, before the optional sender clause is applied.
            DataView routeDV = _m_dbCompany.GetDataView(@"
                declare @startDate datetime set @startDate = '" + dtpStart.Value.ToShortDateString() + @"'
                declare @endDate datetime set @endDate = '" + dtpEnd.Value.ToShortDateString() + @" 11:59 PM'

                create table #recipientReceive (TA02RECEIVED_TA02ID int, ta02received_recipientid int, ta02received_receivetime datetime)
                create table #recipientStatus(TA02ID int, RECIPIENTID int, STATUSID int, HASSEEN bit, HASREAD bit, READTIME datetime)

                insert #recipientReceive(TA02RECEIVED_TA02ID, ta02received_recipientid, ta02received_receivetime) 
                select TA02RECEIVED_TA02ID, TA02RECEIVED_RECIPIENTID, max(TA02RECEIVED_RECEIVETIME) as ta02received_receivetime
                from TA02RECEIVED
                group by ta02received_ta02id, TA02RECEIVED_RECIPIENTID

                insert #recipientStatus(ta02id, RECIPIENTID, hasseen, hasread, readtime)
                select #recipientReceive.TA02RECEIVED_TA02ID, #recipientReceive.ta02received_recipientid, TA02STATUS.TA02STATUS_HASSEEN, ta02status.TA02STATUS_HASREAD, TA02STATUS_CONFIRMTIME
                from #recipientReceive
                left outer join TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and ta02received.ta02received_recipientid=#recipientReceive.ta02received_recipientid and ta02received.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
                left outer join ta02status on TA02STATUS_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=#recipientReceive.ta02received_recipientid and ta02status_driver=ta02received.TA02RECEIVED_DRIVER

                select 
	                ta02_timestamp as [timestamp], ta02_message as [message], ta02_id, TA02_REQUIRECONFIRM as [mustread], 
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then cast(singleRoute.RouteNumber as varchar(20)) + ' - ' + isnull(RM01_DESC,'') else '(' + cast(multiRoute.rcount as nvarchar(10)) + ')' end as [route],
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then singleRoute.RouteDate else multiRoute.RouteDate end as [routeDate],
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleReceive.ta02received_receivetime, 121) else cast(isnull(recipientReceiveCount.recount,0) as nvarchar(10)) + '/' + cast(multiRoute.rcount as nvarchar(10)) end as [receive],
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then cast(isnull(cast(singleStatus.HASSEEN as bit), cast(0 as bit)) as nvarchar(1)) else cast(isnull(recipientSeenCount.recipientSeenCount,0) as varchar(10)) + '/' + cast(multiRoute.rcount as varchar(10)) end as hasseen,
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleStatus.READTIME, 121) else cast(isnull(multiRead.recipientReadCount,0) as varchar(10)) + '/' + cast(multiRoute.rcount as varchar(10)) end as hasread,
	                case when multiRoute.TA02RECIPIENT_TA02ID is null then cast(0 as bit) else cast(1 as bit) end as hasMulti, isnull(username,'') as sender, 'Status' as buttonColumn
                from (	select * 
		                from (	select ta02.*,sum(case when ta02recipient_route is null then 0 else 1 end) as routeCount
				                from ta02
				                left outer join TA02RECIPIENT on TA02RECIPIENT_TA02ID=TA02_ID
				                group by TA02_ID, TA02_MESSAGE, TA02_REQUIRECONFIRM, TA02_SENDER, TA02_TIMESTAMP, TA02_VS01ID
					                )x
		                where x.routeCount > 0)ta02
                left outer join (	select TA02RECIPIENT_TA02ID, TA02RECIPIENT_ROUTEDATE as [RouteDate], count(*) as rcount
					                from TA02RECIPIENT
					                group by TA02RECIPIENT_TA02ID, TA02RECIPIENT_ROUTEDATE
					                having count(*) > 1
				                )multiRoute on multiRoute.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select x.TA02RECIPIENT_ta02id, y.TA02RECIPIENT_ROUTE as [RouteNumber], y.TA02RECIPIENT_ROUTEDATE as [RouteDate]
					                from (	select TA02RECIPIENT_TA02ID, count(*) as rcount
						                from TA02RECIPIENT
						                group by TA02RECIPIENT_TA02ID
						                having count(*) = 1
						                )x
					                left outer join TA02RECIPIENT y on y.TA02RECIPIENT_TA02ID=x.TA02RECIPIENT_TA02ID
				                )singleRoute on singleRoute.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select TA02RECEIVED_TA02ID, count(*) as recount
					                from #recipientReceive
					                group by TA02RECEIVED_TA02ID
				                )recipientReceiveCount on recipientReceiveCount.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select y.TA02RECEIVED_TA02ID,ta02received.ta02received_receivetime
					                from (	select TA02RECEIVED_TA02ID, count(*) as recount
						                from #recipientReceive
						                group by TA02RECEIVED_TA02ID
						                having count(*) = 1
						                )y
					                left outer join #recipientReceive TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=y.TA02RECEIVED_TA02ID
				                )singleReceive on singleReceive.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select TA02ID, count(*) as recipientSeenCount
					                from #recipientStatus
					                where hasseen = 1
					                group by TA02ID
				                )recipientSeenCount on recipientSeenCount.TA02ID=TA02_ID
                left outer join (	
						                select  x.ta02id, y.hasseen,y.HASREAD,y.READTIME
						                from(	select TA02ID, count(*) as statusCount
							                from #recipientStatus
							                group by TA02ID
							                having count(*) = 1
						                )x
						                left outer join #recipientStatus y on y.TA02ID=x.TA02ID

				                )singleStatus on singleStatus.TA02ID=TA02_ID
                left outer join (	select #recipientReceive.ta02received_ta02id, count(*) as recipientReadCount
					                from #recipientReceive
					                left outer join TA02RECEIVED t2 on t2.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and t2.TA02RECEIVED_RECIPIENTID=#recipientReceive.TA02RECEIVED_RECIPIENTID and t2.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
					                left outer join TA02STATUS on TA02STATUS_TA02ID=t2.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=t2.TA02RECEIVED_RECIPIENTID and ta02status_driver=t2.ta02received_driver
					                where ta02status.TA02STATUS_HASREAD = 1
					                group by #recipientReceive.TA02RECEIVED_TA02ID)multiRead on multiRead.TA02RECEIVED_TA02ID=TA02_ID
                left outer join rm01 on rm01_numb=singleRoute.routeNumber
                left outer join (	select user_code, isnull(user_lname,'') + case when isnull(user_lname,'') <> '' and isnull(user_fname,'') <> '' then ', ' else '' end + isnull(user_fname,'') as username
					                from melteren_data.dbo.[user])sender on sender.USER_COde=TA02_SENDER
                where case when multiRoute.TA02RECIPIENT_TA02ID is null then singleRoute.RouteDate else multiRoute.RouteDate end between @startDate and @endDate " + whereClause + @"
                order by ta02_timestamp desc

                drop table #recipientReceive
                drop table #recipientStatus", "ROUTE");
            // Truck batch, with the same roll-up as the other two and a label of truck number, " -
            // ", then TR01_DESC. A message is kept when its start or end date falls in the range,
            // or when it starts before the range and ends after it. For a Monday–Friday filter, a
            // Sunday–Saturday assignment passes the third test and a Tuesday–next-Monday
            // assignment passes the start test.
            DataView truckDV = _m_dbCompany.GetDataView(@"
                declare @startDate datetime set @startDate = '" + dtpStart.Value.ToShortDateString() + @"'
                declare @endDate datetime set @endDate = '" + dtpEnd.Value.ToShortDateString() + @" 11:59 PM'

                create table #recipientReceive (TA02RECEIVED_TA02ID int, ta02received_recipientid int, ta02received_receivetime datetime)
                create table #recipientStatus(TA02ID int, RECIPIENTID int, STATUSID int, HASSEEN bit, HASREAD bit, READTIME datetime)

                insert #recipientReceive(TA02RECEIVED_TA02ID, ta02received_recipientid, ta02received_receivetime) 
                select TA02RECEIVED_TA02ID, TA02RECEIVED_RECIPIENTID, max(TA02RECEIVED_RECEIVETIME) as ta02received_receivetime
                from TA02RECEIVED
                group by ta02received_ta02id, TA02RECEIVED_RECIPIENTID

                insert #recipientStatus(ta02id, RECIPIENTID, hasseen, hasread, readtime)
                select #recipientReceive.TA02RECEIVED_TA02ID, #recipientReceive.ta02received_recipientid, TA02STATUS.TA02STATUS_HASSEEN, ta02status.TA02STATUS_HASREAD, TA02STATUS_CONFIRMTIME
                from #recipientReceive
                left outer join TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and ta02received.ta02received_recipientid=#recipientReceive.ta02received_recipientid and ta02received.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
                left outer join ta02status on TA02STATUS_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=#recipientReceive.ta02received_recipientid and ta02status_driver=ta02received.TA02RECEIVED_DRIVER

                select 
	                ta02_timestamp as [timestamp], ta02_message as [message], ta02_id, TA02_REQUIRECONFIRM as [mustread], 
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then cast(singleTruck.truckNumber as varchar(20)) + ' - ' + isnull(TR01_DESC,'') else '(' + cast(multiTruck.rcount as nvarchar(10)) + ')' end as [truck],
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.startDate else multiTruck.startDate end as [startDate],
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.endDate else multiTruck.endDate end as [endDate],
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleReceive.ta02received_receivetime, 121) else cast(isnull(recipientReceiveCount.recount,0) as nvarchar(10)) + '/' + cast(multiTruck.rcount as nvarchar(10)) end as [receive],
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then cast(isnull(cast(singleStatus.HASSEEN as bit), cast(0 as bit)) as nvarchar(1)) else cast(isnull(recipientSeenCount.recipientSeenCount,0) as varchar(10)) + '/' + cast(multiTruck.rcount as varchar(10)) end as hasseen,
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then convert(nvarchar(50), singleStatus.READTIME, 121) else cast(isnull(multiRead.recipientReadCount,0) as varchar(10)) + '/' + cast(multiTruck.rcount as varchar(10)) end as hasread,
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then cast(0 as bit) else cast(1 as bit) end as hasMulti, isnull(username,'') as sender, 'Status' as buttonColumn
                from (	select * 
		                from (	select ta02.*,sum(case when ta02recipient_truck is null then 0 else 1 end) as truckCount
				                from ta02
				                left outer join TA02RECIPIENT on TA02RECIPIENT_TA02ID=TA02_ID
				                group by TA02_ID, TA02_MESSAGE, TA02_REQUIRECONFIRM, TA02_SENDER, TA02_TIMESTAMP, TA02_VS01ID
					                )x
		                where x.truckCount > 0)ta02
                left outer join (	select TA02RECIPIENT_TA02ID, TA02RECIPIENT_STARTDATE as startDate, TA02RECIPIENT_ENDDATE as endDate, count(*) as rcount
					                from TA02RECIPIENT
					                group by TA02RECIPIENT_TA02ID,TA02RECIPIENT_STARTDATE, TA02RECIPIENT_ENDDATE
					                having count(*) > 1
				                )multiTruck on multiTruck.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select x.TA02RECIPIENT_ta02id, y.TA02RECIPIENT_TRUCK as [truckNumber], y.TA02RECIPIENT_STARTDATE as startDate, y.TA02RECIPIENT_ENDDATE as endDate
					                from (	select TA02RECIPIENT_TA02ID, count(*) as rcount
						                from TA02RECIPIENT
						                group by TA02RECIPIENT_TA02ID
						                having count(*) = 1
						                )x
					                left outer join TA02RECIPIENT y on y.TA02RECIPIENT_TA02ID=x.TA02RECIPIENT_TA02ID
				)singleTruck on singleTruck.TA02RECIPIENT_TA02ID=TA02_ID
                left outer join (	select TA02RECEIVED_TA02ID, count(*) as recount
					                from #recipientReceive
					                group by TA02RECEIVED_TA02ID
				                )recipientReceiveCount on recipientReceiveCount.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select y.TA02RECEIVED_TA02ID,ta02received.ta02received_receivetime
					                from (	select TA02RECEIVED_TA02ID, count(*) as recount
						                from #recipientReceive
						                group by TA02RECEIVED_TA02ID
						                having count(*) = 1
						                )y
					                left outer join #recipientReceive TA02RECEIVED on ta02received.TA02RECEIVED_TA02ID=y.TA02RECEIVED_TA02ID
				                )singleReceive on singleReceive.TA02RECEIVED_TA02ID=TA02_ID
                left outer join (	select TA02ID, count(*) as recipientSeenCount
					                from #recipientStatus
					                where hasseen = 1
					                group by TA02ID
				                )recipientSeenCount on recipientSeenCount.TA02ID=TA02_ID
                left outer join (	
						                select  x.ta02id, y.hasseen,y.HASREAD,y.READTIME
						                from(	select TA02ID, count(*) as statusCount
							                from #recipientStatus
							                group by TA02ID
							                having count(*) = 1
						                )x
						                left outer join #recipientStatus y on y.TA02ID=x.TA02ID

				                )singleStatus on singleStatus.TA02ID=TA02_ID
                left outer join (	select #recipientReceive.ta02received_ta02id, count(*) as recipientReadCount
					                from #recipientReceive
					                left outer join TA02RECEIVED t2 on t2.TA02RECEIVED_TA02ID=#recipientReceive.TA02RECEIVED_TA02ID and t2.TA02RECEIVED_RECIPIENTID=#recipientReceive.TA02RECEIVED_RECIPIENTID and t2.TA02RECEIVED_RECEIVETIME=#recipientReceive.ta02received_receivetime
					                left outer join TA02STATUS on TA02STATUS_TA02ID=t2.TA02RECEIVED_TA02ID and TA02STATUS_RECIPIENTID=t2.TA02RECEIVED_RECIPIENTID and ta02status_driver=t2.ta02received_driver
					                where ta02status.TA02STATUS_HASREAD = 1
					                group by #recipientReceive.TA02RECEIVED_TA02ID)multiRead on multiRead.TA02RECEIVED_TA02ID=TA02_ID
                left outer join tr01 on tr01_numb=singleTruck.truckNumber
                left outer join (	select user_code, isnull(user_lname,'') + case when isnull(user_lname,'') <> '' and isnull(user_fname,'') <> '' then ', ' else '' end + isnull(user_fname,'') as username
					                from melteren_data.dbo.[user])sender on sender.USER_COde=TA02_SENDER
                where ((case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.startDate else multiTruck.startDate end between @startDate and @endDate or
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.endDate else multiTruck.endDate end between @startDate and @endDate) or
	                (case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.startDate else multiTruck.startDate end < @startDate and
	                case when multiTruck.TA02RECIPIENT_TA02ID is null then singleTruck.endDate else multiTruck.endDate end > @endDate)) " + whereClause + @"
                order by ta02_timestamp desc

                drop table #recipientReceive
                drop table #recipientStatus", "TRUCK");


            // Grid columns take their values by DataPropertyName. Single-recipient rows get a name
            // or label, a receive time as style-121 text, "0"/"1" for hasseen, and a read time or
            // null. A message with 3 recipient rows, 2 received and 1 seen, gets "(3)", "2/3" and
            // "1/3" with hasMulti 1. In every batch, the multi test counts all TA02RECIPIENT rows
            // of the message, of any kind.
            dgDriver.DataSource = driverDV;
            dgRoute.DataSource = routeDV;
            dgTruck.DataSource = truckDV;
        }

        /// <summary>
        /// Uses Leave rather than a value-change event, so the query runs once per edit and not on
        /// every keystroke or click. Equal dates are allowed.
        /// </summary>
        private void dtpStart_Leave(object sender, EventArgs e)
        {
            // When the range is invalid, the dialog is shown and no reload happens, so the grids
            // keep the rows from the last valid range.
            if (dtpStart.Value > dtpEnd.Value)
                MelveZo.MessageDialogs.TxMessageDialog.Show("Start Date must be less than or equal to End Date", "Invalid Date Selection");
            else            
                LoadMessages();
        }

        /// <summary>
        /// Mirror of the start handler, with the message worded from the end date's side.
        /// </summary>
        private void dtpEnd_Leave(object sender, EventArgs e)
        {
            if (dtpStart.Value > dtpEnd.Value)
                MelveZo.MessageDialogs.TxMessageDialog.Show("End Date must be greater than or equal to Start Date", "Invalid Date Selection");
            else
                LoadMessages();
        }

        /// <summary>
        /// Swaps raw values for display values in four columns of the driver grid; every other
        /// column shows its bound text unchanged. It fires for each cell each time the cell is
        /// drawn.
        /// </summary>
        private void dgDriver_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Assumes the source is the DataView set in LoadMessages; grid row index and view
            // index are the same row.
            DataView dv = (DataView)dgDriver.DataSource;
            try
            {
                // Black text is forced on every cell, including selected rows.
                e.CellStyle.ForeColor = System.Drawing.Color.Black;
                e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                // Skips the header row (index -1) and any index beyond the view's rows.
                if (e.RowIndex >= 0 && e.RowIndex < dv.Count)
                {
                    if (e.ColumnIndex == this.col_driver_seen.Index)
                    {
                        // Multi-recipient rows get the blank image. The "seen/total" text is drawn
                        // over it in dgDriver_CellPainting, because an image column does not show
                        // text.
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = blank;
                        }
                        else if (Convert.ToBoolean(Convert.ToInt32(dv[e.RowIndex]["hasseen"])))
                        {
                            // Single-recipient hasseen is the text "0" or "1". Convert.ToBoolean
                            // cannot parse "1", so it is first turned into an int; "1" → 1 → true
                            // → check mark.
                            e.Value = check;
                        }
                        else
                        {
                            // The SQL wraps the flag in isnull, so a recipient with no status row
                            // comes through as "0" and lands here.
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_driver_read.Index)
                    {
                        // Read column: multi-recipient rows show the "read/total" text as is, for
                        // example "0/4".
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = dv[e.RowIndex]["hasread"].ToString();
                        }
                        else if ((dv[e.RowIndex]["hasread"] != null) && (dv[e.RowIndex]["hasread"] != DBNull.Value) && (dv[e.RowIndex]["hasread"].ToString().Length > 0))
                        {
                            // Single-recipient read time arrives as style-121 text (yyyy-mm-dd
                            // hh:mi:ss.mmm). It is parsed back to a DateTime and shown as M/d/yyyy
                            // h:mm tt.
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["hasread"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else
                        {
                            // No read time, either not yet read or no status row, shows as an
                            // empty cell.
                            e.Value = "";
                        }
                    }
                    else if (e.ColumnIndex == this.col_driver_must_read.Index)
                    {
                        // mustread is TA02_REQUIRECONFIRM. Convert.ToBoolean throws on DBNull, so
                        // a null here ends in the catch dialog below.
                        if (Convert.ToBoolean(dv[e.RowIndex]["mustread"]))
                        {
                            e.Value = check;
                        }
                        else
                        {
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_driver_received.Index)
                    {
                        // A single-recipient receive time is reformatted the same way as the read
                        // time. If it is null, neither branch runs and the cell keeps its null
                        // display.
                        if (!Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]) && dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["receive"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else if (dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            // Multi-recipient rows show the "received/total" text unchanged.
                            e.Value = dv[e.RowIndex]["receive"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any conversion failure shows the exception text. The cell keeps whatever e.Value
                // held when the exception was thrown.
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Custom drawing for two cases that formatting alone cannot show. All other cells fall
        /// through to default painting.
        /// </summary>
        private void dgDriver_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only Seen cells of multi-recipient rows, whose image value is the blank bitmap.
            if (e.ColumnIndex == this.col_driver_seen.Index && e.RowIndex >= 0 && Convert.ToBoolean(((DataView)dgDriver.DataSource)[e.RowIndex]["hasMulti"]))
            {
                e.PaintBackground(e.ClipBounds, true);
                e.PaintContent(e.ClipBounds);
                // Draws the "seen/total" text from hasseen in the form's font, inset 2 pixels from
                // the cell's top-left corner, over the background and image just painted.
                e.Graphics.DrawString(((DataView)dgDriver.DataSource)[e.RowIndex]["hasseen"].ToString(), this.Font, Brushes.Black, (float)(e.CellBounds.X + 2), (float)(e.CellBounds.Y + 2));
                // Handled true stops the grid's default painting, which would otherwise draw over
                // the text.
                e.Handled = true;
            }
            else if (e.ColumnIndex == this.col_driver_details.Index && e.RowIndex >= 0 && !Convert.ToBoolean(((DataView)dgDriver.DataSource)[e.RowIndex]["hasMulti"]))
            {
                // Single-recipient rows get only the cell background, so no Status button appears.
                // dgDriver_CellContentClick also ignores these rows.
                e.PaintBackground(e.ClipBounds, true);
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// Same value rules as dgDriver_CellFormatting, applied to dgRoute's view and its Seen,
        /// Read, Must Read and Received columns.
        /// </summary>
        private void dgRoute_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataView dv = (DataView)dgRoute.DataSource;
            try
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Black;
                e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                // Header row and indexes beyond the route view are skipped, as in the driver
                // handler.
                if (e.RowIndex >= 0 && e.RowIndex < dv.Count)
                {
                    if (e.ColumnIndex == this.col_route_hasseen.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = blank;
                        }
                        else if (Convert.ToBoolean(Convert.ToInt32(dv[e.RowIndex]["hasseen"])))
                        {
                            // The text "1" parsed through ToInt32 gives the check mark; "0" falls
                            // to the blank branch.
                            e.Value = check;
                        }
                        else
                        {
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_route_hasread.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = dv[e.RowIndex]["hasread"].ToString();
                        }
                        else if ((dv[e.RowIndex]["hasread"] != null) && (dv[e.RowIndex]["hasread"] != DBNull.Value) && (dv[e.RowIndex]["hasread"].ToString().Length > 0))
                        {
                            // Style-121 read time reparsed and shown as M/d/yyyy h:mm tt.
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["hasread"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else
                        {
                            e.Value = "";
                        }
                    }
                    else if (e.ColumnIndex == this.col_route_mustread.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["mustread"]))
                        {
                            e.Value = check;
                        }
                        else
                        {
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_route_received.Index)
                    {
                        if (!Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]) && dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["receive"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else if (dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            e.Value = dv[e.RowIndex]["receive"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Route formatting failures show the exception text, as in the driver grid.
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Route-grid copy of dgDriver_CellPainting: it draws "seen/total" for multi-recipient rows
        /// and hides the Status button on single-recipient rows.
        /// </summary>
        private void dgRoute_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == this.col_route_hasseen.Index && e.RowIndex >= 0 && Convert.ToBoolean(((DataView)dgRoute.DataSource)[e.RowIndex]["hasMulti"]))
            {
                e.PaintBackground(e.ClipBounds, true);
                e.PaintContent(e.ClipBounds);
                e.Graphics.DrawString(((DataView)dgRoute.DataSource)[e.RowIndex]["hasseen"].ToString(), this.Font, Brushes.Black, (float)(e.CellBounds.X + 2), (float)(e.CellBounds.Y + 2));
                e.Handled = true;
            }
            else if (e.ColumnIndex == this.col_route_details.Index && e.RowIndex >= 0 && !Convert.ToBoolean(((DataView)dgRoute.DataSource)[e.RowIndex]["hasMulti"]))
            {
                e.PaintBackground(e.ClipBounds, true);
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// Same value rules as the driver handler, applied to dgTruck's view and columns; the start
        /// and end date columns are shown without change.
        /// </summary>
        private void dgTruck_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataView dv = (DataView)dgTruck.DataSource;
            try
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Black;
                e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                if (e.RowIndex >= 0 && e.RowIndex < dv.Count)
                {
                    if (e.ColumnIndex == this.col_truck_seen.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = blank;
                        }
                        else if (Convert.ToBoolean(Convert.ToInt32(dv[e.RowIndex]["hasseen"])))
                        {
                            e.Value = check;
                        }
                        else
                        {
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_truck_read.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]))
                        {
                            e.Value = dv[e.RowIndex]["hasread"].ToString();
                        }
                        else if ((dv[e.RowIndex]["hasread"] != null) && (dv[e.RowIndex]["hasread"] != DBNull.Value) && (dv[e.RowIndex]["hasread"].ToString().Length > 0))
                        {
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["hasread"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else
                        {
                            e.Value = "";
                        }
                    }
                    else if (e.ColumnIndex == this.col_truck_mustread.Index)
                    {
                        if (Convert.ToBoolean(dv[e.RowIndex]["mustread"]))
                        {
                            e.Value = check;
                        }
                        else
                        {
                            e.Value = blank;
                        }
                    }
                    else if (e.ColumnIndex == this.col_truck_received.Index)
                    {
                        if (!Convert.ToBoolean(dv[e.RowIndex]["hasMulti"]) && dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            // Single-truck receive time, from style-121 text to M/d/yyyy h:mm tt.
                            e.Value = Convert.ToDateTime(dv[e.RowIndex]["receive"]).ToString("M/d/yyyy h:mm tt");
                        }
                        else if (dv[e.RowIndex]["receive"] != DBNull.Value)
                        {
                            e.Value = dv[e.RowIndex]["receive"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Truck formatting failures show the exception text, as in the other grids.
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Truck-grid copy of the painting rules: "seen/total" text in the Seen cell, and no Status
        /// button on single-recipient rows.
        /// </summary>
        private void dgTruck_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == this.col_truck_seen.Index && e.RowIndex >= 0 && Convert.ToBoolean(((DataView)dgTruck.DataSource)[e.RowIndex]["hasMulti"]))
            {
                e.PaintBackground(e.ClipBounds, true);
                e.PaintContent(e.ClipBounds);
                e.Graphics.DrawString(((DataView)dgTruck.DataSource)[e.RowIndex]["hasseen"].ToString(), this.Font, Brushes.Black, (float)(e.CellBounds.X + 2), (float)(e.CellBounds.Y + 2));
                e.Handled = true;
            }
            else if (e.ColumnIndex == this.col_truck_details.Index && e.RowIndex >= 0 && !Convert.ToBoolean(((DataView)dgTruck.DataSource)[e.RowIndex]["hasMulti"]))
            {
                e.PaintBackground(e.ClipBounds, true);
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the new-message dialog modally, then reloads whatever the dialog result, so the
        /// grids match the database afterwards.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            dlgNewAndroidMessage newMessage = new dlgNewAndroidMessage();
            newMessage.ShowDialog();
            LoadMessages();
        }

        /// <summary>
        /// Opens per-recipient details for multi-recipient messages from the driver grid.
        /// </summary>
        private void dgDriver_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Tests the column type rather than a named column; each grid's only button column is
            // its details column. Header clicks (row -1) are ignored.
            if (dgDriver.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                DataRowView drv = ((DataView)dgDriver.DataSource)[e.RowIndex];
                // Single-recipient rows do nothing here, matching the hidden button painted in
                // CellPainting.
                if (Convert.ToBoolean(drv["hasMulti"]))
                {
                    // The lookup by "TA02_ID" finds the query's ta02_id column, because DataTable
                    // column names are matched without regard to case when no other column differs
                    // only by case.
                    dlgMessageDetails details = new dlgMessageDetails(Convert.ToInt32(drv["TA02_ID"]));
                    details.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Route-grid copy of the details click handler.
        /// </summary>
        private void dgRoute_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgRoute.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                DataRowView drv = ((DataView)dgRoute.DataSource)[e.RowIndex];
                if (Convert.ToBoolean(drv["hasMulti"]))
                {
                    dlgMessageDetails details = new dlgMessageDetails(Convert.ToInt32(drv["TA02_ID"]));
                    details.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Truck-grid copy of the details click handler.
        /// </summary>
        private void dgTruck_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgTruck.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                DataRowView drv = ((DataView)dgTruck.DataSource)[e.RowIndex];
                if (Convert.ToBoolean(drv["hasMulti"]))
                {
                    dlgMessageDetails details = new dlgMessageDetails(Convert.ToInt32(drv["TA02_ID"]));
                    details.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The sender column is shown only when all users' messages are listed; otherwise every row
        /// has the current user as sender. The reload rebuilds the sender clause.
        /// </summary>
        private void chkShowAllMessages_CheckedChanged(object sender, EventArgs e)
        {
            col_driver_sender.Visible = chkShowAllMessages.Checked;
            col_route_sender.Visible = chkShowAllMessages.Checked;
            col_truck_sender.Visible = chkShowAllMessages.Checked;
            LoadMessages();
        }

        /// <summary>
        /// Double-clicking any cell of a data row opens dlgNewAndroidMessage with that message's id
        /// and MessageType.ROUTE. The grids are not reloaded when it closes.
        /// </summary>
        private void dgRoute_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dlgNewAndroidMessage msg = new dlgNewAndroidMessage(Convert.ToInt32(((DataView)dgRoute.DataSource)[e.RowIndex]["TA02_ID"]), MessageType.ROUTE);
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Driver-grid version of the double-click, passing MessageType.DRIVER; no reload
        /// afterwards.
        /// </summary>
        private void dgDriver_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dlgNewAndroidMessage msg = new dlgNewAndroidMessage(Convert.ToInt32(((DataView)dgDriver.DataSource)[e.RowIndex]["TA02_ID"]), MessageType.DRIVER);
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Truck-grid version of the double-click, passing MessageType.TRUCK; no reload afterwards.
        /// </summary>
        private void dgTruck_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dlgNewAndroidMessage msg = new dlgNewAndroidMessage(Convert.ToInt32(((DataView)dgTruck.DataSource)[e.RowIndex]["TA02_ID"]), MessageType.TRUCK);
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Reruns the queries with the current filters. It skips the date-order check done in the
        /// Leave handlers; with the start after the end, BETWEEN tests match no rows.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadMessages();
        }
    }
}
