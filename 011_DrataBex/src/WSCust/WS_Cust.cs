/*
 * Acts as a client for an XML web service bound as WS_CustSoap. The class derives from
 * SoapHttpClientProtocol, so it carries the endpoint Url and the HTTP settings that the base class
 * uses to send SOAP requests. The constructor points Url at an application setting, and a caller
 * can then attach a Credentials object through CredentialsValue, which the class only stores. The
 * other members support asynchronous completion: private handler fields exposed as public events
 * through explicit add and remove accessors, more events declared field-style, and
 * SendOrPostCallback fields named after many of the same operations.
 */
namespace DrataBex.WSCust {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WS_CustSoap", Namespace="http://www.vendor.example/")]
    public partial class WS_Cust : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Written only by the CredentialsValue setter and read only by its getter among these
        /// members, so it keeps its default value until a caller assigns one.
        /// </summary>
        private Credentials credentialsValueField;
        
        /// <summary>
        /// Backs the public GetAverageDaysToPayCompleted event through explicit accessors. Like
        /// every delegate field in this group, it is null while nobody is subscribed, so code that
        /// raises it must test for null first. Copying it to a local before the test keeps a
        /// concurrent remove from nulling it between the test and the call.
        /// </summary>
        private GetAverageDaysToPayCompletedEventHandler getAverageDaysToPayCompleted;
        
        private GetLastPaymentDateCompletedEventHandler getLastPaymentDateCompleted;
        
        private GetLatestIssueCompletedEventHandler getLatestIssueCompleted;
        
        private GetIssueListCompletedEventHandler getIssueListCompleted;
        
        private GetCustIssueDetailCompletedEventHandler getCustIssueDetailCompleted;
        
        private GetIssueRouteCombCompletedEventHandler getIssueRouteCombCompleted;
        
        private GetIssueTypeCompletedEventHandler getIssueTypeCompleted;
        
        private GetServTypeCombCompletedEventHandler getServTypeCombCompleted;
        
        private GetBillingCycleCombCompletedEventHandler getBillingCycleCombCompleted;
        
        private GetBillToTypesCompletedEventHandler getBillToTypesCompleted;
        
        private GetAccountTypesCompletedEventHandler getAccountTypesCompleted;
        
        private GetCustomerTypesCompletedEventHandler getCustomerTypesCompleted;
        
        private GetSalesRepsCompletedEventHandler getSalesRepsCompleted;
        
        private GetTaxJurisdictionsCompletedEventHandler getTaxJurisdictionsCompleted;
        
        private GetSuspendReasonsCompletedEventHandler getSuspendReasonsCompleted;
        
        private GetCreditLimitCompletedEventHandler getCreditLimitCompleted;
        
        /// <summary>
        /// Each field in this group holds its own invocation list, so a handler added to
        /// GetCreditCompleted is never called for GetCreditWarningCompleted or
        /// GetCreditLimitCompleted, even though the names overlap.
        /// </summary>
        private GetCreditCompletedEventHandler getCreditCompleted;
        
        private GetCreditWarningCompletedEventHandler getCreditWarningCompleted;
        
        /// <summary>
        /// The field's delegate type fixes the handler signature, so only a method matching
        /// IsCashOnDemandCompletedEventHandler can be combined into it.
        /// </summary>
        private IsCashOnDemandCompletedEventHandler isCashOnDemandCompleted;
        
        private GetCurrenciesCompletedEventHandler getCurrenciesCompleted;
        
        private GetChangeReasonsCompletedEventHandler getChangeReasonsCompleted;
        
        private GetBrokersCompletedEventHandler getBrokersCompleted;
        
        private GetExemptionReasonsCompletedEventHandler getExemptionReasonsCompleted;
        
        private GetCompetitorsCompletedEventHandler getCompetitorsCompleted;
        
        private GetInvoiceActionsCompletedEventHandler getInvoiceActionsCompleted;
        
