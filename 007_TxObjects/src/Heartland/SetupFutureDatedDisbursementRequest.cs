namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupFutureDatedDisbursementRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SetupFutureDatedDisbursementRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHAccountToCharge[] ACHAccountsToDisburseToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillTransaction[] BillTransactionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndUserBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndUserIPAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TokenToCharge[] TokensToDisburseToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Transaction TransactionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHAccountToCharge[] ACHAccountsToDisburseTo {
            get {
                return this.ACHAccountsToDisburseToField;
            }
            set {
                if ((object.ReferenceEquals(this.ACHAccountsToDisburseToField, value) != true)) {
                    this.ACHAccountsToDisburseToField = value;
                    this.RaisePropertyChanged("ACHAccountsToDisburseTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillTransaction[] BillTransactions {
            get {
                return this.BillTransactionsField;
            }
            set {
                if ((object.ReferenceEquals(this.BillTransactionsField, value) != true)) {
                    this.BillTransactionsField = value;
                    this.RaisePropertyChanged("BillTransactions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndUserBrowserType {
            get {
                return this.EndUserBrowserTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EndUserBrowserTypeField, value) != true)) {
                    this.EndUserBrowserTypeField = value;
                    this.RaisePropertyChanged("EndUserBrowserType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndUserIPAddress {
            get {
                return this.EndUserIPAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.EndUserIPAddressField, value) != true)) {
                    this.EndUserIPAddressField = value;
                    this.RaisePropertyChanged("EndUserIPAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenToCharge[] TokensToDisburseTo {
            get {
                return this.TokensToDisburseToField;
            }
            set {
                if ((object.ReferenceEquals(this.TokensToDisburseToField, value) != true)) {
                    this.TokensToDisburseToField = value;
                    this.RaisePropertyChanged("TokensToDisburseTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Transaction Transaction {
            get {
                return this.TransactionField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionField, value) != true)) {
                    this.TransactionField = value;
                    this.RaisePropertyChanged("Transaction");
                }
            }
        }
    }
}
