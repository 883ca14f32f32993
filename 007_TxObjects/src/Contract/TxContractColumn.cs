/*
 * Inserts one contract column row into CONTCOL and then each of its associations into CONTCOLA,
 * all inside one transaction scope. The caller sets Link and ColumnNumber, fills
 * ColumnAssociation, and calls Commit on an already opened connection. Commit copies those two
 * keys onto every association, so each child row carries its parent's key.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Transactions;

namespace TxObjects.Contract
{
    public class TxContractColumn
    {
        public TxContractColumn()
        {

            // Starts as an empty set so Commit can loop without a null check; assigning null to
            // the property would make that loop throw.
            ColumnAssociation = new HashSet<TxContractColumnAssociation>();
        }
        public virtual HashSet<TxContractColumnAssociation> ColumnAssociation { get; set; }

        public int Link { get; set; }
        public int ColumnNumber { get; set; }
        public string ColumnName { get; set; }
        public string ColumnType { get; set; }
        public string WeightCapType { get; set; }

        internal void Commit(SqlConnection sqlConnection)
        {

            string query = @"insert into CONTCOL 
                (
                    CONTCOL_LINK, 
                    CONTCOL_NUMB, 
                    CONTCOL_NAME, 
                    CONTCOL_TYPE, 
                    CONTCOL_CAPTYPE
                )
                VALUES
                (
                    @CONTCOL_LINK, 
                    @CONTCOL_NUMB, 
                    @CONTCOL_NAME, 
                    @CONTCOL_TYPE, 
                    @CONTCOL_CAPTYPE
                )";

            using (TransactionScope transaction = new TransactionScope())
            {

                using (SqlCommand command = new SqlCommand(query, sqlConnection))
                {
                    command.Parameters.AddWithValue("CONTCOL_LINK", Link);
                    command.Parameters.AddWithValue("CONTCOL_NUMB", ColumnNumber);
                    // Null or empty strings are sent as database NULL rather than as an empty
                    // string; the type and cap type columns follow the same rule.
                    command.Parameters.AddWithValue("CONTCOL_NAME", string.IsNullOrEmpty(ColumnName) ? SqlString.Null : (SqlString)ColumnName);
                    command.Parameters.AddWithValue("CONTCOL_TYPE", string.IsNullOrEmpty(ColumnType) ? SqlString.Null : (SqlString)ColumnType);
                    command.Parameters.AddWithValue("CONTCOL_CAPTYPE", string.IsNullOrEmpty(WeightCapType) ? SqlString.Null : (SqlString)WeightCapType);

                    command.ExecuteNonQuery();
                }


                // Runs after the parent insert. Each association's own default scope joins this
                // ambient one, so nothing is committed unless this scope reaches Complete.
                foreach (TxContractColumnAssociation association in ColumnAssociation)
                {
                    association.Link = Link;
                    association.ColumnNumber = ColumnNumber;
                    association.Commit(sqlConnection);
                }

                transaction.Complete();
            }



        }


    }
}
