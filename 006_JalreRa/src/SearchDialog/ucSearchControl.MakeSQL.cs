/*
 * Builds the T-SQL text for the search grid and leaves it in sqlSelect_Search.CommandText; neither
 * method runs the command. Both assemble a UNION ALL of customer (CUST), site (SITE) and service
 * (SERV) rows into a derived table NewTable. They then narrow it by the type and closed-date flags
 * and wrap it in an outer select that relabels rows with an OPACCESS entry for the logged-in
 * company as CUSTONLINE or SITEONLINE, followed by an ORDER BY. MakeSQLAddress first fills a
 * #Result temp table with matching customer and site keys and joins every branch to it. MakeSQL
 * instead appends the caller's WHERE fragments to each branch and can filter customers by
 * facility, terminal or vehicle. Both read the same control state: flagCust, flagSite, flagServ,
 * flagDisplayClosed, flagServiceAddresses, chkServiceAddresses and the logged-in user settings in
 * MelveZo.User.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelveZo;
using System.Timers;
using TxInterface;
using TxObjects;

namespace JalreRa.SearchDialog
{
    public partial class ucSearchControl : UserControl
    {
        #region Private members
        /// <summary>
        /// Fills a #Result key table from the two conditions and joins each UNION branch to it.
        /// strWhereCust and strWhereSite are spliced in directly after WHERE or AND, so each must
        /// be a non-empty bare SQL condition without its own WHERE keyword. strWhereCust is used
        /// twice.
        /// </summary>
        private void MakeSQLAddress(string strWhereCust, string strWhereSite)
        {
            DateTime dt = System.DateTime.Today;

            // Header for entire batch/proc
            string strSQLHead = "";

            string strSQLLeftJoinTopHead = "";

            string strSQLLeftJoinBottomHead = "";

            // @dtToday is declared at the head of the batch because the closed-date filter built
            // below refers to it. The invariant yyyyMMdd form gives an eight-digit literal that
            // SQL Server reads the same way whatever the client or server date settings.
            strSQLHead = "declare @dtToday smalldatetime set @dtToday = '" + dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";

            string strSQLTop;
            // Customers matching strWhereCust go in with SITE 0, which the later joins treat as
            // every site of that customer. A site is added only when its customer was not already
            // matched. If customer 5 were stored as (5,0) and its site 3 as (5,3), the SITE branch
            // join (CM04_SITE = [SITE] OR [SITE] = 0) would return site 3 twice. Both inserts
            // exclude customer numbers of 0 or below.
            strSQLTop = strSQLHead + @"CREATE TABLE #Result (CUST int, [SITE] int, PRIMARY KEY (CUST, [SITE]))
                        INSERT INTO #Result (CUST, [SITE])
                        SELECT CM03_CUST, 0 FROM CM03 WHERE " + strWhereCust  + @" AND CM03_CUST > 0
                        INSERT INTO #Result (CUST, [SITE])
                        SELECT CM04_CUST, CM04_SITE FROM CM04 
                        LEFT OUTER JOIN (SELECT * FROM CM03 WHERE " + strWhereCust  + @")CM03 ON CM03_CUST = CM04_CUST
                        WHERE CM03_CUST IS NULL AND (" + strWhereSite + ") AND CM04_CUST > 0 ";

            // CommandText serves as the accumulator for the inner query. This assignment discards
            // whatever the previous search left there. The last statement of the method wraps the
            // accumulated text with the head, the outer select and the ORDER BY.
            sqlSelect_Search.CommandText = " SELECT * FROM ( ";

            // With flagServiceAddresses set, the CUST branch is left out entirely, so SITE becomes
            // the first UNION ALL branch.
            if (this.flagServiceAddresses == false)
            {
                // Every UNION ALL branch must produce the same number of columns in the same
                // order, so columns with no meaning for customers are null. A column added here
                // must be added at the same position in the SITE and SERV branches.
                sqlSelect_Search.CommandText += @" SELECT CD03_DESC as 'SuspendReason','CUST' AS 'Type', CM03_CUST AS 'Customer', cast(CM03_CUST as varchar) AS 'Customer_Display', null AS 'Site', null as 'Site_Display', null AS 'Leed', null AS 'Service', CM03_NAME AS 'Name/Description', CM03_ADD1 AS 'Address/Note', CM03_CITY AS 'City/Note', CM03_CDTE AS 'Closed', CM03_SUSDATE AS 'Suspend', CM03_BILLTO, ";

                // The software-type check only chooses which BILLTOTYPES description column feeds
                // Billto. The SITE branch repeats the same choice, so both branches stay aligned.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                {
                    sqlSelect_Search.CommandText += @" BILLTOTYPES_DESC AS Billto, ";
                }
                else
                {
                    sqlSelect_Search.CommandText += @" BILLTOTYPES_DESCW AS Billto, ";
                }

                sqlSelect_Search.CommandText += @" null as 'Number', null as 'Road', null as 'ServiceCategory', CD11_DESC as 'CustType', null as 'BusinessType', CP02_PRIORITY as 'Sched_Priority' ";

                // Joining on SITE = 0 limits this branch to customers that matched strWhereCust
                // themselves. Customers present only through a matching site produce no CUST row.
                sqlSelect_Search.CommandText += @" FROM CM03 INNER JOIN #Result ON CM03_CUST = CUST AND [SITE] = 0 ";

                sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD11 ON CD11_CODE=CM03_CUSTTYPE ";

                // The date condition sits in the join, not in a WHERE. A suspension dated in the
                // future therefore leaves SuspendReason null without dropping the customer.
                sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD03 ON CD03_CODE=CM03_SUSREA and CM03_SUSDATE <= GETDATE() ";

                sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CP02 ON CP02_CUST=CM03_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";

                sqlSelect_Search.CommandText += @" UNION ALL ";
            }

            sqlSelect_Search.CommandText += @" SELECT CD03_DESC as 'SuspendReason','SITE' AS 'Type', CM04_CUST AS 'Customer', cast(CM04_CUST as varchar) AS 'Customer_Display', CM04_SITE AS 'Site', CM04_SITE AS 'Site_Display', CM04_LEED as 'Leed', null AS 'Service', CM04_NAME AS 'Name/Description', ";

            // When the road field is non-blank after LTRIM, the address is built from number,
            // prefix, road and direction. Otherwise the free-form lines ADD2 to ADD5 are joined
            // with spaces. The number goes through char(10) and rtrim so its padding is removed
            // before the separator.
            sqlSelect_Search.CommandText += @" CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 ";
            sqlSelect_Search.CommandText += @" THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') ";
            sqlSelect_Search.CommandText += @" ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') ";
            sqlSelect_Search.CommandText += @" END AS 'Address/Note', ";

            sqlSelect_Search.CommandText += @" CM04_CITY AS 'City/Note', CM04_EDTE AS 'Closed', CM04_SUSDATE AS 'Suspend', CM03_BILLTO, ";

            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                sqlSelect_Search.CommandText += @" BILLTOTYPES_DESC AS Billto, ";
            }
            else
            {
                sqlSelect_Search.CommandText += @" BILLTOTYPES_DESCW AS Billto, ";
            }

            sqlSelect_Search.CommandText += @" CM04_ANUM as 'Number', CM04_ROAD as 'Road', null as 'ServiceCategory', CD11_DESC as 'CustType', CD01_DESC as 'Business Type', null as 'Sched_Priority' ";

            sqlSelect_Search.CommandText += @" FROM CM04 ";
            // A site is included when #Result holds it directly or holds its customer with SITE 0.
            // CM03 is left joined, so a site with no customer row still appears, with its customer
            // columns null.
            sqlSelect_Search.CommandText += @" INNER JOIN #Result ON CM04_CUST = CUST AND (CM04_SITE = [SITE] OR [SITE] = 0) LEFT OUTER JOIN CM03 ON CM03_CUST = CM04_CUST ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD11 ON CD11_CODE=CM03_CUSTTYPE ";

            sqlSelect_Search.CommandText += @" LEFT JOIN CD01 ON CD01_CODE=CM04_BUCD ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD03 ON CD03_CODE=CM04_SUSREA and CM04_SUSDATE <= GETDATE() LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";

            sqlSelect_Search.CommandText += @" UNION ALL ";
            // Name/Description reads as an optional [C] marker when CM05_COMP is 1, then quantity,
            // size with unit, and the service type text. Each '.00' is stripped, so a quantity
            // that converts to 2.00 shows as 2. City/Note shows CM05_NOT2 while the service has no
            // end date, and otherwise shows that end date in mm/dd/yyyy form (style 101).
            sqlSelect_Search.CommandText += @" SELECT SR.CD03_DESC as 'SuspendReason','SERV' AS 'Type',CM05_CUST AS 'Customer', cast(CM05_CUST as varchar) AS 'Customer_Display', CM05_SITE AS 'Site', CM05_SITE AS 'Site_Display',CM04_LEED as 'Leed', CM05_SERV AS 'Service',  CASE WHEN CM05_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05_SIZE), '.00', '') + ' ' + IsNull(CM05_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Name/Description', CM05_NOT1 AS 'Address/Note', CASE WHEN CM05_EDTE IS NULL THEN CM05_NOT2 ELSE CONVERT(CHAR(10), CM05_EDTE, 101) END AS 'City/Note', CM05_EDTE AS 'Closed', null as 'Suspend', null as CM03_BILLTO, '' AS BILLTO, ";
            sqlSelect_Search.CommandText += @" null as 'Number', null as 'Road', cd50_desc as 'ServiceCategory', cd11_desc as 'CustType', CD01_DESC as 'Business Type', null as 'Sched_Priority' ";
            sqlSelect_Search.CommandText += @" FROM CM05 ";
            // The #Result rule is the same as in the SITE branch: the service's own site, or any
            // site of a whole-customer match. CD03 is joined twice, and only the SR alias, limited
            // to end dates already reached, feeds SuspendReason.
            sqlSelect_Search.CommandText += @" INNER JOIN #Result ON CM05_CUST = CUST AND (CM05_SITE = [SITE] OR [SITE] = 0) 
                                                LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE 
                                                LEFT OUTER JOIN CM04 ON ( CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE )
                                                left join cm03 on cm03_cust=cm04_cust
                                                LEFT JOIN CD01 ON CD01_CODE=CM04_BUCD 
                                                LEFT OUTER JOIN CD03 as CD ON CM05_ECOD = CD.CD03_CODE
                                                left outer join cd50 on cd50_code=cm05_ctg
                                                left outer join cd11 on cd11_code=cm03_custtype
                                                LEFT OUTER JOIN CD03 as SR ON SR.CD03_CODE=CM05_ECOD and CM05_EDTE <= GETDATE() ";

            // Naming the derived table NewTable lets the filters below address the unioned
            // columns, including the Type label each branch sets.
            sqlSelect_Search.CommandText += @" ) NewTable ";

            // The filter is added when any type flag is set, when closed rows must be hidden, or
            // when only service addresses are wanted. The flags are bool, so | gives the same
            // result as || but evaluates every operand.
            if (flagCust | flagSite | flagServ | !flagDisplayClosed | this.flagServiceAddresses == true)
            {

                string strWhere;
                strWhere = " WHERE ";

                strWhere += " ( ";

                // Service-address mode ignores the type flags and keeps only SITE rows. The extra
                // closing parenthesis balances the one opened just above.
                if (this.flagServiceAddresses == true)
                {
                    strWhere += " ( NewTable.Type = 'SITE' ) )";
                }
                else
                {
                    // Each later type is prefixed with OR, so when CUST is off the text starts '(
                    // OR', and the Replace below removes that leading OR. With only SITE and SERV
                    // set, ' WHERE  (  OR ( ..SITE ) OR ( ..SERV ) ) ' becomes ' WHERE  ( ( ..SITE
                    // ) OR ( ..SERV ) ) '.
                    if (flagCust == true)
                    {
                        strWhere += " ( NewTable.Type = 'CUST' ) ";
                    }

                    if (flagSite == true)
                    {
                        strWhere += " OR ( NewTable.Type = 'SITE' ) ";
                    }

                    if (flagServ == true)
                    {
                        strWhere += " OR ( NewTable.Type = 'SERV' ) ";
                    }

                    strWhere += " ) ";
                }

                if (!this.flagDisplayClosed)
                {
                    // Rows with no closing date stay visible, and so do rows closed on a later day
                    // than today. Only rows closed today or earlier are hidden.
                    strWhere += " AND ( NewTable.Closed IS NULL OR NewTable.Closed > @dtToday ) ";
                }

                // The Replace chain removes text left over from unset flags: a leading OR after
                // the opening parenthesis, and an AND directly after WHERE.
                sqlSelect_Search.CommandText += strWhere.Replace("(  OR", "(").Replace("(  ) AND", "AND").Replace("WHERE  AND", "WHERE");
            }

            string orderBy = "";

            // A TxCompany is constructed on each call to read bShowParsedAddress. When that
            // setting and the service-address checkbox are both on, rows within a site are also
            // ordered by the street number column.
            TxCompany company = new TxCompany(true);
            if (company.bShowParsedAddress && chkServiceAddresses.Checked)
                orderBy = " ORDER BY Customer, Site, Number, Service ";
            else
                orderBy = " ORDER BY Customer, Site, Service ";


            // The outer select relabels a CUST or SITE row as CUSTONLINE or SITEONLINE when the
            // left join to OPACCESS found an entry with a positive id. SERV rows keep their label.
            // Only the columns listed here reach whoever reads the result.
            strSQLLeftJoinTopHead = @"select CASE WHEN isnull(OL.OPACCESS_ID,0)>0 and Type='CUST' THEN 'CUSTONLINE' ELSE CASE WHEN isnull(OL.OPACCESS_ID,0)>0 and Type='SITE'  THEN 'SITEONLINE' ELSE Type END END AS Type,Customer,Customer_Display,  Site, Site_Display, Leed,Service,[Name/Description],[Address/Note],[City/Note],Closed,Suspend, CM03_BILLTO, Billto,  Number, Road, ServiceCategory, CustType, SuspendReason, Sched_Priority
                           from 
                            ( ";
            // OPACCESS is filtered to the logged-in company code, with single quotes doubled so
            // the code stays inside its literal; a null code becomes an empty string. CUST rows
            // have a null Site, so isnull maps them to OPACCESS_SITE 0.
            strSQLLeftJoinBottomHead = @") ORIG left join (Select * from MELTEREN_DATA.dbo.OPACCESS where OPACCESS_COMP='" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"') OL on OL.OPACCESS_CUST=ORIG.Customer and OL.OPACCESS_SITE=isnull(ORIG.Site,0)";

            // The order of the pieces matters. The batch head with @dtToday, the CREATE TABLE and
            // the inserts into #Result must precede the select that reads them, and the ORDER BY
            // must close the outermost select.
            sqlSelect_Search.CommandText = strSQLTop +
                                           strSQLLeftJoinTopHead +
                                           sqlSelect_Search.CommandText +
                                           strSQLLeftJoinBottomHead +
                                           orderBy;
        }

        /// <summary>
        /// No key table is used here. whereCust, whereSite and whereServ are appended after each
        /// branch's joins, so any non-empty fragment must start with its own WHERE keyword.
        /// whereAll filters the combined NewTable; any WHERE keyword it contains is removed.
        /// </summary>
        private void MakeSQL(string whereCust,string whereSite, string whereServ, string whereAll)
       {
           DateTime dt = System.DateTime.Today;

            // Header for entire batch/proc
            string strSQLHead = "";

            string strSQLLeftJoinTopHead = "";

            string strSQLLeftJoinBottomHead = "";

            // The head collects every variable declaration, because the branches below refer to
            // @dtToday, @fcty, @vehicleID and @terminalID by name.
            strSQLHead = "declare @dtToday smalldatetime set @dtToday = '" + dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
            if (bFilterbyFacility)
            {
                // The facility code is embedded as a quoted literal with single quotes doubled,
                // and a null strFacility becomes an empty string. The variable is varchar(2), so
                // SQL Server keeps only the first two characters of a longer code.
                strSQLHead = strSQLHead + " declare @fcty varchar(2) set @fcty = '" + (strFacility ?? "").Replace("'", "''") + "'";
            }
            // @vehicleID is declared for any ID of 0 or more, but the vehicle join below is added
            // only when the ID is greater than 0.
            if (iVehicleID > -1)
            {
                strSQLHead = strSQLHead + " declare @vehicleID int set @vehicleID = " + iVehicleID;
            }
            if (bFilterbyTerminalFacility)
            {
                int terminalID;
                // When _strTerminalID does not parse as an integer, @terminalID is set to null
                // rather than to the raw text.
                strSQLHead = strSQLHead + " declare @terminalID int set @terminalID = " + (int.TryParse(_strTerminalID, out terminalID) ? terminalID.ToString() : "null");
            }


            sqlSelect_Search.CommandText =
                   

                   " SELECT * FROM ( ( ";

            if (this.flagServiceAddresses == false)
            {
                sqlSelect_Search.CommandText += @" SELECT CD03_DESC as 'SuspendReason', 'CUST'  AS 'Type',  CM03_CUST AS 'Customer', cast(CM03_CUST as varchar) AS 'Customer_Display', null AS 'Site', null AS 'Site_Display', null AS 'Leed', null AS 'Service', CM03_NAME AS 'Name/Description', CM03_ADD1 AS 'Address/Note', CM03_CITY AS 'City/Note', CM03_CDTE AS 'Closed', CM03_SUSDATE AS 'Suspend', CM03_BILLTO, ";

                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                {
                    sqlSelect_Search.CommandText += @" BILLTOTYPES_DESC AS Billto, ";
                }
                else
                {
                    sqlSelect_Search.CommandText += @" BILLTOTYPES_DESCW AS Billto, ";
                }

                // Every branch lists the same columns in the same order, including ten fld columns
                // per table, with null for columns a branch lacks. A column added to one branch
                // must be added at the same position in the other two.
                sqlSelect_Search.CommandText += @" null as 'Number', null as 'Road', null as 'ServiceCategory', CD11_DESC as 'CustType', null as 'BusinessType', ";

                sqlSelect_Search.CommandText += @" cm03_fld1, cm03_fld2, cm03_fld3, cm03_fld4, cm03_fld5, cm03_fld6, cm03_fld7, cm03_fld8, cm03_fld9, cm03_fld10, ";

                sqlSelect_Search.CommandText += @" null as cm04_fld1, null as cm04_fld2, null as cm04_fld3, null as cm04_fld4, null as cm04_fld5, null as cm04_fld6, null as cm04_fld7, null as cm04_fld8, null as cm04_fld9, null as cm04_fld10, ";

                sqlSelect_Search.CommandText += @" null as cm05_fld1, null as cm05_fld2, null as cm05_fld3, null as cm05_fld4, null as cm05_fld5, null as cm05_fld6, null as cm05_fld7, null as cm05_fld8, null as cm05_fld9, null as cm05_fld10, CP02_PRIORITY as 'Sched_Priority' ";

                sqlSelect_Search.CommandText += " FROM CM03 ";

                sqlSelect_Search.CommandText += " LEFT OUTER JOIN CD11 ON CD11_CODE=CM03_CUSTTYPE ";

                sqlSelect_Search.CommandText += " LEFT OUTER JOIN CD03 ON CD03_CODE=CM03_SUSREA and CM03_SUSDATE <= GETDATE() ";

                // CC01 is joined under the alias CC01_CUST for the customer-level row (null site).
                // None of its columns are selected, so it matters only to conditions in the
                // caller's fragments.
                sqlSelect_Search.CommandText += " LEFT JOIN CC01 CC01_CUST ON CC01_CUST.CC01_CUST = CM03_CUST AND CC01_CUST.CC01_SITE is null ";

                sqlSelect_Search.CommandText += " LEFT JOIN CP02 ON CP02_CUST = CM03_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";

                // The facility join keeps only customers returned by the derived table x. That
                // means customers with a current contract for @fcty, customers with a current
                // contract that has no facility row, and, through the cross join with cm03, every
                // customer whenever a current customer-less rate exists for @fcty or for all
                // facilities. A contract is current when its start is not after now and its end is
                // null or not before now. This filter limits only the CUST branch.
                if (bFilterbyFacility)
                {
                    sqlSelect_Search.CommandText += "INNER JOIN( \r\n" +
                    "--If you have a contract linked to this specific facility then you should show up\r\n\r\n" +
                            "                             select distinct lf10h_cust, lf10f_fcty from lf10f\r\n" +
                            "\t\t\t\t\t\t\t left join LF10H on lf10f_cid = lf10h_id\r\n" +
                            "\t\t\t\t\t\t\t where lf10h_cust is not null and lf10f_fcty = @fcty and LF10H_SDTE <= getdate() and (LF10H_EDTE >= getdate() or LF10H_EDTE IS NULL)\r\n" +
                            "\r\n" +
                            "\t\t\t\t\t\t\t union  \r\n" +
                            "\r\n" +
                            "-- if you have a contract that is for ALL facilities then you should show up \r\n" +
                            "\r\n" +
                            "\t\t\t\t\t\t\t select distinct lf10h_cust, @fcty from lf10h\r\n" +
                            "\t\t\t\t\t\t\t left join LF10F on lf10f_cid = lf10h_id\r\n" +
                            "\t\t\t\t\t\t\t where lf10f_fcty is null and LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)\r\n" +
                            "\r\n" +
                            "\t\t\t\t\t\t\t union   \r\n" +
                            "\r\n" +
                            "\r\n" +
                            "\t\t\t\t\t\t\t -- if you have no contracts then you should show up if there is a gate rate for the facility\r\n" +
                            "\r\n" +
                            "\t\t\t\t\t\t\t select distinct cm03_cust, @fcty from cm03\r\n" +
                            "\t\t\t\t\t\t\t cross join (\t\t\t\t\t\t\t \r\n" +
                            "\t\t\t\t\t\t\t select * from LF10h \r\n" +
                            "\t\t\t\t\t\t\t left join LF10F on lf10f_cid = lf10h_id \r\n" +
                            "\t\t\t\t\t\t\t where lf10f_fcty = @fcty and LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)\r\n" +
                            "\t\t\t\t\t\t\t and lf10h_cust is null\t\t\t\t\t\t\t\t \r\n" +
                            "\t\t\t\t\t\t\t union \r\n" +
                            "\t\t\t\t\t\t\t select * from LF10h \r\n" +
                            "\t\t\t\t\t\t\t left join LF10F on lf10f_cid = lf10h_id\r\n" +
                            "\t\t\t\t\t\t\t where lf10f_fcty is null and LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)\r\n" +
                            "\t\t\t\t\t\t\t and lf10h_cust is null\t\t\r\n" +
                            "\t\t\t\t\t\t\t )lf10h \r\n" +
                            "\t\t\t\t\t\t\t where lf10h_id is not null )x ON CM03_CUST = x.lf10h_cust ";
                }

                // This uses the same three-part rule as the facility join, with facilities taken
                // from the TF01 rows for @terminalID. The second column differs between the union
                // parts, so one customer can come out of x more than once. The DISTINCT in the
                // outer select removes the repeated rows that this produces.
                if (bFilterbyTerminalFacility)
                {
                    sqlSelect_Search.CommandText += @"INNER JOIN( 
                    --If you have a contract linked to this terminal's facility then you should show up

                    select distinct lf10h_cust, lf10f_fcty from lf10f
                    left join LF10H on lf10f_cid = lf10h_id
                    inner join (select * from tf01 WHERE TF01_TERM = @terminalID) tf01 on tf01_fcty=lf10f_fcty
                    where lf10f_fcty is not null and lf10f_fcty = tf01_fcty and LF10H_SDTE <= getdate() and (LF10H_EDTE >= getdate() or LF10H_EDTE IS NULL)

					union   

                    -- if you have a contract that is for ALL facilities then you should show up 

					select distinct lf10h_cust, lf10f_fcty  from lf10h
					left join LF10F on lf10f_cid = lf10h_id
					where lf10f_fcty is null and LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)

					union  


                    -- if you have no contracts then you should show up if there is a gate rate for the facility

					select distinct cm03_cust, '' from cm03
					cross join (							 
					select * from LF10h 
					left join LF10F on lf10f_cid = lf10h_id 
                    inner join (select * from tf01 WHERE TF01_TERM = @terminalID) tf01 on tf01_fcty=lf10f_fcty
					where LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)
					and lf10h_cust is null								 
					union 
					select * from LF10h 
					left join LF10F on lf10f_cid = lf10h_id
                    inner join (select * from tf01 WHERE TF01_TERM = @terminalID) tf01 on tf01_fcty=lf10f_fcty
					where lf10f_fcty is null and LF10H_SDTE <= getdate() and (LF10H_EDTE >=getdate() or LF10H_EDTE IS NULL)
					and lf10h_cust is null		
					)lf10h 
					where lf10h_id is not null )x ON CM03_CUST = x.lf10h_cust ";
                }

                // The left join's condition depends only on @vehicleID, so every customer is
                // paired with each customer linked to the vehicle through TR01LF or TR01LFC. The
                // CM03_CUST = TR01LFC_CUST test added next keeps only the linked customers.
                if(iVehicleID > 0)
                {
                    sqlSelect_Search.CommandText += @" LEFT JOIN (select TR01LF_ID as TR01LFC_TID, TR01LF_CUST as TR01LFC_CUST from TR01LF where TR01LF_ID = @vehicleID and TR01LF_CUST is not null union select TR01LFC_TID, TR01LFC_CUST from TR01LFC where TR01LFC_TID = @vehicleID)TR01LFC ON TR01LFC_TID = @vehicleID ";


                    // whereCust is expected to begin with WHERE, so the vehicle test is joined to
                    // it with AND. An empty whereCust gets a WHERE of its own.
                    if(whereCust.Length > 0)
                    {
                        sqlSelect_Search.CommandText += whereCust + " AND CM03_CUST = TR01LFC_CUST ";
                    }
                    else
                    {
                        sqlSelect_Search.CommandText += " WHERE CM03_CUST = TR01LFC_CUST ";
                    }
                }
                else
                {
                    sqlSelect_Search.CommandText += whereCust;
                }

                sqlSelect_Search.CommandText += " ) UNION ALL( ";
            }

            // The SITE branch has no facility, terminal or vehicle filter; whereSite alone limits
            // it.
            sqlSelect_Search.CommandText += " SELECT CD03_DESC as 'SuspendReason','SITE' AS 'Type',CM04_CUST  AS 'Customer',cast(CM04_CUST as varchar) AS 'Customer_Display', CM04_SITE AS 'Site',  cast(CM04_SITE as varchar) AS 'Site_Display', CM04_LEED as 'Leed', null AS 'Service', CM04_NAME AS 'Name/Description', ";

            sqlSelect_Search.CommandText += @" CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 ";
            sqlSelect_Search.CommandText += @" THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') ";
            sqlSelect_Search.CommandText += @" ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') ";
            sqlSelect_Search.CommandText += @" END AS 'Address/Note', ";

            sqlSelect_Search.CommandText += @" CM04_CITY AS 'City/Note', CM04_EDTE AS 'Closed', CM04_SUSDATE AS 'Suspend', CM03_BILLTO, ";

            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                sqlSelect_Search.CommandText += @" BILLTOTYPES_DESC AS Billto, ";
            }
            else
            {
                sqlSelect_Search.CommandText += @" BILLTOTYPES_DESCW AS Billto, ";
            }

            sqlSelect_Search.CommandText += @" CM04_ANUM as 'Number', CM04_ROAD as 'Road', null as 'ServiceCategory', CD11_DESC AS 'CustType', CD01_DESC as 'BusinessType', ";

            sqlSelect_Search.CommandText += @" cm03_fld1, cm03_fld2, cm03_fld3, cm03_fld4, cm03_fld5, cm03_fld6, cm03_fld7, cm03_fld8, cm03_fld9, cm03_fld10, ";

            sqlSelect_Search.CommandText += @" cm04_fld1, cm04_fld2, cm04_fld3, cm04_fld4, cm04_fld5, cm04_fld6, cm04_fld7, cm04_fld8, cm04_fld9, cm04_fld10, ";

            sqlSelect_Search.CommandText += @" null as cm05_fld1, null as cm05_fld2, null as cm05_fld3, null as cm05_fld4, null as cm05_fld5, null as cm05_fld6, null as cm05_fld7, null as cm05_fld8, null as cm05_fld9, null as cm05_fld10, null as 'Sched_Priority' ";

            sqlSelect_Search.CommandText += @" FROM CM04 ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CM03 ON CM04_CUST = CM03_CUST ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD11 ON CD11_CODE=CM03_CUSTTYPE  LEFT JOIN CD01 ON CD01_CODE = CM04_BUCD ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD03 ON CD03_CODE=CM04_SUSREA and CM04_SUSDATE <= GETDATE() ";
            // CC01 is joined twice, as CC01_CUST for the customer-level row and as CC01_SITE for
            // this site's row, without selecting any of its columns. These aliases exist only for
            // conditions in whereSite.
            sqlSelect_Search.CommandText += @" LEFT JOIN CC01 CC01_CUST ON CC01_CUST.CC01_CUST = CM03_CUST AND CC01_CUST.CC01_SITE IS NULL ";
            sqlSelect_Search.CommandText += @" LEFT JOIN CC01 CC01_SITE ON CC01_SITE.CC01_CUST = CM04_CUST AND CC01_SITE.CC01_SITE = CM04_SITE LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
            sqlSelect_Search.CommandText += whereSite;

            sqlSelect_Search.CommandText += "\t) UNION ALL( ";

            // Name/Description and City/Note are formed the same way as in the SERV branch of
            // MakeSQLAddress. SuspendReason comes from the SR alias, which is joined with the
            // end-date test.
            sqlSelect_Search.CommandText += " SELECT SR.CD03_DESC as 'SuspendReason','SERV' AS 'Type', CM05_CUST AS 'Customer',cast(CM05_CUST as varchar) AS 'Customer_Display', CM05_SITE AS 'Site',  cast(CM05_SITE as varchar) AS 'Site_Display', CM04_LEED as 'Leed', CM05_SERV AS 'Service',  CASE WHEN CM05_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05_SIZE), '.00', '') + ' ' + IsNull(CM05_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Name/Description', CM05_NOT1 AS 'Address/Note', CASE WHEN CM05_EDTE IS NULL THEN CM05_NOT2 ELSE CONVERT(CHAR(10), CM05_EDTE, 101) END AS 'City/Note', CM05_EDTE AS 'Closed', null as 'Suspend', null as CM03_BILLTO, '' AS BILLTO, ";

            sqlSelect_Search.CommandText += @" null as 'Number', null as 'Road', cd50_desc as 'ServiceCategory', CD11_DESC AS 'CustType', CD01_DESC as 'BusinessType', ";

            sqlSelect_Search.CommandText += @" cm03_fld1, cm03_fld2, cm03_fld3, cm03_fld4, cm03_fld5, cm03_fld6, cm03_fld7, cm03_fld8, cm03_fld9, cm03_fld10, ";

            sqlSelect_Search.CommandText += @" cm04_fld1,  cm04_fld2,  cm04_fld3,  cm04_fld4,  cm04_fld5,  cm04_fld6,  cm04_fld7,  cm04_fld8,  cm04_fld9,  cm04_fld10, ";

            sqlSelect_Search.CommandText += @" cm05_fld1,  cm05_fld2,  cm05_fld3,  cm05_fld4,  cm05_fld5,  cm05_fld6,  cm05_fld7,  cm05_fld8,  cm05_fld9,  cm05_fld10, null as 'Sched_Priority' ";

            sqlSelect_Search.CommandText += @" FROM CM05 ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CM03 ON CM05_CUST = CM03_CUST ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CM04 ON ( CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE ) ";

            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE ";
            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD50 ON CD50_CODE=CM05_CTG ";
            // The CD alias is not selected; only conditions in whereServ can use it.
            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD03 as CD ON CM05_ECOD = CD.CD03_CODE ";
            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD11 ON CD11_CODE=CM03_CUSTTYPE  LEFT JOIN CD01 ON CD01_CODE = CM04_BUCD ";
            sqlSelect_Search.CommandText += @" LEFT OUTER JOIN CD03 as SR ON SR.CD03_CODE=CM05_ECOD and CM05_EDTE <= GETDATE() ";
            sqlSelect_Search.CommandText += @" LEFT JOIN CC01 CC01_CUST ON CC01_CUST.CC01_CUST = CM03_CUST AND CC01_CUST.CC01_SITE IS NULL ";
            // These CC01 aliases, like the ones in the SITE branch, serve only conditions in
            // whereServ.
            sqlSelect_Search.CommandText += @" LEFT JOIN CC01 CC01_SITE ON CC01_SITE.CC01_CUST = CM04_CUST AND CC01_SITE.CC01_SITE = CM04_SITE ";

            sqlSelect_Search.CommandText += whereServ;

            sqlSelect_Search.CommandText += @" ) ) NewTable ";

            // whereAll always becomes a non-empty clause that drops customer numbers of 0 and
            // below. Every occurrence of WHERE in the caller's text is removed before it is
            // parenthesised. For example, " WHERE cm03_fld1 = 'A'" becomes " WHERE
            // NewTable.Customer > 0 AND ( cm03_fld1 = 'A') ". The fld columns exist in NewTable
            // for such filters, but the outer select does not return them.
            whereAll = whereAll == "" ? " WHERE NewTable.Customer > 0 " : " WHERE NewTable.Customer > 0 AND ("+whereAll.Replace("WHERE","")+") ";

            sqlSelect_Search.CommandText += whereAll;


            if (flagCust | flagSite | flagServ | !flagDisplayClosed | this.flagServiceAddresses == true)
            {

                string strWhere;
                // whereAll is never empty at this point, so the flag filter always starts with
                // AND.
                if (whereAll.Length == 0)
                {
                    strWhere = " WHERE ";
                }
                else
                {
                    strWhere = " AND ";
                }

                strWhere += " ( ";

                if (this.flagServiceAddresses == true)
                {
                    strWhere += " ( NewTable.Type = 'SITE' )  )";
                }
                else
                {
                    if (flagCust == true)
                    {
                        strWhere += " ( NewTable.Type = 'CUST' )  ";
                    }

                    if (flagSite == true)
                    {
                        strWhere += " OR ( NewTable.Type = 'SITE' )  ";
                    }

                    if (flagServ == true)
                    {
                        strWhere += " OR ( NewTable.Type = 'SERV' ) ";
                    }

                    strWhere += " ) ";
                }

                if (!this.flagDisplayClosed)
                {
                    strWhere += " AND ( NewTable.Closed IS NULL OR NewTable.Closed > @dtToday ) ";
                }

                // The last Replace handles the case where no type flag is set. ' AND  (  )  AND (
                // NewTable.Closed ... ) ' collapses to ' AND ( NewTable.Closed ... ) ', which
                // leaves only the closed-date filter.
                sqlSelect_Search.CommandText += strWhere.Replace("(  OR", "(").Replace("(  ) AND", "AND").Replace("WHERE  AND", "WHERE").Replace(" AND  (  )  AND ", " AND ");
            }

            string orderBy = "";

            TxCompany company = new TxCompany(true);
            if (company.bShowParsedAddress && chkServiceAddresses.Checked)
                orderBy = " ORDER BY Customer, Site, Number, Service ";
            else
                orderBy = " ORDER BY Customer, Site, Service ";


            // This outer select is DISTINCT and also returns BusinessType. Identical rows, such as
            // a customer joined to several matching rows, therefore appear once.
            strSQLLeftJoinTopHead = @"select distinct CASE WHEN isnull(OL.OPACCESS_ID,0)>0 and Type='CUST' THEN 'CUSTONLINE' ELSE CASE WHEN isnull(OL.OPACCESS_ID,0)>0 and Type='SITE'  THEN 'SITEONLINE' ELSE Type END END AS Type,Customer,Customer_Display, Site,Site_Display, Leed,Service,[Name/Description],[Address/Note],[City/Note],Closed,Suspend, CM03_BILLTO, Billto,  Number, Road, ServiceCategory, CustType, SuspendReason, BusinessType, Sched_Priority
                            from 
                            ( ";
            // This is the same company-scoped OPACCESS join as in MakeSQLAddress, with the same
            // quote doubling and the same site 0 mapping for CUST rows.
            strSQLLeftJoinBottomHead = @") ORIG left join (Select * from MELTEREN_DATA.dbo.OPACCESS where OPACCESS_COMP='" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"') OL on OL.OPACCESS_CUST=ORIG.Customer and OL.OPACCESS_SITE=isnull(ORIG.Site,0)";

            // The head goes first so that every declared variable exists before the select that
            // uses it. The ORDER BY closes the outermost select.
            sqlSelect_Search.CommandText = strSQLHead +
                                           strSQLLeftJoinTopHead +
                                           sqlSelect_Search.CommandText +
                                           strSQLLeftJoinBottomHead +
                                           orderBy;
       }

        #endregion
    }
}
