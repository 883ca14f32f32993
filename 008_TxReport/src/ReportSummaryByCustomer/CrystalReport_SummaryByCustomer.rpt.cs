/*
 * Typed wrapper over the embedded summary-by-customer report definition. The resource-name
 * properties tell the base ReportClass which embedded .rpt to use, and the other properties give
 * named, position-based access to its sections and parameter fields. Every overridden setter
 * ignores its value, so the names and generator flag stay fixed.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace TxReport.ReportSummaryByCustomer {
  /// <summary>
  /// Summary description for CrystalReport_SummaryByCustomer.
  /// </summary>
  public class CrystalReport_SummaryByCustomer : ReportClass
  {
    public CrystalReport_SummaryByCustomer() : base()
    {
    }

    /// <summary>
    /// Short resource name; the setter discards values, so it stays constant.
    /// </summary>
    public override string ResourceName
    {
      get { return "CrystalReport_SummaryByCustomer.rpt" ; }
      set	{ /* do nothing */ }
    }
    public override bool NewGenerator
    {
      get { return true; }
      set {}
    }
    /// <summary>
    /// The namespace followed by ResourceName; the setter discards values, so this name also stays
    /// fixed.
    /// </summary>
    public override string FullResourceName
    {
      get { return "TxReport.ReportSummaryByCustomer.CrystalReport_SummaryByCustomer.rpt" ; }
      set	{ /* do nothing */ }
    }

    #region Section Properties
    /// <summary>
    /// Sections are looked up by position, so these five accessors depend on the definition's
    /// section order. Reordering sections in the designer changes which section each property
    /// returns.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1 { get { return ReportDefinition.Sections[0]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section2 { get { return ReportDefinition.Sections[1]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section3 { get { return ReportDefinition.Sections[2]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4 { get { return ReportDefinition.Sections[3]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5 { get { return ReportDefinition.Sections[4]; } }
    #endregion

    /// <summary>
    /// Parameters are also fetched by position: index 0 is taken as LoginUser, 1 as CompanyName and
    /// 2 as WeighIt. The parameter order in the report definition must stay in step with these
    /// names.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_LoginUser
    {
      get { return DataDefinition.ParameterFields[0]; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
    {
      get { return DataDefinition.ParameterFields[1]; }
    }


    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_WeighIt
    {
      get { return DataDefinition.ParameterFields[2]; }
    }

  }
}
