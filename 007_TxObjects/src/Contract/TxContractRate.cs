/*
 * Validates one contract rate against its column and unit of measure, then inserts or updates it
 * in CONTRATE. Commit runs every query on the SqlConnection the caller passes in. Each broken rule
 * throws ContractValidationException before anything is written. The returned row ID comes from
 * SCOPE_IDENTITY on insert, or echoes Id on update.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Transactions;
using TxObjects.Exceptions;

namespace TxObjects.Contract
{
    public class TxContractRate
    {
        public int Id { get; set; }
        /// <summary>
        /// DetailLink and ColumnLink are internal, so only this assembly sets them. ColumnLink
        /// together with ColumnNumber locates the column row in CONTCOL.
        /// </summary>
        internal int DetailLink { get; set; }
        internal int ColumnLink { get; set; }
        public int ColumnNumber { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Null means no cap; a cap of zero is rejected by Commit.
        /// </summary>
        public decimal? WeightCap { get; set; }
        public string UnitOfMeasure { get; set; }

        /// <summary>
        /// Needs an open connection. Returns the row ID, or -1 when the statement gives back
        /// nothing usable as a positive int.
        /// </summary>
        internal int Commit(SqlConnection sqlConnection)
        {
            if (WeightCap == 0 && WeightCap != null) throw new ContractValidationException("Weight cap cannot be 0.");

            // A unit of measure, when given, must be an active CD04 code. A missing code and an
            // inactive code both give a count of 0 and throw.
            if (!string.IsNullOrWhiteSpace(UnitOfMeasure))
            {
                const string checkUomSql = "select COUNT(*) from CD04 where CD04_CODE = @CD04_CODE and CD04_ACTIVE = 1";
                using (var uomCmd = new SqlCommand(checkUomSql, sqlConnection))
                {
                    uomCmd.Parameters.AddWithValue("@CD04_CODE", UnitOfMeasure);
                    var uomCount = (int)uomCmd.ExecuteScalar();

                    if(uomCount < 1) throw new ContractValidationException("Cannot select inactive unit of measure.");
                }
            }

            const string checkTypeSql = "SELECT CONTCOL_TYPE, CONTCOL_CAPTYPE FROM CONTCOL WHERE CONTCOL_LINK = @CONTCOL_LINK and CONTCOL_NUMB = @CONTCOL_NUMB";
            using (var typeCmd = new SqlCommand(checkTypeSql, sqlConnection))
            {
                using (var dataAdapter = new SqlDataAdapter(typeCmd))
                {
                    typeCmd.Parameters.AddWithValue("@CONTCOL_LINK", ColumnLink);
                    typeCmd.Parameters.AddWithValue("@CONTCOL_NUMB", ColumnNumber);

                    var columnsTable = new DataTable();
                    dataAdapter.Fill(columnsTable);

                    // The column must exist for this link and number; only its first row is read.
                    if (columnsTable.Rows.Count < 1) throw new ContractValidationException("Column " + ColumnNumber + " does not exist.");

                    var type = columnsTable.Rows[0]["CONTCOL_TYPE"];
                    var capType = columnsTable.Rows[0]["CONTCOL_CAPTYPE"];

                    // Type M, in any letter case, needs a unit of measure. Every other type must
                    // have neither a unit nor a cap. E.g. type "m" with a blank UnitOfMeasure
                    // throws "Material rate UOM is required."
                    if (type.ToString().Equals("M", System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.IsNullOrWhiteSpace(UnitOfMeasure))
                            throw new ContractValidationException("Material rate UOM is required.");
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(UnitOfMeasure))
                            throw new ContractValidationException(
                                "Activity and recurring rates do not have unit of measure.");
                        if (WeightCap.HasValue)
                            throw new ContractValidationException(
                                "Activity and recurring rates do not have weight caps.");
                    }

                    // A cap is allowed only when the column's cap type has text. A null cap type
                    // converts to empty text and counts as blank.
                    if (WeightCap.HasValue)
                    {
                        if (string.IsNullOrWhiteSpace(capType.ToString()))
                            throw new ContractValidationException("Column " + ColumnNumber +
                                                                  " does not allow weight caps.");
                    }
                }
            }

            string sql;
            // A positive Id updates that row and selects the same ID back, so both branches return
            // the ID through ExecuteScalar.
            if (Id > 0)
            {
                sql = @"UPDATE 
                        CONTRATE
                    SET 
                        CONTRATE_RATE = @CONTRATE_RATE, 
                        CONTRATE_CAP = @CONTRATE_CAP, 
                        CONTRATE_UOM = @CONTRATE_UOM
                    WHERE 
                        CONTRATE_ID = @CONTRATE_ID

                    SELECT @CONTRATE_ID";
            }
            else
            {
                sql = @"INSERT INTO CONTRATE 
                    ( 
                        CONTRATE_DETAILLINK, 
                        CONTRATE_COLUMNLINK, 
                        CONTRATE_NUMB,
                        CONTRATE_RATE, 
                        CONTRATE_CAP, 
                        CONTRATE_UOM
                    )
                    VALUES
                    (
                        @CONTRATE_DETAILLINK, 
                        @CONTRATE_COLUMNLINK, 
                        @CONTRATE_NUMB,
                        @CONTRATE_RATE, 
                        @CONTRATE_CAP, 
                        @CONTRATE_UOM
                    )

                    SELECT SCOPE_IDENTITY()";
            }

            int newlyInsertedID;
            using (var ddTrans = new TransactionScope())
            {
                using (var ddCommand = new SqlCommand(sql, sqlConnection))
                {
                    // Every parameter is added for both statements; each statement uses only the
                    // names it contains.
                    ddCommand.Parameters.AddWithValue("CONTRATE_ID", Id);
                    ddCommand.Parameters.AddWithValue("CONTRATE_DETAILLINK", DetailLink);
                    ddCommand.Parameters.AddWithValue("CONTRATE_COLUMNLINK", ColumnLink);
                    ddCommand.Parameters.AddWithValue("CONTRATE_NUMB", ColumnNumber);
                    ddCommand.Parameters.AddWithValue("CONTRATE_RATE", Rate);
                    // SqlDecimal.Null and SqlString.Null send a database NULL for a missing cap or
                    // an empty unit.
                    ddCommand.Parameters.AddWithValue("CONTRATE_CAP", WeightCap == null ? SqlDecimal.Null : (SqlDecimal)WeightCap);
                    ddCommand.Parameters.AddWithValue("CONTRATE_UOM", string.IsNullOrEmpty(UnitOfMeasure) ? SqlString.Null : (SqlString)UnitOfMeasure);

                    string dtlNumb = ddCommand.ExecuteScalar().ToString();

                    int dtlLink;
                    // A result that is not a positive integer returns -1 before Complete is
                    // reached, so the scope is never marked complete.
                    if (!int.TryParse(dtlNumb, out dtlLink) || dtlLink <= 0)
                    {
                        return -1;
                    }

                    // Complete is called only after a positive ID came back.
                    ddTrans.Complete();

                    newlyInsertedID = dtlLink;
                }
            }

            return newlyInsertedID;
        }
    }
}
