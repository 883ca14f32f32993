/*
 * Builds the data for one contract's printed report by running several SQL queries against the
 * company database and collecting their results as named tables in a single DataSet. The
 * constructor stores the contract id and sets up the report object, an empty typed data set, the
 * report file name and the default-report flag. CustomizeReport then fills the tables "CONTH",
 * "CONTD", "CONTCOL" and "CONTRATE" in that order, each filtered by the same contract id. A count
 * query decides whether the detail rates come from CONTRATEAM or CONTRATE. At the end the number
 * of CONTCOL rows is passed to the report as "Columns", and the filled DataSet replaces
 * ReportDataSet.
 */
using System;
using System.Data;
using System.Linq;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportContract
{
    /// <summary>
    /// Report for a single contract; the base class holds the report object, data set, file name
    /// and default flag that the constructor fills in.
    /// </summary>
    public class Report_Contract : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Contract key used in the WHERE clause of every query; it is an int, so it is always
        /// appended to the SQL as plain digits.
        /// </summary>
        private readonly int _contractId;
        
        /// <summary>
        /// Only stores the id and configures the report; no database work happens until
        /// CustomizeReport is called.
        /// </summary>
        public Report_Contract(int contractId)
        {
            _contractId = contractId;
            CrystalReport = new CrystalReport_Contract();
            // Starts as an empty typed set; CustomizeReport later replaces it with the DataSet it
            // builds.
            ReportDataSet = new Dataset_Contract();
            ReportFileName = "CrystalReport_Contract.rpt";
            // Copied once, when the object is built, so a later change to
            // CustReport.bDefault_Contract does not reach this instance.
            bDefaultReport = CustReport.bDefault_Contract;
        }

        /// <summary>
        /// Runs four queries in order and returns true once ReportDataSet holds all of their
        /// tables; database exceptions are not caught here and reach the caller.
        /// </summary>
        public override bool CustomizeReport()
        {   
            // Header query for the contract, one row per CONTH_ID. Each customer field comes from
            // CM03 when CONTH_CUST is set and from CONTPROSPECT otherwise, and each site field
            // comes from CM04 or CONTSITE depending on CONTH_SITE; CustomerProspect and
            // SiteProspect are 1 when the prospect branch was used. Addresses join street, city
            // and state and skip empty parts, so street '12 Main', city '' and state 'ON' give '12
            // Main, ON'. Because of the CROSS JOIN, the header table comes back empty if no sy03
            // row matches the logged-in company code.
            string SQLCmd = @"SELECT
	                   CONTH_ID,
	                   CONTH_NUMB,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN CM03_CUST
		                  ELSE CONTPROSPECT_PROSPECT
	                   END AS CustomerNumber,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN CM03_NAME
		                  ELSE CONTPROSPECT_NAME
	                   END AS CustomerName,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN ISNULL(CM03_ADD1,'') + CASE WHEN ISNULL(CM03_CITY,'') <> '' THEN ', ' + CM03_CITY ELSE '' END + CASE WHEN ISNULL(CM03_STAT,'') <> '' THEN ', ' + CM03_STAT ELSE '' END
		                  ELSE ISNULL(CONTPROSPECT_ADD1,'') + CASE WHEN ISNULL(CONTPROSPECT_CITY,'') <> '' THEN ', ' + CONTPROSPECT_CITY ELSE '' END + CASE WHEN ISNULL(CONTPROSPECT_STAT,'') <> '' THEN ', ' + CONTPROSPECT_STAT ELSE '' END
	                   END AS CustomerAddress,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN CM03_PZIP
		                  ELSE CONTPROSPECT_PZIP
	                   END AS CustomerZipCode,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN CM03_PHON
		                  ELSE CONTPROSPECT_PHON
	                   END AS CustomerPhone,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN CM03_FAX
		                  ELSE CONTPROSPECT_FAX
	                   END AS CustomerFax,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN ISNULL(customerContact.CC01_FNAME, '') + ISNULL(' ' + customerContact.CC01_MNAME, '') + ISNULL(' ' + customerContact.CC01_LNAME, '')
		                  ELSE CONTPROSPECT_CONTACT
	                   END AS CustomerContact,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN customerContact.CC01_MOBILE
		                  ELSE CONTPROSPECT_PHON
	                   END AS CustomerContactCell,
	                   CASE
		                  WHEN CONTH_CUST IS NOT NULL THEN customerContact.CC01_EMAIL
		                  ELSE CONTPROSPECT_EMAIL
	                   END AS CustomerContactEmail,
	                   CAST(CASE
		                  WHEN CONTH_RENEWFROM IS NOT NULL THEN 1
		                  ELSE 0
	                   END AS BIT) AS Renewed,
	                   CONTH_COMMENTS,
	                   CONTH_EFFCDATE,
	                   CONTH_STARTDATE,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CM04_SITE
		                  ELSE CONTSITE_SITE
	                   END AS SiteNumber,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CM04_NAME
		                  ELSE CONTSITE_NAME
	                   END AS SiteName,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CASE
						  WHEN RTRIM(ISNULL(CM04_ROAD, '')) <> '' THEN 
						  LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CM04_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CM04_ANUM, '') <> '' AND LTRIM(ISNULL(CM04_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CM04_UNIT, ''))) + ' ' + ISNULL(CM04_SPFX, ''))) + ' ' + CM04_ROAD) + ' ' + ISNULL(CM04_NESW, '')))
						  ELSE ISNULL(CM04_ADD2,'')
	                       END + CASE WHEN ISNULL(CM04_CITY,'') <> '' THEN ', ' + CM04_CITY ELSE '' END + CASE WHEN ISNULL(CM04_STAT,'') <> '' THEN ', ' + CM04_STAT ELSE '' END
		                  ELSE CASE
		WHEN RTRIM(ISNULL(CONTSITE_ROAD, '')) <> '' THEN 
		LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CONTSITE_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CONTSITE_ANUM, '') <> '' AND LTRIM(ISNULL(CONTSITE_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CONTSITE_UNIT, ''))) + ' ' + ISNULL(CONTSITE_SPFX, ''))) + ' ' + CONTSITE_ROAD) + ' ' + ISNULL(CONTSITE_NESW, '')))
		ELSE ISNULL(CONTSITE_ADD1,'')
	END + CASE WHEN ISNULL(CONTSITE_CITY,'') <> '' THEN ', ' + CONTSITE_CITY ELSE '' END + CASE WHEN ISNULL(CONTSITE_STAT,'') <> '' THEN ', ' + CONTSITE_STAT ELSE '' END
	                   END AS SiteAddress,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CM04_PZIP
		                  ELSE CONTSITE_PZIP
	                   END AS SiteZipCode,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CM04_PHON
		                  ELSE CONTSITE_PHON
	                   END AS SitePhone,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN CM04_FAX
		                  ELSE CONTSITE_FAX
	                   END AS SiteFax,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN ISNULL(siteContact.CC01_FNAME, '') + ISNULL(' ' + siteContact.CC01_MNAME, '') + ISNULL(' ' + siteContact.CC01_LNAME, '')
		                  ELSE CONTSITE_CONTACT
	                   END AS SiteContact,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN siteContact.CC01_MOBILE
		                  ELSE CONTSITE_PHON
	                   END AS SiteContactCell,
	                   CASE
		                  WHEN CONTH_SITE IS NOT NULL THEN siteContact.CC01_EMAIL
		                  ELSE CONTSITE_EMAIL
	                   END AS SiteContactEmail,
	                   CONTH_CREATEUSER,
	                   CONTH_CREATIONDATE,
	                   CD07_DESC AS SalesRep,
	                   CD34P_DESC AS [Status],
	                   CONTH_PONUM,
	                   CONTH_EXPIRYDATE,
	                   CONTH_GUARANTEEDDATE,
	                   CONTH_CUSTOMERPRINTNAME,
	                   CONTH_CUSTOMERTITLE,
	                   CONTH_CUSTOMERSIGNDATE,
	                   CONTH_PRINTCOPIES,
	                   CONTH_APPROVEDBY,
	                   CONTH_APPROVEDATE,
	                   CONTH_ESTREV,
	                   CONTLEGALSETUP_TEXT, 
                    SY03_PHON, 
                    SY03_FAX, 
                    SY03_EMAIL, 
                    SY03_NAME,
    	            CAST(CASE
		              WHEN CONTH_CUST IS NOT NULL THEN 0
		              ELSE 1
	               END as bit) AS CustomerProspect,
	               CAST(CASE
		              WHEN CONTH_SITE IS NOT NULL THEN 0
		              ELSE 1
	               END as bit) AS SiteProspect,
                    SY03_ADD1,
                    SY03_ADD2,
                    SY03_CITY,
                    SY03_STAT,
                    SY03_PZIP,
                    SY03_WEBSITE
                FROM
	                CONTH
                    CROSS JOIN ( select SY03_PHON, SY03_FAX, SY03_EMAIL, SY03_NAME, SY03_ADD1, SY03_ADD2, SY03_CITY, SY03_STAT, SY03_PZIP, SY03_WEBSITE FROM melteren_data.dbo.sy03 where SY03_CODE = '" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"') a
	                LEFT JOIN CONTLEGALSETUP ON CONTLEGALSETUP_ID = CONTH_LEGALID
	                LEFT JOIN cd34p ON CD34P_CODE = CONTH_STATUS
	                LEFT JOIN cd07 ON CD07_CODE = CONTH_SALESREP
	                LEFT JOIN CM03 ON CM03_CUST = CONTH_CUST
	                LEFT JOIN CM04 ON CM04_CUST = CONTH_CUST
		                AND CM04_SITE = CONTH_SITE
	                LEFT JOIN CONTSITE ON (CONTSITE_CUST = CONTH_CUST
		                OR CONTSITE_PROSPECT = CONTH_PROSPECT)
		                AND CONTSITE_SITE = CONTH_PROSSITE
	                LEFT JOIN CONTPROSPECT ON CONTPROSPECT_PROSPECT = CONTH_PROSPECT
	                LEFT JOIN CC01 AS customerContact ON customerContact.CC01_NUM = CM03_CONT
	                LEFT JOIN CC01 AS siteContact ON siteContact.CC01_NUM = CM04_CONT
                WHERE 
                    CONTH_ID = " + _contractId;
            // Creates the DataSet with the header result as table "CONTH"; the later queries add
            // their tables to this same set.
            DataSet dsContract = dbCompany.GetDataSet(SQLCmd, "CONTH");

            // True when at least one detail line of this contract has a CONTRATEAM row. COUNT(*)
            // returns an int, so the cast succeeds, and a result of 0 selects CONTRATE as the rate
            // source below.
            bool bContractWasRenewed = (int)dbCompany.ExcuteScalar("SELECT COUNT(*) FROM CONTD JOIN CONTRATEAM ON CONTRATEAM_DETAILLINK = CONTD_ID WHERE CONTD_LINK = " + _contractId) > 0;
            // Collapses CONTRATEAM into one row per detail link, column link and rate number by
            // using DISTINCT and correlated subqueries. The subqueries match on detail link and
            // number only, not on column link. Each FOR XML PATH('') subquery joins all matching
            // codes into one string, and STUFF removes the leading separator: two characters for
            // ', ' and one for CHAR(10). For example, activity 'A' at rate 10 with UOM 'T' and cap
            // 3 gives a RATEDESC line 'A - $10/T (3)', with one such line per code.
            string rate_query = @"SELECT DISTINCT
	                1 as CONTRATEAM_ID,
	                CONTRATEAM_DETAILLINK,
                    CONTRATEAM_COLUMNLINK,
	                CONTRATEAM_NUMB,
	                STUFF((SELECT ', ' + ISNULL(CONTRATEAM_ACTICODE, CONTRATEAM_MATLCODE) + ' - $' + CAST(CONTRATEAM_RATE AS NVARCHAR(21)) FROM CONTRATEAM T1 WHERE T1.CONTRATEAM_DETAILLINK = T2.CONTRATEAM_DETAILLINK AND T1.CONTRATEAM_NUMB = T2.CONTRATEAM_NUMB FOR XML PATH ('')), 1, 2, '') AS CONTRATEAM_RATE,
	                STUFF((SELECT ', ' + ISNULL(CONTRATEAM_ACTICODE, CONTRATEAM_MATLCODE) + ' - ' + CAST(ISNULL(CONTRATEAM_CAP,0) AS NVARCHAR(21)) FROM CONTRATEAM T1 WHERE T1.CONTRATEAM_DETAILLINK = T2.CONTRATEAM_DETAILLINK AND T1.CONTRATEAM_NUMB = T2.CONTRATEAM_NUMB FOR XML PATH ('')), 1, 2, '') AS CONTRATEAM_CAP,
	                STUFF((SELECT ', ' + ISNULL(CONTRATEAM_ACTICODE, CONTRATEAM_MATLCODE) + ' - ' + ISNULL(CONTRATEAM_UOM, '') FROM CONTRATEAM T1 WHERE T1.CONTRATEAM_DETAILLINK = T2.CONTRATEAM_DETAILLINK AND T1.CONTRATEAM_NUMB = T2.CONTRATEAM_NUMB FOR XML PATH ('')), 1, 2, '') AS CONTRATEAM_UOM,
                    STUFF((SELECT CHAR(10) + ISNULL(CONTRATEAM_ACTICODE, CONTRATEAM_MATLCODE) + ' - $' + CAST(CONTRATEAM_RATE AS NVARCHAR(21)) + CASE WHEN CONTRATEAM_UOM IS NULL THEN '' ELSE '/' + CAST(CONTRATEAM_UOM AS NVARCHAR(MAX)) END + CASE WHEN CONTRATEAM_CAP IS NULL THEN '' ELSE ' (' + CAST(CONTRATEAM_CAP AS NVARCHAR(MAX)) + ')' END FROM CONTRATEAM T1 WHERE T1.CONTRATEAM_DETAILLINK = T2.CONTRATEAM_DETAILLINK AND T1.CONTRATEAM_NUMB = T2.CONTRATEAM_NUMB FOR XML PATH ('')), 1, 1, '') AS CONTRATEAM_RATEDESC
                FROM
	                CONTRATEAM T2";

            // Detail query with three placeholders: {0} is the rate table prefix, {1} is the row
            // source for that table, and {2} is the contract id. There are seven fixed rate slots,
            // joined on rate number 1 through 7, so a rate numbered 8 or higher does not appear
            // here. When CONTD_WEEK is 99, Frequency gets CONTD_WDFREQ as a prefix, for example 3
            // and 'X' give '3 X'. Each day flag is one character of CONTD_SCHEDULEDDAYS, so
            // '0111110' sets Monday to Friday. In the CONTRATE case an empty CONTRATE_RATEDESC
            // column is added so that the RATEDESC reference in each slot's CASE still resolves,
            // even though the text comparison then always takes the ELSE branch.
            SQLCmd =  string.Format(@"SELECT
                    CD05_DESC as ServiceType,
                    CONTD_QTY as Quantity,
                    CAST(CONTD_SIZE as NVARCHAR) + ' ' + CONTD_UOM as Size,
                    CONTD_COMP as Compacted,
                    CONTD_COWN as Own,
                    CASE
	                   WHEN CONTD_WEEK = 99 THEN CAST(CONTD_WDFREQ AS NVARCHAR) + ' ' + WEEKCODE_DESC
	                   ELSE WEEKCODE_DESC
                    END AS Frequency,
                    CONTD_DEMDAYS as DemmurageDays,
                    CONTD_DEMRATE as DemmurageRate,
                    CONTD_POREQ as PORequired,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 1, 1) AS BIT) AS Sunday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 2, 1) AS BIT) AS Monday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 3, 1) AS BIT) AS Tuesday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 4, 1) AS BIT) AS Wednesday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 5, 1) AS BIT) AS Thursday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 6, 1) AS BIT) AS Friday,
                    CAST(SUBSTRING(CONTD_SCHEDULEDDAYS, 7, 1) AS BIT) AS Saturday,
                    CONTCOL1.CONTCOL_NAME as COLUMN1_NAME,
                    COLUMN1.{0}_RATE AS COLUMN1_RATE,
                    CAST(COLUMN1.{0}_CAP as NVARCHAR) + ' ' +  COLUMN1.{0}_UOM AS COLUMN1_CAP,
                    CONTCOL1.CONTCOL_NAME + CASE CONTCOL1.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN1_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN1.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN1.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN1.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN1.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN1.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN1.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN1_RATEDESC,
                    CONTCOL2.CONTCOL_NAME as COLUMN2_NAME,
                    COLUMN2.{0}_RATE AS COLUMN2_RATE,
                    CAST(COLUMN2.{0}_CAP as NVARCHAR) + ' ' +  COLUMN2.{0}_UOM AS COLUMN2_CAP,
                    CONTCOL2.CONTCOL_NAME + CASE CONTCOL2.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN2_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN2.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN2.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN2.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN2.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN2.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN2.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN2_RATEDESC,
                    CONTCOL3.CONTCOL_NAME as COLUMN3_NAME,
                    COLUMN3.{0}_RATE AS COLUMN3_RATE,
                    CAST(COLUMN3.{0}_CAP as NVARCHAR) + ' ' +  COLUMN3.{0}_UOM AS COLUMN3_CAP,
                    CONTCOL3.CONTCOL_NAME + CASE CONTCOL3.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN3_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN3.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN3.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN3.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN3.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN3.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN3.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN3_RATEDESC,
                    CONTCOL4.CONTCOL_NAME as COLUMN4_NAME,
                    COLUMN4.{0}_RATE AS COLUMN4_RATE,
                    CAST(COLUMN4.{0}_CAP as NVARCHAR) + ' ' +  COLUMN4.{0}_UOM AS COLUMN4_CAP,
                    CONTCOL4.CONTCOL_NAME + CASE CONTCOL4.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN4_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN4.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN4.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN4.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN4.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN4.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN4.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN4_RATEDESC,
                    CONTCOL5.CONTCOL_NAME as COLUMN5_NAME,
                    COLUMN5.{0}_RATE AS COLUMN5_RATE,
                    CAST(COLUMN5.{0}_CAP as NVARCHAR) + ' ' +  COLUMN5.{0}_UOM AS COLUMN5_CAP,
                    CONTCOL5.CONTCOL_NAME + CASE CONTCOL5.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN5_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN5.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN5.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN5.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN5.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN5.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN5.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN5_RATEDESC,
                    CONTCOL6.CONTCOL_NAME as COLUMN6_NAME,
                    COLUMN6.{0}_RATE AS COLUMN6_RATE,
                    CAST(COLUMN6.{0}_CAP as NVARCHAR) + ' ' +  COLUMN6.{0}_UOM AS COLUMN6_CAP,
                    CONTCOL6.CONTCOL_NAME + CASE CONTCOL6.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN6_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN6.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN6.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN6.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN6.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN6.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN6.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN6_RATEDESC,
                    CONTCOL7.CONTCOL_NAME as COLUMN7_NAME,
                    COLUMN7.{0}_RATE AS COLUMN7_RATE,
                    CAST(COLUMN7.{0}_CAP as NVARCHAR) + ' ' +  COLUMN7.{0}_UOM AS COLUMN7_CAP,
                    CONTCOL7.CONTCOL_NAME + CASE CONTCOL7.CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as COLUMN7_DESC,
                    CASE WHEN '{0}' = 'CONTRATEAM' THEN 
						COLUMN7.{0}_RATEDESC
					ELSE
						'$' + CAST(COLUMN7.{0}_RATE AS NVARCHAR(MAX)) + 
						CASE
							WHEN COLUMN7.{0}_UOM IS NULL THEN ''
							ELSE '/' + CAST(COLUMN7.{0}_UOM AS NVARCHAR(MAX))
						END + 
						CASE
							WHEN COLUMN7.{0}_CAP IS NULL THEN ''
							ELSE ' (' + CAST(COLUMN7.{0}_CAP AS NVARCHAR(MAX)) + ')'
						END 
					END as COLUMN7_RATEDESC,
                    CONTD_MAXL AS MaxLifts
                FROM
                    CONTD
                    LEFT JOIN CD04 cd04 on CD04_CODE = CONTD_UOM
                    LEFT JOIN CD05 on CD05_CODE = CONTD_TYPE
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN1 ON COLUMN1.{0}_DETAILLINK = CONTD_ID AND COLUMN1.{0}_COLUMNLINK = CONTD_LINK AND COLUMN1.{0}_NUMB = 1 
                    LEFT JOIN CONTCOL CONTCOL1 on CONTCOL1.CONTCOL_LINK = CONTD_LINK and CONTCOL1.CONTCOL_NUMB = 1
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN2 ON COLUMN2.{0}_DETAILLINK = CONTD_ID AND COLUMN2.{0}_COLUMNLINK = CONTD_LINK AND COLUMN2.{0}_NUMB = 2
	                LEFT JOIN CONTCOL CONTCOL2 on CONTCOL2.CONTCOL_LINK = CONTD_LINK and CONTCOL2.CONTCOL_NUMB = 2
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN3 ON COLUMN3.{0}_DETAILLINK = CONTD_ID AND COLUMN3.{0}_COLUMNLINK = CONTD_LINK AND COLUMN3.{0}_NUMB = 3
                    LEFT JOIN CONTCOL CONTCOL3 on CONTCOL3.CONTCOL_LINK = CONTD_LINK and CONTCOL3.CONTCOL_NUMB = 3
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN4 ON COLUMN4.{0}_DETAILLINK = CONTD_ID AND COLUMN4.{0}_COLUMNLINK = CONTD_LINK AND COLUMN4.{0}_NUMB = 4
                    LEFT JOIN CONTCOL CONTCOL4 on CONTCOL4.CONTCOL_LINK = CONTD_LINK and CONTCOL4.CONTCOL_NUMB = 4
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN5 ON COLUMN5.{0}_DETAILLINK = CONTD_ID AND COLUMN5.{0}_COLUMNLINK = CONTD_LINK AND COLUMN5.{0}_NUMB = 5
                    LEFT JOIN CONTCOL CONTCOL5 on CONTCOL5.CONTCOL_LINK = CONTD_LINK and CONTCOL5.CONTCOL_NUMB = 5
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN6 ON COLUMN6.{0}_DETAILLINK = CONTD_ID AND COLUMN6.{0}_COLUMNLINK = CONTD_LINK AND COLUMN6.{0}_NUMB = 6
                    LEFT JOIN CONTCOL CONTCOL6 on CONTCOL6.CONTCOL_LINK = CONTD_LINK and CONTCOL6.CONTCOL_NUMB = 6
                    
                    LEFT JOIN ({1} LEFT JOIN CD04 ON CD04_CODE = {0}_UOM) COLUMN7 ON COLUMN7.{0}_DETAILLINK = CONTD_ID AND COLUMN7.{0}_COLUMNLINK = CONTD_LINK AND COLUMN7.{0}_NUMB = 7
                    LEFT JOIN CONTCOL CONTCOL7 on CONTCOL7.CONTCOL_LINK = CONTD_LINK and CONTCOL7.CONTCOL_NUMB = 7
                    
                    LEFT JOIN MELTEREN_DATA.dbo.WEEKCODE ON WEEKCODE_CODE = CONTD_WEEK
                WHERE 
                    CONTD_LINK = {2}", bContractWasRenewed ? "CONTRATEAM" : "CONTRATE", bContractWasRenewed ? rate_query : "SELECT *, '' as CONTRATE_RATEDESC  FROM CONTRATE", _contractId);

            // Adds the detail rows to the same DataSet as table "CONTD", one row per detail line
            // of the contract.
            dbCompany.GetTableIntoDataSet(dsContract, "CONTD", SQLCmd);
            
            // Column headings for the contract. CONTCOL_CAPTYPE 1 appends ' (MAX)', 0 appends '
            // (MIN)', and any other value or NULL appends nothing, so 'Pickup' with type 1 becomes
            // 'Pickup (MAX)'.
            SQLCmd = @"SELECT
                    CONTCOL_LINK,
                    CONTCOL_NUMB,
                    CONTCOL_NAME,
                    CONTCOL_TYPE,
                    CONTCOL_CAPTYPE,
                    CONTCOL_NAME + CASE CONTCOL_CAPTYPE WHEN 1 THEN ' (MAX)' WHEN 0 THEN ' (MIN)' else '' END as CONTCOL_DESC
                FROM
                    CONTCOL
                WHERE
                    CONTCOL_LINK = " + _contractId;
            // Stored as table "CONTCOL"; its row count is read further down for the "Columns"
            // parameter, so this table must be loaded before that step.
            dbCompany.GetTableIntoDataSet(dsContract, "CONTCOL", SQLCmd);
            
            // Lists every CONTRATE row for the contract's detail lines in long form, one row per
            // rate; the INNER JOIN drops detail lines that have no rates. CONTRATE_DESC uses the
            // same format as the RATEDESC columns above: a rate that casts to 25.00 with UOM 'YD'
            // and no cap gives '$25.00/YD'. This table always reads CONTRATE, whatever the count
            // query decided.
            SQLCmd = @"SELECT
	                CONTD_LINK,
	                CONTD_ID,
	                CONTRATE_NUMB,
	                CONTRATE_RATE,
	                CONTRATE_CAP,
	                CONTRATE_UOM,
	                '$' + CAST(CONTRATE_RATE AS NVARCHAR(MAX)) + CASE
		                WHEN CONTRATE_UOM IS NULL THEN ''
		                ELSE '/' + CAST(CONTRATE_UOM AS NVARCHAR(MAX))
	                END + CASE
		                WHEN CONTRATE_CAP IS NULL THEN ''
		                ELSE ' (' + CAST(CONTRATE_CAP AS NVARCHAR(MAX)) + ')'
	                END as CONTRATE_DESC
                FROM
	                contd
	                INNER JOIN CONTRATE ON CONTRATE_DETAILLINK = CONTD_ID
                WHERE
	                CONTD_LINK = " + _contractId;
            

            // Stored as table "CONTRATE" next to the header, detail and column tables.
            dbCompany.GetTableIntoDataSet(dsContract, "CONTRATE", SQLCmd);

            // Passes the number of defined rate columns, which is 0 when the contract has none.
            // This count comes from CONTCOL rows, not from the seven fixed slots in the detail
            // query.
            SetDiscreteParameterValue("Columns", dsContract.Tables["CONTCOL"].Rows.Count);

            // Replaces the empty typed set from the constructor with the DataSet built here, which
            // holds all four tables.
            ReportDataSet = dsContract;
            // Always true when the method gets this far; a failed query throws before reaching
            // this line.
            return true;
            }
    }
}
