/*
 * Declares an empty class with no members, fields or behavior.
 */
namespace JalreRa.ReportCenter.ActivityTrendGraph
{
    public class RC_ActivityTrendGraph
    {
    }
}
