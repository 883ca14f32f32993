/*
 * Report wrapper that builds a hardware settings report from the five print flags of its owning
 * control, after that control confirms its selections are valid.
 */
using System.Data.SqlClient;
using MelveZo;
using TxInterface;
using JalreRa.ReportCenter.Common;
using TxReport.ReportHardwareSettings;

namespace JalreRa.ReportCenter.HardwareSettings
{
	class RC_HardwareSettings : ReportBase
	{
		public ucHardwareSettings	ucParent = null;
		public RC_HardwareSettings(ucHardwareSettings Parent)
		{
            ucParent = Parent;
		}

		/// <summary>
		/// Returns false without creating a report when the parent's verification fails, leaving
		/// CurrentReport unchanged.
		/// </summary>
		public override bool BuildPrintReport()
		{
			if (!ucParent.VerifySelections())
				return false;

			CurrentReport = new Report_HardwareSettings(ucParent.PrintScaleSettings, 
														ucParent.PrintCashDrawerSettings,
														ucParent.PrintSigPadSettings,
														ucParent.PrintGateSettings,
														ucParent.PrintCameraDVRSettings);
	
			return true;
		}

	}
}
