namespace DrataBex
{
    public partial class AccountOverview
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadAccountOverview;
        protected global::DrataBex.Header Hdr1;
        protected global::System.Web.UI.WebControls.Panel pnlStart;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myInvoices;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myServices;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myTickets;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myDisposalTickets;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myWorkOrders;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myStatements;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myProfile;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl announcementLabel;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.Label lblAccount;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label lblFax;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Panel pnlMAddress;
        protected global::System.Web.UI.WebControls.Label lblMAddress;
        protected global::System.Web.UI.WebControls.Label lblLastPayment;
        protected global::System.Web.UI.WebControls.Label lblReceivedDate;
        protected global::System.Web.UI.WebControls.Label lblBalance;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgPayAll;
        protected global::System.Web.UI.WebControls.LinkButton btnPayAll;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CreditLimit;
        protected global::System.Web.UI.WebControls.TextBox txtCreditLimit;
        protected global::System.Web.UI.WebControls.Button btnCreditLimit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl maxCreditLimit;
        protected global::System.Web.UI.WebControls.Label lblEmailMsg;
        protected global::DrataBex.Footer Ftr1;
    }
}
