namespace TxReport.ReportNotificationSettings
{
    /// <summary>
    /// Determines how to group the report
    /// </summary>
    public enum GroupBy
    {
        /// <summary>
        /// Group the report by customer
        /// </summary>
        Customer = 1,
        
        /// <summary>
        /// Group the report by document type 
        /// </summary>
        DocumentType = 2,

        // the names the Report Center screen uses
        BY_CUSTOMER = Customer,
        BY_DOCUMENTTYPE = DocumentType
    }
}
