/*
 * Declares an empty internal class whose only member is a parameterless constructor that does
 * nothing.
 */
namespace JalreRa.ReportCenter.GLRevenueDetailsExport
{
    using System.Windows.Forms;

    using TxInterface;
    using MelveZo;

    internal class RC_GLRevenueDetailsExport
    {
        public RC_GLRevenueDetailsExport()
        {
        }
    }
}
