using System;

namespace TxReport.ReportBase {
    /// <summary>
    /// Thrown instead of showing a message when a report called by a web service finds no rows.
    /// </summary>
    public class NoRecordsFoundException : Exception {
        public NoRecordsFoundException(string message) : base(message) {
        }
    }
}
