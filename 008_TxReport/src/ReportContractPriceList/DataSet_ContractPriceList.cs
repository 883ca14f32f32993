namespace TxReport.ReportContractPriceList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_ContractPriceList : global::System.Data.DataSet
    {
        public DataSet_ContractPriceList()
        {
            this.DataSetName = "DataSet_ContractPriceList";
        }
    }
}
