/*
 * Binds the embedded CrystalReport_VoidROListing.rpt layout to a ReportClass so code can load it
 * and reach its parts by name. The resource properties return fixed names and ignore assignment.
 * Every other property is a positional lookup: named sections map to ReportDefinition.Sections
 * indexes 0 to 12, and named parameters map to DataDefinition.ParameterFields indexes 0 to 4.
 * These names therefore hold only while the .rpt keeps its sections and parameters in the same
 * order.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportVoidROListing {
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.Xml.Serialization;
using System.ComponentModel;


public class CrystalReport_VoidROListing : ReportClass
{
    
    public CrystalReport_VoidROListing()
    {
    }
    
	/// <summary>
	/// The short name of the layout file; the empty setter discards any value, so the name stays
	/// fixed.
	/// </summary>
	public override string ResourceName 
    {
		get
        {
			return "CrystalReport_VoidROListing.rpt";
		}
		set
        {
		}
	}
	
    /// <summary>
    /// Always true; like the other overridden properties, it ignores assignments.
    /// </summary>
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
	/// The namespace-qualified resource name, made from the namespace and the file name, so it must
	/// change if either is renamed.
	/// </summary>
	public override string FullResourceName {
		get {
			return "TxReport.ReportVoidROListing.CrystalReport_VoidROListing.rpt";
		}
		set {
		}
	}
	
	/// <summary>
	/// These two attributes, repeated on every section and parameter property, keep the property
	/// out of the designer's property grid and out of its serialized code.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section1
    {
        get
        {
			return this.ReportDefinition.Sections[0];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section2 {
        get {
			return this.ReportDefinition.Sections[1];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
        get {
			return this.ReportDefinition.Sections[2];
		}
	}
	
	/// <summary>
	/// GroupHeaderSection1 at index 3 and GroupFooterSection1 at index 10 enclose the five detail
	/// sections at indexes 5 to 9.
	/// </summary>
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
        get {
			return this.ReportDefinition.Sections[3];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section3 {
        get {
			return this.ReportDefinition.Sections[4];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
        get {
			return this.ReportDefinition.Sections[5];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection4 {
        get {
			return this.ReportDefinition.Sections[6];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection5 {
        get {
			return this.ReportDefinition.Sections[7];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection6 {
        get {
			return this.ReportDefinition.Sections[8];
		}
	}
	
	/// <summary>
	/// DetailSection1 is the last detail section, at index 9, so the numbers in the names do not
	/// follow index order.
	/// </summary>
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
        get {
			return this.ReportDefinition.Sections[9];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
        get {
			return this.ReportDefinition.Sections[10];
		}
	}
	
	/// <summary>
	/// Section4 and Section5 take the last two indexes, 11 and 12, after the group footer.
	/// </summary>
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section4 {
        get {
			return this.ReportDefinition.Sections[11];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section5 {
        get {
			return this.ReportDefinition.Sections[12];
		}
	}
	
	/// <summary>
	/// Parameters are read by index, not by name, so adding or reordering parameters in the layout
	/// shifts which field each property returns.
	/// </summary>
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_company {
        get {
			return this.DataDefinition.ParameterFields[0];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_user_time {
        get {
			return this.DataDefinition.ParameterFields[1];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_summary {
        get {
			return this.DataDefinition.ParameterFields[2];
		}
	}
	
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_dateDisplay {
        get {
			return this.DataDefinition.ParameterFields[3];
		}
	}
	
	/// <summary>
	/// Index 4, the fifth parameter field, is the highest parameter index this class reads.
	/// </summary>
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_IsVehicle {
        get {
			return this.DataDefinition.ParameterFields[4];
		}
	}
}
}
