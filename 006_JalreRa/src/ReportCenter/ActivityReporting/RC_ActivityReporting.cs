/*
 * Builds the activity report for printing from the selections held in a parent activity-reporting
 * control. The class keeps that control from its constructor. BuildPrintReport asks the control to
 * validate its selection, then uses the control's filter type to choose a Report_Activity
 * constructor and stores the new report in CurrentReport, which comes from ReportBase. The parent
 * must be supplied before a build, since every parameter is read from it.
 */
using System;




namespace JalreRa.ReportCenter.ActivityReporting
{
    public class RC_ActivityReporting : JalreRa.ReportCenter.Common.ReportBase
    {
        #region Top
        
        #region Fields
        /// <summary>
        /// Source of every report parameter; assigned once in the constructor and read again on
        /// each build.
        /// </summary>
        public ucActivityReporting ucParent;
        #endregion Fields
        
        #region Constructor
        public RC_ActivityReporting(JalreRa.ReportCenter.ActivityReporting.ucActivityReporting Parent)
        {
            #region Method Body
            this.ucParent = Parent;
			#endregion Method Body

		}
		#endregion Constructor
		
		#endregion Top
		
		#region Middle
		//PUBLIC FUNCTIONS
        #region Public
        public override global::System.Boolean BuildPrintReport()
        {
            #region Variables
             bool			                 result; 



			



			
			#endregion Variables

			#region Method Body
			
			// Stays false when validation fails, so no report is built and CurrentReport keeps
			// whatever it held before.
			result = false;
			
			if(this.ucParent.ValidateSelection())
			{
				
				
				// The filter value picks the constructor overload; every case passes the same
				// shared parameters, with filter-specific arguments inserted after Bound.
				switch(this.ucParent.filter)
				{
					case TxReport.ReportActivity.Report_Activity.FilterType.All:
                        // All adds no selection arguments beyond the shared parameters.
                        this.CurrentReport = new TxReport.ReportActivity.Report_Activity(this.ucParent.CompGroups, this.ucParent.DateFrom, this.ucParent.DateTo,
                            this.ucParent.Facility, this.ucParent.FacilityDesc, this.ucParent.TicketType, this.ucParent.TicketTypeDesc, this.ucParent.Detail,
                            this.ucParent.type, this.ucParent.filter, this.ucParent.MatlSumm, this.ucParent.Bound, this.ucParent.TicketStatus, this.ucParent.ReportSumm, this.ucParent.IncludeIntercomp, this.ucParent.IncludeNonIntercomp, this.ucParent.PageBreak);
						break;
						
					case TxReport.ReportActivity.Report_Activity.FilterType.Specific:
                        // Specific inserts SpecificSelected between Bound and TicketStatus.
                        this.CurrentReport = new TxReport.ReportActivity.Report_Activity(this.ucParent.CompGroups, this.ucParent.DateFrom, this.ucParent.DateTo,
                            this.ucParent.Facility, this.ucParent.FacilityDesc, this.ucParent.TicketType, this.ucParent.TicketTypeDesc, this.ucParent.Detail,
                            this.ucParent.type, this.ucParent.filter, this.ucParent.MatlSumm, this.ucParent.Bound, this.ucParent.SpecificSelected, this.ucParent.TicketStatus, this.ucParent.ReportSumm, this.ucParent.IncludeIntercomp, this.ucParent.IncludeNonIntercomp, this.ucParent.PageBreak);
						break;
						
					case TxReport.ReportActivity.Report_Activity.FilterType.Group:
						// An empty group selection shows a warning and returns false at once,
						// skipping the result flag below.
						if(this.ucParent.GroupsSelected.Length == 0)
						{
							MelveZo.MessageDialogs.TxMessageDialog.Show("At least one reporting group is required for the selected parameters.","Warning");
							return(false);
                        }
						else
						{
                            // Group inserts GroupsSelected after Bound and ends with
                            // IncludeNonIntercomp, passing no PageBreak argument.
                            this.CurrentReport = new TxReport.ReportActivity.Report_Activity(this.ucParent.CompGroups, this.ucParent.DateFrom, this.ucParent.DateTo,
							this.ucParent.Facility, this.ucParent.FacilityDesc, this.ucParent.TicketType,
							this.ucParent.TicketTypeDesc, this.ucParent.Detail, this.ucParent.type, this.ucParent.filter, this.ucParent.MatlSumm, this.ucParent.Bound, 
                            this.ucParent.GroupsSelected, this.ucParent.TicketStatus, this.ucParent.ReportSumm, this.ucParent.IncludeIntercomp, this.ucParent.IncludeNonIntercomp);
                        }
						break;
						
					case TxReport.ReportActivity.Report_Activity.FilterType.Range:
                        // Range inserts RangeFrom and RangeTo after Bound as the two ends of the
                        // range.
                        this.CurrentReport = new TxReport.ReportActivity.Report_Activity(this.ucParent.CompGroups, this.ucParent.DateFrom, this.ucParent.DateTo,
                           this.ucParent.Facility, this.ucParent.FacilityDesc, this.ucParent.TicketType,
                           this.ucParent.TicketTypeDesc, this.ucParent.Detail, this.ucParent.type, this.ucParent.filter, this.ucParent.MatlSumm, this.ucParent.Bound, this.ucParent.RangeFrom, this.ucParent.RangeTo, this.ucParent.TicketStatus, 
                           this.ucParent.ReportSumm, this.ucParent.IncludeIntercomp, this.ucParent.IncludeNonIntercomp, this.ucParent.PageBreak);
						break;
                
				}
                
                
                // Reached for any filter value once validation passes, so a value matching no case
                // still returns true and leaves CurrentReport unchanged.
                result = true;
			}

			return(result);
			#endregion Method Body

		}

        #endregion Public
        

		#endregion Middle
		
		
		
		
    }
}
