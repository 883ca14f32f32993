using System;
using System.Data.SqlClient;
using Xunit;

namespace SqlServerStandIn.Tests
{
    public class BatchTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture _f;
        public BatchTests(ServerFixture f) { _f = f; }

        [Fact]
        public void CatchBlockRaisesTheErrorOfTheTryBlockWithItsSeverityAndState()
        {
            using (SqlConnection c = _f.Open())
            {
                SqlException e = Assert.Throws<SqlException>(() => new SqlCommand(@"
                    BEGIN TRY
                        BEGIN TRANSACTION AddRow
                        INSERT INTO NO_SUCH_LOG (LOG_TEXT) VALUES ('x')
                        COMMIT TRANSACTION AddRow
                    END TRY
                    BEGIN CATCH
                        IF @@TRANCOUNT > 0
                            ROLLBACK TRANSACTION AddRow
                        DECLARE @ErrorMessage NVARCHAR(MAX), @ErrorSeverity INT, @ErrorState INT;
                        SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();
                        RAISERROR (@ErrorMessage, @ErrorSeverity, @ErrorState);
                    END CATCH", c).ExecuteScalar());
                Assert.Equal("Invalid object name 'NO_SUCH_LOG'.", e.Errors[0].Message);
                Assert.Equal(16, e.Class);
            }
        }

        [Fact]
        public void NextNumberTakenThroughTableVariableAndOutputDeletedIsWrittenWithoutItsIdentity()
        {
            _f.Exec("CREATE TABLE SY00 (SY00_TYPE varchar(20) NOT NULL PRIMARY KEY, SY00_LAST int NULL)", "STANDIN_TEST");
            _f.Exec("CREATE TABLE SC02 (SC02_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, SC02_CALL int NULL, SC02_TEXT varchar(max) NULL)", "STANDIN_TEST");
            _f.Exec("INSERT INTO SY00 VALUES ('SERVCALL', 500)", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
            {
                Assert.Equal(500, new SqlCommand(@"
                    DECLARE @ID Table(id int)
                    DECLARE @CALL INT
                    UPDATE SY00 SET SY00_LAST = (SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'SERVCALL') + 1
                    OUTPUT deleted.SY00_LAST INTO @ID WHERE SY00_TYPE = 'SERVCALL'
                    SELECT @CALL = id from @ID
                    INSERT INTO sc02 VALUES (@CALL, 'The customer issue was created.')
                    SELECT @CALL", c).ExecuteScalar());
                Assert.Equal(501, new SqlCommand("SELECT SY00_LAST FROM SY00", c).ExecuteScalar());
                Assert.Equal("1 500", new SqlCommand("SELECT CAST(SC02_ID AS varchar) + ' ' + CAST(SC02_CALL AS varchar) FROM SC02", c).ExecuteScalar());
            }
        }

        [Fact]
        public void DateVariableTakesTheLastWorkingDayFoundByARecursiveExpression()
        {
            _f.Exec("CREATE TABLE RM20 (RM20_DATE datetime NOT NULL)", "STANDIN_TEST");
            _f.Exec("INSERT INTO RM20 VALUES ('" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "')", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
                Assert.Equal(DateTime.Today.AddDays(-3), new SqlCommand(@"
                    DECLARE @TODAY DATE;
                    DECLARE @BUFFERDATE DATE;
                    SET @TODAY = GETDATE();
                    WITH workingDays AS
                    (
                        SELECT @TODAY as BufferDate, 1 as dayCount
                        UNION ALL
                        SELECT DATEADD(dd,-1,BufferDate), dayCount + CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END
                        FROM workingDays WHERE dayCount <= 2
                    )
                    SELECT TOP 1 @BUFFERDATE = BufferDate FROM workingDays ORDER BY dayCount DESC
                    OPTION (MAXRECURSION 370)
                    SELECT @BUFFERDATE", c).ExecuteScalar());
        }

        [Fact]
        public void PooledConnectionStartsWithoutTheTemporaryTablesOfItsLastUse()
        {
            string pooled = _f.Master.Replace("master", "STANDIN_TEST").Replace("Pooling=false", "Pooling=true");
            for (int use = 0; use < 2; use++)
                using (var c = new SqlConnection(pooled))
                {
                    c.Open();
                    Assert.Equal(1, new SqlCommand("CREATE TABLE #Result (CUST int) INSERT INTO #Result (CUST) VALUES (7) SELECT COUNT(*) FROM #Result", c).ExecuteScalar());
                }
        }
    }
}
