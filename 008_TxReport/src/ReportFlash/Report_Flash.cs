/*
 * Gathers the data and parameter values for a Crystal "flash" report that summarizes customer,
 * site and service changes, receivables aging, yesterday's route activity and one day's route
 * productivity. The constructor only stores the section flags and the productivity date.
 * CustomizeReport does the work: it sets the header and aging-bucket parameters, then runs five
 * SQL batches against the company database. The first batch creates the DataSet and each later
 * batch adds one named table to it, so that first call must come before the others. When the
 * accounting or productivity section is off, a one-row placeholder with the same column names is
 * loaded instead of the real query. The finished DataSet becomes ReportDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportFlash
{
    /// <summary>
    /// Report subclass whose only behaviour beyond construction is the CustomizeReport override.
    /// That override fills the DataSet from SQL and sets the report's discrete parameters.
    /// </summary>
    public class Report_Flash:TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Section switches passed to the report as the "Show Customer", "Show Productivity" and
        /// "Show Accounting" parameters. _bAccount also chooses between the real Balance query and
        /// a null placeholder, and _bProd does the same for Route Stats. _bCust only reaches the
        /// parameter, because the Account Status query runs whatever its value.
        /// </summary>
        bool _bCust, _bProd, _bAccount;
        /// <summary>
        /// Chosen day for the productivity section. It sets the "Date" parameter and the Route
        /// Stats date window. Every other section is driven by the database server's current date
        /// (getdate()), not by this value.
        /// </summary>
        DateTime _productivityDate;

        /// <summary>
        /// Stores the caller's choices and binds the report object, its typed DataSet and its .rpt
        /// file name. No database work happens here; all queries wait until CustomizeReport runs.
        /// </summary>
        public Report_Flash(bool bCust, bool bProd, bool bAccount, DateTime productivityDate)
        {
            // Report definition class paired with DataSet_Flash below; the table names loaded
            // later ("Account Status", "Balance", "Dates", "Activity", "Route Stats") are the ones
            // this pair works with.
            CrystalReport = new CrystalReport_Flash();
            // Starting DataSet instance only; CustomizeReport replaces it with the DataSet it
            // builds, so nothing put in this instance survives a run.
            ReportDataSet = new DataSet_Flash();
            ReportFileName = "CrystalReport_Flash.rpt";
            // The default-report flag is read from CustReport.bDefault_ReportFlash when the report
            // is constructed, so a later change to that value does not reach this instance.
            bDefaultReport = CustReport.bDefault_ReportFlash;
            _bCust = bCust;
            _bProd = bProd;
            _bAccount = bAccount;
            _productivityDate = productivityDate;
        }

        /// <summary>
        /// Sets every report parameter, then loads five tables in a fixed order into a single
        /// DataSet. "Account Status" creates the DataSet, and "Balance", "Dates", "Activity" and
        /// "Route Stats" are appended to it by reference. Only Balance and Route Stats depend on
        /// the flags; their placeholders keep the table and column shape unchanged. Every return
        /// path in the method returns true, so a failure can surface only as an exception from the
        /// database or parameter calls.
        /// </summary>
        public override bool CustomizeReport()
        {
            // The sqlStatement variable first holds the report stamp, not SQL: user id, today's
            // short date and the current short time, joined by single spaces. Both date parts are
            // formatted with the current culture's short patterns.
            string sqlStatement = User.strUserId + " " + (DateTime.Today).ToShortDateString() + " " + (DateTime.Now).ToShortTimeString();
            SetDiscreteParameterValue("User", sqlStatement);
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            // The three visibility flags go to the report as-is; hiding a section is left to the
            // report layout, while the data for it may still be loaded.
            SetDiscreteParameterValue("Show Customer", _bCust);
            SetDiscreteParameterValue("Show Productivity", _bProd);
            SetDiscreteParameterValue("Show Accounting", _bAccount);
            // The four aging boundaries go to the "Receivables Flash" subreport in order: index 0
            // is i30, 1 is i60, 2 is i90 and 3 is i120. The same four values are written into the
            // Balance SQL further down, so the subreport's labels and the SQL's bucket edges come
            // from one source. AgingBuckets needs at least four entries or these lines throw.
            SetDiscreteParameterValue("i30", User.AgingBuckets[0], "Receivables Flash");
            SetDiscreteParameterValue("i60", User.AgingBuckets[1], "Receivables Flash");
            SetDiscreteParameterValue("i90", User.AgingBuckets[2], "Receivables Flash");
            SetDiscreteParameterValue("i120", User.AgingBuckets[3], "Receivables Flash");
            
            /////////////////Account Status Report
            sqlStatement = "--The current date will drive this report\r\n" +
                                    "declare @currperiod int, @currstartdate datetime, @currenddate datetime,\r\n" +
                                    "--also need variables to hold the previous months period\r\n" +
                                    "@prevperiod int, @prevstartdate datetime, @prevenddate datetime,\r\n" +
                                    "--and the previous year's period.\r\n" +
                                    "@prevyearperiod int, @prevyearstartdate datetime, @prevyearenddate datetime\r\n" +
                                    "                                                              \r\n" +
                                    "--Based on the current date, find the current period in the pett table\r\n" +
                                    "select  @currperiod = pett_id  from pett where cast(getdate() as date) between pett_sdate and pett_edate\r\n" +
                                    "--find the start date of the period\r\n" +
                                    "select  @currstartdate = pett_sdate  from pett where cast(getdate() as date) between pett_sdate and pett_edate\r\n" +
                                    "--find the end date of the period\r\n" +
                                    "select  @currenddate = pett_edate  from pett where cast(getdate() as date) between pett_sdate and pett_edate\r\n\r\n" +
                                    "--Set the previous months period id.\r\n" +
                                    "select  @prevperiod = pett_id  from pett where pett_edate = DateAdd(d,-1,@currstartdate)\r\n" +
                                    "--find the start date of the previous period\r\n" +
                                    "select  @prevstartdate = pett_sdate  from pett where pett_id = @prevperiod\r\n" +
                                    "--find the end date of the previous period\r\n" +
                                    "select  @prevenddate = pett_edate  from pett where pett_id = @prevperiod\r\n\r\n" +
                                    "--Set the previous months period id.\r\n" +
                                    "select  @prevyearperiod = pett_id  from pett where pett_sdate = DateAdD(yy,-1,@currstartdate)\r\n" +
                                    "--find the start date of the previous period\r\n" +
                                    "select  @prevyearstartdate = pett_sdate  from pett where pett_id = @prevyearperiod\r\n" +
                                    "--find the end date of the previous period\r\n" +
                                    "select  @prevyearenddate = pett_edate  from pett where pett_id = @prevyearperiod\r\n" +
                                    "                                                                        \r\n" +
                                    "select 'Customers' as category, cust.*, cd11_desc as [desc], cd03_desc  from \r\n" +
                                    "(\r\n" +
                                    "\t                                     --Since there is no start date at the customer level get customers who don't have have services started prior to the start of the current \r\n" +
                                    "\t                                     --period.\r\n" +
                                    "\t                                     select count(cm03_cust) as new, 0 as closed,  0 as suspended,  'Current' as [perioddesc], cm03_custtype as code , '' as susrea   from cm03 \r\n" +
                                    "\t                                     inner join (select * from cm05  where cm05_effd between @currstartdate and @currenddate )cm05 on cm05.cm05_cust = cm03.cm03_cust\r\n" +
                                    "\t                                     where cm03_cust not in (select cm05_cust  from cm05 where cm05_effd <  @currstartdate)\r\n" +
                                    "\t                                     group by cm03_custtype\r\n\r\n" +
                                    "\t                                     union all\r\n\r\n" +
                                    "\t                                     select count(cm03_cust) as new, 0 as closed,  0 as suspended,  'Last Month' as [perioddesc], cm03_custtype as code , '' as susrea   from cm03 \r\n" +
                                    "\t                                     inner join (select * from cm05  where cm05_effd between @prevstartdate and @prevenddate )cm05 on cm05.cm05_cust = cm03.cm03_cust\r\n" +
                                    "\t                                     where cm03_cust not in (select cm05_cust  from cm05 where cm05_effd <  @prevstartdate)\r\n" +
                                    "\t                                     group by cm03_custtype\r\n\r\n" +
                                    "\t                                     union all\r\n\r\n" +
                                    "\t                                     select count(cm03_cust) as new, 0 as closed,  0 as suspended,  'Last Year' as [perioddesc], cm03_custtype as code , '' as susrea   from cm03 \r\n" +
                                    "\t                                     inner join (select * from cm05  where cm05_effd between @prevyearstartdate and @prevyearenddate )cm05 on cm05.cm05_cust = cm03.cm03_cust\r\n" +
                                    "\t                                     where cm03_cust not in (select cm05_cust  from cm05 where cm05_effd <  @prevyearstartdate)\r\n" +
                                    "\t                                     group by cm03_custtype\r\n" +
                                    "                                    \t \r\n" +
                                    "\t                                     union all \r\n\r\n" +
                                    "\t                                     select 0 as new, count(cm03_cust) as closed,  0 as suspended,  'Current' as [perioddesc], cm03_custtype as code , '' as susrea  from cm03 \r\n" +
                                    "\t                                     where cm03_cdte between @currstartdate and @currenddate group by cm03_custtype  \r\n\r\n" +
                                    "\t                                     union all \r\n\r\n" +
                                    "\t                                     select 0 as new, count(cm03_cust) as closed,  0 as suspended,  'Last Month' as [perioddesc], cm03_custtype as code , '' as susrea  from cm03 \r\n" +
                                    "\t                                     where cm03_cdte between @prevstartdate and @prevenddate group by cm03_custtype \r\n\r\n" +
                                    "\t                                     union all \r\n\r\n" +
                                    "\t                                     select 0 as new, count(cm03_cust) as closed,  0 as suspended,  'Last Year' as [perioddesc], cm03_custtype as code , '' as susrea  from cm03 \r\n" +
                                    "\t                                     where cm03_cdte between @prevyearstartdate and @prevyearenddate group by cm03_custtype  \r\n" +
                                    "                                    \t \r\n" +
                                    "\t                                     union all \r\n\r\n" +
                                    "\t                                     select 0 as new, 0 as closed, count(cm03_cust) as suspended, 'Current' as [perioddesc], cm03_custtype as code , cm03_susrea as susrea  from \r\n" +
                                    "\t                                     cm03 \r\n\t                                     where cm03_susdate between @currstartdate and @currenddate group by cm03_custtype, cm03_susrea \r\n\r\n\r\n\t                                     union all \r\n\r\n" +
                                    "\t                                     select 0 as new, 0 as closed, count(cm03_cust) as suspended, 'Last Month' as [perioddesc], cm03_custtype as code , cm03_susrea as susrea  from \r\n" +
                                    "\t                                     cm03 \r\n\t                                     where cm03_susdate between @prevstartdate and @prevenddate group by cm03_custtype, cm03_susrea \r\n\r\n\r\n" +
                                    "\t                                     union all \r\n\r\n\r\n" +
                                    "\t                                     select 0 as new, 0 as closed, count(cm03_cust) as suspended, 'Last Year' as [perioddesc], cm03_custtype as code , cm03_susrea as susrea  from \r\n" +
                                    "\t                                     cm03 \r\n\t                                     where cm03_susdate between @prevyearstartdate and @prevyearenddate group by cm03_custtype, cm03_susrea\r\n" +
                                    "                                     )cust\r\n" +
                                    "                                    left outer join cd11 on cd11_code = cust.code\r\n" +
                                    "                                    left outer join cd03 on cd03_code = cust.susrea\r\n\r\n" +
                                    "                                     union all\r\n\r\n" +
                                    "                                     select 'Sites' as category, site.*, cd01_desc as [desc], cd03_desc  from \r\n" +
                                    "                                     (\r\n" +
                                    "\t                                    select count(cm04_cust) as new, 0 as closed,  0 as suspended,  'Current' as [perioddesc], cm04_bucd as code, '' as susrea   from cm04 \r\n" +
                                    "                                         inner join (select * from cm05  where cm05_effd between @currstartdate and @currenddate )cm05 on cm05.cm05_cust = cm04.cm04_cust and cm05.cm05_site = cm04.cm04_site\r\n" +
                                    "                                         where cast(cm04_cust as varchar(6)) + cast(cm04_site as varchar(6)) not in (select cast(cm05_cust as varchar(6)) + cast(cm05_site as \r\n\t\t                                    varchar(6)) from cm05 where cm05_effd <  @currstartdate)\r\n" +
                                    "                                         group by cm04_bucd\r\n" +
                                    "                                          \r\n" +
                                    "                                        union all \r\n\r\n" +
                                    "\t                                    select count(cm04_cust) as new, 0 as closed,  0 as suspended,  'Last Month' as [perioddesc], cm04_bucd as code, '' as susrea   from cm04 \r\n" +
                                    "                                         inner join (select * from cm05  where cm05_effd between @prevstartdate and @prevenddate )cm05 on cm05.cm05_cust = cm04.cm04_cust and cm05.cm05_site = cm04.cm04_site\r\n" +
                                    "                                         where cast(cm04_cust as varchar(6)) + cast(cm04_site as varchar(6)) not in (select cast(cm05_cust as varchar(6)) + cast(cm05_site as \r\n\t\t                                    varchar(6)) from cm05 where cm05_effd <  @prevstartdate)\r\n" +
                                    "                                         group by cm04_bucd\r\n\r\n" +
                                    "\t                                    union all \r\n\r\n" +
                                    "\t                                    select count(cm04_cust) as new, 0 as closed,  0 as suspended,  'Last Year' as [perioddesc], cm04_bucd as code, '' as susrea   from cm04 \r\n" +
                                    "                                         inner join (select * from cm05  where cm05_effd between @prevyearstartdate and @prevyearenddate )cm05 on cm05.cm05_cust = cm04.cm04_cust and cm05.cm05_site = cm04.cm04_site\r\n" +
                                    "                                         where cast(cm04_cust as varchar(6)) + cast(cm04_site as varchar(6)) not in (select cast(cm05_cust as varchar(6)) + cast(cm05_site as \r\n\t\t                                    varchar(6)) from cm05 where cm05_effd <  @prevyearstartdate)\r\n" +
                                    "                                         group by cm04_bucd\r\n\r\n" +
                                    "\t                                    union all\r\n\r\n" +
                                    "                                         select 0 as new, count(cm04_cust) as closed,  0 as suspended,  'Current' as [perioddesc], cm04_bucd  as code, '' as susrea  from cm04 \r\n\t                                    where cm04_edte between @currstartdate and @currenddate group by cm04_bucd\r\n\r\n" +
                                    "\t                                    union all\r\n\r\n" +
                                    "                                         select 0 as new, count(cm04_cust) as closed,  0 as suspended,  'Last Month' as [perioddesc], cm04_bucd  as code, '' as susrea  from cm04 \r\n\t                                    where cm04_edte between @prevstartdate and @prevenddate group by cm04_bucd\r\n\r\n" +
                                    "\t                                    union all\r\n\r\n" +
                                    "                                         select 0 as new, count(cm04_cust) as closed,  0 as suspended,  'Last Year' as [perioddesc], cm04_bucd  as code, '' as susrea  from cm04 \r\n\t                                    where cm04_edte between @prevyearstartdate and @prevyearenddate group by cm04_bucd\r\n" +
                                    "                                                                        \r\n\t                                    union all \r\n" +
                                    "                                                                        \r\n\t                                    select 0 as new, 0 as closed, count(cm04_cust) as suspended,   'Current' as [perioddesc], cm04_bucd as code, cm04_susrea as susrea  from cm04 \r\n\t                                    where cm04_susdate between @currstartdate and @currenddate group by cm04_bucd, cm04_susrea \r\n\r\n" +
                                    "\t                                    union all \r\n" +
                                    "                                                                        \r\n\t                                    select 0 as new, 0 as closed, count(cm04_cust) as suspended,   'Last Month' as [perioddesc], cm04_bucd as code, cm04_susrea as susrea  from cm04 \r\n\t                                    where cm04_susdate between @prevstartdate and @prevenddate group by cm04_bucd, cm04_susrea \r\n\r\n" +
                                    "\t                                    union all \r\n" +
                                    "                                                                        \r\n\t                                    select 0 as new, 0 as closed, count(cm04_cust) as suspended,   'Last Year' as [perioddesc], cm04_bucd as code, cm04_susrea as susrea  from cm04 \r\n\t                                    where cm04_susdate between @prevyearstartdate and @prevyearenddate group by cm04_bucd, cm04_susrea \r\n" +
                                    "                                                                        \r\n\r\n" +
                                    "                                    )site\r\n" +
                                    "                                    left outer join cd01 on cd01_code = site.code\r\n" +
                                    "                                    left outer join cd03 on cd03_code = site.susrea\r\n\r\n\r\n" +
                                    "                                    union all\r\n\r\n" +
                                    "                                    select 'Services' as category, serv.*, cd05_desc as [desc], cd03_desc  from \r\n" +
                                    "                                    (\r\n" +
                                    "\t                                    --New and Closed Services in Current Period\r\n" +
                                    "\t                                    select count(cm05_cust) as new, 0 as closed, 0 as suspended,  'Current' as [perioddesc], cm05_type, '' as susrea   from cm05  \r\n" +
                                    "\t                                    where cm05_effd between @currstartdate and @currenddate  \r\n\t                                    group by cm05_type\r\n\r\n" +
                                    "                                        union all\r\n\r\n" +
                                    "                                        select 0 as new, count(cm05_cust) as closed, 0 as suspended, 'Current' as [perioddesc], cm05_type, cm05_ecod as susrea  from cm05  \r\n\t                                    where cm05_edte between @currstartdate and @currenddate group by cm05_type,cm05_ecod\r\n" +
                                    "                                                                        \r\n" +
                                    "                                        union all\r\n" +
                                    "                                        \r\n" +
                                    "                                        --New and Closed Services in Previous Period\r\n" +
                                    "                                        select count(cm05_cust) as new, 0 as closed, 0 as suspended, 'Last Month' as [perioddesc], cm05_type, '' as susrea   from cm05  \r\n" +
                                    "\t                                    where cm05_effd between @prevstartdate and @prevenddate  \r\n\t                                    group by cm05_type\r\n" +
                                    "                                        \r\n" +
                                    "                                        union all\r\n\r\n" +
                                    "                                        select 0 as new, count(cm05_cust) as closed, 0 as suspended,  'Last Month' as [perioddesc], cm05_type, cm05_ecod as susrea  from cm05  \r\n" +
                                    "\t                                    where cm05_edte between @prevstartdate and @prevenddate group by cm05_type,cm05_ecod\r\n" +
                                    "                                              \r\n" +
                                    "                                        union all\r\n\r\n" +
                                    "                                        --New and Closed Services in Previous Period\r\n" +
                                    "                                        select  count(cm05_cust) as new, 0 as closed, 0 as suspended,  'Last Year' as [perioddesc], cm05_type, '' as susrea    from cm05  \r\n" +
                                    "\t                                    where cm05_effd between @prevyearstartdate and @prevyearenddate  group by cm05_type\r\n" +
                                    "                                              \r\n" +
                                    "                                        union all\r\n" +
                                    "                                     \r\n" +
                                    "                                        select  0 as new,  count(cm05_cust) as closed, 0 as suspended, 'Last Year' as [perioddesc], cm05_type, cm05_ecod as susrea   from cm05  \r\n" +
                                    "\t                                    where cm05_edte between @prevyearstartdate and @prevyearenddate group by cm05_type,cm05_ecod\r\n                                                                       \r\n" +
                                    "                                    )serv\r\n" +
                                    "                                    left outer join cd05 on cm05_type = cd05_code\r\n" +
                                    "                                    left outer join cd03 on cd03_code = serv.susrea";
            // The batch first resolves three periods from pett. Current is the row whose
            // start-to-end range contains today. Previous is the row ending the day before current
            // starts. Last year is the row starting exactly one year before current starts. If any
            // lookup finds no row, its variables stay NULL, every BETWEEN on them is unknown, and
            // that period simply yields no rows. Counts are then unioned per category: Customers
            // by cm03_custtype, Sites by cm04_bucd, Services by cm05_type. Each row is tagged
            // 'Current', 'Last Month' or 'Last Year', and its type and reason codes are described
            // from cd11/cd01/cd05 and cd03.
            DataSet dsFlash = dbCompany.GetDataSet(sqlStatement, "Account Status");

            ////////////////////
            //The Balance query focuses on the Receivables so only include it if the 
            //Receivables section is requested

            ///////////////Balance Table
            if (_bAccount)
            {
                // The Balance batch declares two temp tables with identical columns: #Transact
                // holds each invoice's balance as of the previous period's end, and #Transact2 its
                // balance as of today. It then finds today's date, the current period's start and
                // end, and the previous period's id, start and end with the same pett rules as
                // Account Status. The string ends straight after the last select, without a
                // newline, so the next appended piece must begin with a space.
                sqlStatement = " --The current date will drive this report\r\n" +
                "                            CREATE TABLE #Transact (DM01_ID int, DM01_CUST int, DM01_SITE int, DM01_INVC char(13), DM01_DATE smalldatetime, DM01_AMNT decimal(18,2))  \n" +
                "                            CREATE TABLE #Transact2 (DM01_ID int, DM01_CUST int, DM01_SITE int, DM01_INVC char(13), DM01_DATE smalldatetime, DM01_AMNT decimal(18,2))  \r\n\t\t" +
                "                   declare @currstartdate datetime, @currenddate datetime,\r\n" +
                "                           @prevperiod int, @prevstartdate datetime, @prevenddate datetime, @dateonly smalldatetime,\r\n" +
                "                           --custom aging bucket days\r\n" +
                "                           @i30 int, @i60 int, @i90 int, @i120 int\r\n" +

                "                           set @dateonly = cast(getdate() as date)\r\n" +
                "                           select  @currstartdate = pett_sdate  from pett where @dateonly between pett_sdate and pett_edate\r\n" +
                "                           --find the end date of the period\r\n" +
                "                           select  @currenddate = pett_edate  from pett where  @dateonly between pett_sdate and pett_edate\r\n" +
                "                            --Set the previous months period id.\r\n" +
                "                            select  @prevperiod = pett_id  from pett where pett_edate = DateAdd(d,-1,@currstartdate)\r\n" +
                "                            --find the start date of the previous period\r\n" +
                "                            select  @prevstartdate = pett_sdate  from pett where pett_id = @prevperiod\r\n" +
                "                            --find the end date of the previous period\r\n" +
                "                            select  @prevenddate = pett_edate  from pett where pett_id = @prevperiod";
                //See if user has custom ageing buckets
                sqlStatement = sqlStatement + " set @i30 = " + User.AgingBuckets[0].ToString();
                // Each bucket boundary is appended as a separate T-SQL SET statement, and the
                // leading space in each piece is all that separates it from the text before. The
                // values are the ones already sent to the subreport, so the SQL and the subreport
                // labels agree.
                sqlStatement = sqlStatement + " set @i60 = " + User.AgingBuckets[1].ToString();
                sqlStatement = sqlStatement + " set @i90 = " + User.AgingBuckets[2].ToString();
                sqlStatement = sqlStatement + " set @i120 = " + User.AgingBuckets[3].ToString();

                // Both temp tables are filled the same way; only the cutoff differs (@prevenddate
                // for #Transact, @dateonly for #Transact2). Per DM01 id the batch sums three
                // parts: charge details ('C') from the five DM05 tables for invoices dated on or
                // before the cutoff, adjustment details ('A') with RDATE on or before the cutoff,
                // and DM01P rows dated on or before the cutoff, where type 'A' adds and any other
                // type subtracts. The stored site is DM01_SSIT when it is non-zero, otherwise
                // DM01_SITE.
                sqlStatement = sqlStatement + @"
                            -- preparation for ATB - beginning balance
                            INSERT INTO #Transact   
                            SELECT  DM01_ID, DM01_CUST, CASE WHEN IsNull(DM01_SSIT,0) = 0 THEN DM01_SITE ELSE DM01_SSIT END AS DM01_SITE, DM01_INVC, DM01_DATE, AMOUNT FROM     
                            (SELECT IDD, SUM(DM01_AMNT) AS AMOUNT FROM ( 
                            -- detail transactions (charges) for invoices with the date up to the transaction date 
                            SELECT DM01_ID AS IDD, DM05_AMNT AS DM01_AMNT FROM          
	                            (SELECT DM01.* FROM DM01 WHERE DM01_DATE <= @prevenddate) D             
	                            LEFT OUTER JOIN (SELECT DM05_LINK, SUM(DM05_AMNT) AS DM05_AMNT FROM 
	                            (SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT FROM DM05A WHERE DM05A_RTYPE = 'C' UNION ALL           
		                            SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT FROM DM05B WHERE DM05B_RTYPE = 'C' UNION ALL           
		                            SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT FROM DM05L WHERE DM05L_RTYPE = 'C' UNION ALL           
		                            SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT FROM DM05Z WHERE DM05Z_RTYPE = 'C' UNION ALL           
		                            SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT FROM DM05FT WHERE DM05FT_RTYPE = 'C') DM GROUP BY DM05_LINK 
	                            ) DM05 ON DM05_LINK = DM01_ID    
                            UNION ALL 
                            -- all the details adjustments up to the transaction date 
                            SELECT DM05_LINK AS IDD, SUM(DM05_AMNT) AS DM01_AMNT FROM 
	                            (SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT FROM DM05A LEFT OUTER JOIN DM01 ON DM01_ID = DM05A_LINK
	                            WHERE DM05A_RTYPE = 'A' AND CONVERT(varchar(10),DM05A_RDATE,101) <= @prevenddate
	                            UNION ALL           
	                            SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT FROM DM05B LEFT OUTER JOIN DM01 ON DM01_ID = DM05B_LINK
	                            WHERE DM05B_RTYPE = 'A' AND CONVERT(varchar(10),DM05B_RDATE,101) <= @prevenddate
	                            UNION ALL           
	                            SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT FROM DM05L LEFT OUTER JOIN DM01 ON DM01_ID = DM05L_LINK
	                            WHERE DM05L_RTYPE = 'A' AND CONVERT(varchar(10),DM05L_RDATE,101) <= @prevenddate
	                            UNION ALL           
	                            SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT FROM DM05Z LEFT OUTER JOIN DM01 ON DM01_ID = DM05Z_LINK
	                            WHERE DM05Z_RTYPE = 'A' AND CONVERT(varchar(10),DM05Z_RDATE,101) <= @prevenddate
	                            UNION ALL           
	                            SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT FROM DM05FT LEFT OUTER JOIN DM01 ON DM01_ID = DM05FT_LINK
	                            WHERE DM05FT_RTYPE = 'A' AND CONVERT(varchar(10),DM05FT_RDATE,101) <= @prevenddate
                            ) DM GROUP BY DM05_LINK 
                            UNION ALL 
                            -- all payments / invoice adjustments up to the transaction date 
                            SELECT IDD, SUM(DM01_AMNT) AS DM01_AMNT FROM (               
	                            SELECT DM01P_LINK AS IDD, CASE WHEN DM01P_TYPE = 'A' THEN DM01P_AMNT ELSE -DM01P_AMNT END AS DM01_AMNT FROM DM01P  
	                            LEFT OUTER JOIN DM01 ON DM01_ID = DM01P_LINK
	                            WHERE DM01P_DATE <= @prevenddate
                            )PA GROUP BY IDD)II GROUP BY IDD)INV 
                            LEFT OUTER JOIN DM01 ON IDD = DM01_ID  
" +
"\t\t\t\t\t\t\tINSERT INTO #Transact2   \n"+
"                            SELECT  DM01_ID, DM01_CUST, CASE WHEN IsNull(DM01_SSIT,0) = 0 THEN DM01_SITE ELSE DM01_SSIT END AS DM01_SITE, DM01_INVC, DM01_DATE, AMOUNT FROM     \n"+
"                            (SELECT IDD, SUM(DM01_AMNT) AS AMOUNT FROM ( \n"+
"                            -- detail transactions (charges) for invoices with the date up to the transaction date \n"+
"                            SELECT DM01_ID AS IDD, DM05_AMNT AS DM01_AMNT FROM          \n"+
"	                            (SELECT DM01.* FROM DM01 WHERE DM01_DATE <= @dateonly) D             \n"+
"	                            LEFT OUTER JOIN (SELECT DM05_LINK, SUM(DM05_AMNT) AS DM05_AMNT FROM \n"+
"	                            (SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT FROM DM05A WHERE DM05A_RTYPE = 'C' UNION ALL           \n"+
"		                            SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT FROM DM05B WHERE DM05B_RTYPE = 'C' UNION ALL           \n"+
"		                            SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT FROM DM05L WHERE DM05L_RTYPE = 'C' UNION ALL           \n"+
"		                            SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT FROM DM05Z WHERE DM05Z_RTYPE = 'C' UNION ALL           \n"+
"		                            SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT FROM DM05FT WHERE DM05FT_RTYPE = 'C') DM GROUP BY DM05_LINK \n"+
"	                            ) DM05 ON DM05_LINK = DM01_ID    \n"+
"                            UNION ALL \n"+
"                            -- all the details adjustments up to the transaction date \n"+
"                            SELECT DM05_LINK AS IDD, SUM(DM05_AMNT) AS DM01_AMNT FROM \n"+
"	                            (SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT FROM DM05A LEFT OUTER JOIN DM01 ON DM01_ID = DM05A_LINK\n"+
"	                            WHERE DM05A_RTYPE = 'A' AND CONVERT(varchar(10),DM05A_RDATE,101) <= @dateonly\n"+
"	                            UNION ALL           \n"+
"	                            SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT FROM DM05B LEFT OUTER JOIN DM01 ON DM01_ID = DM05B_LINK\n"+
"	                            WHERE DM05B_RTYPE = 'A' AND CONVERT(varchar(10),DM05B_RDATE,101) <= @dateonly\n"+
"	                            UNION ALL           \n"+
"	                            SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT FROM DM05L LEFT OUTER JOIN DM01 ON DM01_ID = DM05L_LINK\n"+
"	                            WHERE DM05L_RTYPE = 'A' AND CONVERT(varchar(10),DM05L_RDATE,101) <= @dateonly\n"+
"	                            UNION ALL           \n"+
"	                            SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT FROM DM05Z LEFT OUTER JOIN DM01 ON DM01_ID = DM05Z_LINK\n"+
"	                            WHERE DM05Z_RTYPE = 'A' AND CONVERT(varchar(10),DM05Z_RDATE,101) <= @dateonly\n"+
"	                            UNION ALL           \n"+
"	                            SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT FROM DM05FT LEFT OUTER JOIN DM01 ON DM01_ID = DM05FT_LINK\n"+
"	                            WHERE DM05FT_RTYPE = 'A' AND CONVERT(varchar(10),DM05FT_RDATE,101) <= @dateonly\n"+
"                            ) DM GROUP BY DM05_LINK \n"+
"                            UNION ALL \n"+
"                            -- all payments / invoice adjustments up to the transaction date \n"+
"                            SELECT IDD, SUM(DM01_AMNT) AS DM01_AMNT FROM (               \n"+
"	                            SELECT DM01P_LINK AS IDD, CASE WHEN DM01P_TYPE = 'A' THEN DM01P_AMNT ELSE -DM01P_AMNT END AS DM01_AMNT FROM DM01P  \n"+
"	                            LEFT OUTER JOIN DM01 ON DM01_ID = DM01P_LINK\n"+
"	                            WHERE DM01P_DATE <= @dateonly\n"+
"                            )PA GROUP BY IDD)II GROUP BY IDD)INV \n"+
"                            LEFT OUTER JOIN DM01 ON IDD = DM01_ID  "+
                            "\r\n\r\n" +
                    "                            --Since Agings are calculated by date we do not use the period id but instead the dm01_date.\r\n" +
		            "                    --Age as of last period end date but include transactions up to todays date\r\n" +
                            "                                select  5 as orderby, 'Outstanding Balances' as [desc], sum(amnt0030) as AMNT0030 , sum(AMNT3160) as AMNT3160 , sum(AMNT6190) as AMNT6190, sum(AMNT91120) as AMNT91120 , sum(AMNT120) as AMNT120 from \r\n" +
                            "                                (\r\n" +
                            "	                                SELECT CASE WHEN DM01_INVC=' O A      ' OR DM01_DATE >= DATEADD(day, -@i30 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT0030,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i30 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i60 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT3160,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i60 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i90 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT6190,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i90 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT91120,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT120\r\n" +
                            "	                                from #Transact2\r\n" +
                            "                                )totals\r\n" +
                            "\r\n" +
                            "                                UNION ALL\r\n" +
                            "\r\n" +
                            "                                select  1 as orderby, 'Beginning Balance' as [desc], sum(amnt0030) as AMNT0030 , sum(AMNT3160) as AMNT3160 , sum(AMNT6190) as AMNT6190, sum(AMNT91120) as AMNT91120 , sum(AMNT120) as AMNT120 from \r\n" +
                            "                                (\r\n" +
                            "	                                SELECT CASE WHEN DM01_INVC=' O A      ' OR DM01_DATE >= DATEADD(day, -@i30  + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT0030,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i30  + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i60 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT3160,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i60 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i90 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT6190,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i90 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT91120,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01_amnt ELSE 0.00 END AS AMNT120\r\n" +
                            "	                                from #Transact      \t" +
                            "                                )totals\r\n" +
                            "\r\n" +
                            "                                UNION ALL\r\n" +
                            "                                select  2 as orderby, 'Aged Payments' as [desc], sum(amnt0030) as AMNT0030 , sum(AMNT3160) as AMNT3160 , sum(AMNT6190) as AMNT6190, sum(AMNT91120) as AMNT91120 , sum(AMNT120) as AMNT120 from \r\n" +
                            "                                (SELECT CASE WHEN DM01_INVC=' O A      ' OR DM01_DATE >= DATEADD(day, -@i30 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT0030,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i30+ 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i60 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT3160,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i60 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i90 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT6190,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i90  + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT91120,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT120\r\n" +
                            "                                from dm01p\r\n" +
                            "                                left outer join dm01 on dm01_id = dm01p_link\r\n" +
                            "                                where dm01p_date between @currstartdate and  @dateonly and dm01p_type = 'P'\r\n" +
                            "                                )totals\r\n" +
                            "                                UNION ALL\r\n" +
                            "                                select  3 as orderby, 'Aged Adjustments' as [desc], sum(amnt0030) as AMNT0030 , sum(AMNT3160) as AMNT3160 , sum(AMNT6190) as AMNT6190, sum(AMNT91120) as AMNT91120 , sum(AMNT120) as AMNT120 from \r\n" +
                            "                                (\r\n" +
                            "                                SELECT DM01_CUST,DM01_SITE, DM01_INVC, DM01_DATE, DM01_PBLE, \r\n" +
                            "                                CASE WHEN DM01_INVC=' O A      ' OR DM01_DATE >= DATEADD(day, -@i30+ 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT0030,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i30 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i60 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT3160,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i60 + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i90 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT6190,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i90  + 1, @prevenddate) AND DM01_DATE >= DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT91120,      \r\n" +
                            "                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i120 + 1, @prevenddate) THEN dm01p_amnt ELSE 0.00 END AS AMNT120\r\n" +
                            "                                from dm01p\r\n" +
                            "                                left outer join dm01 on dm01_id = dm01p_link\r\n" +
                            "                                where  dm01p_date between @currstartdate and  @dateonly and dm01p_type = 'A'  \r\n" +
                            "                                )totals\r\n" +
                            "                                union all\r\n" +
                            "                                select  4 as orderby, 'Billings' as [desc], SUM(DM05_AMNT) as AMNT0030 , 0.00  as AMNT3160 , 0.00 as AMNT6190, 0.00 as AMNT91120 , 0.00 as AMNT120 from \r\n" +
                            "                                (\r\n" +
                            "                                 select\tdm01.dm01_id, DM01_DATE, dm05_amnt\r\n" +
                            "                                 from  (select * from dm01 where dm01_invc !=' O A     ' and dm01_date between @currstartdate and @dateonly)dm01 \r\n" +
                            "                                 inner join (select * from vDm05 where dm05_amnt <> 0.00 and dm05_rtype = 'C' and ( (dm05_rectype='Z' and left(dm05_refn,2) <> '~~')  or (dm05_rectype in('A', 'L', 'B', 'FT'))) \r\n" +
                            "                                 ) vdm05  on dm05_link = dm01_id \r\n" +
                            "                                UNION ALL \r\n" +
                            "                                select  dm01.dm01_id, DM01_DATE, dm05_amnt\r\n" +
                            "                                from  (select * from vdm05 where dm05_rtype = 'A' and cast(dm05_rdate as date) between @currstartdate and @dateonly ) vdm05\r\n" +
                            "                                inner join (select * from dm01 where dm01_invc != ' O A     '  \t)dm01 on dm05_link = dm01_id  \r\n" +
                            "                                )BILL \r\n" +

                            "\t\t                        UNION\r\n\r\n" +
			
			"                                select  6 as orderby, 'Current Aging' as [desc], sum(amnt0030) as AMNT0030 , sum(AMNT3160) as AMNT3160 , sum(AMNT6190) as AMNT6190, sum(AMNT91120) as AMNT91120 , sum(AMNT120) as AMNT120 from \r\n" +
                            "                                (\r\n" +
                            "	                                SELECT CASE WHEN DM01_INVC=' O A      ' OR DM01_DATE >= DATEADD(day, -@i30 + 1,  @dateonly) THEN dm01_amnt ELSE 0.00 END AS AMNT0030,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i30 + 1,  @dateonly) AND DM01_DATE >= DATEADD(day, -@i60 + 1,  @dateonly) THEN dm01_amnt ELSE 0.00 END AS AMNT3160,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i60+ 1,  @dateonly) AND DM01_DATE >= DATEADD(day, -@i90 + 1,  @dateonly) THEN dm01_amnt ELSE 0.00 END AS AMNT6190,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i90  + 1,  @dateonly) AND DM01_DATE >= DATEADD(day, -@i120 + 1,  @dateonly) THEN dm01_amnt ELSE 0.00 END AS AMNT91120,      \r\n" +
                            "	                                CASE WHEN DM01_INVC > '0000000000' AND DM01_DATE < DATEADD(day, -@i120 + 1,  @dateonly) THEN dm01_amnt ELSE 0.00 END AS AMNT120\r\n" +
                            "	                                from #Transact2\r\n" +
                            "                                )totals\r\n" +
                            "                                order by orderby";
            }
            else
            {
                    // One row of NULL amounts with orderby 0 is returned when the accounting
                    // section is off. The "Balance" table then exists with the same column names
                    // the real query produces, without any receivables work being done.
                    sqlStatement = " select \r\n"+
                                    "0 as orderby, null as [desc], null as amnt0030, null as amnt3160, null as amnt6190,  null as amnt91120, null as amnt120 ";
            }

            // Appends the result as the "Balance" table into the DataSet created by the Account
            // Status call; the ref argument lets the helper add to that same DataSet instance.
            dbCompany.GetTableIntoDataSet(ref dsFlash, "Balance", sqlStatement);

                        //Dates
            sqlStatement = "declare @currstartdate datetime, @currenddate datetime,\r\n" +
                                      "@prevperiod int, @prevstartdate datetime, @prevenddate datetime,\r\n" +
                                      "@prevyearperiod int, @prevyearstartdate datetime, @prevyearenddate datetime\r\n\r\n" +

                                    "select  @currstartdate = pett_sdate  from pett where cast(getdate() as date) between pett_sdate and pett_edate\r\n" +
                                    "--find the end date of the period\r\n" +
                                    "select  @currenddate = pett_edate  from pett where cast(getdate() as date) between pett_sdate and pett_edate\r\n" +
                                    "--Set the previous months period id.\r\n" +
                                    "select  @prevperiod = pett_id  from pett where pett_edate = DateAdd(d,-1,@currstartdate)\r\n" +
                                    "--find the start date of the previous period\r\n" +
                                    "select  @prevstartdate = pett_sdate  from pett where pett_id = @prevperiod\r\n" +
                                    "--find the end date of the previous period\r\n" +
                                    "select  @prevenddate = pett_edate  from pett where pett_id = @prevperiod\r\n" +
                                    "--Set the previous months period id.\r\n" +
                                    "select  @prevyearperiod = pett_id  from pett where pett_sdate = DateAdd(yy,-1,@currstartdate)\r\n" +
                                    "--find the start date of the previous period\r\n" +
                                    "select  @prevyearstartdate = pett_sdate  from pett where pett_id = @prevyearperiod\r\n" +
                                    "--find the end date of the previous period\r\n" +
                                    "select  @prevyearenddate = pett_edate  from pett where pett_id = @prevyearperiod\r\n\r\n" +
                        "                                    select @currstartdate as [Current Start Date], @currenddate as [Current End Date], \r\n" +
                        "                                    @prevstartdate as [Previous Start Date], @prevenddate as [Previous End Date],\r\n" +
                        "                                    @prevyearstartdate as [Last Year Start Date], @prevyearenddate as [Last Year End Date]";

            // Repeats the Account Status period lookup and returns a single row of six dates for
            // the current, previous and last-year periods, both start and end. Because the same
            // pett rules are used, the report headings match the ranges behind the counts. A
            // period with no pett row returns NULL in both of its columns.
            dbCompany.GetTableIntoDataSet(ref dsFlash, "Dates", sqlStatement);

            ///////////////Activity 
            sqlStatement = " declare @date1 datetime \r\n" +
                                    "set @date1= DATEADD(day, -(1),  cast(getdate() as date))\r\n" +
                                    "select sm01_date, sm01_rout, count(sm01_sequ) as stops, sum(sm01_qty) as lifts, sm01_actv, \r\n" +
                                    "sum(cm05_size*sm01_qty) as totalsize, cm05_uom, cm12_desc from sm01 \r\n" +
                                    "left outer join cm05 on cm05_cust = sm01_cust and cm05_site = sm01_site and cm05_serv = sm01_serv\r\n" +
                                    "left outer join cm12 on sm01_Actv = cm12_code\r\n" +
                                    "where sm01_date = @date1\r\n" +
                                    "group by sm01_date, sm01_rout, cm05_uom, sm01_actv, cm12_desc";

            // Activity covers the day before the server's current date and ignores both the
            // section flags and _productivityDate. Per route and activity code it counts stop
            // sequence numbers, sums lifted quantities and sums container size times quantity from
            // cm05. Grouping also on cm05_uom means a route whose services use several units
            // yields one row per unit.
            dbCompany.GetTableIntoDataSet(ref dsFlash, "Activity", sqlStatement);


            ////////////////////////////
            ///Productivity
            ////////////////////////////
            sqlStatement = @"select isnull(cd04_desc,'') as cd04_desc from cd04 left outer join melteren_data.dbo.sy03 on sy03_vuom = cd04_code where sy03_code = '" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'";

            // The volume unit label comes from the company row in melteren_data's sy03 for the
            // logged-in company code. Single quotes in the code are doubled so it stays inside the
            // string literal.
            DataView dv = dbCompany.GetDataView(sqlStatement, "VOLUME");
            // A row exists only when sy03 holds the logged-in company code and a matching cd04
            // code. Because of the isnull, that row's first column may be an empty string, which
            // is still used. "Yards" is the label only when no row comes back at all.
            if (dv.Table.Rows.Count > 0)
            {
                // The label goes to the "Productivity" subreport's "Volume" parameter.
                SetDiscreteParameterValue("Volume", dv[0][0].ToString(), "Productivity");
            }
            else
            {
                SetDiscreteParameterValue("Volume", "Yards", "Productivity");
            }
            
            // "Date" is set on every run, even when the productivity section is off and Route
            // Stats holds only the placeholder row.
            SetDiscreteParameterValue("Date", _productivityDate);

            if (_bProd)
            {
                // sDate1 is the chosen productivity day and sDate2 is the day after. Both are
                // placed in the SQL as text in the culture-independent yyyyMMdd format.
                string sDate1 = _productivityDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                // For a chosen day D, sDate1 is D and sDate2 is D+1. The query compares rm05_date
                // with >= @date1 and <= @date2, so it matches rows from midnight of D through
                // midnight of D+1 inclusive. A row stored exactly at midnight of D+1 is therefore
                // included along with every row from D.
                string sDate2 = _productivityDate.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
             
                // Both unit codes are read from sy03 for the @company parameter: sy03_def3 for
                // weight and sy03_vuom for volume. Each output row is one route on one date, and
                // only routes with rm01_active = 1 that also have cd14 and route-summary matches
                // survive the inner joins. rm05a adds up service-line quantities (sm01_qty times
                // cm12_fact), one-stop checks and size converted to the volume unit. rm05sum gives
                // worked minutes minus downtime from rm07 whose cd22 reason is marked
                // non-productive, plus odometer distance and fuel.
                sqlStatement = "--Productivity Flash\r\n\r\n" +
                                "                                --Start and End Dates will be those of the current period\r\n" +
                                "                                --Changed to be Yesterday, Left Range in case I change back\r\n" +
                                "                                declare @date1 datetime\r\n" +
                                "                                declare @date2 datetime\r\n" +
                                "                                \r\n" +
                                "                                declare @weightuom varchar(2)\r\n" +
                                "                                select @weightuom = sy03_def3 from melteren_data.dbo.sy03 where sy03_code = @company\r\n\r\n" +
                                "                                declare @volumeuom varchar(2)\r\n" +
                                "                                select @volumeuom = sy03_vuom from melteren_data.dbo.sy03 where sy03_code = @company\r\n\r\n" +
                                "                                set @date1=  '" + sDate1 + "'\r\n" +
                                "                                set @date2= '" + sDate2 + "'\r\n\r\n" +
                                "                                select   rm05.rm05_date, \r\n" +
                                "	                                 rm05.rm05_rout,\r\n" +
                                "	                                 min(rm05.rm05_seq1) as MinSequ,\r\n" +
                                "	                                 max(rm05.rm05_seq2)as MaxSequ, \r\n" +
                                "	                                 max(SumFuel) as TotalFuel,\r\n" +
                                "	                                 min(rm05.rm05_tim1) as StartTime, \r\n" +
                                "	                                 max(rm05.rm05_tim2) as EndTime,\r\n" +
                                "	                                 dbo.fn_ConvertUOM(max(sumOdm), rm05.rm05_ouom, 'MI') as DistanceTraveled,\r\n" +
                                "	                                 sum(Qty) as Lifts, sum(TotalStops) as TotalStops,\r\n" +
                                "	                                 rm01_desc,\r\n" +
                                "	                                 sum(TotalSize) as TotalSize,\r\n" +
                                "	                                 max(sumproductivetime) as ProductiveTime ,\r\n" +
                                "	                                 loadcount,\r\n" +
                                "	                                 Weight.lm02_dqty as WDQTY,\r\n" +
                                "	                                 Weight.lm02_damt as WDAMT,\r\n" +
                                "	                                 Weight.lm02_bamt as WBAMT,\r\n" +
                                "	                                @weightuom as WUOM,\r\n" +
                                "	                                 Volume.lm02_dqty as VDQTY,\r\n" +
                                "	                                 Volume.lm02_damt as VDAMT,\r\n" +
                                "	                                 Volume.lm02_bamt as VBAMT,\r\n" +
                                "	                                @volumeuom as VUOM,\r\n" +
                                " 	                                Count.lm02_dqty as CDQTY,\r\n" +
                                "	                                 Count.lm02_damt as CDAMT,\r\n" +
                                "	                                 Count.lm02_bamt as CBAMT,\r\n " +
                                "    cd14_desc\r\n" +
                                "	                                 from (select * from rm05 where rm05_date >= @date1 AND rm05_date <= @date2   ) rm05 \r\n                                \t\t\t\t\t\t\t\r\n" +
                                "                                inner join (select rm05.rm05_date, rm05.rm05_rout, max(rm05.rm05_seq1) as rm05_seq1, sum(Qty) / count(*) as Qty, sum(Stops) / count(*) as TotalStops, abs(datediff(mi,min(rm05.rm05_tim1), max(rm05.rm05_tim2))) as ProductiveTime, \r\n" +
                                "	                                Sum(Qty * dbo.fn_ConvertUOM(cm05_size, cm05_uom,  @volumeuom)) / count(*) as TotalSize\r\n" +
                                "	                                from (select * from rm05  where rm05.rm05_date >= @date1 AND rm05.rm05_date <= @date2) rm05 \r\n\r\n" +
                                "                                inner join (select sm01_date as RouteDate, sm01_rout as Route, sm01_sequ as Sequ, sm01_cust as Cust, \r\n" +
                                "	                                sm01_site as Site, sm01_serv as Serv, sm01_qty * cm12_fact as Qty, \r\n" +
                                "	                                dbo.fn_CheckIfOneStop(sm01_date, sm01_rout, sm01_sequ, sm01_cust, sm01_site) as Stops\r\n" +
                                "	                                from sm01 \r\n" +
                                "	                                inner join cm12 on cm12_code=sm01_actv\r\n" +
                                "	                                left outer join rm02 on rm02_id=sm01_callid\r\n" +
                                "	                                where sm01_qty >= 0.00) sm01 \r\n" +
                                "	                                on RouteDate=rm05.rm05_date and Route=rm05.rm05_rout and Sequ >= rm05.rm05_seq1 and Sequ <= rm05.rm05_seq2 \r\n\r\n" +
                                "                                inner join cm05 on cm05_cust=Cust and cm05_site=Site and cm05_serv=Serv \r\n" +
                                "                                group by rm05.rm05_date, rm05.rm05_rout, Sequ) rm05a on rm05.rm05_date=rm05a.rm05_date and rm05.rm05_rout=rm05a.rm05_rout and\r\n" +
                                "                                 rm05.rm05_seq1 = rm05a.rm05_seq1 \r\n" +
                                "                                inner join rm01 on rm01_numb=rm05.rm05_rout\r\n" +
                                "                                inner join cd14 on rm01_type = cd14_code\r\n" +
                                "                                left outer join (select tr01_numb as truk_numb, isnull((tr01_cst1 +tr01_cst2),0.00) as trukcost from tr01)truck on truk_numb=rm05.rm05_truk\r\n" +
                                "                                inner join (select rm05_date as SumDate, rm05_rout as SumRout, \r\n" +
                                "                                                sum(abs(datediff(mi,rm05.rm05_tim1, rm05.rm05_tim2))) - rm07_time as SumProductiveTime, \r\n" +
                                "                                                sum(rm05_odm2 - rm05_odm1) as SumOdm, sum(rm05_fuel) as SumFuel \r\n" +
                                "                                            from rm05 \r\n" +
                                "                                            left outer join (select rm07_rdte,rm07_rout,sum(isnull(rm07_time,0)) as rm07_time\r\n" +
                                "                                                             from rm07\r\n" +
                                "                                                             inner join cd22 on cd22_code=rm07_reason\r\n" +
                                "                                                             where CD22_NONPROD = 1\r\n" +
                                "                                                             group by rm07_rdte,rm07_rout\r\n" +
                                "                                                            )rm07x on rm07x.rm07_rdte=rm05_date and rm07x.rm07_rout=rm05_rout\r\n" +
                                "                                            where rm05_date >= @date1 and rm05_date <= @date2\r\n" +
                                "                                            group by rm05_date, rm05_rout, rm07_time\r\n" +
                                "                                           ) rm05sum on sumrout=rm05.rm05_rout and sumdate=rm05.rm05_date\r\n" +
                                "                                left outer join (select count(lm02_numb) as loadcount, lm02_rdate, lm02_rout from lm02 group by lm02_rout, lm02_rdate)lm02 on lm02_rdate = rm05.rm05_date and rm05.rm05_rout = lm02_rout \r\n" +
                                "                                left outer join ( select lm02_rdate, lm02_rout, sum(dbo.fn_ConvertUOM_FactReq(lm02_dqty, lm02_duom, @weightuom)) as lm02_dqty, sum(lm02_damt) as lm02_damt, sum(lm02_bamt) as lm02_bamt  \r\n" +
                                "                                from (select * from lm02 where lm02_date >= @Date1 and lm02_date<=@Date2 and lm02_rout is not null) lm02   \r\n" +
                                "                                inner join cd04 on cd04_code = lm02_duom \r\n" +
                                "                                where cd04_type = 1\r\n" +
                                "                                group by lm02_rdate, lm02_rout\r\n" +
                                "                                )Weight on Weight.lm02_rout = rm05.rm05_rout and Weight.lm02_rdate = rm05.rm05_date \r\n" +
                                "                                left outer join ( select lm02_rdate, lm02_rout, sum(dbo.fn_ConvertUOM_FactReq(lm02_dqty, lm02_duom, @volumeuom)) as lm02_dqty, sum(lm02_damt) as lm02_damt, sum(lm02_bamt) as lm02_bamt  \r\n" +
                                "                                from (select * from lm02 where lm02_date >= @Date1 and lm02_date<=@Date2 and lm02_rout is not null) lm02   \r\n" +
                                "                                inner join cd04 on cd04_code = lm02_duom \r\n" +
                                "                                where cd04_type =2\r\n" +
                                "                                group by lm02_rdate, lm02_rout\r\n" +
                                "                                )Volume on Volume.lm02_rout = rm05.rm05_rout and Volume.lm02_rdate = rm05.rm05_date \r\n" +
                                "                                left outer join ( select lm02_rdate, lm02_rout, sum(lm02_dqty) as lm02_dqty, sum(lm02_damt) as lm02_damt, sum(lm02_bamt) as lm02_bamt  \r\n" +
                                "                                from (select * from lm02 where lm02_date >= @Date1 and lm02_date<=@Date2 and lm02_rout is not null) lm02   \r\n" +
                                "                                inner join cd04 on cd04_code = lm02_duom \r\n" +
                                "                                where cd04_type = 3\r\n" +
                                "                                group by lm02_rdate, lm02_rout\r\n" +
                                "                                )Count on Count.lm02_rout = rm05.rm05_rout and Count.lm02_rdate = rm05.rm05_date \r\n" +
                                "                                where rm01_active=1\t\t\t\t\t\t\t\r\n" +
                                "                                group by rm05.rm05_date, rm05.rm05_rout, rm01_desc, rm05.rm05_ouom,  loadcount , weight.lm02_dqty, weight.lm02_damt, weight.lm02_bamt,\r\n" +
                                "                                volume.lm02_dqty, volume.lm02_damt, volume.lm02_bamt, count.lm02_dqty, count.lm02_damt, count.lm02_bamt, cd14.cd14_desc\r\n" +
                                "                                order by rm05.rm05_date, rm05.rm05_rout";
            }
            else
            {
                // Placeholder for a hidden productivity section: one row whose columns carry the
                // same names as the real query. Every column is NULL except cd14_desc, which is an
                // empty string, so the "Route Stats" table keeps its shape for the report.
                sqlStatement = "select \r\n"+
                "null as rm05_date, null as rm05_rout, null as minsequ, null as maxsequ,\r\n"+
                "null as totalfuel, null as starttime, null as endtime, null as distancetraveled,\r\n"+
                "null as lifts, null as totalstops, null as rm01_desc, null as totalsize,\r\n"+
                "null as loadcount, null as wdqty, null as wdamt, null as wbamt,\r\n"+
                "null as vdqty, null as vdamt, null as vbamt, null as cdqty, null as cdamt,\r\n"+
                "null as wuom, null as vuom, '' as cd14_desc, null as productivetime";
            }

            
            // Route Stats is loaded through a SqlCommand so that @company can be passed as a
            // parameter instead of being concatenated into the text. The same command wraps the
            // placeholder, which never refers to @company.
            SqlCommand cmd = new SqlCommand(sqlStatement);
            // A null company code becomes an empty string, so the parameter always carries a
            // value. With an empty code the sy03 lookups find nothing and both unit variables stay
            // NULL.
            cmd.Parameters.AddWithValue("@company", User.strLoggedInCompanyCode ?? "");
            dbCompany.GetTableIntoDataSet(ref dsFlash, "Route Stats", cmd);

            // Publishes the assembled DataSet, replacing the empty instance set in the
            // constructor. From here the report binds to these five tables.
            ReportDataSet = dsFlash;

            // Reports success unconditionally; none of the queries' row counts is checked before
            // returning.
            return true;
        }


    }
}
