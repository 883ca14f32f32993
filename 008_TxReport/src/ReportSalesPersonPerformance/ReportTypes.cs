using System;
using TxObjects.Export;
using TxReport.Generic;
using MelveZo.ExceptionHandler;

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
        Detail = 1
    } ;
}
