/*
 * Connects a ucSummaryByServiceType to the report base. It keeps the control passed in and, when
 * asked to build the print report, wraps that control's dvSource in a Report_SummaryByServiceType.
 */
#region				NameSpaces
using System.Windows.Forms;
using MelveZo;
using TxReport;
using TxInterface;
using TxReport.ReportSummaryByServiceType;
using JalreRa.ReportCenter.Common;
#endregion		

namespace JalreRa.ReportCenter.SummaryByServiceType
{
	#region				RC_SummaryByServiceType

	public class RC_SummaryByServiceType : ReportBase {

		#region 		Defines

		#region	 		Local Variables

		public ucSummaryByServiceType ucParent;

		#endregion		

		#endregion		
		
		#region 		Methods

		#region			Constructors/Destructor

		public RC_SummaryByServiceType(ucSummaryByServiceType Parent)
		{
			this.ucParent = Parent;
		}
		#endregion

		#region			BuildPrintReport

		public override bool BuildPrintReport() {
			// The view is read at call time, so the report holds whatever the control last loaded.
			this.CurrentReport = new Report_SummaryByServiceType(this.ucParent.dvSource);
			return true;
		
		}

		#endregion		
		
		#endregion		

	}

	#endregion		

}