        private GetDefaultPriceClassesCompletedEventHandler getDefaultPriceClassesCompleted;
        
        private GetSurChargesCompletedEventHandler getSurChargesCompleted;
        
        private GetCollectionAgentsCompletedEventHandler getCollectionAgentsCompleted;
        
        /// <summary>
        /// The fields from here down to getServiceDetailWithFilterCompleted have SendOrPostCallback
        /// fields of the same operation name below, from CreateHaulCustomerSurExOperationCompleted
        /// onward.
        /// </summary>
        private CreateHaulCustomerSurExCompletedEventHandler createHaulCustomerSurExCompleted;
        
        private CreateCustomerIssueCompletedEventHandler createCustomerIssueCompleted;
        
        private GetCustomerIssueRoutesCompletedEventHandler getCustomerIssueRoutesCompleted;
        
        private GetCustomerIssueSequenceNumbersCompletedEventHandler getCustomerIssueSequenceNumbersCompleted;
        
        private GetWorkOrdersCompletedEventHandler getWorkOrdersCompleted;
        
        private GetCustCompletedEventHandler getCustCompleted;
        
        private GetSitesCompletedEventHandler getSitesCompleted;
        
        private GetSitesWithFilterCompletedEventHandler getSitesWithFilterCompleted;
        
        private GetServiceListCompletedEventHandler getServiceListCompleted;
        
        private GetServiceListWithDateCompletedEventHandler getServiceListWithDateCompleted;
        
        private GetServiceListWithDateWithFilterCompletedEventHandler getServiceListWithDateWithFilterCompleted;
        
        private GetServiceDetailCompletedEventHandler getServiceDetailCompleted;
        
        private GetServiceDetailWithFilterCompletedEventHandler getServiceDetailWithFilterCompleted;
        
        /// <summary>
        /// A SendOrPostCallback takes a single object argument, the shape that
        /// SynchronizationContext.Post and AsyncOperation.PostOperationCompleted accept. These
        /// fields stay null until assigned, and the first thirteen pair by name with the event
        /// fields from createHaulCustomerSurExCompleted to getServiceDetailWithFilterCompleted.
        /// </summary>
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
        
        /// <summary>
        /// GetServiceCurrentActivityRates, GetServiceActivityRates and GetNextServiceDate have no
        /// private handler field; their callbacks pair with the field-style public events of the
        /// same names instead.
        /// </summary>
        private System.Threading.SendOrPostCallback GetServiceCurrentActivityRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceActivityRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNextServiceDateOperationCompleted;
        
        /// <summary>
        /// From here to GetCreditLimitOperationCompleted, each callback pairs with one of the
        /// private handler fields at the top of the class, starting with
        /// getAverageDaysToPayCompleted.
        /// </summary>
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
        
        /// <summary>
        /// GetAnnouncements, GetNewAnnouncementsCount and CreditLimitEnabled match field-style
        /// events, while GetCredit and GetCreditWarning below match private handler fields again.
        /// Check which kind an operation uses before wiring its callback to an event.
        /// </summary>
        private System.Threading.SendOrPostCallback GetAnnouncementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewAnnouncementsCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditLimitEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditWarningOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCreditLimitOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsCashOnDemandOperationCompleted;
        
        /// <summary>
        /// GetContacts through UpdateInvoiceEmailForComp all pair with field-style events, whose
        /// handlers are reached inside the class by the event name itself rather than through a
        /// separately named field.
        /// </summary>
        private System.Threading.SendOrPostCallback GetContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInvoiceEmailForCompOperationCompleted;
        
        /// <remarks/>
        public WS_Cust() {
            // Settings.Default is read once here, so the endpoint is the setting's value at
            // construction. A later change to the setting leaves existing instances on the old
            // address; a caller who needs another endpoint can assign Url after creating the
            // object.
            this.Url = global::DrataBex.Properties.Settings.Default.DrataBex_WSCust_WS_Cust;
        }
        
