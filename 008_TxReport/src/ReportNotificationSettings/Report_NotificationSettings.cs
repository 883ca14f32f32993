/*
 * Produces the notification-settings listing: for each customer and site in a range and each
 * active email notification, it works out which contact gets the notice and with what name, email,
 * phone and extension. The constructor stores the filters and attaches
 * CrystalReport_NotificationSettings, an empty DataSet_NotificationSettings, the .rpt name and
 * landscape layout. CustomizeReport then builds one SQL statement from those filters, loads its
 * rows through dbCompany into ReportDataSet, and fills the report's six parameters with the
 * grouping code, company, user and header labels. The stored fields are only read there, so they
 * must hold the wanted filters before CustomizeReport runs.
 */
using System;
using System.Data;
using System.Linq;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportNotificationSettings
{
    /// <summary>
    /// Inherits from ReportBase.TxReport; this class supplies only the filters, the query and the
    /// parameter values.
    /// </summary>
    public class Report_NotificationSettings
    : ReportBase.TxReport
    {
        /// <summary>
        /// Inclusive customer bounds used in a SQL BETWEEN; when the first is greater than the
        /// last, BETWEEN matches no rows.
        /// </summary>
        private int _firstCustomer;
        private int _lastCustomer;
        /// <summary>
        /// EMAILNOTIFICATION_ID values to keep; null or empty adds no ID condition, and the header
        /// then reads "- ALL -".
        /// </summary>
        private int[] _documentTypes;
        /// <summary>
        /// When not blank, only rows whose resolved email equals this text are kept; blank means
        /// any email.
        /// </summary>
        private string _email;
        /// <summary>
        /// Reaches the report only as its integer value in the groupBy parameter; the query does
        /// not use it.
        /// </summary>
        private GroupBy _groupBy;

        /// <summary>
        /// Arguments are stored unchecked; reversed ranges, null arrays and blank emails are
        /// handled later in CustomizeReport.
        /// </summary>
        public Report_NotificationSettings(int firstCustomer, int lastCustomer, int[] documentTypes, GroupBy groupBy, string email)
        {
            // The typed data set is only a starting value; CustomizeReport replaces ReportDataSet
            // with the query result.
            CrystalReport = new CrystalReport_NotificationSettings();
            ReportDataSet = new DataSet_NotificationSettings();
            // Same name as the ResourceName of CrystalReport_NotificationSettings.
            ReportFileName = "CrystalReport_NotificationSettings.rpt";
            bDefaultReport = CustReport.bDefault_ReportNotificationSettings;
            ReportOrientation = TxReportOrientation.Landscape;

            _firstCustomer = firstCustomer;
            _lastCustomer = lastCustomer;
            _documentTypes = documentTypes;
            _email = email;
            _groupBy = groupBy;
        }

        public override bool CustomizeReport()
        {
            // contactEmails joins cc01 to en01 and builds FullName as "Last, First" when both
            // parts exist, else whichever is set (lname Smith, fname Ann gives "Smith, Ann").
            // customersAndSites stacks cm03 rows as site 0 with a null SITEEMAIL over cm04 rows
            // that carry their parent's CM03_BILLTO and email, and every notification is paired
            // with every one of them. Site contacts join only for a site above 0, customer
            // contacts only for a null or 0 site. In category 1, CM03_BILLTO picks the source;
            // other categories prefer the site contact, then the customer contact.
            var query = string.Format(@"
            with contactEmails as 
            (
                SELECT
                    *,
                    CASE
                        WHEN cc01_lname IS NOT NULL AND
                            cc01_fname IS NOT NULL THEN CC01_LNAME + ', ' + CC01_FNAME
                        ELSE ISNULL(CC01_FNAME, CC01_LNAME)
                    END AS FullName
                FROM
                    cc01
                    JOIN en01 ON en01_link = cc01_num
            )
            SELECT
                DISTINCT customer,site,EMAILNOTIFICATION_ID,documentType,name,email,phone,Extension,fallBack,customerName
            FROM
                (
                    SELECT
                        cust as customer,
                        site,
                        emailnotification_id,
                        EMAILNOTIFICATION_DOCUMENTTYPE AS documentType,
                        CASE
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 1) 
                                THEN CASE
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.FullName
                                    ELSE customersAndSites.name
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 2) THEN CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.FullName
                                    WHEN SITE <= 0 AND customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.FullName
                                    ELSE customersAndSites.name
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 3) THEN CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.FullName
                                    ELSE customersAndSites.name
                                END
                            ELSE CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.FullName
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.FullName
                                    ELSE null
                                END
                        END AS Name,
                        CASE
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 1) 
                                THEN CASE
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.CC01_EMAIL
                                    ELSE customersAndSites.CUSTOMEREMAIL
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 2) THEN CASE
                                    WHEN SITE <= 0 AND customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.CC01_EMAIL
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.CC01_EMAIL
                                    ELSE customersAndSites.SITEEMAIL
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 3) THEN CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.CC01_EMAIL
                                    ELSE customersAndSites.SITEEMAIL
                                END
                            ELSE CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.CC01_EMAIL
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.CC01_EMAIL
                                    ELSE null
                                END
                        END AS Email,
                        CASE
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 1) THEN CASE
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_phon
                                    ELSE customersAndSites.phone
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 2) THEN CASE
                                    WHEN SITE <= 0 AND customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_phon
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_phon
                                    ELSE customersAndSites.phone
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 3) THEN CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_phon
                                    ELSE customersAndSites.phone
                                END
                            ELSE CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_phon
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_phon
                                    ELSE null
                                END
                        END AS Phone,
                        CASE
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 1) THEN CASE
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_pext
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 2) THEN CASE
                                    WHEN SITE <= 0 AND customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_pext
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_pext
                                END
                            WHEN (EMAILNOTIFICATION_CATEGORY = 1) AND
                                (CM03_BILLTO = 3) THEN CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_pext
                                END
                            ELSE CASE
                                    WHEN siteContacts.CC01_NUM IS NOT NULL THEN siteContacts.cc01_pext
                                    WHEN customerContacts.CC01_NUM IS NOT NULL THEN customerContacts.cc01_pext
                                END
                        END AS Extension,
                        cast
                        (
                            CASE   
                                WHEN (EMAILNOTIFICATION_CATEGORY <> 1) and ([site] <> 0) THEN  
                                    CASE   
                                        WHEN siteContacts.CC01_NUM is not null then 0  
                                        WHEN customerContacts.CC01_NUM is not null then 1
                                        WHEN SITEEMAIL IS NOT NULL then 0
                                        ELSE 1
                                    END  
                                ELSE 0 
                            END as bit
                        ) as fallBack,
                        customersAndSites.name as customerName
                    FROM
                        EMAILNOTIFICATION
                        CROSS JOIN
                        (
                            SELECT
                            CM03_CUST AS CUST,
                            0 AS [SITE],
                            CM03_BILLTO,
                            CM03_EMAIL AS CUSTOMEREMAIL,
                            NULL AS SITEEMAIL,
                            cm03_name AS name,
                            CM03_PHON AS phone
                            FROM
                            cm03 UNION ALL SELECT
                            cm04_cust,
                            cm04_site,
                            CM03_BILLTO,
                            cm03_email,
                            CM04_EMAIL,
                            CM04_NAME,
                            CM04_PHON
                            FROM
                            cm04
                            LEFT JOIN cm03 ON CM03_CUST = CM04_CUST
                        ) AS customersAndSites
                        LEFT JOIN contactEmails AS siteContacts ON siteContacts.en01_type = EMAILNOTIFICATION_ID
                            AND siteContacts.CC01_CUST = cust
                            AND siteContacts.cc01_site = [site]
                            AND ISNULL(siteContacts.cc01_site, 0) > 0
                        LEFT JOIN contactEmails AS customerContacts ON customerContacts.en01_type = EMAILNOTIFICATION_ID
                            AND customerContacts.CC01_CUST = cust
                            AND ISNULL(customerContacts.cc01_site, 0) = 0

                    WHERE
                        cust BETWEEN {0} AND {1}
                        {2}
                        AND EMAILNOTIFICATION_ACTIVE = 1
                        and ((EMAILNOTIFICATION_CATEGORY = 1 and (customersAndSites.CM03_BILLTO = 2 OR (customersAndSites.SITE <= 0 and (customersAndSites.CM03_BILLTO = 1)) or (customersAndSites.SITE > 0 and (customersAndSites.CM03_BILLTO = 3)))) or EMAILNOTIFICATION_CATEGORY = 2)

                ) c
            WHERE
                email IS NOT NULL{3}",
                _firstCustomer,
                _lastCustomer,
                _documentTypes != null && _documentTypes.Length > 0 ? "AND EMAILNOTIFICATION_ID IN (" + string.Join(",", _documentTypes) + ")" : string.Empty,
                !string.IsNullOrWhiteSpace(_email) ? " AND email = '" + _email.Replace("'", "''") + "'" : "");

            // Rows kept: category 1 only when CM03_BILLTO is 2, or 1 on a site-0 row, or 3 on a
            // site above 0; category 2 always; then only rows whose resolved email is not null,
            // narrowed by the ID and email filters. Among kept rows, fallBack is 1 only when a
            // category-2 row for a site other than 0 took its contact from the customer level;
            // otherwise it is 0. DISTINCT collapses rows identical in all ten columns. The result,
            // named NotificationSettings, replaces the typed set from the constructor.
            ReportDataSet = dbCompany.GetDataSet(query, "NotificationSettings");

            // Header label starts with its prefix; the branches below append either "- ALL -" or
            // the chosen type names.
            string documentTypes = "Document Types: ";

            if (_documentTypes != null && _documentTypes.Length > 0)
            {
                // Counts every EMAILNOTIFICATION row, active or not, and only this count is
                // compared with the number of selected IDs. Example: 6 rows and 6 IDs passed gives
                // "- ALL -"; 2 IDs gives the names of those two.
                var totalDocumentTypes = (int)dbCompany.ExecuteScalar("select count(*) from EMAILNOTIFICATION");

                if (totalDocumentTypes == _documentTypes.Length)
                {
                    documentTypes += "- ALL -";
                }
                else
                {
                    // Reads the type names for the same ID list the query filters on; with no
                    // ORDER BY, the names come in whatever order the database returns.
                    var dataView = dbCompany.GetDataView($"select EMAILNOTIFICATION_DOCUMENTTYPE from EMAILNOTIFICATION where EMAILNOTIFICATION_ID in ({string.Join(",", _documentTypes)})", "description");
                    // Names are joined with a comma and a space, e.g. "Document Types: A, B".
                    documentTypes += string.Join(", ", dataView.Cast<DataRowView>().Select(row => row["EMAILNOTIFICATION_DOCUMENTTYPE"]).ToArray());
                }
            }
            else
            {
                // No IDs means the query had no ID condition, so every type is covered.
                documentTypes += "- ALL -";
            }

            // Parameter names match the report's parameter fields; groupBy receives the enum's
            // integer value.
            SetDiscreteParameterValue("groupBy", (int)_groupBy);
            // Company and user come from User, not from the constructor arguments.
            SetDiscreteParameterValue("CompanyName", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("documentTypes", documentTypes);
            // A blank filter shows "Email: - Any -", matching the query, which then adds no email
            // condition.
            SetDiscreteParameterValue("email", "Email: " + (string.IsNullOrWhiteSpace(_email) ? "- Any -" : _email));
            // Shows the bounds as given, e.g. 100 and 250 give "Customer Range: 100 - 250", even
            // when they are reversed.
            SetDiscreteParameterValue("customerRange", $"Customer Range: {_firstCustomer} - {_lastCustomer}");

            // No path in this method returns false; a failing query or parameter call is not
            // caught here.
            return true;
        }
    }
}
