/*
 * Inserts one activity/material association row into CONTCOLA, keyed by the link and column number
 * that the owning column's Commit assigns just before calling it.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Transactions;

namespace TxObjects.Contract
{
    public class TxContractColumnAssociation
    {
        public int Link { get; set; }
        public int ColumnNumber { get; set; }
        public string ActivityCode { get; set; }
        public string MaterialCode { get; set; }

        internal int Commit(SqlConnection sqlConnection)
        {
            string query = @"insert into CONTCOLA 
                (
                    CONTCOLA_LINK, 
                    CONTCOLA_NUMB,
                    CONTCOLA_ACTICODE, 
                    CONTCOLA_MATLCODE
                )
                VALUES
                (
                    @CONTCOLA_LINK, 
                    @CONTCOLA_NUMB,
                    @CONTCOLA_ACTICODE, 
                    @CONTCOLA_MATLCODE
                )";

            int result = -1;

            // Uses the default scope option, so when called from a column's Commit it joins that
            // transaction and commits only when the outer scope completes.
            using (TransactionScope transaction = new TransactionScope())
            {

                using (SqlCommand command = new SqlCommand(query, sqlConnection))
                {
                    command.Parameters.AddWithValue("CONTCOLA_LINK", Link);
                    command.Parameters.AddWithValue("CONTCOLA_NUMB", ColumnNumber);
                    // A null or empty code is stored as NULL, so a row may carry only one of the
                    // two codes.
                    command.Parameters.AddWithValue("CONTCOLA_ACTICODE", string.IsNullOrEmpty(ActivityCode) ? SqlString.Null : (SqlString)ActivityCode);
                    command.Parameters.AddWithValue("CONTCOLA_MATLCODE", string.IsNullOrEmpty(MaterialCode) ? SqlString.Null : (SqlString)MaterialCode);
                    command.ExecuteNonQuery();
                }


                transaction.Complete();
            }

            return result;
        }

    }
}
