namespace TxObjects.Heartland
{
	using System.Runtime.Serialization;
	using System;
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="CreateSecurePayPOSPaymentPlanRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
	[System.SerializableAttribute()]
	public class CreateSecurePayPOSPaymentPlanRequest : CreatePaymentPlanRequest
	{
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PaymentIdentifierField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentIdentifier
		{
			get
			{
				return this.PaymentIdentifierField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PaymentIdentifierField, value) != true))
				{
					this.PaymentIdentifierField = value;
					this.RaisePropertyChanged("PaymentIdentifier");
				}
			}
		}
	}
}
