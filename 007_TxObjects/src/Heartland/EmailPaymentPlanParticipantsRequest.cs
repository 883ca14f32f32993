namespace TxObjects.Heartland
{
	using System.Runtime.Serialization;
	using System;
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="EmailPaymentPlanParticipantsRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
	[System.SerializableAttribute()]
	public class EmailPaymentPlanParticipantsRequest : MerchantRequest
	{
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string BodyField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ReplyToAddressField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private string SubjectField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Body
		{
			get
			{
				return this.BodyField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BodyField, value) != true))
				{
					this.BodyField = value;
					this.RaisePropertyChanged("Body");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ReplyToAddress
		{
			get
			{
				return this.ReplyToAddressField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ReplyToAddressField, value) != true))
				{
					this.ReplyToAddressField = value;
					this.RaisePropertyChanged("ReplyToAddress");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Subject
		{
			get
			{
				return this.SubjectField;
			}
			set
			{
				if ((object.ReferenceEquals(this.SubjectField, value) != true))
				{
					this.SubjectField = value;
					this.RaisePropertyChanged("Subject");
				}
			}
		}
	}
}
