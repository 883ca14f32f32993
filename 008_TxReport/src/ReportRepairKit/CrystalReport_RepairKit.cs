/*
 * Typed Crystal Reports class for the report embedded as CrystalReport_RepairKit.rpt. The
 * resource-name properties locate the layout, and the named section and parameter properties read
 * the loaded definition by position. Each index must match the order of sections and parameters in
 * that .rpt file; otherwise a property returns the wrong item, or throws when the index is out of
 * range.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace TxReport.ReportRepairKit
{
  public class CrystalReport_RepairKit : ReportClass
  {
    public CrystalReport_RepairKit()
    {
    }

    /// <summary>
    /// The setter is empty, so assigning a name has no effect and the getter keeps returning this
    /// file name.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "CrystalReport_RepairKit.rpt";
      }
      set
      {
      }
    }

    public override bool NewGenerator
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    /// <summary>
    /// Combines the namespace with the file name. As with the other overrides, assignments to it
    /// are ignored.
    /// </summary>
    public override string FullResourceName
    {
      get
      {
        return "TxReport.ReportRepairKit.CrystalReport_RepairKit.rpt";
      }
      set
      {
      }
    }

    /// <summary>
    /// Each section property returns the definition's section at a fixed position, 0 through 8 in
    /// declaration order, read fresh on every call.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
      get
      {
        return this.ReportDefinition.Sections[0];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
      get
      {
        return this.ReportDefinition.Sections[1];
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection1
    {
      get
      {
        return this.ReportDefinition.Sections[2];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection2
    {
      get
      {
        return this.ReportDefinition.Sections[3];
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section3
    {
      get
      {
        return this.ReportDefinition.Sections[4];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2
    {
      get
      {
        return this.ReportDefinition.Sections[5];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1
    {
      get
      {
        return this.ReportDefinition.Sections[6];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
      get
      {
        return this.ReportDefinition.Sections[7];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
      get
      {
        return this.ReportDefinition.Sections[8];
      }
    }

    /// <summary>
    /// Parameters are fetched by position: 0 for user, 1 for company and 2 for assetType. Values
    /// set through these properties land on the correct fields only if the .rpt keeps that order.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_user
    {
      get
      {
        return this.DataDefinition.ParameterFields[0];
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_company
    {
      get
      {
        return this.DataDefinition.ParameterFields[1];
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_assetType
    {
      get
      {
        return this.DataDefinition.ParameterFields[2];
      }
    }
  }
}
