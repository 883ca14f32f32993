namespace TxReport.ReportContractLegal
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ContractLegal : global::System.Data.DataSet
    {
        public Dataset_ContractLegal()
        {
            this.DataSetName = "Dataset_ContractLegal";
        }
    }
}
