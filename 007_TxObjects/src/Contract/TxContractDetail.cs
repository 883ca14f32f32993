/*
 * Validates one contract service detail and writes it to CONTD, either inserting a new row or
 * updating an existing one by Id, then commits its rates. Commit first fills defaults and checks
 * the detail against fixed rules, the CD04 and CD05 lookup tables and, when OriginalId is set, the
 * contract named by CONTH_RENEWFROM. Any broken rule throws ContractValidationException before
 * anything is written. The detail write and all rate commits share one transaction scope: the key
 * returned by the SQL is stamped onto each rate as DetailLink, with Link as ColumnLink. Commit
 * returns that key, or -1 when the key cannot be read or a rate fails, and in that case the scope
 * is left without Complete.
 */
using TxObjects.Contract.Service;
using TxObjects.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Transactions;

namespace TxObjects.Contract
{

    public class TxContractDetail
    {

        public TxContractDetail()
        {
            // Both rate sets start empty, and Commit treats an empty set as having no rates of
            // that kind. On update, an empty set deletes all stored rates of that kind.
            ContractRate = new HashSet<TxContractRate>();
            ContractRateActivityMaterial = new HashSet<TxContractRateActivityMaterial>();
        }

        public int Id { get; set; }

        /// <summary>
        /// Set by the owning code before Commit. It is used as CONTD_LINK on insert, as CONTH_ID in
        /// the OriginalId check, and as ColumnLink for each rate.
        /// </summary>
        internal int Link { get; set; }

        public string Type { get; set; }

        public decimal Size { get; set; }

        public string UnitOfMeasure { get; set; }

        public decimal Quantity { get; set; }

        public bool Compact { get; set; }

        public bool CustomerOwn { get; set; }

        public int WeekCode { get; set; }

        public decimal MaxLifts { get; set; }

        /// <summary>
        /// Must be set when WeekCode is 99 and must be null for any other WeekCode; Commit enforces
        /// this.
        /// </summary>
        public int? WeekDayFrequency { get; set; }

        public int DemurrageDays { get; set; }

        public decimal DemmurageRateDecimal { get; set; }

        public bool PoRquired { get; set; }

        public string Note1 { get; set; }

        public string ScheduledDays { get; set; }

        public int? Service { get; set; }

        /// <summary>
        /// Id of a detail on the contract named by CONTH_RENEWFROM; when set, Commit checks that
        /// such a detail exists there.
        /// </summary>
        public int? OriginalId { get; set; }

        public bool Finalized { get; set; }

        public DateTime? ReinstateDate { get; set; }

        public string StopReason { get; set; }

        public string ChangeReason { get; set; }

        /// <summary>
        /// Holds a BinAction value as an int; Commit rejects any value that is not defined in that
        /// enum.
        /// </summary>
        public int Action { get; set; }

        public virtual HashSet<TxContractRate> ContractRate { get; set; }

        public virtual HashSet<TxContractRateActivityMaterial> ContractRateActivityMaterial { get; set; }


