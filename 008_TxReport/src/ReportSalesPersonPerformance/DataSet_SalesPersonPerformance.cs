/*
 * Builds a DataSet of seven tables with no columns, each created only by its name. Each property
 * returns its table by looking that name up in Tables, so the constructor's strings and the
 * properties' strings must stay identical.
 */
namespace TxReport.ReportSalesPersonPerformance
{
    /// <summary>
    /// DataSet of the sales person performance report: one table per summary query, each filled
    /// by its own data adapter under the table's name.
    /// </summary>
    public class DataSet_SalesPersonPerformance : global::System.Data.DataSet
    {
        /// <summary>
        /// Tables start empty and get their columns from whatever fills them. Adding a name already
        /// in the collection throws DuplicateNameException, so each name may appear only once here.
        /// </summary>
        public DataSet_SalesPersonPerformance()
        {
            this.DataSetName = "DataSet_SalesPersonPerformance";
            this.Tables.Add("DTSALESPERIOD");
            this.Tables.Add("SLPRF_COMMISSIONS");
            this.Tables.Add("SLPRF_CNTRNEW");
            this.Tables.Add("SLPRF_CNTRCLOSEPRCNT");
            this.Tables.Add("SLPRF_CNTRUNIQUESTATPAIR");
            this.Tables.Add("SLPRF_CNTRDAYNESTREVFRMNEWTOCLSE");
            this.Tables.Add("SLPRF_CNTRDAYONSTATUS");
        }

        public global::System.Data.DataTable DTSALESPERIOD
        {
            get
            {
                // The DataTableCollection string indexer returns null rather than throwing when no
                // table has this name.
                return this.Tables["DTSALESPERIOD"];
            }
        }

        public global::System.Data.DataTable SLPRF_COMMISSIONS
        {
            get
            {
                return this.Tables["SLPRF_COMMISSIONS"];
            }
        }

        public global::System.Data.DataTable SLPRF_CNTRNEW
        {
            get
            {
                return this.Tables["SLPRF_CNTRNEW"];
            }
        }

        public global::System.Data.DataTable SLPRF_CNTRCLOSEPRCNT
        {
            get
            {
                return this.Tables["SLPRF_CNTRCLOSEPRCNT"];
            }
        }

        public global::System.Data.DataTable SLPRF_CNTRUNIQUESTATPAIR
        {
            get
            {
                return this.Tables["SLPRF_CNTRUNIQUESTATPAIR"];
            }
        }

        public global::System.Data.DataTable SLPRF_CNTRDAYNESTREVFRMNEWTOCLSE
        {
            get
            {
                return this.Tables["SLPRF_CNTRDAYNESTREVFRMNEWTOCLSE"];
            }
        }

        public global::System.Data.DataTable SLPRF_CNTRDAYONSTATUS
        {
            get
            {
                // As with every property above, a rename made in only one place returns null here.
                return this.Tables["SLPRF_CNTRDAYONSTATUS"];
            }
        }
    }
}