        /// <remarks/>
        public Credentials CredentialsValue {
            get {
                // Returns the field with no default substitution or check, so a caller that never
                // set CredentialsValue reads the type's default.
                return this.credentialsValueField;
            }
            set {
                // Accepts any value without checks and replaces the previous one outright, so the
                // last assignment wins for every later read.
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
            // The add accessor combines value into the existing list, so handlers run in the order
            // they were added, and the same handler added twice runs twice per raise.
            add { this.createHaulCustomerSurExCompleted += value; }
            // Removing takes out the last occurrence of an equal delegate, matched by target and
            // method. When the final handler goes, the field returns to null rather than to an
            // empty list.
            remove { this.createHaulCustomerSurExCompleted -= value; }
        }
        
        /// <remarks/>
        public event CreateCustomerIssueCompletedEventHandler CreateCustomerIssueCompleted {
            // Delegates are immutable, so += stores a new combined delegate in
            // createCustomerIssueCompleted. A copy taken before this add keeps the old list and
            // will not call the new handler.
            add { this.createCustomerIssueCompleted += value; }
            // A lambda or anonymous method written out a second time generally yields an unequal
            // delegate. To unsubscribe one, keep the instance used when subscribing and pass that
            // same instance here.
            remove { this.createCustomerIssueCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetCustomerIssueRoutesCompletedEventHandler GetCustomerIssueRoutesCompleted {
            // While subscribed, the handler's target object stays reachable from this proxy, so it
            // cannot be collected before the proxy unless the handler is removed.
            add { this.getCustomerIssueRoutesCompleted += value; }
            remove { this.getCustomerIssueRoutesCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetCustomerIssueSequenceNumbersCompletedEventHandler GetCustomerIssueSequenceNumbersCompleted {
            // Example: add h1, then h2, then h1 again; getCustomerIssueSequenceNumbersCompleted
            // then holds h1, h2, h1, and a raise calls them in that order.
            add { this.getCustomerIssueSequenceNumbersCompleted += value; }
            // Continuing that example, removing h1 drops the later copy and leaves h1, h2;
            // removing h2 and then h1 leaves the field null.
            remove { this.getCustomerIssueSequenceNumbersCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetWorkOrdersCompletedEventHandler GetWorkOrdersCompleted {
            // When the combined delegate is invoked and one handler throws, the handlers after it
            // in the list are not called, and the exception reaches whoever raised the event.
            add { this.getWorkOrdersCompleted += value; }
            remove { this.getWorkOrdersCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetCustCompletedEventHandler GetCustCompleted {
            // Subscribing here changes only getCustCompleted; the SendOrPostCallback named
            // GetCustOperationCompleted is a separate field and is untouched by adding or removing
            // handlers.
            add { this.getCustCompleted += value; }
            remove { this.getCustCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetSitesCompletedEventHandler GetSitesCompleted {
            // GetSitesCompleted and GetSitesWithFilterCompleted keep separate lists, so a caller
            // wanting completions from both operations must subscribe to each.
            add { this.getSitesCompleted += value; }
            remove { this.getSitesCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetSitesWithFilterCompletedEventHandler GetSitesWithFilterCompleted {
            add { this.getSitesWithFilterCompleted += value; }
            remove { this.getSitesWithFilterCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListCompletedEventHandler GetServiceListCompleted {
            // The three service-list events, plain, WithDate and WithDateWithFilter, each have
            // their own field, and handlers are never shared among them.
            add { this.getServiceListCompleted += value; }
            remove { this.getServiceListCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListWithDateCompletedEventHandler GetServiceListWithDateCompleted {
            add { this.getServiceListWithDateCompleted += value; }
            remove { this.getServiceListWithDateCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetServiceListWithDateWithFilterCompletedEventHandler GetServiceListWithDateWithFilterCompleted {
            add { this.getServiceListWithDateWithFilterCompleted += value; }
            remove { this.getServiceListWithDateWithFilterCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetServiceDetailCompletedEventHandler GetServiceDetailCompleted {
            // The same separation holds for GetServiceDetailCompleted and
            // GetServiceDetailWithFilterCompleted, which write to different fields.
            add { this.getServiceDetailCompleted += value; }
            remove { this.getServiceDetailCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetServiceDetailWithFilterCompletedEventHandler GetServiceDetailWithFilterCompleted {
            add { this.getServiceDetailWithFilterCompleted += value; }
            remove { this.getServiceDetailWithFilterCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetAverageDaysToPayCompletedEventHandler GetAverageDaysToPayCompleted {
            // Since the accessors are written out, the event name cannot be invoked or reset
            // inside the class; its handlers live only in getAverageDaysToPayCompleted, so any
            // raising or clearing has to go through that field.
            add { this.getAverageDaysToPayCompleted += value; }
            // Removing a handler that was never added leaves getAverageDaysToPayCompleted as it
            // was, and a null value changes nothing on either add or remove.
            remove { this.getAverageDaysToPayCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetLastPaymentDateCompletedEventHandler GetLastPaymentDateCompleted {
            // The event itself stores nothing; both accessors only read and write
            // getLastPaymentDateCompleted, so setting that field to null drops every subscriber at
            // once.
            add { this.getLastPaymentDateCompleted += value; }
            remove { this.getLastPaymentDateCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetLatestIssueCompletedEventHandler GetLatestIssueCompleted {
            add { this.getLatestIssueCompleted += value; }
            remove { this.getLatestIssueCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetIssueListCompletedEventHandler GetIssueListCompleted {
            add { this.getIssueListCompleted += value; }
            remove { this.getIssueListCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetCustIssueDetailCompletedEventHandler GetCustIssueDetailCompleted {
            add { this.getCustIssueDetailCompleted += value; }
            remove { this.getCustIssueDetailCompleted -= value; }
        }

        /// <remarks/>
        public event GetIssueRouteCombCompletedEventHandler GetIssueRouteCombCompleted {
            // GetIssueRouteCombCompleted and GetCustomerIssueRoutesCompleted are distinct events
            // backed by distinct fields, although both name issue routes.
            add { this.getIssueRouteCombCompleted += value; }
            remove { this.getIssueRouteCombCompleted -= value; }
        }

        /// <remarks/>
        public event GetIssueTypeCompletedEventHandler GetIssueTypeCompleted {
            add { this.getIssueTypeCompleted += value; }
            remove { this.getIssueTypeCompleted -= value; }
        }

        /// <remarks/>
        public event GetServTypeCombCompletedEventHandler GetServTypeCombCompleted {
            add { this.getServTypeCombCompleted += value; }
            remove { this.getServTypeCombCompleted -= value; }
        }

        /// <remarks/>
        public event GetBillingCycleCombCompletedEventHandler GetBillingCycleCombCompleted {
            add { this.getBillingCycleCombCompleted += value; }
            remove { this.getBillingCycleCombCompleted -= value; }
        }

        /// <remarks/>
        public event GetBillToTypesCompletedEventHandler GetBillToTypesCompleted {
            add { this.getBillToTypesCompleted += value; }
            remove { this.getBillToTypesCompleted -= value; }
        }

        /// <remarks/>
        public event GetAccountTypesCompletedEventHandler GetAccountTypesCompleted {
            add { this.getAccountTypesCompleted += value; }
            remove { this.getAccountTypesCompleted -= value; }
        }

        /// <remarks/>
        public event GetCustomerTypesCompletedEventHandler GetCustomerTypesCompleted {
            add { this.getCustomerTypesCompleted += value; }
            remove { this.getCustomerTypesCompleted -= value; }
        }

        /// <remarks/>
        public event GetSalesRepsCompletedEventHandler GetSalesRepsCompleted {
            add { this.getSalesRepsCompleted += value; }
            remove { this.getSalesRepsCompleted -= value; }
        }

        /// <remarks/>
        public event GetTaxJurisdictionsCompletedEventHandler GetTaxJurisdictionsCompleted {
            add { this.getTaxJurisdictionsCompleted += value; }
            remove { this.getTaxJurisdictionsCompleted -= value; }
        }

        /// <remarks/>
        public event GetSuspendReasonsCompletedEventHandler GetSuspendReasonsCompleted {
            add { this.getSuspendReasonsCompleted += value; }
            remove { this.getSuspendReasonsCompleted -= value; }
        }

        /// <remarks/>
        public event GetCreditLimitCompletedEventHandler GetCreditLimitCompleted {
            add { this.getCreditLimitCompleted += value; }
            remove { this.getCreditLimitCompleted -= value; }
        }

        /// <remarks/>
        public event GetCreditCompletedEventHandler GetCreditCompleted {
            add { this.getCreditCompleted += value; }
            remove { this.getCreditCompleted -= value; }
        }

        /// <remarks/>
        public event GetCreditWarningCompletedEventHandler GetCreditWarningCompleted {
            add { this.getCreditWarningCompleted += value; }
            remove { this.getCreditWarningCompleted -= value; }
        }

        /// <remarks/>
        public event IsCashOnDemandCompletedEventHandler IsCashOnDemandCompleted {
            // Only an IsCashOnDemandCompletedEventHandler is accepted here, so a method with
            // another signature must be wrapped in a matching delegate before it can subscribe.
            add { this.isCashOnDemandCompleted += value; }
            remove { this.isCashOnDemandCompleted -= value; }
        }

        /// <remarks/>
        public event GetCurrenciesCompletedEventHandler GetCurrenciesCompleted {
            // Removing a handler while a raise is running does not stop that raise from calling
            // it, since the raise works on the delegate it already read; only later raises see the
            // change.
            add { this.getCurrenciesCompleted += value; }
            remove { this.getCurrenciesCompleted -= value; }
        }

        /// <remarks/>
        public event GetChangeReasonsCompletedEventHandler GetChangeReasonsCompleted {
            add { this.getChangeReasonsCompleted += value; }
            remove { this.getChangeReasonsCompleted -= value; }
        }

        /// <remarks/>
        public event GetBrokersCompletedEventHandler GetBrokersCompleted {
            add { this.getBrokersCompleted += value; }
            remove { this.getBrokersCompleted -= value; }
        }

        /// <remarks/>
        public event GetExemptionReasonsCompletedEventHandler GetExemptionReasonsCompleted {
            add { this.getExemptionReasonsCompleted += value; }
            remove { this.getExemptionReasonsCompleted -= value; }
        }

        /// <remarks/>
        public event GetCompetitorsCompletedEventHandler GetCompetitorsCompleted {
            add { this.getCompetitorsCompleted += value; }
            remove { this.getCompetitorsCompleted -= value; }
        }

        /// <remarks/>
        public event GetInvoiceActionsCompletedEventHandler GetInvoiceActionsCompleted {
            add { this.getInvoiceActionsCompleted += value; }
            remove { this.getInvoiceActionsCompleted -= value; }
        }

        /// <remarks/>
        public event GetDefaultPriceClassesCompletedEventHandler GetDefaultPriceClassesCompleted {
            add { this.getDefaultPriceClassesCompleted += value; }
            remove { this.getDefaultPriceClassesCompleted -= value; }
        }

        /// <remarks/>
        public event GetSurChargesCompletedEventHandler GetSurChargesCompleted {
            add { this.getSurChargesCompleted += value; }
            remove { this.getSurChargesCompleted -= value; }
        }

        /// <remarks/>
        public event GetCollectionAgentsCompletedEventHandler GetCollectionAgentsCompleted {
            // Likewise, adding a handler from inside another handler's run affects only later
            // raises of GetCollectionAgentsCompleted, not the one in progress.
            add { this.getCollectionAgentsCompleted += value; }
            remove { this.getCollectionAgentsCompleted -= value; }
        }
    }
}
