/*
 * Wraps the embedded CrystalReport_MaterialDetails.rpt so code can reach its sections and
 * parameter fields through named properties. Each property indexes ReportDefinition.Sections or
 * DataDefinition.ParameterFields at a fixed position. The properties are therefore correct only
 * while the .rpt keeps the same section and parameter order. The name and resource properties
 * return constants and ignore assignment, which ties the class to that one embedded resource.
 */
namespace TxReport.ReportMaterialDetails
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for CrystalReport_MaterialDetails.
    /// </summary>
    public class CrystalReport_MaterialDetails : ReportClass
	{	
/// <summary>
/// Does no setup of its own; everything the class exposes is read from the report definition.
/// </summary>
public CrystalReport_MaterialDetails()
{
}
/// <summary>
/// Plain file name of the report. The setter discards any value, so the name cannot be changed at
/// run time.
/// </summary>
public override string ResourceName
{
  get
  {
    return "CrystalReport_MaterialDetails.rpt";
  }
  set
  {
    // do nothing
  }
}
/// <summary>
/// Always reports true; assigning false has no effect.
/// </summary>
public override bool NewGenerator
{
get
{
return true;
}
set
{
// do nothing
}
}
	
/// <summary>
/// Namespace-qualified resource name. It has to match the path under which the .rpt is embedded in
/// the assembly, so moving the file or renaming the namespace means changing this string too.
/// </summary>
public override string FullResourceName
{
  get
  {
    return "TxReport.ReportMaterialDetails.CrystalReport_MaterialDetails.rpt";
  }
  set
  {
    // do nothing
  }
}
    /// <summary>
    /// The two attributes hide each section property from the designer's property grid and keep it
    /// out of designer serialization. The same pair is repeated on every property below.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
      get
      {
        return this.ReportDefinition.Sections[0];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
      get
      {
        return this.ReportDefinition.Sections[1];
      }
      }

    /// <summary>
    /// Group headers occupy indices 2 through 9, after the two leading sections.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection1
    {
      get
      {
        return this.ReportDefinition.Sections[2];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection2
    {
      get
      {
        return this.ReportDefinition.Sections[3];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection3
    {
      get
      {
        return this.ReportDefinition.Sections[4];
      }
      }

    /// <summary>
    /// GroupHeaderSection8 sits at index 5, between headers 3 and 4, so the number in a section's
    /// name does not give its position.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection8
    {
      get
      {
        return this.ReportDefinition.Sections[5];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection4
    {
      get
      {
        return this.ReportDefinition.Sections[6];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection5
    {
      get
      {
        return this.ReportDefinition.Sections[7];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection6
    {
      get
      {
        return this.ReportDefinition.Sections[8];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection7
    {
      get
      {
        return this.ReportDefinition.Sections[9];
      }
      }

    /// <summary>
    /// Section3 at index 10 lies between the last group header and the first group footer.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
      get
      {
        return this.ReportDefinition.Sections[10];
      }
      }

    /// <summary>
    /// Group footers run in reverse, 7 down to 1 at indices 11 through 17, so the innermost group's
    /// footer comes first.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection7
    {
      get
      {
        return this.ReportDefinition.Sections[11];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection6
    {
      get
      {
        return this.ReportDefinition.Sections[12];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection5
    {
      get
      {
        return this.ReportDefinition.Sections[13];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection4
    {
      get
      {
        return this.ReportDefinition.Sections[14];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection3
    {
      get
      {
        return this.ReportDefinition.Sections[15];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2
    {
      get
      {
        return this.ReportDefinition.Sections[16];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1
    {
      get
      {
        return this.ReportDefinition.Sections[17];
      }
      }

    /// <summary>
    /// Section4 and Section5 are the last two of the twenty sections, at indices 18 and 19. Adding
    /// or removing a section in the .rpt shifts every index after it.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
      get
      {
        return this.ReportDefinition.Sections[18];
      }
      }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
      get
      {
        return this.ReportDefinition.Sections[19];
      }
      }



    /// <summary>
    /// Parameter fields are also looked up by position. User is the first field and Company the
    /// second, whatever names they carry in the .rpt.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_User
    {
      get
      {
        return this.DataDefinition.ParameterFields[0];
      }
    }

    /// <summary>
    /// If the .rpt's parameters are reordered, this property returns the wrong field rather than
    /// failing.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_Company
    {
      get
      {
        return this.DataDefinition.ParameterFields[1];
      }
    }


    }
}
