using System;
using System.Collections;

namespace TxReport.ReportProspectContractListing
{
	/// <summary>
	/// Struct for Estimated Revenue Range
	/// </summary>
	public struct EstimatedRevenueRange
	{
		#region Declarations
		/// <summary>
		/// EstRevenue From
		/// </summary>
		public decimal dEstRevFrom;	
		/// <summary>
		/// EstRevenue To
		/// </summary>
		public decimal dEstRevTo;
		#endregion Declarations
	}

	/// <summary>
	/// Struct for Prospect Range
	/// </summary>
	public struct ProspectNumberRange
	{
		#region Declarations
		/// <summary>
		/// From
		/// </summary>
		public int iNumberFrom;
		/// <summary>
		/// To
		/// </summary>
		public int iNumberTo;
		#endregion Declarations
	}

	/// <summary>
	/// Struct for Contract Status Type
	/// </summary>
	public struct ContractStatusType
	{
		#region Declarations
		/// <summary>
		/// Code
		/// </summary>
		public string sContractStatusTypeCode;
		/// <summary>
		/// Description
		/// </summary>
		public string sContractStatusTypeDesc;
		#endregion Declarations
	}

	/// <summary>
	/// Struct for Commission Type
	/// </summary>
	public struct CommissionType
	{
		#region Declarations
		/// <summary>
		/// Code
		/// </summary>
		public string sCommissionTypeCode;
		/// <summary>
		/// Description
		/// </summary>
		public string sCommissionTypeDesc;
		#endregion Declarations
	}

	/// <summary>
	/// Struct for Report Parameters
	/// </summary>
	public struct ReportParameters
	{
		#region Declarations
		/// <summary>
		/// EstimatedRevenueRange selection, if equal to -1 means all 
		/// </summary>
		public EstimatedRevenueRange
			SelectedEstimateRevenueRange;	
		/// <summary>
		/// Prospect Number Range, if equal to -1 means all
		/// </summary>
		public ProspectNumberRange
			SelectedProspectNumberRange;		
		/// <summary>
		/// Contract Status Type, if equal to "" means all
		/// </summary>
		public ContractStatusType
			SelectedContractStatusType;	
		/// <summary>
		/// Commission Type, if equal to "" means all
		/// </summary>
		public CommissionType SelectCommissionType;

		/// <summary>
		/// Shows if the report is to be printed from the ContractExplorer - overrides the other options
		/// </summary>
		public bool FromContractExplorer;	
		/// <summary>
		/// List of ContractIDs used in the report, otherwise null
		/// </summary>
		public System.Collections.ArrayList
			ContractIDList;		
		/// <summary>
		/// Shows report with details
		/// </summary>
		public bool ShowDetails;		
		/// <summary>
		/// Shows if a quote report is to be printed
		/// </summary>
		public bool isQuote;
		#endregion Declarations
	}

}