        /// <summary>
        /// Returns the CONTD id of the saved row, or -1 when that id cannot be read or any rate
        /// commit returns zero or less. Validation failures throw instead of returning.
        /// </summary>
        internal int Commit(SqlConnection sqlConnection)
        {
            // These defaults are applied before validation and written back onto the object: a
            // blank schedule becomes seven '0' characters and a null note becomes an empty string.
            if (string.IsNullOrWhiteSpace(ScheduledDays))
            {
                ScheduledDays = "0000000";
            }
            if (Note1 == null)
            {
                Note1 = "";
            }

            // Example: WeekCode 99 with a null frequency throws, and WeekCode 5 with frequency 2
            // also throws; only 99 with a value, or another code with null, passes.
            if (WeekCode == 99)
            {
                if (WeekDayFrequency == null)
                {
                    throw new Exceptions.ContractValidationException("Week day frequency is required.");
                }
            }
            else
            {
                if (WeekDayFrequency != null)
                {
                    throw new Exceptions.ContractValidationException("Week day frequency is invalid for the specified week code.");
                }
            }

            if (string.IsNullOrWhiteSpace(Type))
            {
                throw new Exceptions.ContractValidationException("Service type is required.");
            }

            if (string.IsNullOrWhiteSpace(UnitOfMeasure))
            {
                throw new Exceptions.ContractValidationException("Unit of measure is required.");
            }

            // A detail is priced either by contract column rates or by activity/material rates,
            // not both. It passes as long as one of the two sets is null or empty.
            if (ContractRate != null && ContractRate.Any() && ContractRateActivityMaterial != null && ContractRateActivityMaterial.Any())
            {
                throw new Exceptions.ContractValidationException("Cannot use both activity/material rates and contract column rates.");
            }

            if (ContractRateActivityMaterial != null)
            {
                // Groups by the pair of codes, so two rates with the same activity code but
                // different material codes are allowed, while a repeated pair throws.
                bool duplicateRates = ContractRateActivityMaterial.GroupBy(rate => new { rate.ActivityCode, rate.MaterialCode }).Any(group => group.Count() > 1);
                if (duplicateRates)
                {
                    throw new ContractValidationException("Cannot assign activity/material rate more than once per service.");
                }
            }

            // Checked before the enum range test, so an undefined Action combined with a stop
            // reason reports the stop reason message.
            if (!string.IsNullOrWhiteSpace(StopReason) && Action != (int)BinAction.CloseService)
            {
                throw new Exceptions.ContractValidationException("Cannot have stop reason without close service action.");
            }

            if (!Enum.GetValues(typeof(BinAction)).Cast<int>().Contains(Action))
            {
                throw new Exceptions.ContractValidationException("Invalid bin action value.");
            }

            // These lookups run on the same open connection before the transaction scope below is
            // created. COUNT(*) yields an int, which is why the cast of the ExecuteScalar result
            // is used.
            string sql = "select COUNT(*) from CD04 where CD04_CODE = @CD04_CODE and CD04_ACTIVE = 1";
            using (var command = new SqlCommand(sql, sqlConnection))
            {
                // The lookup uses the code as entered, whereas CONTD_UOM is later saved
                // upper-cased.
                command.Parameters.AddWithValue("@CD04_CODE", UnitOfMeasure);
                int rowCount = (int)command.ExecuteScalar();

                if (rowCount < 1)
                {
                    throw new ContractValidationException("Cannot select inactive unit of measure.");
                }
            }

            sql = "select COUNT(*) from CD05 where CD05_CODE = @CD05_CODE and CD05_ACTIVE = 1";
            using (var command = new SqlCommand(sql, sqlConnection))
            {
                command.Parameters.AddWithValue("@CD05_CODE", Type);
                int rowCount = (int)command.ExecuteScalar();

                if (rowCount < 1)
                {
                    throw new ContractValidationException("Cannot select inactive service type.");
                }
            }

            // A detail with an OriginalId may use any action except SwapOutBin, while a detail
            // without one must use SwapOutBin.
            if (OriginalId != null)
            {
                if (Action == (int)BinAction.SwapOutBin)
                {
                    throw new ContractValidationException("Invalid bin action.");
                }

                // Counts the details whose id equals OriginalId on the contract that this header's
                // CONTH_RENEWFROM points to; a count of zero throws.
                sql = "SELECT COUNT(*) FROM CONTH JOIN CONTD ON CONTD_LINK = CONTH_RENEWFROM WHERE CONTH_ID = @CONTH_ID AND CONTD_ID = @CONTD_ID";
                using (var command = new SqlCommand(sql, sqlConnection))
                {
                    command.Parameters.AddWithValue("@CONTH_ID", Link);
                    command.Parameters.AddWithValue("@CONTD_ID", OriginalId.Value);
                    bool validRenewal = ((int)command.ExecuteScalar()) > 0;

                    if (!validRenewal)
                    {
                        throw new ContractValidationException("Invalid Original ID, service does not exist on the original contract.");
                    }
                }
            }
            else if (Action != (int)BinAction.SwapOutBin)
            {
                throw new ContractValidationException("Invalid bin action.");
            }

            string query;
            // An Id above zero takes the update path. Zero or a negative Id inserts a new row and
            // takes its id from SCOPE_IDENTITY.
            if (Id > 0)
            {
                //update 
                IEnumerable<int> inclusiveRateIds = new List<int>();
                if (ContractRate != null)
                {
                    // Collects the ids of the caller's rates that already have an Id above zero;
                    // rates with an Id of zero or less are left out of the keep list.
                    inclusiveRateIds = ContractRate.Where(rate => rate.Id > 0).Select(rate => rate.Id);
                }

                IEnumerable<int> inclusiveRateAmIds = new List<int>();
                if (ContractRateActivityMaterial != null)
                {
                    inclusiveRateAmIds = ContractRateActivityMaterial.Where(rate => rate.Id > 0).Select(rate => rate.Id);
                }
                // The update batch writes the detail, deletes stored rates of both kinds whose ids
                // are not in the keep lists, and then selects @CONTD_ID so ExecuteScalar returns a
                // key as the insert does. Example: kept ids 4 and 7 give NOT IN (4,7); with none
                // kept, every rate for the detail is deleted. Link, OriginalId and the two reasons
                // are not written on this path.
                query = string.Format(@"UPDATE CONTD SET
                                CONTD_TYPE = @CONTD_TYPE, 
                                CONTD_SIZE = @CONTD_SIZE, 
                                CONTD_UOM = @CONTD_UOM, 
                                CONTD_QTY = @CONTD_QTY, 
                                CONTD_COMP = @CONTD_COMP, 
                                CONTD_COWN = @CONTD_COWN, 
                                CONTD_WEEK = @CONTD_WEEK, 
                                CONTD_MAXL = @CONTD_MAXL, 
                                CONTD_WDFREQ = @CONTD_WDFREQ, 
                                CONTD_DEMDAYS = @CONTD_DEMDAYS, 
                                CONTD_DEMRATE = @CONTD_DEMRATE, 
                                CONTD_POREQ = @CONTD_POREQ, 
                                CONTD_NOTE1 = @CONTD_NOTE1, 
                                CONTD_SCHEDULEDDAYS	= @CONTD_SCHEDULEDDAYS,
                                CONTD_SERV = @CONTD_SERV,
                                CONTD_ACTION = @CONTD_ACTION

                            WHERE CONTD_ID =  @CONTD_ID
                      
                            {0}

                            {1}
                            
                            SELECT @CONTD_ID"
                    , inclusiveRateIds.Any() ? "DELETE CONTRATE FROM CONTRATE WHERE CONTRATE_DETAILLINK = @CONTD_ID AND CONTRATE_ID NOT IN (" + string.Join(",", inclusiveRateIds) + ")" : "DELETE CONTRATE FROM CONTRATE WHERE CONTRATE_DETAILLINK = @CONTD_ID"
                    , inclusiveRateAmIds.Any() ? "DELETE CONTRATEAM FROM CONTRATEAM WHERE CONTRATEAM_DETAILLINK = @CONTD_ID AND CONTRATEAM_ID NOT IN (" + string.Join(",", inclusiveRateAmIds) + ")" : "DELETE CONTRATEAM FROM CONTRATEAM WHERE CONTRATEAM_DETAILLINK = @CONTD_ID");
            }
            else
            {
                // SCOPE_IDENTITY returns the new identity as a numeric value, which the TryParse
                // below turns into an int.
                query = @"insert into CONTD 
                            (
                                CONTD_LINK, 
                                CONTD_TYPE, 
                                CONTD_SIZE, 
                                CONTD_UOM, 
                                CONTD_QTY, 
                                CONTD_COMP, 
                                CONTD_COWN, 
                                CONTD_WEEK, 
                                CONTD_MAXL, 
                                CONTD_WDFREQ, 
                                CONTD_DEMDAYS, 
                                CONTD_DEMRATE, 
                                CONTD_POREQ, 
                                CONTD_NOTE1, 
                                CONTD_SCHEDULEDDAYS,
                                CONTD_SERV,
                                CONTD_ORIGINALID,
                                CONTD_ACTION,
                                CONTD_STOPREASON,
                                CONTD_CHANGEREASON
                            )
                            VALUES
                            (
                                @CONTD_LINK, 
                                @CONTD_TYPE, 
                                @CONTD_SIZE, 
                                @CONTD_UOM, 
                                @CONTD_QTY, 
                                @CONTD_COMP, 
                                @CONTD_COWN, 
                                @CONTD_WEEK, 
                                @CONTD_MAXL, 
                                @CONTD_WDFREQ, 
                                @CONTD_DEMDAYS, 
                                @CONTD_DEMRATE, 
                                @CONTD_POREQ, 
                                @CONTD_NOTE1, 
                                @CONTD_SCHEDULEDDAYS,
                                @CONTD_SERV,
                                @CONTD_ORIGINALID,
                                @CONTD_ACTION,
                                @CONTD_STOPREASON,
                                @CONTD_CHANGEREASON
                            )

                            SELECT SCOPE_IDENTITY()";
            }

            int detailLink;

            // Uses the default Required scope, so each rate's Commit runs inside it. Returning
            // before Complete disposes the scope uncommitted, which rolls back the detail write
            // together with any rates already written.
            using (TransactionScope transaction = new TransactionScope())
            {

                using (SqlCommand command = new SqlCommand(query, sqlConnection))
                {
                    command.Parameters.AddWithValue("CONTD_ID", Id);
                    command.Parameters.AddWithValue("CONTD_LINK", Link);
                    command.Parameters.AddWithValue("CONTD_TYPE", string.IsNullOrEmpty(Type) ? SqlString.Null : (SqlString)Type);
                    command.Parameters.AddWithValue("CONTD_SIZE", Size);
                    // This code alone is saved upper-cased; Type and the other strings are stored
                    // as given.
                    command.Parameters.AddWithValue("CONTD_UOM", string.IsNullOrEmpty(UnitOfMeasure) ? SqlString.Null : (SqlString)UnitOfMeasure.ToUpper());
                    command.Parameters.AddWithValue("CONTD_QTY", Quantity);
                    command.Parameters.AddWithValue("CONTD_COMP", Compact);
                    command.Parameters.AddWithValue("CONTD_COWN", CustomerOwn);
                    command.Parameters.AddWithValue("CONTD_WEEK", WeekCode);
                    command.Parameters.AddWithValue("CONTD_MAXL", MaxLifts);
                    command.Parameters.AddWithValue("CONTD_WDFREQ", WeekDayFrequency.HasValue ? (SqlInt32)WeekDayFrequency.Value : SqlInt32.Null);
                    command.Parameters.AddWithValue("CONTD_DEMDAYS", DemurrageDays);
                    command.Parameters.AddWithValue("CONTD_DEMRATE", DemmurageRateDecimal);
                    command.Parameters.AddWithValue("CONTD_POREQ", PoRquired);
                    // Note1 cannot be null here because of the default set above, so a string
                    // value is always sent.
                    command.Parameters.AddWithValue("CONTD_NOTE1", (SqlString?)Note1);
                    command.Parameters.AddWithValue("CONTD_SCHEDULEDDAYS", string.IsNullOrEmpty(ScheduledDays) ? SqlString.Null : (SqlString)ScheduledDays);
                    command.Parameters.AddWithValue("CONTD_SERV", Service.HasValue ? (SqlInt32)Service.Value : SqlInt32.Null);
                    command.Parameters.AddWithValue("CONTD_ORIGINALID", OriginalId.HasValue ? (SqlInt32)OriginalId.Value : SqlInt32.Null);
                    command.Parameters.AddWithValue("CONTD_STOPREASON", string.IsNullOrWhiteSpace(StopReason) ? SqlString.Null : (SqlString)StopReason);
                    command.Parameters.AddWithValue("CONTD_CHANGEREASON", string.IsNullOrWhiteSpace(ChangeReason) ? SqlString.Null : (SqlString)ChangeReason);
                    command.Parameters.AddWithValue("CONTD_ACTION", Action);

                    var result = command.ExecuteScalar();
                    // Parses the scalar's text form, which handles both the int from the update
                    // and the numeric from SCOPE_IDENTITY. A DBNull result becomes an empty
                    // string, fails to parse, and gives -1 without Complete.
                    if (!int.TryParse(result.ToString(), out detailLink))
                    {
                        return -1;
                    }
                }



                if (ContractRate != null)
                {
                    foreach (TxContractRate rate in ContractRate)
                    {
                        // Each rate gets the saved detail's key and this detail's Link before its
                        // own Commit, so the rates of a newly inserted detail receive its new
                        // identity.
                        rate.DetailLink = detailLink;
                        rate.ColumnLink = Link;

                        int res = rate.Commit(sqlConnection);

                        // The first rate that returns zero or less stops the loop and returns -1
                        // without Complete, so later rates are never attempted.
                        if (res <= 0)
                        {
                            return -1;
                        }
                    }
                }

                if (ContractRateActivityMaterial != null)
                {
                    foreach (TxContractRateActivityMaterial rate in ContractRateActivityMaterial)
                    {
                        rate.DetailLink = detailLink;
                        rate.ColumnLink = Link;

                        int res = rate.Commit(sqlConnection);

                        if (res <= 0)
                        {
                            return -1;
                        }
                    }
                }

                // Reached only when every rate succeeded. The returned key is the saved row's id,
                // but the Id property itself is not updated.
                transaction.Complete();



                return detailLink;
            }


        }


    }
}
