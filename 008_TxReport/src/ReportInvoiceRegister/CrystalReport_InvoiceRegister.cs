/*
 * Exposes the invoice register Crystal report as a typed ReportClass. It names the .rpt resource
 * the engine loads and provides named accessors for twelve report sections and four parameter
 * fields. Each accessor reads by fixed position from ReportDefinition.Sections or
 * DataDefinition.ParameterFields rather than by name. The names therefore stay correct only while
 * the .rpt keeps the same section and parameter order.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;


namespace TxReport.ReportInvoiceRegister
{
	public class CrystalReport_InvoiceRegister : ReportClass
	{
		public CrystalReport_InvoiceRegister() 
		{
		}
 	
		/// <summary>
		/// This is the short file name of the report definition, and the empty setter ignores
		/// assignments so the name cannot be changed at runtime.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CrystalReport_InvoiceRegister.rpt";
			}
			set
			{
				 
			}
		}
 	
		/// <summary>
		/// This always returns true, and assignments are discarded like the other overridden
		/// properties here.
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
        /// This is the namespace-qualified form of ResourceName; if the .rpt is renamed or moved to
        /// another folder, both strings must change together.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TxReport.ReportInvoiceRegister.CrystalReport_InvoiceRegister.rpt";
            }
            set
            {
        
            }
        }
        /// <summary>
        /// Every section accessor re-reads the live ReportDefinition on each call, and index 0 is
        /// the first section in the report's layout order, so the property names do not reorder
        /// anything.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[4]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get { return ReportDefinition.Sections[5]; }
        }
        /// <summary>
        /// Group footers are not numbered in index order: GroupFooterSection4 is Sections[6],
        /// sitting between GroupFooterSection2 at 5 and GroupFooterSection1 at 7, so go by the
        /// property rather than the number in its name.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            get { return ReportDefinition.Sections[6]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[7]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get { return ReportDefinition.Sections[8]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[9]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            // The report footer sits at index 10, one before the last accessor, Section5 at 11.
            get { return ReportDefinition.Sections[10]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[11]; }
        }
        /// <summary>
        /// The parameters also go by position: User is 0, Company 1, StartDate 2 and EndDate 3, so
        /// inserting a parameter earlier in the .rpt shifts every later accessor onto the wrong
        /// field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_User
        {
            get { return DataDefinition.ParameterFields[0]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Company
        {
            get { return DataDefinition.ParameterFields[1]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_StartDate
        {
            get { return DataDefinition.ParameterFields[2]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EndDate
        {
            get { return DataDefinition.ParameterFields[3]; }
        }
	}
}
