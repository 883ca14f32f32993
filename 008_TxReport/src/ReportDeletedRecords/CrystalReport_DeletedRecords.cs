/*
 * Typed wrapper around the embedded CrystalReport_DeletedRecords.rpt layout. The resource name
 * properties tell the Crystal engine which embedded file to load, and the other properties expose
 * the layout's sections and parameter fields by position. The setters on the name properties
 * ignore any value, so the names stay fixed.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing.Printing;

namespace TxReport.ReportDeletedRecords {
  public class CrystalReport_DeletedRecords : ReportClass {
    public CrystalReport_DeletedRecords() {
    }

    public override string ResourceName {
      get { return "CrystalReport_DeletedRecords.rpt"; }
      set { }
    }

    public override bool NewGenerator {
      get { return true; }
      set { }
    }

    public override string FullResourceName {
      get { return "TxReport.ReportDeletedRecords.CrystalReport_DeletedRecords.rpt"; }
      set { }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section1 {
      // Each section getter indexes ReportDefinition.Sections by position, zero to five.
      // Reordering or removing sections in the .rpt layout shifts these mappings, or throws when
      // an index runs past the end.
      get { return ReportDefinition.Sections[0]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section2 {
      get { return ReportDefinition.Sections[1]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section DetailSection1 {
      get { return ReportDefinition.Sections[2]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section4 {
      get { return ReportDefinition.Sections[3]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section ReportFooterSection1 {
      get { return ReportDefinition.Sections[4]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section5 {
      get { return ReportDefinition.Sections[5]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_user {
      // Parameters are also taken by position, so the user field must stay first and the company
      // field second in the layout's parameter list.
      get { return DataDefinition.ParameterFields[0]; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_company {
      get { return DataDefinition.ParameterFields[1]; }
    }

  }
}
