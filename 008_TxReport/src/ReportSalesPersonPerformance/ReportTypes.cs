using System;

namespace TxReport.ReportSalesPersonPerformance
{
    /// <summary>
    /// Enumerator to specify the Report Type
    /// </summary>
    public enum ReportTypes
    {
        /// <summary>
        /// Specifies the report is a summary report
        /// </summary>
        Summary = 0,

        /// <summary>
        /// Specifies the report is a detail report
        /// </summary>
        Detail = 1,

        /// <summary>
        /// Specifies the report is the contract list, built by the contract constructor
        /// </summary>
        ContractList = 2
    } ;
}
