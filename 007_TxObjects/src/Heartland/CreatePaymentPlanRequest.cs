namespace TxObjects.Heartland
{
	using System.Runtime.Serialization;
	using System;
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="CreatePaymentPlanRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateSecurePayPOSPaymentPlanRequest))]
	public class CreatePaymentPlanRequest : MerchantRequest
	{
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ApplicationAccessBrowserTypeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ApplicationAccessIPField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private PaymentPlanBill[] BillsField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal DownPaymentAmountCollectedField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal DownPaymentFeeAmountCollectedField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal FinalPaymentAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private int FirstInstanceDayField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private int FirstInstanceMonthField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private int FirstInstanceYearField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private InitialPaymentMethod InitialPaymentMethodField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal InstancePaymentAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private int NumberOfInstancesField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string OrderIDField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal OriginalLastPrimaryConvFeeAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal OriginalLastSecondaryConvFeeAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal OriginalPrimaryConvFeeAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal OriginalSecondaryConvFeeAmountField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private RecurringAuthorizationType PaymentPlanAuthorizationTypeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorAddressField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorBusinessNameField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorCityField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorCountryField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorEmailAddressField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorFirstNameField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorID1Field;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorID2Field;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorID3Field;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorID4Field;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorLastNameField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorMiddleNameField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorPhoneNumberField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorPhoneNumberRegionCodeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorPostalCodeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorRelationshipToObligorField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorStateField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PrimaryAccountTokenField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private ScheduleType ScheduleTypeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<int> SecondInstanceDayField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<int> SecondInstanceMonthField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<int> SecondInstanceYearField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string SecondaryAccountTokenField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string SignatureImageInBase64Field;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private decimal TotalPlanAmountField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ApplicationAccessBrowserType
		{
			get
			{
				return this.ApplicationAccessBrowserTypeField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ApplicationAccessBrowserTypeField, value) != true))
				{
					this.ApplicationAccessBrowserTypeField = value;
					this.RaisePropertyChanged("ApplicationAccessBrowserType");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ApplicationAccessIP
		{
			get
			{
				return this.ApplicationAccessIPField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ApplicationAccessIPField, value) != true))
				{
					this.ApplicationAccessIPField = value;
					this.RaisePropertyChanged("ApplicationAccessIP");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public PaymentPlanBill[] Bills
		{
			get
			{
				return this.BillsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BillsField, value) != true))
				{
					this.BillsField = value;
					this.RaisePropertyChanged("Bills");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal DownPaymentAmountCollected
		{
			get
			{
				return this.DownPaymentAmountCollectedField;
			}
			set
			{
				if ((this.DownPaymentAmountCollectedField.Equals(value) != true))
				{
					this.DownPaymentAmountCollectedField = value;
					this.RaisePropertyChanged("DownPaymentAmountCollected");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal DownPaymentFeeAmountCollected
		{
			get
			{
				return this.DownPaymentFeeAmountCollectedField;
			}
			set
			{
				if ((this.DownPaymentFeeAmountCollectedField.Equals(value) != true))
				{
					this.DownPaymentFeeAmountCollectedField = value;
					this.RaisePropertyChanged("DownPaymentFeeAmountCollected");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal FinalPaymentAmount
		{
			get
			{
				return this.FinalPaymentAmountField;
			}
			set
			{
				if ((this.FinalPaymentAmountField.Equals(value) != true))
				{
					this.FinalPaymentAmountField = value;
					this.RaisePropertyChanged("FinalPaymentAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int FirstInstanceDay
		{
			get
			{
				return this.FirstInstanceDayField;
			}
			set
			{
				if ((this.FirstInstanceDayField.Equals(value) != true))
				{
					this.FirstInstanceDayField = value;
					this.RaisePropertyChanged("FirstInstanceDay");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int FirstInstanceMonth
		{
			get
			{
				return this.FirstInstanceMonthField;
			}
			set
			{
				if ((this.FirstInstanceMonthField.Equals(value) != true))
				{
					this.FirstInstanceMonthField = value;
					this.RaisePropertyChanged("FirstInstanceMonth");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int FirstInstanceYear
		{
			get
			{
				return this.FirstInstanceYearField;
			}
			set
			{
				if ((this.FirstInstanceYearField.Equals(value) != true))
				{
					this.FirstInstanceYearField = value;
					this.RaisePropertyChanged("FirstInstanceYear");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public InitialPaymentMethod InitialPaymentMethod
		{
			get
			{
				return this.InitialPaymentMethodField;
			}
			set
			{
				if ((this.InitialPaymentMethodField.Equals(value) != true))
				{
					this.InitialPaymentMethodField = value;
					this.RaisePropertyChanged("InitialPaymentMethod");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal InstancePaymentAmount
		{
			get
			{
				return this.InstancePaymentAmountField;
			}
			set
			{
				if ((this.InstancePaymentAmountField.Equals(value) != true))
				{
					this.InstancePaymentAmountField = value;
					this.RaisePropertyChanged("InstancePaymentAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int NumberOfInstances
		{
			get
			{
				return this.NumberOfInstancesField;
			}
			set
			{
				if ((this.NumberOfInstancesField.Equals(value) != true))
				{
					this.NumberOfInstancesField = value;
					this.RaisePropertyChanged("NumberOfInstances");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string OrderID
		{
			get
			{
				return this.OrderIDField;
			}
			set
			{
				if ((object.ReferenceEquals(this.OrderIDField, value) != true))
				{
					this.OrderIDField = value;
					this.RaisePropertyChanged("OrderID");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal OriginalLastPrimaryConvFeeAmount
		{
			get
			{
				return this.OriginalLastPrimaryConvFeeAmountField;
			}
			set
			{
				if ((this.OriginalLastPrimaryConvFeeAmountField.Equals(value) != true))
				{
					this.OriginalLastPrimaryConvFeeAmountField = value;
					this.RaisePropertyChanged("OriginalLastPrimaryConvFeeAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal OriginalLastSecondaryConvFeeAmount
		{
			get
			{
				return this.OriginalLastSecondaryConvFeeAmountField;
			}
			set
			{
				if ((this.OriginalLastSecondaryConvFeeAmountField.Equals(value) != true))
				{
					this.OriginalLastSecondaryConvFeeAmountField = value;
					this.RaisePropertyChanged("OriginalLastSecondaryConvFeeAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal OriginalPrimaryConvFeeAmount
		{
			get
			{
				return this.OriginalPrimaryConvFeeAmountField;
			}
			set
			{
				if ((this.OriginalPrimaryConvFeeAmountField.Equals(value) != true))
				{
					this.OriginalPrimaryConvFeeAmountField = value;
					this.RaisePropertyChanged("OriginalPrimaryConvFeeAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal OriginalSecondaryConvFeeAmount
		{
			get
			{
				return this.OriginalSecondaryConvFeeAmountField;
			}
			set
			{
				if ((this.OriginalSecondaryConvFeeAmountField.Equals(value) != true))
				{
					this.OriginalSecondaryConvFeeAmountField = value;
					this.RaisePropertyChanged("OriginalSecondaryConvFeeAmount");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public RecurringAuthorizationType PaymentPlanAuthorizationType
		{
			get
			{
				return this.PaymentPlanAuthorizationTypeField;
			}
			set
			{
				if ((this.PaymentPlanAuthorizationTypeField.Equals(value) != true))
				{
					this.PaymentPlanAuthorizationTypeField = value;
					this.RaisePropertyChanged("PaymentPlanAuthorizationType");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorAddress
		{
			get
			{
				return this.PayorAddressField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorAddressField, value) != true))
				{
					this.PayorAddressField = value;
					this.RaisePropertyChanged("PayorAddress");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorBusinessName
		{
			get
			{
				return this.PayorBusinessNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorBusinessNameField, value) != true))
				{
					this.PayorBusinessNameField = value;
					this.RaisePropertyChanged("PayorBusinessName");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorCity
		{
			get
			{
				return this.PayorCityField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorCityField, value) != true))
				{
					this.PayorCityField = value;
					this.RaisePropertyChanged("PayorCity");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorCountry
		{
			get
			{
				return this.PayorCountryField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorCountryField, value) != true))
				{
					this.PayorCountryField = value;
					this.RaisePropertyChanged("PayorCountry");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorEmailAddress
		{
			get
			{
				return this.PayorEmailAddressField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorEmailAddressField, value) != true))
				{
					this.PayorEmailAddressField = value;
					this.RaisePropertyChanged("PayorEmailAddress");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorFirstName
		{
			get
			{
				return this.PayorFirstNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorFirstNameField, value) != true))
				{
					this.PayorFirstNameField = value;
					this.RaisePropertyChanged("PayorFirstName");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorID1
		{
			get
			{
				return this.PayorID1Field;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorID1Field, value) != true))
				{
					this.PayorID1Field = value;
					this.RaisePropertyChanged("PayorID1");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorID2
		{
			get
			{
				return this.PayorID2Field;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorID2Field, value) != true))
				{
					this.PayorID2Field = value;
					this.RaisePropertyChanged("PayorID2");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorID3
		{
			get
			{
				return this.PayorID3Field;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorID3Field, value) != true))
				{
					this.PayorID3Field = value;
					this.RaisePropertyChanged("PayorID3");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorID4
		{
			get
			{
				return this.PayorID4Field;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorID4Field, value) != true))
				{
					this.PayorID4Field = value;
					this.RaisePropertyChanged("PayorID4");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorLastName
		{
			get
			{
				return this.PayorLastNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorLastNameField, value) != true))
				{
					this.PayorLastNameField = value;
					this.RaisePropertyChanged("PayorLastName");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorMiddleName
		{
			get
			{
				return this.PayorMiddleNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorMiddleNameField, value) != true))
				{
					this.PayorMiddleNameField = value;
					this.RaisePropertyChanged("PayorMiddleName");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorPhoneNumber
		{
			get
			{
				return this.PayorPhoneNumberField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorPhoneNumberField, value) != true))
				{
					this.PayorPhoneNumberField = value;
					this.RaisePropertyChanged("PayorPhoneNumber");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorPhoneNumberRegionCode
		{
			get
			{
				return this.PayorPhoneNumberRegionCodeField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorPhoneNumberRegionCodeField, value) != true))
				{
					this.PayorPhoneNumberRegionCodeField = value;
					this.RaisePropertyChanged("PayorPhoneNumberRegionCode");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorPostalCode
		{
			get
			{
				return this.PayorPostalCodeField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorPostalCodeField, value) != true))
				{
					this.PayorPostalCodeField = value;
					this.RaisePropertyChanged("PayorPostalCode");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorRelationshipToObligor
		{
			get
			{
				return this.PayorRelationshipToObligorField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorRelationshipToObligorField, value) != true))
				{
					this.PayorRelationshipToObligorField = value;
					this.RaisePropertyChanged("PayorRelationshipToObligor");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PayorState
		{
			get
			{
				return this.PayorStateField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PayorStateField, value) != true))
				{
					this.PayorStateField = value;
					this.RaisePropertyChanged("PayorState");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PrimaryAccountToken
		{
			get
			{
				return this.PrimaryAccountTokenField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PrimaryAccountTokenField, value) != true))
				{
					this.PrimaryAccountTokenField = value;
					this.RaisePropertyChanged("PrimaryAccountToken");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public ScheduleType ScheduleType
		{
			get
			{
				return this.ScheduleTypeField;
			}
			set
			{
				if ((this.ScheduleTypeField.Equals(value) != true))
				{
					this.ScheduleTypeField = value;
					this.RaisePropertyChanged("ScheduleType");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> SecondInstanceDay
		{
			get
			{
				return this.SecondInstanceDayField;
			}
			set
			{
				if ((this.SecondInstanceDayField.Equals(value) != true))
				{
					this.SecondInstanceDayField = value;
					this.RaisePropertyChanged("SecondInstanceDay");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> SecondInstanceMonth
		{
			get
			{
				return this.SecondInstanceMonthField;
			}
			set
			{
				if ((this.SecondInstanceMonthField.Equals(value) != true))
				{
					this.SecondInstanceMonthField = value;
					this.RaisePropertyChanged("SecondInstanceMonth");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> SecondInstanceYear
		{
			get
			{
				return this.SecondInstanceYearField;
			}
			set
			{
				if ((this.SecondInstanceYearField.Equals(value) != true))
				{
					this.SecondInstanceYearField = value;
					this.RaisePropertyChanged("SecondInstanceYear");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SecondaryAccountToken
		{
			get
			{
				return this.SecondaryAccountTokenField;
			}
			set
			{
				if ((object.ReferenceEquals(this.SecondaryAccountTokenField, value) != true))
				{
					this.SecondaryAccountTokenField = value;
					this.RaisePropertyChanged("SecondaryAccountToken");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SignatureImageInBase64
		{
			get
			{
				return this.SignatureImageInBase64Field;
			}
			set
			{
				if ((object.ReferenceEquals(this.SignatureImageInBase64Field, value) != true))
				{
					this.SignatureImageInBase64Field = value;
					this.RaisePropertyChanged("SignatureImageInBase64");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public decimal TotalPlanAmount
		{
			get
			{
				return this.TotalPlanAmountField;
			}
			set
			{
				if ((this.TotalPlanAmountField.Equals(value) != true))
				{
					this.TotalPlanAmountField = value;
					this.RaisePropertyChanged("TotalPlanAmount");
				}
			}
		}
	}
}
