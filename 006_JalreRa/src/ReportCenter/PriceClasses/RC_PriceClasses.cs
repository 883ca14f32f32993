/*
 * Builds the price classes report from the rows a ucPriceClasses panel marks for inclusion. It
 * joins their PC01_ID values into a comma list and refuses, with a message, when none are marked.
 */
using System.Data;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;
using TxObjects;
using TxReport.ReportPriceClasses;

namespace JalreRa.ReportCenter.PriceClasses
{
    public class RC_PriceClasses : ReportBase
    {
        public ucPriceClasses ucParent;

        public RC_PriceClasses(ucPriceClasses Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            string strSelectedPriceClasses = "";
            // Walks the underlying table rather than the view, so rows outside any view filter
            // still count. Example: included IDs 3 and 7 give "3,7".
            foreach (DataRow row in ucParent.dvPriceClasses.Table.Rows)
            {

                // The direct cast needs Include to hold a boolean; a DBNull would make it throw.
                if ( (bool) (row[ "Include" ] ) )
                {
                    if ( strSelectedPriceClasses.Length == 0 )
                    {
                        strSelectedPriceClasses += row[ "PC01_ID" ].ToString( );
                    }
                    else
                    {
                        strSelectedPriceClasses += "," + row[ "PC01_ID" ].ToString( );
                    }
                }
            }

            // No included rows leaves the string empty; the method shows the message, returns
            // false and leaves CurrentReport unset.
            if ( strSelectedPriceClasses.Length == 0 )
            {
                TxMessageDialog.Show( "You must select at least one price class!" , "Price Classes Report" );
                return false;
            }

            CurrentReport = new
                Report_PriceClasses( strSelectedPriceClasses );

            return true;
        }

        
    }
}
