/*
 * Strongly typed wrapper over the embedded activity graph report definition. It names the embedded
 * resource to load and exposes eight sections and ten parameter fields as properties. Each
 * property indexes the live ReportDefinition or DataDefinition by position. The indexes must
 * therefore match the order in the .rpt layout: if sections or parameters are added, removed or
 * reordered, these properties return the wrong item or go out of range. The setters for the
 * resource names and the generator flag discard their values.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace TxReport.ReportActivityGraph
{
public class CrystalReport_ActivityGraph : ReportClass
{
  public CrystalReport_ActivityGraph() 
  {
  }
  
  public override string ResourceName 
  { 
    get 
    { 
      return "CrystalReport_ActivityGraph.rpt"; 
    }
    set 
    { 
      // Do nothing 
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
      // Do nothing 
    }
  }
  
  public override string FullResourceName 
  { 
    get 
    { 
      // The full name is the namespace followed by the file name. It has to match the manifest
      // name of the embedded .rpt for the report to be found.
      return @"TxReport.ReportActivityGraph.CrystalReport_ActivityGraph.rpt";
    }
    set 
    { 
      // Do nothing 
    }
  }
        
  /// <summary>
  /// The section property names follow the designer's numbering, not their position. Section11 is
  /// index 0 and Section9 is index 1, so go by the index when editing.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section11
  {
    get
    {
      return ReportDefinition.Sections[0];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section9
  {
    get
    {
      return ReportDefinition.Sections[1];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section8
  {
    get
    {
      return ReportDefinition.Sections[2];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section2
  {
    get
    {
      return ReportDefinition.Sections[3];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section3
  {
    get
    {
      return ReportDefinition.Sections[4];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section4
  {
    get
    {
      return ReportDefinition.Sections[5];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section5
  {
    get
    {
      return ReportDefinition.Sections[6];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section6
  {
    get
    {
      return ReportDefinition.Sections[7];
    }
  }

  /// <summary>
  /// Parameter indexes run from 0 to 9 in this order: companyName, user, Date_From, Date_To,
  /// Facility, Type, Graph_Type, Bound, Show_Bar and VUOM. Any caller that sets values by position
  /// relies on this order.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_companyName
  {
    get
    {
      return DataDefinition.ParameterFields[0];
    }
  }
        
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_user
  {
    get
    {
      return DataDefinition.ParameterFields[1];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_Date_From
  {
    get
    {
      return DataDefinition.ParameterFields[2];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_Date_To
  {
    get
    {
      return DataDefinition.ParameterFields[3];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_Facility
  {
    get
    {
      return DataDefinition.ParameterFields[4];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_Type
  {
    get
    {
      return DataDefinition.ParameterFields[5];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_Graph_Type
  {
    get
    {
      return DataDefinition.ParameterFields[6];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_Bound
  {
    get
    {
      return DataDefinition.ParameterFields[7];
    }
  }
      
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_Show_Bar
  {
    get
    {
      return DataDefinition.ParameterFields[8];
    }
  }
      
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_VUOM
  {
    get
    {
      // VUOM is the tenth and last wrapped parameter. Any parameter past index 9 in the report has
      // no property here.
      return DataDefinition.ParameterFields[9];
    }
  }

}

}
