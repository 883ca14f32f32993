namespace TxObjects.Heartland
{
	using System.Runtime.Serialization;
	using System;
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="EmailPaymentPlanChangeRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
	[System.SerializableAttribute()]
	public class EmailPaymentPlanChangeRequest : MerchantRequest
	{
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private BillIdentifierWithLabels[] BillIDSField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ChangeDetailsField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string NewEmailAddressField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private PaymentPlanType PaymentPlanTypeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PayorEmailAddressField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public BillIdentifierWithLabels[] BillIDS
		{
			get
			{
				return this.BillIDSField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BillIDSField, value) != true))
				{
					this.BillIDSField = value;
					this.RaisePropertyChanged("BillIDS");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ChangeDetails
		{
			get
			{
				return this.ChangeDetailsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ChangeDetailsField, value) != true))
				{
					this.ChangeDetailsField = value;
					this.RaisePropertyChanged("ChangeDetails");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string NewEmailAddress
		{
			get
			{
				return this.NewEmailAddressField;
			}
			set
			{
				if ((object.ReferenceEquals(this.NewEmailAddressField, value) != true))
				{
					this.NewEmailAddressField = value;
					this.RaisePropertyChanged("NewEmailAddress");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public PaymentPlanType PaymentPlanType
		{
			get
			{
				return this.PaymentPlanTypeField;
			}
			set
			{
				if ((this.PaymentPlanTypeField.Equals(value) != true))
				{
					this.PaymentPlanTypeField = value;
					this.RaisePropertyChanged("PaymentPlanType");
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
	}
}
