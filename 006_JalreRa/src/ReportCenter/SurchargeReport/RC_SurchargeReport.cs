using TxReport.ReportSurchargeReport;

namespace JalreRa.ReportCenter.SurchargeReport
{
	/// <summary>
	/// Summary description for RC_SurchargeReport
	/// </summary>
	class RC_SurchargeReport:JalreRa.ReportCenter.Common.ReportBase
	{		
		public ucSurchargeReport ucParent;
		
		/// <summary>
		/// Keeps the options control so its selections can be read when the report is built.
		/// </summary>
		public RC_SurchargeReport(ucSurchargeReport Parent)
		{
			ucParent = Parent;
		}

		#region BuildPrintReport
		/// <summary>
		/// Returns false without creating a report when no include option or no surcharge is
		/// selected.
		/// </summary>
		public override bool BuildPrintReport()
		{
			//Ensure the data in the report code variables is updated
			ucParent.UpdatePublicMembers();

			/*
			 * Build Report:
			 * 
			 * Instantiate the specific Report object and assign it to the 
			 * CurrentReport variable.
			 */
      
			if (!ucParent.Included && !ucParent.Excluded && !ucParent.ExcludedFromAll)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one 'Include' option must be selected.", "Surcharge Application Report");
				
				return false;
			}
      
			// An empty selection is rejected here; the include options were checked first, so that
			// message takes priority.
			if (ucParent.SelectedSurcharges.Length > 0)
			{
				CurrentReport = new Report_SurchargeReport(ucParent.Included, ucParent.Excluded, ucParent.SelectedSurcharges, ucParent.ExcludedFromAll, ucParent.IncludeClosedCustomers);
			}
			else
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one surcharge must be selected.", "Surcharge Application Report");
				
				return false;
			}
			
			//Return the status of the build report routine
			return true;
		}
		#endregion
	}
}
