/*
 * Wraps the embedded OA invoices Crystal layout as a strongly typed ReportClass. The resource-name
 * properties point at the .rpt embedded in this assembly. The Section and Parameter_ properties
 * give named access to the layout's sections and parameter fields by fixed position. Each getter
 * reads ReportDefinition or DataDefinition live on every call, so the names stay right only while
 * the .rpt keeps the same order of sections and parameters.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

#pragma warning disable 1591

namespace TxReport.ReportOAInvoices
{
    public class CrystalReport_OAInvoices : ReportClass
    {
        public CrystalReport_OAInvoices()
        {
        }
        /// <summary>
        /// Short name of the embedded layout. The setter discards any value, so the name cannot be
        /// changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get        
            { 
                return "CrystalReport_OAInvoices.rpt";                
            }
            set        
            {           
            }
        }
        /// <summary>
        /// Always true, and assignments are ignored.
        /// </summary>
        public override System.Boolean NewGenerator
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
        /// Namespace-qualified name of the same .rpt that ResourceName gives. Both must name the
        /// same file.
        /// </summary>
        public override System.String FullResourceName
        {
            get        
            { 
                return "TxReport.ReportOAInvoices.CrystalReport_OAInvoices.rpt";                
            }
            set        
            {           
            }
        }

        /// <summary>
        /// Sections are read by zero-based position, so Section1 is the first entry of
        /// ReportDefinition.Sections. An index past the layout's section count throws.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// The numbers in the names are not positions. Section6 is the third section (index 2) and
        /// comes before Section3 at index 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Section7 sits at index 4, between Section3 and Section4.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section7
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
        
        /// <summary>
        /// Section5 is the last at index 6, so all these getters work only if the layout has at
        /// least seven sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Parameters are also fetched by position in DataDefinition.ParameterFields, from
        /// sortOrder at 0 to exclude at 6. Reordering the parameters in the .rpt would make these
        /// names return the wrong field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_sortOrder
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_companyName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_userIdField
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_customerRange
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
		}		
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_customerType
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
		/// <summary>
		/// This getter only exposes the showSite field and sets no value. The NA invoice transfer
		/// report sets a parameter of the same name on its own layout.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_showSite
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// Last parameter at index 6. The layout must define at least seven parameters for this
        /// getter to work.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_exclude
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
	}
}
