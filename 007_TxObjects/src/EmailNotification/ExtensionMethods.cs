/*
 * Extension methods on DocumentType that read or refresh its settings in the company database,
 * using the enum's integer value as the emailnotification ID. Each call builds a fresh Database
 * from the static User settings. The three flag checks catch any exception and answer false, while
 * the cache refresh lets exceptions propagate to the caller.
 */
using MelveZo;

namespace TxObjects.EmailNotification
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Returns true only when exactly one active emailnotification row has this ID.
        /// </summary>
        public static bool Enabled(this DocumentType documentType)
        {
            try
            {
                var dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                                             true);

                var count = (int) dbCompany.ExecuteScalar("select count(*) from emailnotification where emailnotification_id = " + (int) documentType + " and emailnotification_active = 1");

                return count == 1;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static void RefreshNotificationCache(this DocumentType documentType)
        {
            // A null company code selects the current company database.
            RefreshNotificationCache(documentType, null);
        }


        /// <summary>
        /// Rebuilds the EMAILNOTIFICATIONCACHE rows for this document type in the chosen company
        /// database; e.g. code X gives MELTEREN_X_COMP. The batch reads one cached timestamp for
        /// the link. When none exists or it is over 30 seconds old, the rows are deleted and
        /// refilled from fn_NotificationEmailList inside one transaction. So a timestamp 45 seconds
        /// old triggers a rebuild, while one 10 seconds old does nothing.
        /// </summary>
        public static void RefreshNotificationCache(this DocumentType documentType, string companyCode)
        {
            var dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord,
                                            companyCode == null ? User.strDataBase_COMP : string.Format("MELTEREN_{0}_COMP", companyCode),
                                             true);

string sql = string.Format(@"DECLARE @SECONDS INT 
                SELECT TOP 1 @SECONDS= DATEDIFF(s, EMAILNOTIFICATIONCACHE_TIMESTAMP, GETDATE()) from EMAILNOTIFICATIONCACHE WHERE EMAILNOTIFICATIONCACHE_LINK = {0}
                IF @SECONDS IS NULL OR @SECONDS > 30 
                BEGIN
	                BEGIN TRANSACTION;  
	                SELECT [CUSTOMER], [SITE], [EMAILLIST], [FALLBACK], [ISNOTIFICATIONEMAIL] INTO #TempNotificationEmailList FROM  fn_NotificationEmailList({0})
	                DELETE FROM EMAILNOTIFICATIONCACHE WHERE [EMAILNOTIFICATIONCACHE_LINK] = {0}
	                INSERT INTO EMAILNOTIFICATIONCACHE ([EMAILNOTIFICATIONCACHE_LINK], [EMAILNOTIFICATIONCACHE_CUSTOMER], [EMAILNOTIFICATIONCACHE_SITE], [EMAILNOTIFICATIONCACHE_EMAILLIST], [EMAILNOTIFICATIONCACHE_FALLBACK], [EMAILNOTIFICATIONCACHE_ISNOTIFICATIONEMAIL]) 
	                SELECT {0}, [CUSTOMER], [SITE], [EMAILLIST], [FALLBACK], [ISNOTIFICATIONEMAIL] FROM #TempNotificationEmailList
	                DROP TABLE #TempNotificationEmailList
	                COMMIT;
                END"
                , (int)documentType);

            dbCompany.ExecuteSqlNonQuery(sql);

        }

        /// <summary>
        /// Returns true when this ID's row has category 1. As in Enabled, any error yields false.
        /// </summary>
        public static bool Accounting(this DocumentType documentType)
        {
            try
            {
                var dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                                             true);

                var count = (int)dbCompany.ExecuteScalar("select count(*) from emailnotification where emailnotification_id = " + (int)documentType + " and emailnotification_category = 1");

                return count == 1;
            }
            catch (System.Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Returns true when this ID's row has the attach-to-invoice flag set to 1. Any error
        /// yields false.
        /// </summary>
        public static bool AttachToInvoice(this DocumentType documentType)
        {
            try
            {
                var dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                                             true);

                var count = (int)dbCompany.ExecuteScalar("select count(*) from emailnotification where emailnotification_id = " + (int)documentType + " and emailnotification_attachtoinvoice = 1");

                return count == 1;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

       
    }
}
