/*
 * Declares an empty report class whose parameterless constructor sets nothing.
 */
namespace JalreRa.ReportCenter.RouteAuditSummary
{
    public class RC_RouteAuditSummary
    {
        public RC_RouteAuditSummary()
        {

        }
    }
}
