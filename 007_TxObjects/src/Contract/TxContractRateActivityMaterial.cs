/*
 * Validates one contract rate line, resolves its contract column and saves it to CONTRATEAM.
 * Commit does all the work in a fixed order: field checks, an active-unit lookup in CD04, the
 * activity-versus-material rules, a column lookup keyed by DetailLink and ColumnLink, and then an
 * update or insert. DetailLink and ColumnLink must be set before Commit, through the Set methods
 * or the internal setters. The column lookup can clear ColumnLink and sets the private
 * ColumnNumber, and the save writes both values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Transactions;
using TxObjects.Exceptions;

namespace TxObjects.Contract
{
    public class TxContractRateActivityMaterial
    {
        public int Id { get; set; }

        /// <summary>
        /// Detail row id: it filters the column lookup as CONTD_ID and is stored as
        /// CONTRATEAM_DETAILLINK.
        /// </summary>
        internal int DetailLink { get; set; }

        /// <summary>
        /// Column group link. It stays null if never set, and Commit resets it to null whenever the
        /// column lookup does not return exactly one row.
        /// </summary>
        internal int? ColumnLink { get; set; }

        /// <summary>
        /// Filled only by the column lookup in Commit, from CONTCOL_NUMB. It keeps its previous
        /// value when that lookup fails.
        /// </summary>
        private int? ColumnNumber { get; set; }

        public string ActivityCode { get; set; }

        public string MaterialCode { get; set; }

        public decimal Rate { get; set; }

        public decimal? WeightCap { get; set; }

        public string UnitOfMeasure { get; set; }

        /// <summary>
        /// Numeric text: blank or non-numeric means no cap type, and any parsed value above 1 is
        /// rejected. The raw string, not the parsed number, is what gets saved.
        /// </summary>
        public string WeightCapType { get; set; }

        /// <summary>
        /// These two public setters let callers outside the assembly fill the internal link
        /// properties before calling Commit.
        /// </summary>
        public void SetDetailLink(int detailLink)
        {
            this.DetailLink = detailLink;
        }

        public void SetColumnLink(int columnLink)
        {
            this.ColumnLink = columnLink;
        }

        /// <summary>
        /// Returns the saved row id, or -1 when the final statement yields no positive id, and
        /// throws ContractValidationException on the first failed rule. The connection must already
        /// be open, because the ExecuteScalar calls here do not open it.
        /// </summary>
        public int Commit(SqlConnection sqlConnection)
        {
            if (string.IsNullOrEmpty(ActivityCode) && string.IsNullOrEmpty(MaterialCode))
            {
                throw new ContractValidationException("Material or Activity is required.");
            }

            // A cap must be positive or absent. Null means no cap, while 0 is rejected outright.
            if (this.WeightCap != null && this.WeightCap == 0)
            {
                throw new ContractValidationException("Weight cap cannot be 0.");
            }

            // Example: "1" parses to 1, "abc" stays -1 as if blank, and "2" parses to 2 and fails
            // the next check.
            int capTypeNum = -1;
            if (!String.IsNullOrWhiteSpace(WeightCapType))
            {
                if (!int.TryParse(this.WeightCapType, out capTypeNum))
                {
                    capTypeNum = -1;
                }
            }

            if (capTypeNum > 1)
            {
                throw new ContractValidationException("Invalid weight cap type.");
            }

            // A cap value needs a usable cap type. WeightCap 500 with WeightCapType "abc" fails
            // here.
            if(capTypeNum == -1 && this.WeightCap != null)
            {
                throw new ContractValidationException("Invalid weight cap.");
            }

            // Any supplied unit must match at least one active CD04 row. This runs before the
            // activity rules, so an inactive unit is reported even on an activity rate.
            if (!String.IsNullOrWhiteSpace(UnitOfMeasure))
            {
                string uomCheckStatement = "select COUNT(*) from CD04 where CD04_CODE = @CD04_CODE and CD04_ACTIVE = 1";

                using(var uomCheckCommand = new SqlCommand(uomCheckStatement, sqlConnection))
                {
                    uomCheckCommand.Parameters.AddWithValue("@CD04_CODE", UnitOfMeasure);

                    int check = (int)uomCheckCommand.ExecuteScalar();

                    if(check < 1)
                    {
                        throw new ContractValidationException("Cannot select inactive unit of measure.");
                    }
                }
                
            }

            // When both codes are set, ActivityCode wins and the line is treated as an activity
            // rate. Only material-only lines need a unit.
            if (string.IsNullOrEmpty(ActivityCode))
            { 
                if (String.IsNullOrWhiteSpace(UnitOfMeasure))
                {
                    throw new ContractValidationException("Material rate UOM is required.");
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(UnitOfMeasure))
                {
                    throw new ContractValidationException("Activity and recurring rates do not have unit of measure.");
                }

                if (WeightCap != null || capTypeNum >= 0)
                {
                    throw new ContractValidationException("Activity and recurring rates do not have weight caps.");
                }
            }

            // Only fixed literals go into the format slots. {0} chooses the MATLCODE or ACTICODE
            // column by the same activity rule, and {1} matches either the parsed cap type or a
            // null cap type, while every value is passed as a parameter.
            String contractColumnCommand = String.Format(
                @"SELECT 
	                CONTCOL_TYPE,
	                CONTCOL_NUMB 
                FROM 
	                CONTCOLA 
	                LEFT JOIN CONTD ON CONTD_LINK = CONTCOLA_LINK 
	                LEFT JOIN CONTCOLSTYPECONT ON CONTCOLSTYPECONT_LINK = CONTCOLA_LINK AND CONTCOLA_STYPENUMBER = CONTCOLSTYPECONT_STYPENUMBER 
	                LEFT JOIN CONTCOL ON CONTCOL_LINK = CONTCOLA_LINK and CONTCOL_NUMB = CONTCOLA_NUMB 
                WHERE 
	                CONTD_ID = @CONTD_ID AND CONTCOLA_LINK = @CONTCOLA_LINK and CONTCOLA_{0} = @CONTCOLA_CODE AND CONTCOLSTYPECONT_TYPE = CONTD_TYPE AND {1}",
                string.IsNullOrEmpty(ActivityCode) ? "MATLCODE" : "ACTICODE", capTypeNum >= 0 ? " CONTCOL_CAPTYPE = @CONTCOL_CAPTYPE" : " CONTCOL_CAPTYPE IS NULL");

            using (var columnCheckCommand = new SqlCommand(contractColumnCommand, sqlConnection))
            {
                using (var columnCheckAdapter = new SqlDataAdapter(columnCheckCommand))
                {
                    columnCheckCommand.Parameters.AddWithValue("@CONTD_ID", DetailLink);
                    columnCheckCommand.Parameters.AddWithValue("@CONTCOLA_LINK", this.ColumnLink == null ? SqlInt32.Null : (SqlInt32)this.ColumnLink);
                    if (capTypeNum >= 0)
                    {
                        columnCheckCommand.Parameters.AddWithValue("@CONTCOL_CAPTYPE", capTypeNum.ToString());
                    }
                    columnCheckCommand.Parameters.AddWithValue("@CONTCOLA_CODE", (string.IsNullOrEmpty(ActivityCode) ? MaterialCode : ActivityCode));

                    DataTable contcol = new DataTable();
                    columnCheckAdapter.Fill(contcol);

                    // Zero rows or several rows both mean the column link can't be resolved, so
                    // the link is dropped rather than guessed.
                    if (contcol.Rows.Count == 1)
                    {
                        this.ColumnNumber = contcol.Rows[0]["CONTCOL_NUMB"] == DBNull.Value ? (int?)null : (int)contcol.Rows[0]["CONTCOL_NUMB"];
                    }
                    else
                    {
                        this.ColumnLink = null;
                    }
                }
            }

            string insertCommand = null;

            // A positive Id updates that row and echoes the same Id back, whether or not a row
            // matched. Otherwise the insert returns SCOPE_IDENTITY.
            if (Id > 0)
            {
                insertCommand = 
                    @"UPDATE 
                        CONTRATEAM
                    SET 
                        CONTRATEAM_COLUMNLINK = @CONTRATEAM_COLUMNLINK,  
                        CONTRATEAM_NUMB = @CONTRATEAM_NUMB,
                        CONTRATEAM_RATE = @CONTRATEAM_RATE, 
                        CONTRATEAM_CAP = @CONTRATEAM_CAP, 
                        CONTRATEAM_UOM = @CONTRATEAM_UOM,
                        CONTRATEAM_CAPTYPE = @CONTRATEAM_CAPTYPE,
                        CONTRATEAM_ACTICODE = @CONTRATEAM_ACTICODE,
                        CONTRATEAM_MATLCODE = @CONTRATEAM_MATLCODE
                    WHERE 
                        CONTRATEAM_ID = @CONTRATEAM_ID

                    SELECT @CONTRATEAM_ID";
            }
            else
            {
                insertCommand =
                    @"INSERT INTO CONTRATEAM 
                    ( 
                        CONTRATEAM_DETAILLINK, 
                        CONTRATEAM_COLUMNLINK, 
                        CONTRATEAM_NUMB,
		                CONTRATEAM_ACTICODE,
	                    CONTRATEAM_MATLCODE,
                        CONTRATEAM_RATE, 
                        CONTRATEAM_CAP, 
                        CONTRATEAM_UOM,
                        CONTRATEAM_CAPTYPE
                    )
                    VALUES
                    (
                        @CONTRATEAM_DETAILLINK, 
                        @CONTRATEAM_COLUMNLINK, 
                        @CONTRATEAM_NUMB,
                        @CONTRATEAM_ACTICODE,
	                    @CONTRATEAM_MATLCODE,
                        @CONTRATEAM_RATE, 
                        @CONTRATEAM_CAP, 
                        @CONTRATEAM_UOM,
                        @CONTRATEAM_CAPTYPE
                    )

                    SELECT SCOPE_IDENTITY()";
            }

            // Complete is reached only for a positive id, so the -1 path disposes the scope
            // without completing it.
            using (var scope = new TransactionScope())
            {
                using (SqlCommand insertColumnCommand = new SqlCommand(insertCommand, sqlConnection))
                {
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_ID", Id);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_DETAILLINK", DetailLink);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_COLUMNLINK", this.ColumnLink == null ? SqlInt32.Null : (SqlInt32)this.ColumnLink);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_NUMB", this.ColumnNumber == null ? SqlInt32.Null : (SqlInt32)this.ColumnNumber);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_ACTICODE", string.IsNullOrEmpty(ActivityCode) ? SqlString.Null : (SqlString)this.ActivityCode);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_MATLCODE", string.IsNullOrEmpty(MaterialCode) ? SqlString.Null : (SqlString)this.MaterialCode);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_RATE", Rate);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_CAP", this.WeightCap == null ? SqlDecimal.Null : (SqlDecimal)this.WeightCap);
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_UOM", string.IsNullOrEmpty(UnitOfMeasure) ? SqlString.Null : (SqlString)this.UnitOfMeasure);
                    // Stored as the raw string, so "1" is written as "1" and a blank value as
                    // NULL.
                    insertColumnCommand.Parameters.AddWithValue("CONTRATEAM_CAPTYPE", string.IsNullOrEmpty(WeightCapType) ? SqlString.Null : (SqlString)this.WeightCapType);

                    var value = insertColumnCommand.ExecuteScalar();
                    int valueInt;
                    // SCOPE_IDENTITY comes back as a decimal such as 42, and its text "42" parses
                    // to 42. Unparseable text leaves 0, which returns -1 below.
                    int.TryParse(value.ToString(), out valueInt);

                    if (valueInt <= 0)
                    {
                        return -1;
                    }

                    scope.Complete();

                    return valueInt;
                }
            }
        }
    }
}
