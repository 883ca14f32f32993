/*
 * Wraps an embedded Crystal Reports layout as a ReportClass subclass. The three resource
 * properties tell the base class which embedded .rpt to use, and the other properties are typed
 * shortcuts into that report's definition. Sections and parameter fields are looked up by
 * position, not by name, so they only match if the loaded report keeps the same order.
 */
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace TxReport.ReportPartTrending
{
    public class CrystalReport_PartTrending : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Does no work of its own; loading the layout is left to the base class, which uses the
        /// resource name properties below.
        /// </summary>
        public CrystalReport_PartTrending() {}

        /// <summary>
        /// The setter is empty, so assigning ResourceName has no effect and the getter always
        /// returns the fixed file name.
        /// </summary>
        public override string ResourceName  { set {} get {return "CrystalReport_PartTrending.rpt";}}
        public override bool   NewGenerator  { set {} get {return true;}}
        /// <summary>
        /// Uses the same file name as ResourceName, qualified with the namespace path, which is the
        /// form .NET gives to embedded resource names.
        /// </summary>
        public override string FullResourceName  { set {} get {return "TxReport.ReportPartTrending.CrystalReport_PartTrending.rpt";}}

        #region Report Sections
        /// <summary>
        /// These attributes hide the property from the designer's property grid and keep it out of
        /// designer serialization; every accessor below carries the same pair.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            // Sections are reached by index 0 to 4, so Section1 through Section5 follow the
            // section order in the report definition.
            get { return this.ReportDefinition.Sections[0]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[2]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[4]; }
        }
        #endregion
        #region Parameter Fields
        /// <summary>
        /// The four parameter accessors map indexes 0 to 3 to user, date1, date2 and company; the
        /// names are right only while the report declares its parameters in that order.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_user
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_date1
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_date2
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_company
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }
        #endregion

    }
}
