/*
 * Holds two unrelated checks. The first runs GetBillToDate on a CD17 row built in memory, with no
 * database. The second checks TxGlobalDataView's cached company list after a filtered lookup,
 * against the SQL Server shared by the "sql" collection.
 */
using System;
using System.Data;
using Xunit;

namespace MelveZo.Tests
{
    public class BillToDateTests
    {
        [Fact]
        public void GetBillToDate_yearly_in_arrears_keeps_a_bill_to_date_less_than_a_year_behind()
        {
            DataTable cd17 = new DataTable("CD17");
            cd17.Columns.Add("CD17_DATE", typeof(DateTime));
            cd17.Columns.Add("CD17_TYPE", typeof(string));
            cd17.Columns.Add("CD17_THRE", typeof(int));
            cd17.Columns.Add("CD17_UNIT", typeof(string));
            cd17.Columns.Add("CD17_INCR", typeof(int));
            // The cycle is in arrears, yearly (unit Y, increment 1), starts on 1 February 2024 and
            // has a threshold of 0.
            DataRow row = cd17.Rows.Add(new DateTime(2024, 2, 1), "ARREARS", 0, "Y", 1);

            // One month into the year: the yearly cycle is not due yet.
            Assert.Equal(new DateTime(2024, 2, 1), CommonUtility.GetBillToDate("Y1", new DateTime(2024, 3, 1), row));
        }
    }

    [Collection("sql")]
    public class GlobalDataViewTests
    {
        private readonly SqlServerFixture _sql;

        public GlobalDataViewTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        [Fact]
        public void GetDataView_filter_on_SY03_leaves_the_cached_company_list_whole()
        {
            new MelveZoTests(_sql).EnsureInstalled();
            User.strServer = _sql.Server;
            User.strUserId = "sa";
            User.strPassWord = "stand-in";
            User.strDataBase_DATA = "MELTEREN_DATA";
            Database data = new Database(_sql.Server, "sa", "stand-in", "MELTEREN_DATA");
            // This adds a second company, so SY03 holds TX from the installer plus T2.
            data.ExcuteSqlNonQuery("INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DB) VALUES ('T2', 'Second company', 'MELTEREN_T2_COMP')");
            // Called after the insert, so the cached SY03 is expected to hold T2 as well.
            TxGlobalDataView.Initialization();

            // The filtered lookup returns one row, yet the cached SY03 must still count 2:
            // filtering must not narrow the shared list.
            Assert.Equal(1, TxGlobalDataView.GetDataView("SY03", "SY03_CODE = 'TX'", "").Count);
            Assert.Equal(2, TxGlobalDataView.SY03.Count);
        }
    }
}
