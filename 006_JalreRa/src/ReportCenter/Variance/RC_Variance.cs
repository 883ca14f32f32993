namespace JalreRa.ReportCenter.Variance
{
  /// <summary>
  /// Running the Variance Report itself. The main
  /// useful code here is in the BuildPrintReport routine.
  /// </summary>
  public class RC_Variance : JalreRa.ReportCenter.Common.ReportBase
  {
    /// <summary>
    /// Publically available reference to connect this report runner to the UI panel that
    /// hosts the report parpameters (dates, report type selection, etc.)
    /// </summary>
    public ucVariance ucParent;

    /// <summary>
    /// Constructor binds the report runnner and the UI panel that hosts the report parpameters
    /// (dates, report type selection, etc.)
    /// </summary>
    /// <param name="Parent">UI Panel that hosts the report parameters</param>
    public RC_Variance(ucVariance Parent)
    {
      ucParent = Parent;
    }

    /// <summary>
    /// Overrides the standard BuildPrintReport routine, called from Executive.cs
    /// </summary>
    /// <remarks>
    /// There are two main formats to the report: By Group or By Customer.
    /// </remarks>
    /// <returns><c>true</c> once the entry has been validated</returns>
    public override bool BuildPrintReport()
    {
      // Validate the UI input parameters
      if (!ucParent.ValidateEntry()) return false;

      // Based on the report type, run a different instantiation of the report
      switch (ucParent.filter)
      {
        // ALL, SINGLE and MULTIPLE each pass the ByCustomer flag, so one constructor call serves
        // both the group and the customer layout.
        case TxReport.ReportBase.TxReport.FilterType.ALL:
          CurrentReport = new TxReport.ReportVariance.Report_Variance(ucParent.DateFrom,
            ucParent.DateTo, ucParent.UOM, ucParent.MinVarAmnt, ucParent.ByCustomer);
          break;
        case TxReport.ReportBase.TxReport.FilterType.SINGLE:
          // A single selection adds the Specific value from the customer/group panel to the common
          // date, UOM and minimum amount arguments.
          CurrentReport = new TxReport.ReportVariance.Report_Variance(ucParent.DateFrom,
            ucParent.DateTo, ucParent.UOM, ucParent.MinVarAmnt, ucParent.ByCustomer, ucParent.Specific);
          break;
        // Special case. A range report is only built by customer
        case TxReport.ReportBase.TxReport.FilterType.RANGE:
          {
            // The range constructor takes no ByCustomer flag. Its RangeFrom and RangeTo bounds are
            // read only when the customer layout is chosen.
            if (ucParent.ByCustomer)
              CurrentReport = new TxReport.ReportVariance.Report_Variance(ucParent.DateFrom,
              ucParent.DateTo, ucParent.UOM, ucParent.MinVarAmnt, ucParent.RangeFrom, ucParent.RangeTo);
            break;
          }
        case TxReport.ReportBase.TxReport.FilterType.MULTIPLE:
          // A multiple selection passes the selected group ids as an int array, together with the
          // ByCustomer flag.
          CurrentReport = new TxReport.ReportVariance.Report_Variance(ucParent.DateFrom,
            ucParent.DateTo, ucParent.UOM, ucParent.MinVarAmnt, ucParent.ByCustomer, ucParent.GroupsSelected);
          break;
        default:
          break;
      }
      // This value reports only that validation passed. The report object comes from the switch
      // above.
      return true;
    }
  }
}
