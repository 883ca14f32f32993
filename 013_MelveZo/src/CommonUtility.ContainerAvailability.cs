/*
 * Decides whether a container of a given type, size and unit of measure can be supplied on a date,
 * and also wraps a search call with a display flag. The availability check runs one SQL Server
 * batch that compares stock on hand with containers already placed at customer sites. The type,
 * size and unit filter is built three times, once for each source table's columns, and spliced
 * into the batch together with the date and the buffer-day count. Only the Available column of the
 * first returned row decides the result. The search wrapper writes a shared flag before
 * delegating.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Windows.Forms;
namespace MelveZo
{
    public static partial class CommonUtility
    {
        public static bool CheckContainerAvailability(DateTime dt, string Type, decimal Size, string UOM, int BufferDays)
        {
            bool Available = true;
            string containerTypeInstall = "";
            string containerTypeInventory = "";
            string containerTypeMisc = "";

            // Doubling single quotes keeps a type or unit that contains an apostrophe inside its
            // SQL literal; null becomes an empty string, which only matches blank values.
            string safeType = (Type ?? "").Replace("'", "''");
            string safeUOM = (UOM ?? "").Replace("'", "''");

            // Size is written with the invariant culture so a decimal comma never reaches the SQL
            // text, e.g. 1.5 stays "1.5". The three fragments express the same filter against
            // assigned containers, generic stock and individual units in turn.
            containerTypeInstall = " (RM00B_CONT = '" + safeType + "' and CM05_SIZE = " + Size.ToString(CultureInfo.InvariantCulture) + " and CM05_UOM = '" + safeUOM + "')";
            containerTypeInventory = " (cd16i_type = '" + safeType + "' and CD16I_SIZE = " + Size.ToString(CultureInfo.InvariantCulture) + " and CD16I_UOM = '" + safeUOM + "')";
            containerTypeMisc = " (CI01_TYPE = '" + safeType + "' and CI01_SIZE = " + Size.ToString(CultureInfo.InvariantCulture) + " and ISNULL(CI01_UOM,CD16_UOM) = '" + safeUOM + "')";

            // The batch first walks back from today one day at a time, counting only days not
            // listed in RM20, until the count passes BufferDays. With BufferDays 2 and no RM20
            // dates it stops at today minus two, which becomes @BUFFERDATE. Stock is the generic
            // cd16i quantity plus one for each ci01 unit whose repair flag is 1 or missing.
            // Assigned is the quantity at sites where CM05_COWN is 0, plus 'A' activities and
            // minus 'U' activities dated from @BUFFERDATE to the requested date. A requested date
            // earlier than today yields 0.
            string sqlString = string.Format(@"DECLARE @STARTDATE DATE;
                    DECLARE @TODAY DATE;
                    DECLARE @BUFFERDATE DATE;

                    SET @STARTDATE = '{0}'
                    SET @TODAY =  GETDATE();

                    WITH workingDays
                    AS     
                    (
	                    SELECT @TODAY as BufferDate, 1 as workingDay, 1 as dayCount

                        UNION ALL
                        SELECT 
		                    DATEADD(dd,-1,BufferDate), 
		                    CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END, 
		                    dayCount + CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END
                        FROM   workingDays
		                    
                        WHERE  dayCount <= {1}
                    )
                    SELECT TOP 1 @BUFFERDATE = BufferDate FROM  workingDays
                    ORDER BY DAYCOUNT DESC

                    ;WITH ContainerInventory as 
                    (
                        select cd16i_type as Type,CD16I_SIZE as Size,CI01_UOM as UOM, ISNULL(SUM(Inventory),0) as Inventory FROM
	                    (
                            select cd16i_type,CD16I_SIZE, CD16I_UOM as CI01_UOM, SUM(CD16I_QTY) as Inventory from cd16i                           
                            WHERE CD16I_GENERIC = 1 {2}
		                    group by cd16i_type, CD16I_SIZE,CD16I_UOM
		                    UNION all 
		                    select CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM) as CI01_UOM,count(*) from ci01
                            left join cd15 on CD15_CODE = CI01_CODE
                            LEFT JOIN cd16 on CI01_TYPE = CD16_CODE
                            WHERE ISNULL(CD15_REPAIR,1) = 1 {3}
		                    group by CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM)
	                    )inventory 
                        group by cd16i_type, CD16I_SIZE, CI01_UOM
                    ),
                    ASSIGNEDCONTAINER as 
                    (
	                    SELECT 
		                    RM00B_CONT,
		                    CM05_SIZE,
		                    CM05_UOM,
		                    SUM([A1]) as [A1]
	                    FROM
	                    (
		                    select 
			                    RM00B_CONT,
			                    CM05_SIZE,
			                    CM05_UOM,
			                    ISNULL(CM05_QTY,0) + (select ISNULL(SUM(ContainerAdjustment),0) as ContainerAdjustment FROM (select SUM(CASE CM12_INVN WHEN 'A' THEN ISNULL(RM03_QTY,0) WHEN 'U' THEN ISNULL(-RM03_QTY,0) ELSE 0 END) as ContainerAdjustment from (Select RM03_CUST,RM03_SITE,RM03_SERV,RM03_ACTV,RM03_DATE,RM03_QTY from RM03 UNION ALL Select RM03U_CUST,RM03U_SITE,RM03U_SERV,RM03U_ACTV,RM03U_DATE,RM03U_QTY from RM03U ) rm03 left join cm12 on CM12_CODE = RM03_ACTV WHERE CM12_INVN IN ('A', 'U') and RM03_CUST = CM05_CUST and RM03_SITE = CM05_SITE and RM03_SERV = CM05_SERV and (RM03_DATE >= @BUFFERDATE AND RM03_DATE <= @STARTDATE		      ))ContainerInstall) as [A1]
		                    from 
                                (
                                    select Cm05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE,isnull(CI01_SIZE,CM05_SIZE) as CM05_SIZE,
                                            isnull(CI01_UOM,CM05_UOM) as CM05_UOM,case when CI01_SIZE is null then CM05_QTY else 1 end as CM05_QTY  
                                    from Cm05 
                                    left outer join CI02 on CM05_CUST=CI02_CUST and CM05_SITE=CI02_SITE and CM05_SERV=CI02_SERV and CI02_UDATE is null
                                    left outer join CI01 on CI02_UNIT=CI01_UNIT
                                    where CM05_COWN=0 
                                ) cm05
		                    join rm00b on RM00B_SERV = CM05_TYPE
		                    {4}
	                    ) assignedCont
	                    GROUP BY 		
		                    RM00B_CONT,
		                    CM05_SIZE,
		                    CM05_UOM
                    )

               
                    SELECT 
	                    SIZE,
	                    TYPE,
	                    UOM,
	                    CD04_DESC as UOM_DESC,
						CAST(SIZE as VARCHAR(20)) + ' ' + UOM as SizeDesc,
						TYPE + ' - ' + cd16_desc as TypeDesc,
	                    CASE WHEN @TODAY > @STARTDATE THEN 0 ELSE Inventory - ISNULL([A1],0) END as Available,
	                    Inventory
                    FROM CONTAINERINVENTORY
                    left join cd04 on cd04_code = UOM
                    LEFT JOIN cd16 on TYPE = CD16_CODE
                    LEFT JOIN ASSIGNEDCONTAINER on CM05_SIZE = Size and RM00B_CONT = TYPE AND CM05_UOM = UOM
                    order by type, uom, size",
                        dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                        BufferDays,
                        " AND (" + containerTypeInventory + ")",
                        " AND (" + containerTypeMisc + ")",
                        "WHERE (" + containerTypeInstall + ")");

            // Connection details are read from the static User settings, so the query runs against
            // the database named in User.strDataBase_COMP.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            DataView dvContainer = db.GetDataView(sqlString, "Containers");
            // No matching row means no stock of that kind exists, so the container counts as
            // unavailable. Otherwise only the first row is read, and a value of zero or less, such
            // as 3 in stock with 3 assigned, also gives false.
            if (dvContainer.Count == 0 || (decimal.Parse(dvContainer[0]["Available"].ToString()) <= 0))
            {
                Available = false;
            }
            return Available;
        }

        public static string WS_PerformIntelligentSearch(string search, bool isClose)
        {
            // The flag is a static field of this class, so it keeps this value after the call
            // returns until the next caller sets it.
            flagDisplayClosed = isClose;
            return WS_IntelligentSearch(search);
        }
    }
}
