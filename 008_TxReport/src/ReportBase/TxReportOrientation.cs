
namespace TxReport.ReportBase
{
    /// <summary>
    /// Paper orientation used when printing a report
    /// </summary>
    public enum TxReportOrientation
    {
        /// <summary>
        /// Default printer orientation
        /// </summary>
        DefaultPaperOrientation = 1,

        /// <summary>
        /// The landscape mode for the printer.
        /// </summary>
        Landscape = 2,

        /// <summary>
        /// The portrait mode for the printer.
        /// </summary>
        Portrait = 3
    }
}
