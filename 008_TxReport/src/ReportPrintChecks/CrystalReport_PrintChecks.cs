/*
 * Binds the check-printing report layout, loaded from an embedded .rpt resource, to typed
 * accessors for its sections and parameter fields. Each accessor reads by position from the report
 * or data definition on every call. The indices must therefore follow the order stored in the .rpt
 * file, not the numbers in the property names. The resource-name and generator properties return
 * constants and ignore assignments.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace TxReport.ReportPrintChecks
{
  public class CrystalReport_PrintChecks : CrystalDecisions.CrystalReports.Engine.ReportClass
  {
    public CrystalReport_PrintChecks()
    {
    }

    public override string ResourceName
    {
      get
      {
        return "CrystalReport_PrintChecks.rpt";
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

    public override string FullResourceName
    {
      get
      {
        // This must match the manifest name of the embedded .rpt, which is the namespace path plus
        // the file name, so the engine can find the layout among the assembly's resources.
        return "TxReport.ReportPrintChecks.CrystalReport_PrintChecks.rpt";
      }
      set
      {
      }
    }
    /// <summary>
    /// Section indices run from 0 to 12 in the layout's stored order. If sections are added to or
    /// reordered in the .rpt, these indices must be updated, or the properties will return a
    /// different section.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
      get
      {
        return this.ReportDefinition.Sections[0];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
      get
      {
        return this.ReportDefinition.Sections[1];
      }
    }

    /// <summary>
    /// Named Section6 but stored third, at index 2, so the name does not give the position.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section6
    {
      get
      {
        return this.ReportDefinition.Sections[2];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section8
    {
      get
      {
        return this.ReportDefinition.Sections[3];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
      get
      {
        return this.ReportDefinition.Sections[4];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section9
    {
      get
      {
        return this.ReportDefinition.Sections[5];
      }
    }

    /// <summary>
    /// The four group footers sit at indices 6 through 9, in the name order 2, 3, 4, 1.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2
    {
      get
      {
        return this.ReportDefinition.Sections[6];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection3
    {
      get
      {
        return this.ReportDefinition.Sections[7];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection4
    {
      get
      {
        return this.ReportDefinition.Sections[8];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1
    {
      get
      {
        return this.ReportDefinition.Sections[9];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section7
    {
      get
      {
        return this.ReportDefinition.Sections[10];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
      get
      {
        return this.ReportDefinition.Sections[11];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
      get
      {
        return this.ReportDefinition.Sections[12];
      }
    }

    /// <summary>
    /// Parameters are also read by position: index 0 is the starting check number and index 1 is
    /// the check date. Callers that set values through these two properties depend on the parameter
    /// order in the .rpt.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_StartCheckNum
    {
      get
      {
        return this.DataDefinition.ParameterFields[0];
      }
    }

    [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_CheckDate
    {
      get
      {
        return this.DataDefinition.ParameterFields[1];
      }
    }
  }
}
