/*
 * Report object for the table audit panel; its build step does nothing.
 */
using JalreRa.ReportCenter.Common;
using TxReport;


namespace JalreRa.ReportCenter.TableAudit
{
    public class RC_TableAudit : ReportBase
    {
        public ucTableAudit ucParent = null;
        public RC_TableAudit()
        {
        }

        public RC_TableAudit(ucTableAudit Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Reports success without creating a report object.
        /// </summary>
        public override bool BuildPrintReport()
        {
            return true;
        }
    }
}
