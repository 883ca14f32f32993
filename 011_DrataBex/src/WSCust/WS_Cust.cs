namespace DrataBex.WSCust {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WS_CustSoap", Namespace="http://www.vendor.example/")]
    public partial class WS_Cust : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private Credentials credentialsValueField;
        
        private GetAverageDaysToPayCompletedEventHandler fa;
        
        private GetLastPaymentDateCompletedEventHandler fb;
        
        private GetLatestIssueCompletedEventHandler fc;
        
        private GetIssueListCompletedEventHandler fd;
        
        private GetCustIssueDetailCompletedEventHandler fe;
        
        private GetIssueRouteCombCompletedEventHandler ff;
        
        private GetIssueTypeCompletedEventHandler fg;
        
        private GetServTypeCombCompletedEventHandler fh;
        
        private GetBillingCycleCombCompletedEventHandler fi;
        
        private GetBillToTypesCompletedEventHandler fj;
        
        private GetAccountTypesCompletedEventHandler fk;
        
        private GetCustomerTypesCompletedEventHandler fl;
        
        private GetSalesRepsCompletedEventHandler fm;
        
        private GetTaxJurisdictionsCompletedEventHandler fn;
        
        private GetSuspendReasonsCompletedEventHandler fo;
        
        private GetCreditLimitCompletedEventHandler fp;
        
        private GetCreditCompletedEventHandler fq;
        
        private GetCreditWarningCompletedEventHandler fr;
        
        private IsCashOnDemandCompletedEventHandler fs;
        
        private GetCurrenciesCompletedEventHandler ft;
        
        private GetChangeReasonsCompletedEventHandler fu;
        
        private GetBrokersCompletedEventHandler fv;
        
        private GetExemptionReasonsCompletedEventHandler fw;
        
        private GetCompetitorsCompletedEventHandler fx;
        
        private GetInvoiceActionsCompletedEventHandler fy;
        
        private GetDefaultPriceClassesCompletedEventHandler fz;
        
        private GetSurChargesCompletedEventHandler ga;
        
        private GetCollectionAgentsCompletedEventHandler gb;
        
        private CreateHaulCustomerSurExCompletedEventHandler ek;
        
        private CreateCustomerIssueCompletedEventHandler el;
        
        private GetCustomerIssueRoutesCompletedEventHandler em;
        
        private GetCustomerIssueSequenceNumbersCompletedEventHandler en;
        
        private GetWorkOrdersCompletedEventHandler eo;
        
        private GetCustCompletedEventHandler ep;
        
        private GetSitesCompletedEventHandler eq;
        
        private GetSitesWithFilterCompletedEventHandler er;
        
        private GetServiceListCompletedEventHandler es;
        
        private GetServiceListWithDateCompletedEventHandler et;
        
        private GetServiceListWithDateWithFilterCompletedEventHandler eu;
        
        private GetServiceDetailCompletedEventHandler ev;
        
        private GetServiceDetailWithFilterCompletedEventHandler ew;
        
        private System.Threading.SendOrPostCallback CreateHaulCustomerSurExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCustomerIssueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerIssueRoutesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerIssueSequenceNumbersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWorkOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSitesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSitesWithFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceListWithDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceListWithDateWithFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceDetailWithFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceCurrentActivityRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceActivityRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNextServiceDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAverageDaysToPayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLastPaymentDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestIssueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIssueListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustIssueDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIssueRouteCombOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIssueTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServTypeCombOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBillingCycleCombOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBillToTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSalesRepsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTaxJurisdictionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSuspendReasonsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditLimitOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAnnouncementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewAnnouncementsCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditLimitEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditWarningOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCreditLimitOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsCashOnDemandOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInvoiceEmailForCompOperationCompleted;
        
        /// <remarks/>
        public WS_Cust() {
            this.Url = global::DrataBex.Properties.Settings.Default.DrataBex_WSCust_WS_Cust;
        }
        
        /// <remarks/>
        public Credentials CredentialsValue {
            get {
                return this.credentialsValueField;
            }
            set {
                this.credentialsValueField = value;
            }
        }
        
        /// <remarks/>
        public event GetServiceCurrentActivityRatesCompletedEventHandler GetServiceCurrentActivityRatesCompleted;
        
        /// <remarks/>
        public event GetServiceActivityRatesCompletedEventHandler GetServiceActivityRatesCompleted;
        
        /// <remarks/>
        public event GetNextServiceDateCompletedEventHandler GetNextServiceDateCompleted;
        
        /// <remarks/>
        public event GetAnnouncementsCompletedEventHandler GetAnnouncementsCompleted;
        
        /// <remarks/>
        public event GetNewAnnouncementsCountCompletedEventHandler GetNewAnnouncementsCountCompleted;
        
        /// <remarks/>
        public event CreditLimitEnabledCompletedEventHandler CreditLimitEnabledCompleted;
        
        /// <remarks/>
        public event UpdateCreditLimitCompletedEventHandler UpdateCreditLimitCompleted;
        
        /// <remarks/>
        public event GetContactsCompletedEventHandler GetContactsCompleted;
        
        /// <remarks/>
        public event CreateContactCompletedEventHandler CreateContactCompleted;
        
        /// <remarks/>
        public event UpdateContactCompletedEventHandler UpdateContactCompleted;
        
        /// <remarks/>
        public event DeleteContactCompletedEventHandler DeleteContactCompleted;
        
        /// <remarks/>
        public event GetNotificationSettingsCompletedEventHandler GetNotificationSettingsCompleted;
        
        /// <remarks/>
        public event UpdateInvoiceEmailForCompCompletedEventHandler UpdateInvoiceEmailForCompCompleted;
        
        /// <remarks/>
        public event CreateHaulCustomerSurExCompletedEventHandler CreateHaulCustomerSurExCompleted {
            add { this.ek += value; }
            remove { this.ek -= value; }
        }
        
        /// <remarks/>
        public event CreateCustomerIssueCompletedEventHandler CreateCustomerIssueCompleted {
            add { this.el += value; }
            remove { this.el -= value; }
        }
        
        /// <remarks/>
        public event GetCustomerIssueRoutesCompletedEventHandler GetCustomerIssueRoutesCompleted {
            add { this.em += value; }
            remove { this.em -= value; }
        }
        
        /// <remarks/>
        public event GetCustomerIssueSequenceNumbersCompletedEventHandler GetCustomerIssueSequenceNumbersCompleted {
            add { this.en += value; }
            remove { this.en -= value; }
        }
        
        /// <remarks/>
        public event GetWorkOrdersCompletedEventHandler GetWorkOrdersCompleted {
            add { this.eo += value; }
            remove { this.eo -= value; }
        }
        
        /// <remarks/>
        public event GetCustCompletedEventHandler GetCustCompleted {
            add { this.ep += value; }
            remove { this.ep -= value; }
        }
        
        /// <remarks/>
        public event GetSitesCompletedEventHandler GetSitesCompleted {
            add { this.eq += value; }
            remove { this.eq -= value; }
        }
        
        /// <remarks/>
        public event GetSitesWithFilterCompletedEventHandler GetSitesWithFilterCompleted {
            add { this.er += value; }
            remove { this.er -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListCompletedEventHandler GetServiceListCompleted {
            add { this.es += value; }
            remove { this.es -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListWithDateCompletedEventHandler GetServiceListWithDateCompleted {
            add { this.et += value; }
            remove { this.et -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListWithDateWithFilterCompletedEventHandler GetServiceListWithDateWithFilterCompleted {
            add { this.eu += value; }
            remove { this.eu -= value; }
        }
        
        /// <remarks/>
        public event GetServiceDetailCompletedEventHandler GetServiceDetailCompleted {
            add { this.ev += value; }
            remove { this.ev -= value; }
        }
        
        /// <remarks/>
        public event GetServiceDetailWithFilterCompletedEventHandler GetServiceDetailWithFilterCompleted {
            add { this.ew += value; }
            remove { this.ew -= value; }
        }
        
        /// <remarks/>
        public event GetAverageDaysToPayCompletedEventHandler GetAverageDaysToPayCompleted {
            // Since the accessors are written out, the event name cannot be invoked or reset
            // inside the class; its handlers live only in fa, so any raising or clearing has to go
            // through that field.
            add { this.fa += value; }
            // Removing a handler that was never added leaves fa as it was, and a null value
            // changes nothing on either add or remove.
            remove { this.fa -= value; }
        }
        
        /// <remarks/>
        public event GetLastPaymentDateCompletedEventHandler GetLastPaymentDateCompleted {
            // Adding the same handler twice registers it twice, so it runs twice per completion;
            // each remove then detaches one registration, the most recently added.
            add { this.fb += value; }
            remove { this.fb -= value; }
        }
        
        /// <remarks/>
        public event GetLatestIssueCompletedEventHandler GetLatestIssueCompleted {
            // Each event keeps its handlers in a field of its own, named identically in its add
            // and remove. Pointing two events at one field would mix their handler lists, and
            // letting add and remove name different fields would leave handlers that can never be
            // detached.
            add { this.fc += value; }
            remove { this.fc -= value; }
        }
        
        /// <remarks/>
        public event GetIssueListCompletedEventHandler GetIssueListCompleted {
            add { this.fd += value; }
            remove { this.fd -= value; }
        }
        
        /// <remarks/>
        public event GetCustIssueDetailCompletedEventHandler GetCustIssueDetailCompleted {
            add { this.fe += value; }
            remove { this.fe -= value; }
        }

        /// <remarks/>
        public event GetIssueRouteCombCompletedEventHandler GetIssueRouteCombCompleted {
            add { this.ff += value; }
            remove { this.ff -= value; }
        }

        /// <remarks/>
        public event GetIssueTypeCompletedEventHandler GetIssueTypeCompleted {
            add { this.fg += value; }
            remove { this.fg -= value; }
        }

        /// <remarks/>
        public event GetServTypeCombCompletedEventHandler GetServTypeCombCompleted {
            add { this.fh += value; }
            remove { this.fh -= value; }
        }

        /// <remarks/>
        public event GetBillingCycleCombCompletedEventHandler GetBillingCycleCombCompleted {
            add { this.fi += value; }
            remove { this.fi -= value; }
        }

        /// <remarks/>
        public event GetBillToTypesCompletedEventHandler GetBillToTypesCompleted {
            add { this.fj += value; }
            remove { this.fj -= value; }
        }

        /// <remarks/>
        public event GetAccountTypesCompletedEventHandler GetAccountTypesCompleted {
            add { this.fk += value; }
            remove { this.fk -= value; }
        }

        /// <remarks/>
        public event GetCustomerTypesCompletedEventHandler GetCustomerTypesCompleted {
            add { this.fl += value; }
            remove { this.fl -= value; }
        }

        /// <remarks/>
        public event GetSalesRepsCompletedEventHandler GetSalesRepsCompleted {
            add { this.fm += value; }
            remove { this.fm -= value; }
        }

        /// <remarks/>
        public event GetTaxJurisdictionsCompletedEventHandler GetTaxJurisdictionsCompleted {
            add { this.fn += value; }
            remove { this.fn -= value; }
        }

        /// <remarks/>
        public event GetSuspendReasonsCompletedEventHandler GetSuspendReasonsCompleted {
            add { this.fo += value; }
            remove { this.fo -= value; }
        }

        /// <remarks/>
        public event GetCreditLimitCompletedEventHandler GetCreditLimitCompleted {
            add { this.fp += value; }
            remove { this.fp -= value; }
        }

        /// <remarks/>
        public event GetCreditCompletedEventHandler GetCreditCompleted {
            add { this.fq += value; }
            remove { this.fq -= value; }
        }

        /// <remarks/>
        public event GetCreditWarningCompletedEventHandler GetCreditWarningCompleted {
            add { this.fr += value; }
            remove { this.fr -= value; }
        }

        /// <remarks/>
        public event IsCashOnDemandCompletedEventHandler IsCashOnDemandCompleted {
            add { this.fs += value; }
            remove { this.fs -= value; }
        }

        /// <remarks/>
        public event GetCurrenciesCompletedEventHandler GetCurrenciesCompleted {
            add { this.ft += value; }
            remove { this.ft -= value; }
        }

        /// <remarks/>
        public event GetChangeReasonsCompletedEventHandler GetChangeReasonsCompleted {
            add { this.fu += value; }
            remove { this.fu -= value; }
        }

        /// <remarks/>
        public event GetBrokersCompletedEventHandler GetBrokersCompleted {
            add { this.fv += value; }
            remove { this.fv -= value; }
        }

        /// <remarks/>
        public event GetExemptionReasonsCompletedEventHandler GetExemptionReasonsCompleted {
            add { this.fw += value; }
            remove { this.fw -= value; }
        }

        /// <remarks/>
        public event GetCompetitorsCompletedEventHandler GetCompetitorsCompleted {
            add { this.fx += value; }
            remove { this.fx -= value; }
        }

        /// <remarks/>
        public event GetInvoiceActionsCompletedEventHandler GetInvoiceActionsCompleted {
            add { this.fy += value; }
            remove { this.fy -= value; }
        }

        /// <remarks/>
        public event GetDefaultPriceClassesCompletedEventHandler GetDefaultPriceClassesCompleted {
            add { this.fz += value; }
            remove { this.fz -= value; }
        }

        /// <remarks/>
        public event GetSurChargesCompletedEventHandler GetSurChargesCompleted {
            // The field names roll over from fz to ga here, but the pairing rule is unchanged: one
            // field per event, shared only by that event's two accessors.
            add { this.ga += value; }
            remove { this.ga -= value; }
        }

        /// <remarks/>
        public event GetCollectionAgentsCompletedEventHandler GetCollectionAgentsCompleted {
            add { this.gb += value; }
            remove { this.gb -= value; }
        }
    }
}
