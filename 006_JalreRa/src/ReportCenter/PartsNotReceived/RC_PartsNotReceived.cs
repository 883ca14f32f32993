/*
 * Builds the Parts Not Received report from a ucPartsNotReceived control. UpdatePublicMembers
 * copies the control's choices into its fields, which are passed to Report_PartsNotReceived. Only
 * that constructor is inside the try, and an exception there makes BuildPrintReport return false.
 */
using System;
using JalreRa.ReportCenter.Common;
using TxReport.ReportPartsNotReceived;

namespace JalreRa.ReportCenter.PartsNotReceived
{
	/// <summary>
	/// Summary description for RC_PartsNotReceived.
	/// </summary>
	internal class RC_PartsNotReceived : ReportBase
	{
		public ucPartsNotReceived ucParent;

		public RC_PartsNotReceived( ucPartsNotReceived Parent )
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			ucParent.UpdatePublicMembers();
			
			try
			{
				CurrentReport = new Report_PartsNotReceived( ucParent.strVendorSelection, ucParent.byDate, ucParent.byVendor, ucParent.byPart );				
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		}
	}
}
