namespace DrataBex.WSCust {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WS_Cust : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
